// Stand-in for the Windows kernel32/shlwapi file functions that SELRIVANFileAPI calls (MELVOVIK/File/WinAPI),
// written for this project over System.IO so that it runs under Mono. Only the called functions; return
// and failure values as kernel32 gives them. A symbolic link is read as a reparse point (readlink).
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using SELRIVAN.Common.MELVOVIK.File.WinAPI;
using FILETIME = SELRIVAN.Common.MELVOVIK.File.WinAPI.FILETIME;

namespace Util
{
    /// <summary>
    /// Maps the kernel32 and shlwapi calls onto System.IO. Paths pass through N, which drops the
    /// \\?\ prefix and, on Unix, turns backslashes into slashes. Each handle is a counter from
    /// 0x101 in a locked table: it holds the path for CreateFile and a queue of prepared entries
    /// for FindFirstFile. Unlike kernel32, no failure here sets a last-error code.
    /// </summary>
    public static class FileAPI
    {
        static readonly IntPtr Invalid = new IntPtr(-1);
        static readonly Dictionary<long, object> handles = new Dictionary<long, object>();
        static long nextHandle = 0x100;

        // "\\?\C:\a" -> "C:\a", "\\?\UNC\srv\sh" -> "\\srv\sh"; on Unix "\" becomes "/".
        static string N(string p)
        {
            if (p == null) return "";
            if (p.StartsWith(@"\\?\UNC\")) p = @"\\" + p.Substring(8);
            else if (p.StartsWith(@"\\?\")) p = p.Substring(4);
            return Path.DirectorySeparatorChar == '/' ? p.Replace('\\', '/') : p;
        }

        static bool Exists(string p) { return File.Exists(p) || Directory.Exists(p); }

        static IntPtr Add(object o)
        {
            lock (handles) { handles[++nextHandle] = o; return new IntPtr(nextHandle); }
        }

        static T Get<T>(IntPtr h) where T : class
        {
            object o;
            lock (handles) return handles.TryGetValue(h.ToInt64(), out o) ? o as T : null;
        }

        static bool Remove<T>(IntPtr h) where T : class
        {
            lock (handles) return Get<T>(h) != null && handles.Remove(h.ToInt64());
        }

        static FILETIME FT(long v) { return new FILETIME { DateTimeLow = (uint)v, DateTimeHigh = (uint)(v >> 32) }; }
        static long FT(FILETIME f) { return (long)(((ulong)f.DateTimeHigh << 32) | f.DateTimeLow); }

        public static IntPtr CreateFile(string lpFileName, int dwDesiredAccess, int dwShareMode, IntPtr lpSecurityAttributes,
            int dwCreationDisposition, int dwFlagsAndAttributes, IntPtr hTemplateFile)
        {
            // Unlike kernel32, which also creates or truncates files for the other dispositions,
            // this stub throws for any disposition but OPEN_EXISTING. It ignores access, share
            // mode and the template and opens no real file, so a sharing conflict never makes it
            // fail.
            if (dwCreationDisposition != SELRIVANFileAPI.OPEN_EXISTING) throw new NotSupportedException("CreateFile: only OPEN_EXISTING");
            string p = N(lpFileName);
            bool isLink = false;
            try { isLink = (File.GetAttributes(p) & FileAttributes.ReparsePoint) != 0; } catch (Exception) { }
            if (File.Exists(p) || isLink || (Directory.Exists(p) && (dwFlagsAndAttributes & SELRIVANFileAPI.FILE_FLAG_BACKUP_SEMANTICS) != 0))
                return Add(p);
            return Invalid;
        }

        [DllImport("libc", EntryPoint = "readlink")]
        static extern int readlink(string path, byte[] buf, int size);

        // FSCTL_GET_REPARSE_POINT: a symbolic link gives symbolic-link reparse data (flags 0, "\??\" + absolute target).
        public static int DeviceIoControl(IntPtr hDevice, int dwIoControlCode, IntPtr lpInBuffer, int nInBufferSize,
            IntPtr lpOutBuffer, int nOutBufferSize, out int lpBytesReturned, IntPtr lpOverlapped)
        {
            lpBytesReturned = 0;
            string p = Get<string>(hDevice);
            if (p == null || dwIoControlCode != SELRIVANFileAPI.FSCTL_GET_REPARSE_POINT) return 0;
            string target;
            try
            {
                byte[] buf = new byte[4096];
                // Off Unix, readlink is never called and the call fails, where kernel32 returns
                // the reparse data on Windows; lpInBuffer and lpOverlapped are ignored.
                int n = Environment.OSVersion.Platform == PlatformID.Unix ? readlink(p, buf, buf.Length) : -1;
                if (n <= 0) return 0;
                target = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(p), Encoding.UTF8.GetString(buf, 0, n)));
            }
            catch (Exception) { return 0; }
            byte[] sub = Encoding.Unicode.GetBytes(@"\??\" + target), print = Encoding.Unicode.GetBytes(target);
            int size = 20 + sub.Length + 2 + print.Length + 2;
            if (size > nOutBufferSize) return 0;
            Marshal.WriteInt32(lpOutBuffer, 0, unchecked((int)0xA000000C));
            short[] head = { (short)(size - 8), 0, 0, (short)sub.Length, (short)(sub.Length + 2), (short)print.Length };
            for (int i = 0; i < head.Length; i++) Marshal.WriteInt16(lpOutBuffer, 4 + 2 * i, head[i]);
            Marshal.WriteInt32(lpOutBuffer, 16, 0);
            byte[] body = new byte[size - 20];
            sub.CopyTo(body, 0);
            print.CopyTo(body, sub.Length + 2);
            Marshal.Copy(body, 0, lpOutBuffer + 20, body.Length);
            lpBytesReturned = size;
            return 1;
        }

        public static bool CloseHandle(IntPtr hObject) { return Remove<string>(hObject); }

        // No 8.3 names here: an existing path is its own short name. Too small a buffer gives the size needed.
        public static uint GetShortPathName(string lpszLongPath, StringBuilder lpszShortPath, uint cchBuffer)
        {
            if (string.IsNullOrEmpty(lpszLongPath) || !Exists(N(lpszLongPath))) return 0;
            if (lpszLongPath.Length + 1 > cchBuffer) return (uint)lpszLongPath.Length + 1;
            lpszShortPath.Clear().Append(lpszLongPath);
            return (uint)lpszLongPath.Length;
        }

        static WIN32_FIND_DATA Data(FileSystemInfo fi, string name)
        {
            long size = fi is FileInfo ? ((FileInfo)fi).Length : 0;
            return new WIN32_FIND_DATA
            {
                dwFileAttributes = fi.Attributes, cFileName = name, cAlternateFileName = "",
                ftCreationTime = FT(fi.CreationTimeUtc.ToFileTimeUtc()), ftLastAccessTime = FT(fi.LastAccessTimeUtc.ToFileTimeUtc()),
                ftLastWriteTime = FT(fi.LastWriteTimeUtc.ToFileTimeUtc()), nFileSizeHigh = (uint)(size >> 32), nFileSizeLow = (uint)size
            };
        }

        // Wildcards as Windows reads them ("*", "?", "*.*" = all), case-insensitive, names in sorted order.
        public static IntPtr FindFirstFile(string lpFileName, out WIN32_FIND_DATA lpFindFileData)
        {
            lpFindFileData = new WIN32_FIND_DATA();
            string p = N(lpFileName), pat = Path.GetFileName(p), dir = Path.GetDirectoryName(p);
            if (pat.Length == 0) return Invalid;
            DirectoryInfo di = new DirectoryInfo(string.IsNullOrEmpty(dir) ? "." : dir);
            List<FileSystemInfo> entries;
            try { entries = new List<FileSystemInfo>(di.GetFileSystemInfos()); } catch (Exception) { return Invalid; }
            Regex re = new Regex("^" + (pat == "*.*" ? ".*" : Regex.Escape(pat).Replace(@"\*", ".*").Replace(@"\?", ".")) + "$",
                RegexOptions.IgnoreCase | RegexOptions.Singleline);
            var found = new Queue<WIN32_FIND_DATA>();
            if (di.Parent != null)
            {
                if (re.IsMatch(".")) found.Enqueue(Data(di, "."));
                if (re.IsMatch("..")) found.Enqueue(Data(di.Parent, ".."));
            }
            entries.Sort((a, b) => string.Compare(a.Name, b.Name, StringComparison.OrdinalIgnoreCase));
            foreach (FileSystemInfo fi in entries)
                if (re.IsMatch(fi.Name)) found.Enqueue(Data(fi, fi.Name));
            if (found.Count == 0) return Invalid;
            lpFindFileData = found.Dequeue();
            return Add(found);
        }

        public static bool FindNextFile(IntPtr hFindFile, out WIN32_FIND_DATA lpFindFileData)
        {
            var found = Get<Queue<WIN32_FIND_DATA>>(hFindFile);
            bool more = found != null && found.Count > 0;
            lpFindFileData = more ? found.Dequeue() : new WIN32_FIND_DATA();
            return more;
        }

        public static bool FindClose(IntPtr hFindFile) { return Remove<Queue<WIN32_FIND_DATA>>(hFindFile); }

        // Fails on a missing path, a directory or a read-only file, as kernel32 does.
        public static bool DeleteFile(string lpFileName)
        {
            string p = N(lpFileName);
            if (!File.Exists(p) || (File.GetAttributes(p) & FileAttributes.ReadOnly) != 0) return false;
            try { File.Delete(p); return true; } catch (Exception) { return false; }
        }

        public static bool CopyFile(string lpExistingFileName, string lpNewFileName, bool bFailIfExists)
        {
            try { File.Copy(N(lpExistingFileName), N(lpNewFileName), !bFailIfExists); return true; }
            catch (Exception) { return false; }
        }

        // One level only: fails if the path exists or its parent does not.
        public static bool CreateDirectory(string lpPathName, IntPtr lpSecurityAttributes)
        {
            string p = N(lpPathName).TrimEnd('/', '\\'), parent = Path.GetDirectoryName(p);
            if (p.Length == 0 || Exists(p) || (!string.IsNullOrEmpty(parent) && !Directory.Exists(parent))) return false;
            try { Directory.CreateDirectory(p); return true; } catch (Exception) { return false; }
        }

        public static uint GetFileAttributes(string lpFileName)
        {
            string p = N(lpFileName);
            return Exists(p) ? (uint)File.GetAttributes(p) : 0xFFFFFFFF;
        }

        public static bool SetFileAttributes(string lpFileName, uint dwFileAttributes)
        {
            string p = N(lpFileName);
            if (!Exists(p)) return false;
            try { File.SetAttributes(p, (FileAttributes)dwFileAttributes); return true; } catch (Exception) { return false; }
        }

        // Only an empty directory is removed.
        public static bool RemoveDirectory(string lpPathName)
        {
            string p = N(lpPathName);
            if (!Directory.Exists(p)) return false;
            try { Directory.Delete(p, false); return true; } catch (Exception) { return false; }
        }

        // kernel32 applies the current bias of the local time zone, not the one in force at that time.
        public static bool FileTimeToLocalFileTime(ref FILETIME lpFileTime, out FILETIME lpLocalFileTime)
        {
            long v = FT(lpFileTime);
            lpLocalFileTime = new FILETIME();
            if (v < 0) return false;
            lpLocalFileTime = FT(v + TimeZoneInfo.Local.GetUtcOffset(DateTime.UtcNow).Ticks);
            return true;
        }

        public static bool FileTimeToSystemTime(ref FILETIME lpFileTime, out SYSTEMTIME lpSystemTime)
        {
            lpSystemTime = new SYSTEMTIME();
            long v = FT(lpFileTime);
            // The upper limit here is the end of year 9999, which DateTime can hold; kernel32
            // converts later times up to year 30827 and fails only when the top bit is set.
            if (v < 0 || v > DateTime.MaxValue.Ticks - new DateTime(1601, 1, 1).Ticks) return false;
            DateTime d = new DateTime(1601, 1, 1).AddTicks(v);
            lpSystemTime = new SYSTEMTIME
            {
                Year = (short)d.Year, Month = (short)d.Month, DayOfWeek = (short)d.DayOfWeek, Day = (short)d.Day,
                Hour = (short)d.Hour, Minute = (short)d.Minute, Second = (short)d.Second, Milliseconds = (short)d.Millisecond
            };
            return true;
        }

        public static int CompareFileTime(ref FILETIME lpFileTime1, ref FILETIME lpFileTime2)
        {
            return Math.Sign(((ulong)FT(lpFileTime1)).CompareTo((ulong)FT(lpFileTime2)));
        }

        // Moves a file or a directory; fails if the new name exists.
        public static bool MoveFile(string lpExistingFileName, string lpNewFileName)
        {
            string src = N(lpExistingFileName), dst = N(lpNewFileName);
            if (!Exists(src) || Exists(dst)) return false;
            try { if (Directory.Exists(src)) Directory.Move(src, dst); else File.Move(src, dst); return true; }
            catch (Exception) { return false; }
        }

        public static bool PathFileExists(string pszPath) { return Exists(N(pszPath)); }

        public static bool PathIsDirectory(string pszPath) { return Directory.Exists(N(pszPath)); }

        // "\\server\share" exactly (a string test, as shlwapi's).
        public static bool PathIsUNCServerShare(string pszPath)
        {
            if (pszPath == null || !pszPath.StartsWith(@"\\") || pszPath.StartsWith(@"\\?\")) return false;
            string[] parts = pszPath.Substring(2).Split('\\');
            return parts.Length == 2 && parts[0].Length > 0 && parts[1].Length > 0;
        }
    }
}
