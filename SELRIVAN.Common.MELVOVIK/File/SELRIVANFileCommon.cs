/*
 * Thin static wrappers over SELRIVANFileAPI for existence checks, delete, copy and file-name
 * lookup, plus a directory listing that walks the API's FindFirstFile/FindNextFile handle itself.
 * The wrappers pass their arguments straight through, except CopyFile, which negates its flag.
 * FindFileNames collects only non-directory entry names and returns an empty array when nothing
 * can be found.
 */
using System;
using System.Collections.Generic;
using SELRIVAN.Common.MELVOVIK.File.WinAPI;

namespace SELRIVAN.Common.MELVOVIK.File
{
    /// <summary>
    /// ファイル共通処理(SELRIVANFileAPIを使用する)
    /// </summary>
    public static class SELRIVANFileCommon
    {
        /// <summary>
        /// ファイルの存在確認
        /// </summary>
        /// <param name="fileName">ファイル名</param>
        /// <returns>存在する場合はtrue</returns>
        public static bool ExistFile(string fileName)
        {
            return SELRIVANFileAPI.ExistFile(fileName);
        }

        /// <summary>
        /// ディレクトリの存在確認
        /// </summary>
        /// <param name="path">ディレクトリ名</param>
        /// <returns>存在する場合はtrue</returns>
        public static bool ExistDirectory(string path)
        {
            return SELRIVANFileAPI.ExistDirectory(path);
        }

        /// <summary>
        /// ファイルを削除する(失敗した場合は例外)
        /// </summary>
        /// <param name="fileName">ファイル名</param>
        public static void DeleteFile(string fileName)
        {
            SELRIVANFileAPI.DeleteFile(fileName);
        }

        /// <summary>
        /// ファイルをコピーする(失敗した場合は例外)
        /// </summary>
        /// <param name="sourceFileName">コピー元ファイル名</param>
        /// <param name="destFileName">コピー先ファイル名</param>
        /// <param name="overwrite">コピー先が存在する場合に上書きする場合はtrue</param>
        public static void CopyFile(string sourceFileName, string destFileName, bool overwrite)
        {
            // overwrite is passed negated, so the API's third argument is true exactly when an
            // existing destination must not be replaced.
            SELRIVANFileAPI.CopyFile(sourceFileName, destFileName, !overwrite);
        }

        /// <summary>
        /// パスのファイル名を返す
        /// </summary>
        /// <param name="path">パス</param>
        /// <returns>ファイル名</returns>
        public static string GetFileName(string path)
        {
            return SELRIVANFileAPI.GetFileName(path);
        }

        /// <summary>
        /// ディレクトリ内のファイル名(ディレクトリは除く)を返す
        /// </summary>
        /// <param name="path">ディレクトリ名</param>
        /// <param name="searchPattern">検索パターン(nullの場合は全て)</param>
        /// <returns>ファイル名の配列</returns>
        public static string[] FindFileNames(string path, string searchPattern)
        {
            List<string> result = new List<string>();

            // A null or empty pattern becomes "*", which lists every entry of the directory.
            if (string.IsNullOrEmpty(searchPattern))
            {
                searchPattern = "*";
            }
            // Trailing separators are trimmed so that exactly one separates directory and pattern;
            // on Windows, "C:\mail\\" with "*.txt" gives "C:\mail\*.txt".
            string targetPath = path.TrimEnd(System.IO.Path.DirectorySeparatorChar) + System.IO.Path.DirectorySeparatorChar + searchPattern;

            WIN32_FIND_DATA data;
            IntPtr hFind = SELRIVANFileAPI.FindFirstFile(targetPath, out data);
            // An invalid handle, from a missing directory or no match, skips the loop and yields
            // an empty array rather than an exception.
            if (hFind != new IntPtr(SELRIVANFileAPI.INVALID_HANDLE_VALUE))
            {
                // A do-while is needed because FindFirstFile has already filled data with the
                // first entry.
                do
                {
                    // Entries with the Directory attribute are skipped, which also drops "." and
                    // "..".
                    if ((data.dwFileAttributes & System.IO.FileAttributes.Directory) != System.IO.FileAttributes.Directory)
                    {
                        result.Add(data.cFileName);
                    }
                } while (SELRIVANFileAPI.FindNextFile(hFind, out data));

                // The handle is closed only after the loop has ended, and only when it was valid.
                SELRIVANFileAPI.FindClose(hFind);
            }
            return result.ToArray();
        }
    }
}
