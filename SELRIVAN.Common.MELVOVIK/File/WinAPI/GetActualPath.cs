/*
 * Wraps the Win32 file and directory calls in static methods shaped like System.IO's File and
 * Directory, rewriting each path before the native call. A path of 248 or more characters gets the
 * \\?\ extended-length prefix (CopyFile always adds it), and a UNC path takes the \\?\UNC\ form;
 * DeleteFile and CopyFile also shorten the parent folder through GetShortPathName. FindFirstFile
 * and, by default, the existence checks pass the path through GetActualPath, which swaps a path
 * that is itself a link or mount point for the target in its reparse data. DeleteDirectory checks
 * existence, empties the tree with a FindFirstFile/FindNextFile walk, then removes the folder.
 */
using System;
using System.Text;
using Util;
using System.Runtime.InteropServices;
using System.Security.AccessControl;
using System.Security;
using System.Security.Principal;

namespace SELRIVAN.Common.MELVOVIK.File.WinAPI
{
    /// <summary>
    /// API ファイル(.Net FrameWorkのFile,Directoryと同じような動作を行う)
    /// </summary>
    public class SELRIVANFileAPI
    {
        /// <summary>
        /// Extended-length prefix that lets Win32 path calls go past the usual 260-character limit;
        /// GetLongFileName prepends it.
        /// </summary>
        public const string PATHPREFIX_FIELD = @"\\?\";
        /// <summary>
        /// Reparse-point substitute names are stored in this NT namespace form; GetActualPath
        /// strips it so that "\??\D:\data" becomes "D:\data".
        /// </summary>
        private const string NonInterpretedPathPrefix = @"\??\";

        /// <summary>
        /// GetActualPath compares a CreateFile handle with this through ToInt32, and
        /// DeleteDirectoryExec compares a find handle with new IntPtr(-1).
        /// </summary>
        public const int INVALID_HANDLE_VALUE = -1;
        /// <summary>
        /// CreateFile disposition that opens an existing path only and never creates one, so a
        /// missing path gives an invalid handle.
        /// </summary>
        public const int OPEN_EXISTING = 3;
        /// <summary>
        /// Opens the reparse point itself instead of following it, which is what lets
        /// FSCTL_GET_REPARSE_POINT read the link's own data.
        /// </summary>
        public const int FILE_FLAG_OPEN_REPARSE_POINT = 0x00200000;
        /// <summary>
        /// Without this flag CreateFile cannot return a handle to a directory, and junctions and
        /// directory links are directories.
        /// </summary>
        public const int FILE_FLAG_BACKUP_SEMANTICS = 0x02000000;
        public const int FSCTL_GET_REPARSE_POINT = 0x000900A8;
        /// <summary>
        /// Reparse tag of a symbolic link; GetActualPath uses it to skip the 4-byte flags field
        /// that mount points do not have.
        /// </summary>
        public const uint IO_REPARSE_TAG_SYMLINK = 0xA000000C;

        /// <summary>
        /// 必要に応じてパスの先頭に「\\?\」を付与して返す
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        private static string GetLongFileName(string fileName)
        {
            // Leaves paths under 248 characters unchanged, so short paths reach the native calls
            // without a prefix.
            return SELRIVANFileAPI.GetLongFileName(fileName, false);
        }

        /// <summary>
        /// 必要に応じてパスの先頭に「\\?\」を付与して返す
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="force">パス長に関わらず付与する場合はtrue</param>
        /// <returns></returns>
        private static string GetLongFileName(string fileName, bool force)
        {
            // The prefix is added only when the path lacks it and is at least 248 characters long
            // or force is true; for example "C:\a" stays as is with force false and becomes
            // "\\?\C:\a" with force true.
            string targetFileName = fileName;

            // 既にPrefixが付与されている場合はそのまま返す
            if (!((targetFileName.StartsWith(PATHPREFIX_FIELD) ||
                    targetFileName.Length < 248 || force) &&
                    (targetFileName.StartsWith(PATHPREFIX_FIELD) ||
                    !force)))
            {
                // UNC共有名パスの処理なし
                if (!targetFileName.StartsWith(@"\\"))
                {
                    targetFileName = PATHPREFIX_FIELD + targetFileName;
                }
                // UNC共有名パスの処理あり
                else
                {
                    // Drops the two leading backslashes and inserts UNC\, so "\\srv\share\f"
                    // becomes "\\?\UNC\srv\share\f".
                    targetFileName = PATHPREFIX_FIELD + @"UNC\" + targetFileName.Substring(2, targetFileName.Length - 2);
                }
            }
            return targetFileName;
        }

        /// <summary>
        /// Returns the target of a symbolic link or mount point, or the input unchanged in every
        /// other case: a path that cannot be opened, that is not a reparse point, or whose data
        /// cannot be read. Only the reparse data of the path itself is read; links higher up in the
        /// path stay as written.
        /// </summary>
        public static string GetActualPath(string pathName)
        {
            string actualPath = pathName;
            string result = string.Empty;

            // Access 0 asks for no read or write rights, which is enough to issue the query and
            // works on folders the caller cannot read.
            IntPtr h = FileAPI.CreateFile(actualPath, 0, 0, IntPtr.Zero, OPEN_EXISTING,
                FILE_FLAG_OPEN_REPARSE_POINT | FILE_FLAG_BACKUP_SEMANTICS, IntPtr.Zero);
            if (h.ToInt32() != INVALID_HANDLE_VALUE)
            {
                // The struct's fixed array makes this 16 + (0x4000 - 16) = 16384 bytes, the size
                // handed to DeviceIoControl.
                int outBufferSize = Marshal.SizeOf(typeof(REPARSE_GUID_DATA_BUFFER));
                IntPtr outBuffer = Marshal.AllocHGlobal(outBufferSize);
                try
                {
                    int bytesReturned;
                    // A nonzero return means the handle was a reparse point and its data was
                    // copied into outBuffer; for an ordinary file or folder the call fails and
                    // result stays empty.
                    int success = FileAPI.DeviceIoControl(h, FSCTL_GET_REPARSE_POINT, IntPtr.Zero, 0, outBuffer,
                                                               outBufferSize, out bytesReturned, IntPtr.Zero);

                    if (success != 0)
                    {
                        REPARSE_GUID_DATA_BUFFER buffer
                            = (REPARSE_GUID_DATA_BUFFER)Marshal.PtrToStructure(
                                outBuffer, typeof(REPARSE_GUID_DATA_BUFFER));

                        // SubstituteNameOffset and SubstituteNameLength are byte counts measured
                        // from the start of the names, which is why the UTF-16 decoding uses them
                        // directly. For example, offset 0 and length 20 give 10 characters. A
                        // symbolic link's names follow its 4-byte flags field; a mount point's
                        // start PathBuffer.
                        int namesOffset = buffer.ReparseTag == IO_REPARSE_TAG_SYMLINK ? 4 : 0;
                        result = System.Text.Encoding.Unicode.GetString(
                            buffer.PathBuffer, namesOffset + (int)buffer.SubstituteNameOffset, (int)buffer.SubstituteNameLength);
                        // A relative link target has no such prefix and is returned as stored.
                        if (result.StartsWith(NonInterpretedPathPrefix))
                        {
                            result = result.Substring(NonInterpretedPathPrefix.Length);
                        }
                    }
                }
                catch (Exception ex)
                { }

                // The catch swallows any exception, so execution always reaches this release of
                // the buffer and the handle close.
                Marshal.FreeHGlobal(outBuffer);

                FileAPI.CloseHandle(h);

                // An empty result, from a failed query or an empty substitute name, keeps the
                // original path.
                if (!string.IsNullOrEmpty(result))
                {
                    actualPath = result;
                }
            }

            return actualPath;
        }

        #region kernel32.dll
        /// <summary>
        /// Laid out to match the native reparse data header: tag (4 bytes), length and reserved (2
        /// each), then the four name offsets and lengths (2 each). That puts PathBuffer at byte 16,
        /// where a symbolic link's data has its flags (4 bytes) before the names.
        /// </summary>
        struct REPARSE_GUID_DATA_BUFFER
        {
            public uint ReparseTag;
            public ushort ReparseDataLength;
            public ushort Reserved;
            public ushort SubstituteNameOffset;
            public ushort SubstituteNameLength;
            public ushort PrintNameOffset;
            public ushort PrintNameLength;
            /// <summary>
            /// 0x4000 - 16 bytes after the 16-byte header keeps the whole struct at exactly 16 KB.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 0x4000 - 16)]
            public byte[] PathBuffer;
        }

        /// <summary>
        /// 指定したパスの短い形式のパス名を取得する
        /// </summary>
        /// <param name="lpszLongPath">長い形式のパス</param>
        /// <param name="lpszShortPath">短い形式のパスを受け取るバッファ</param>
        /// <param name="cchBuffer">バッファのサイズ</param>
        /// <returns></returns>
        public static uint GetShortPathName(string lpszLongPath, System.Text.StringBuilder lpszShortPath, uint cchBuffer)
        {
            // Callers here read the StringBuilder's length rather than this return value to tell
            // success from failure.
            return FileAPI.GetShortPathName(lpszLongPath, lpszShortPath, cchBuffer);
        }

        /// <summary>
        /// 指定したファイルまたはサブディレクトリ名と
        /// 一致する名前を持つ最初のファイルまたは
        /// ディレクトリに関する情報を検索する
        /// </summary>
        /// <param name="lpFileName"></param>
        /// <param name="lpFindFileData"></param>
        /// <returns></returns>
        public static IntPtr FindFirstFile(string lpFileName, out WIN32_FIND_DATA lpFindFileData)
        {
            // The prefix is added only for long paths, before the split, so the directory part
            // keeps it.
            string targetFileName = GetLongFileName(lpFileName);

            // The directory and the search pattern are split so that only the directory is
            // resolved; for "C:\link\*" these are "C:\link" and "*".
            var fileName = GetDirectoryName(targetFileName);
            var pattern = GetFileName(targetFileName);

            // If C:\link is a junction to D:\data, the search runs over "D:\data\*", listing the
            // target's entries.
            fileName = SELRIVANFileAPI.GetActualPath(fileName);

            string workFileName = fileName + System.IO.Path.DirectorySeparatorChar + pattern;

            return FileAPI.FindFirstFile(workFileName, out lpFindFileData);
        }

        /// <summary>
        /// 検索条件に一致する次のファイルまたは
        /// ディレクトリに関する情報を検索する
        /// </summary>
        /// <param name="hFindFile"></param>
        /// <param name="lpFindFileData"></param>
        /// <returns></returns>
        public static bool FindNextFile(IntPtr hFindFile, out WIN32_FIND_DATA lpFindFileData)
        {
            return FileAPI.FindNextFile(hFindFile, out lpFindFileData);
        }

        /// <summary>
        /// 検索ハンドルを閉じる
        /// </summary>
        /// <param name="hFindFile"></param>
        /// <returns></returns>
        public static bool FindClose(IntPtr hFindFile)
        {
            return FileAPI.FindClose(hFindFile);
        }

        /// <summary>
        /// ファイルを削除する
        /// </summary>
        /// <param name="lpFileName"> 入力。削除するファイルの名前を指すポインタ。
        /// </param>
        /// <returns>FALSEの場合はファイルを削除できない。</returns>
        public static bool DeleteFile(string lpFileName)
        {
            string targetFileName = lpFileName;

            // 絶対パスに「\」が含まれている場合は、
            // 親フォルダのパスをWindows形式の8.3記法のパスに変換接続する。
            if (lpFileName.IndexOf("\\") > 0)
            {
                // The first backslash is past index 0, which rules out UNC paths; these go to the
                // else branch and are only prefixed.
                var directoryPath = GetDirectoryName(lpFileName);
                var fileName = GetFileName(lpFileName);

                // The directory is prefixed only when long, and that form is what GetShortPathName
                // receives.
                directoryPath = GetLongFileName(directoryPath);

                // 32767 characters is the longest extended-length path, so the short form always
                // fits.
                StringBuilder wBuf = new StringBuilder(32767);
                uint retVal = GetShortPathName(directoryPath, wBuf, (uint)wBuf.Capacity);
                // An empty buffer means GetShortPathName failed, for example because the folder
                // does not exist, and the path is then used exactly as passed, without a prefix.
                if (wBuf.Length != 0)
                {
                    // Only the folder is shortened and the file name is kept, so "C:\Program
                    // Files\a.txt" can become "C:\PROGRA~1\a.txt".
                    targetFileName = wBuf.ToString() + System.IO.Path.DirectorySeparatorChar + fileName;

                    // Prefixを付与
                    targetFileName = GetLongFileName(targetFileName);
                }
            }
            else
            {
                // Prefixを付与
                targetFileName = GetLongFileName(targetFileName);
            }

            System.IO.FileAttributes fileAttr = (System.IO.FileAttributes)SELRIVANFileAPI.GetFileAttributes(targetFileName);

            // A read-only file cannot be deleted, so the flag is cleared first; XOR clears it here
            // because the bit is known to be set.
            if ((fileAttr & System.IO.FileAttributes.ReadOnly) == System.IO.FileAttributes.ReadOnly)
            {
                fileAttr ^= System.IO.FileAttributes.ReadOnly;
                SELRIVANFileAPI.SetFileAttributes(targetFileName, ((uint)fileAttr));
            }

            var result = FileAPI.DeleteFile(targetFileName);

            if (!result)
            {
                var errNo = System.Runtime.InteropServices.Marshal.GetLastWin32Error();
                System.ComponentModel.Win32Exception ex = new System.ComponentModel.Win32Exception(errNo);
                // The message carries the caller's path, not the shortened one, followed by the
                // Win32 error text.
                throw new Exception("DeleteFile(" + lpFileName + ")\t" + ex.Message);
            }

            // Reaching this line means the delete succeeded, so the method returns true or throws.
            return result;
        }

        /// <summary>
        /// ディレクトリを削除する
        /// </summary>
        /// <param name="path">削除対象となるディレクトリパス</param>
        /// <param name="withSubDirectory">サブディレクトリを含める場合はtrue</param>
        /// <returns></returns>
        public static bool DeleteDirectory(string path, bool withSubDirectory)
        {
            bool result = false;

            // Prefixを付与
            string targetPath = GetLongFileName(path);

            // ExistDirectory resolves links by default, so a link whose target folder is gone
            // counts as missing and false is returned.
            if (SELRIVANFileAPI.ExistDirectory(targetPath))
            {
                // DeleteFile failures inside propagate as exceptions, so RemoveDirectory is
                // reached only when every file was deleted.
                SELRIVANFileAPI.DeleteDirectoryExec(targetPath, withSubDirectory);

                // The result is RemoveDirectory's own return value and fails if entries remain,
                // for example subfolders left in place when withSubDirectory is false.
                result = SELRIVANFileAPI.RemoveDirectory(targetPath);
            }

            return result;
        }

        /// <summary>
        /// Empties the directory so that RemoveDirectory can then succeed. Files are deleted
        /// whether or not withSubDirectory is set, but subdirectories are only entered and removed
        /// when it is true. A linked subdirectory (a reparse point) is removed without being
        /// entered, so nothing outside the tree is deleted.
        /// </summary>
        private static void DeleteDirectoryExec(string path, bool withSubDirectory)
        {
            // "\*" matches every entry, "." and ".." included.
            string targetPath = path + "\\*";
            WIN32_FIND_DATA data;

            // FindFirstFile resolves the directory part, so a path that is itself a link is listed
            // through its target.
            IntPtr hFind = SELRIVANFileAPI.FindFirstFile(targetPath, out data);
            if (hFind != new IntPtr(INVALID_HANDLE_VALUE))
            {
                // The first entry returned by FindFirstFile gets the same handling as each entry
                // in the loop below.
                if ((data.dwFileAttributes & System.IO.FileAttributes.Directory) == System.IO.FileAttributes.Directory)
                {
                    // With withSubDirectory false, folders are skipped, and so are "." and "..",
                    // which also carry the Directory bit.
                    if (withSubDirectory)
                    {
                        // "." と ".." を無視する
                        if (data.cFileName != "." && data.cFileName != "..")
                        {
                            var subDirPath = path + System.IO.Path.DirectorySeparatorChar + data.cFileName;

                            if ((data.dwFileAttributes & System.IO.FileAttributes.ReparsePoint) != System.IO.FileAttributes.ReparsePoint)
                            {
                                SELRIVANFileAPI.DeleteDirectoryExec(subDirPath, withSubDirectory);
                            }
                            SELRIVANFileAPI.RemoveDirectory(subDirPath);
                        }
                    }
                }
                else
                {
                    // Anything without the Directory bit is a file and goes through DeleteFile,
                    // which clears read-only and throws on failure.
                    var subDirPath = path + System.IO.Path.DirectorySeparatorChar + data.cFileName;
                    SELRIVANFileAPI.DeleteFile(subDirPath);
                }

                // Recursion goes as deep as the folder tree, each level keeping its own find
                // handle open until its entries are done.
                while (SELRIVANFileAPI.FindNextFile(hFind, out data))
                {
                    if ((data.dwFileAttributes & System.IO.FileAttributes.Directory) == System.IO.FileAttributes.Directory)
                    {
                        if (withSubDirectory)
                        {
                            // "." と ".." を無視する
                            if (data.cFileName != "." && data.cFileName != "..")
                            {
                                var subDirPath = path + System.IO.Path.DirectorySeparatorChar + data.cFileName;

                                if ((data.dwFileAttributes & System.IO.FileAttributes.ReparsePoint) != System.IO.FileAttributes.ReparsePoint)
                                {
                                    SELRIVANFileAPI.DeleteDirectoryExec(subDirPath, withSubDirectory);
                                }
                                SELRIVANFileAPI.RemoveDirectory(subDirPath);
                            }
                        }
                    }
                    else
                    {
                        var subDirPath = path + System.IO.Path.DirectorySeparatorChar + data.cFileName;
                        SELRIVANFileAPI.DeleteFile(subDirPath);
                    }
                }

                // The handle is closed only after every entry has been visited.
                SELRIVANFileAPI.FindClose(hFind);
            }
        }

        /// <summary>
        /// 既存のファイルを新しいファイルにコピー
        /// </summary>
        /// <param name="lpExistingFileName">コピー元ファイル名</param>
        /// <param name="lpNewFileName">コピー先ファイル名</param>
        /// <param name="bFailIfExists">コピー先が既に存在してもコピーするか否か</param>
        /// <returns>FALSEの場合はコピー不可</returns>
        public static bool CopyFile(string lpExistingFileName, string lpNewFileName, bool bFailIfExists)
        {
            string targetExistingFileName = lpExistingFileName;
            string targetNewFileName = lpNewFileName;

            string srcDirPath = string.Empty;
            string srcFileName = string.Empty;
            string dstDirPath = string.Empty;
            string dstFileName = string.Empty;

            // The names are split from the caller's paths before any prefix is added, so
            // GetShortPathName gets the unprefixed folders.
            srcDirPath = SELRIVANFileAPI.GetDirectoryName(targetExistingFileName);
            srcFileName = SELRIVANFileAPI.GetFileName(targetExistingFileName);
            dstDirPath = SELRIVANFileAPI.GetDirectoryName(targetNewFileName);
            dstFileName = SELRIVANFileAPI.GetFileName(targetNewFileName);

            // Forced prefixes are the fallback used when a folder cannot be shortened.
            targetExistingFileName = GetLongFileName(targetExistingFileName, true);
            targetNewFileName = GetLongFileName(targetNewFileName, true);

            // For the destination the folder must already exist, or GetShortPathName leaves the
            // buffer empty.
            StringBuilder wBufSrcDirPath = new StringBuilder(32767);
            uint retSrdDirPath = GetShortPathName(srcDirPath, wBufSrcDirPath, (uint)wBufSrcDirPath.Capacity);

            StringBuilder wBufDstDirPath = new StringBuilder(32767);
            uint retTargetDirPath = GetShortPathName(dstDirPath, wBufDstDirPath, (uint)wBufDstDirPath.Capacity);

            // With shortening, "C:\Program Files\a.txt" can be copied as "C:\PROGRA~1\a.txt",
            // while the file name keeps its long form.
            string copyOfTargetExistingFileName = wBufSrcDirPath.ToString() + System.IO.Path.DirectorySeparatorChar + srcFileName;
            string copyOfTargetNewFileName = wBufDstDirPath.ToString() + System.IO.Path.DirectorySeparatorChar + dstFileName;

            // Each side falls back on its own, so one short path and one prefixed path can be
            // passed together.
            if (wBufSrcDirPath.Length == 0)
            {
                copyOfTargetExistingFileName = targetExistingFileName;
            }
            if (wBufDstDirPath.Length == 0)
            {
                copyOfTargetNewFileName = targetNewFileName;
            }

            // bFailIfExists is passed straight to Win32 CopyFile, where true makes the copy fail
            // if the destination exists.
            bool result = FileAPI.CopyFile(copyOfTargetExistingFileName, copyOfTargetNewFileName, bFailIfExists);

            if (!result)
            {
                var errNo = System.Runtime.InteropServices.Marshal.GetLastWin32Error();
                System.ComponentModel.Win32Exception ex = new System.ComponentModel.Win32Exception(errNo);
                // Both original paths appear in the message, not the rewritten ones.
                throw new Exception("CopyFile(" + lpExistingFileName + "," + lpNewFileName + ")\t" + ex.Message);
            }

            return result;
        }

        /// <summary>
        /// 指定ディレクトリ（パス）を作成する
        /// 中間層のディレクトリもディレクトリがない場合自動的に作成を行う
        /// ※「Directory.CreateDirectory」と似ているが後ろの引数が異なる
        /// </summary>
        /// <param name="lpPathName">作成するディレクトリのパスを指すポインタ。
        /// このポインタは、"¥"文字で終わるパスを指していてはならない。</param>
        /// <param name="lpSecurityAttributes">作成するディレクトリのセキュリティーを指定するポインタ。
        /// Windows NTで指定される。Windows NTで使用する時はlpSecurityAttributesにNULLを指定できる。</param>
        /// <returns>作成に失敗した場合はfalse。</returns>
        public static bool CreateDirectory(string lpPathName, IntPtr lpSecurityAttributes)
        {
            // "C:\x\y" splits into "C:", "x", "y", and "\\srv\share\a" into "", "", "srv",
            // "share", "a".
            var rec = lpPathName.Split(System.IO.Path.DirectorySeparatorChar);

            string pathWork = string.Empty;
            string basePath = string.Empty;
            bool result = false;

            // UNC対応
            if (lpPathName.StartsWith(@"\\"))
            {
                // The two shifts drop the empty strings before the server name, and the next
                // shifts move the server and share into pathWork, so "\\srv\share\a" starts from
                // "\\srv\share" with only "a" left.
                rec = SELRIVANFileAPI.ShiftStringArray(rec);
                rec = SELRIVANFileAPI.ShiftStringArray(rec);

                pathWork = @"\\";
                pathWork += rec[0];

                rec = SELRIVANFileAPI.ShiftStringArray(rec);

                pathWork += System.IO.Path.DirectorySeparatorChar + rec[0];
                rec = SELRIVANFileAPI.ShiftStringArray(rec);
            }

            // Each pass extends pathWork by one level and creates it if missing; for "C:\x\y" the
            // levels are "C:", "C:\x", "C:\x\y".
            foreach (var dirName in rec)
            {
                try
                {
                    if (pathWork != string.Empty)
                    {
                        pathWork += System.IO.Path.DirectorySeparatorChar;
                    }

                    basePath = pathWork;
                    pathWork += dirName;

                    // A bare drive such as "C:" is never checked or created.
                    if (!pathWork.EndsWith(":"))
                    {
                        // Existing levels are skipped, so when every level already exists no
                        // CreateDirectory call runs and the method returns false.
                        if (!SELRIVANFileAPI.ExistDirectory(pathWork))
                        {
                            // Only the created path is prefixed; pathWork stays unprefixed so that
                            // it can be compared with lpPathName below.
                            var targetPathWork = GetLongFileName(pathWork);
                            result = FileAPI.CreateDirectory(targetPathWork, lpSecurityAttributes);
                            if (!result)
                            {
                                var errNo = System.Runtime.InteropServices.Marshal.GetLastWin32Error();
                                System.ComponentModel.Win32Exception ex = new System.ComponentModel.Win32Exception(errNo);
                                throw new Exception("CreateDirectory(" + lpPathName + ",0)\t" + ex.Message);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Errors on intermediate levels are ignored and the walk continues; only an
                    // error on the last level, when pathWork equals the whole path, is rethrown.
                    if (pathWork == lpPathName)
                    {
                        throw ex;
                    }
                }
            }
            // This is the return value of the last CreateDirectory call made, or false if none was
            // made.
            return result;
        }

        /// <summary>
        /// 属性を取得する
        /// </summary>
        /// <param name="lpFileName">ファイル名</param>
        /// <returns></returns>
        public static uint GetFileAttributes(string lpFileName)
        {
            string targetFileName = GetLongFileName(lpFileName);

            return FileAPI.GetFileAttributes(targetFileName);
        }

        /// <summary>
        /// 属性を設定する（但しディレクトリの場合は属性を設定しても、
        /// 直ちに反映されないため注意）
        /// </summary>
        /// <param name="lpFileName">ファイル名</param>
        /// <param name="dwFileAttributes">属性</param>
        /// <returns></returns>
        public static bool SetFileAttributes(string lpFileName, uint dwFileAttributes)
        {
            string targetFileName = GetLongFileName(lpFileName);

            return FileAPI.SetFileAttributes(targetFileName, dwFileAttributes);
        }

        /// <summary>
        /// ファイル、ディレクトリの存在確認
        /// </summary>
        /// <param name="name">名称</param>
        /// <returns>存在する場合はtrue</returns>
        public static bool ExistPath(string name)
        {
            return SELRIVANFileAPI.ExistPath(name, true);
        }

        /// <summary>
        /// ファイル、ディレクトリの存在確認
        /// </summary>
        /// <param name="name">名称</param>
        /// <returns>存在する場合はtrue</returns>
        public static bool ExistPath(string name, bool checkActualPath)
        {
            bool result = false;

            // Prefixing happens before resolution, and the resolved path is the one checked.
            string pathName = GetLongFileName(name);

            if (checkActualPath)
            {
                // パス内にシンボリックリンクが存在する場合は実パスに変換する
                pathName = SELRIVANFileAPI.GetActualPath(pathName);
            }

            // True only for a directory or a UNC server share; a path to a plain file yields
            // false.
            if (FileAPI.PathFileExists(pathName))
            {
                if (FileAPI.PathIsDirectory(pathName) || FileAPI.PathIsUNCServerShare(pathName))
                {
                    result = true;
                }
            }

            return result;
        }

        /// <summary>
        /// ディレクトリの存在確認
        /// </summary>
        /// <param name="name">名称</param>
        /// <returns>存在する場合はtrue</returns>
        public static bool ExistDirectory(string name)
        {
            return SELRIVANFileAPI.ExistDirectory(name, true);
        }

        /// <summary>
        /// ディレクトリの存在確認
        /// </summary>
        /// <param name="name">名称</param>
        /// <returns>存在する場合はtrue</returns>
        public static bool ExistDirectory(string name, bool checkActualPath)
        {
            bool result = false;

            string targetName = GetLongFileName(name);

            if (checkActualPath)
            {
                // パス内にシンボリックリンクが存在する場合は実パスに変換する
                targetName = SELRIVANFileAPI.GetActualPath(targetName);
            }

            if (FileAPI.PathFileExists(targetName))
            {
                // A UNC server share such as "\\srv\share" is not tested here, unlike in
                // ExistPath.
                if (FileAPI.PathIsDirectory(targetName))
                {
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// ファイルの存在確認
        /// </summary>
        /// <param name="name">名称</param>
        /// <returns>存在する場合はtrue</returns>
        public static bool ExistFile(string name)
        {
            return SELRIVANFileAPI.ExistFile(name, true);
        }

        /// <summary>
        /// ファイルの存在確認
        /// </summary>
        /// <param name="name">名称</param>
        /// <returns>存在する場合はtrue</returns>
        public static bool ExistFile(string name, bool checkActualPath)
        {
            bool result = false;

            string targetName = GetLongFileName(name);

            if (checkActualPath)
            {
                // パス内にシンボリックリンクが存在する場合は実パスに変換する
                targetName = SELRIVANFileAPI.GetActualPath(targetName);
            }

            if (FileAPI.PathFileExists(targetName))
            {
                // Anything that exists and is not a directory counts as a file.
                if (!FileAPI.PathIsDirectory(targetName))
                {
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// 既存のディレクトリを削除する
        /// </summary>
        /// <param name="lpPathName">ディレクトリのパスを指定。
        /// このパスは¥文字で終わっていてはいけない。</param>
        /// <returns>ディレクトリに含まれるファイルがなくなったときは0以外TRUEを返す。</returns>
        public static bool RemoveDirectory(string lpPathName)
        {
            // Win32 RemoveDirectory removes only an empty folder, which is why DeleteDirectory
            // empties it first.
            string targetName = GetLongFileName(lpPathName);
            return FileAPI.RemoveDirectory(targetName);
        }

        /// <summary>
        /// ファイル時間をローカル時刻に変換する
        /// </summary>
        /// <param name="lpFileTime">ファイル時刻</param>
        /// <param name="lpLocalFileTime">ローカル時刻</param>
        /// <returns></returns>
        public static bool FileTimeToLocalFileTime(
            [In] ref FILETIME lpFileTime, out FILETIME lpLocalFileTime)
        {
            return FileAPI.FileTimeToLocalFileTime(ref lpFileTime, out lpLocalFileTime);
        }

        /// <summary>
        /// 64 ビット数の値を 16 ビット形式の日時に変換する
        /// </summary>
        /// <param name="lpFileTime">ファイル時刻</param>
        /// <param name="lpSystemTime">SYSTEMTIME 構造体。
        /// 16 ビット数で表された、コンバートされた日時が格納される。</param>
        /// <returns></returns>
        public static bool FileTimeToSystemTime(
            [In] ref FILETIME lpFileTime, out SYSTEMTIME lpSystemTime)
        {
            return FileAPI.FileTimeToSystemTime(ref lpFileTime, out lpSystemTime);
        }

        /// <summary>
        /// ファイル時刻をDateTimeに変換する
        /// </summary>
        /// <param name="lpFileTime">ファイル時刻</param>
        /// <returns></returns>
        public static DateTime GetDateTimeFromFileTime(FILETIME lpFileTime)
        {
            // MinValue is returned if either conversion fails.
            DateTime date = DateTime.MinValue;

            FILETIME localFileTime;
            // A FILETIME holds UTC, so it is turned into local time before being broken into
            // fields.
            if (SELRIVANFileAPI.FileTimeToLocalFileTime(ref lpFileTime, out localFileTime))
            {
                SYSTEMTIME systemTime;
                if (SELRIVANFileAPI.FileTimeToSystemTime(ref localFileTime, out systemTime))
                {
                    // DayOfWeek is not used, and the resulting DateTime is of unspecified kind.
                    date = new DateTime(systemTime.Year, systemTime.Month, systemTime.Day,
                        systemTime.Hour, systemTime.Minute, systemTime.Second, systemTime.Milliseconds);
                }
            }

            return date;
        }

        /// <summary>
        /// ファイル時刻の比較
        /// </summary>
        /// <param name="lpFileTime1">ファイル時刻1</param>
        /// <param name="lpFileTime2">ファイル時刻2</param>
        /// <returns></returns>
        public static int CompareFileTime([In] ref FILETIME lpFileTime1, [In] ref FILETIME lpFileTime2)
        {
            return FileAPI.CompareFileTime(ref lpFileTime1, ref lpFileTime2);
        }

        /// <summary>
        /// Returns a new array without the first element, so ["a", "b", "c"] gives ["b", "c"]; null
        /// gives null. The array needs at least one element, since the copy is sized Length - 1.
        /// </summary>
        public static string[] ShiftStringArray(string[] obj)
        {
            string[] result = null;

            if (obj != null)
            {
                result = new string[obj.Length - 1];
                for (int loop = 1; loop <= obj.Length - 1; loop++)
                {
                    result[loop - 1] = obj[loop];
                }
            }
            return result;
        }

        /// <summary>
        /// パスの親パスを返す
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static string GetDirectoryName(string path)
        {
            // Null or empty input, or a path with no separator, gives an empty string.
            string result = string.Empty;

            if (!string.IsNullOrEmpty(path))
            {
                if (path.IndexOf(System.IO.Path.DirectorySeparatorChar) != -1)
                {
                    // Everything before the last separator: "C:\a\b.txt" gives "C:\a", and
                    // "C:\b.txt" gives "C:".
                    result = path.Substring(0, path.LastIndexOf(System.IO.Path.DirectorySeparatorChar));
                    // One doubled separator is collapsed, so "C:\a\\b" gives "C:\a".
                    if (result.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
                    {
                        result = result.Substring(0, result.Length - 1);
                    }
                }
                else
                {
                    result = string.Empty;
                }
            }

            return result;
        }

        /// <summary>
        /// パスのファイル名を返す
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static string GetFileName(string path)
        {
            string result = string.Empty;

            if (!string.IsNullOrEmpty(path))
            {
                var directoryName = SELRIVANFileAPI.GetDirectoryName(path);

                if (path.IndexOf(System.IO.Path.DirectorySeparatorChar) != -1)
                {
                    // The name starts just past the directory part: "C:\a\b.txt" gives "b.txt",
                    // and "C:\a\" gives an empty name.
                    result = path.Substring(directoryName.Length + 1, path.Length - directoryName.Length - 1);
                }
                else
                {
                    // A path with no separator is a bare name and is returned whole.
                    result = path;
                }
            }

            return result;
        }

        public static bool MoveFile(string fileName, string newFileName)
        {
            // Like the other wrappers, only paths of 248 or more characters are prefixed.
            string fileNameWork = GetLongFileName(fileName);
            string newFileNameWork = GetLongFileName(newFileName);

            // Unlike DeleteFile and CopyFile, a failure comes back as false rather than as an
            // exception.
            return FileAPI.MoveFile(fileNameWork, newFileNameWork);
        }

    }
    #endregion

    #region Result
    #region Kernel32 FILETIME
    /// <summary>
    /// Sequential layout puts the low half first, as in the native struct; the value is
    /// DateTimeHigh * 2^32 + DateTimeLow 100-nanosecond intervals since 1601 UTC.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct FILETIME
    {
        public uint DateTimeLow;        // 低位 32 ビット
        public uint DateTimeHigh;       // 高位 32 ビット
    }
    #endregion

    #region Kernal32 SYSTEM_TIME
    /// <summary>
    /// Eight 2-byte fields in native order, DayOfWeek between Month and Day, so the order must not
    /// change.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct SYSTEMTIME
    {
        [MarshalAs(UnmanagedType.U2)]
        public short Year;

        [MarshalAs(UnmanagedType.U2)]
        public short Month;

        [MarshalAs(UnmanagedType.U2)]
        public short DayOfWeek;

        [MarshalAs(UnmanagedType.U2)]
        public short Day;

        [MarshalAs(UnmanagedType.U2)]
        public short Hour;

        [MarshalAs(UnmanagedType.U2)]
        public short Minute;

        [MarshalAs(UnmanagedType.U2)]
        public short Second;

        [MarshalAs(UnmanagedType.U2)]
        public short Milliseconds;
    }
    #endregion

    #region Kernel32 FindFistFile
    /// <summary>
    /// FindFirstFile等で使用する。
    /// ファイルの属性、ファイルの作成日時、アクセス日時、
    /// 書込日時、ファイルサイズ(上位、下位)、ファイル名等が
    /// WIN32_FIND_DATA構造体で取得できる。
    /// サイズは(上位*(MAXDWORD+1)+下位)バイトとなる。
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    public struct WIN32_FIND_DATA
    {
        /// <summary>
        /// Typed as FileAttributes so that DeleteDirectoryExec can test the Directory and
        /// ReparsePoint bits directly.
        /// </summary>
        public System.IO.FileAttributes dwFileAttributes;
        public FILETIME ftCreationTime;
        public FILETIME ftLastAccessTime;
        public FILETIME ftLastWriteTime;
        public uint nFileSizeHigh;
        public uint nFileSizeLow;
        public uint dwReserved0;
        public uint dwReserved1;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32000)]
        public string cFileName;
        /// <summary>
        /// Fourteen characters hold an 8.3 name with its terminator.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 7 * 2)]
        public string cAlternateFileName;
    }
    #endregion
    #endregion
}
