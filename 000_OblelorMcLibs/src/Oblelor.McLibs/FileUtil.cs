/*
 * Static helpers for path text and small file operations. Paths are split on either slash directly
 * rather than through Path, so mixed separators behave the same.
 */
using System;
using System.IO;

namespace Oblelor.McLibs
{
    /// <summary>
    /// ファイル名・ファイル操作の共通処理。パスの区切りは '\' と '/' のどちらも受け付ける。
    /// </summary>
    public static class FileUtil
    {
        private static readonly char[] Separators = { '\\', '/' };

        /// <summary>ファイルが無ければ FileNotFoundException</summary>
        public static void Exists(string path)
        {
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
            {
                throw new FileNotFoundException("File not found: " + path);
            }
        }

        /// <summary>空または "none" なら true</summary>
        public static bool IsNameNone(string name)
        {
            // Whitespace-only names count as none, as does "None" in any letter case.
            return name == null || name.Trim().Length == 0 || name.Trim().ToLower() == "none";
        }

        /// <summary>空でなく、パスに使えない文字を含まなければ true</summary>
        public static bool IsNameOK(string name)
        {
            if (name == null || name.Trim().Length == 0) return false;
            // Only characters invalid anywhere in a path are checked, not those invalid only in
            // file names.
            return name.IndexOfAny(Path.GetInvalidPathChars()) < 0;
        }

        /// <summary>拡張子 ext（"." 付き・無しどちらでも）で終わっていれば true（大文字小文字無視）</summary>
        public static bool CheckFileExtension(string name, string ext)
        {
            if (name == null || string.IsNullOrEmpty(ext)) return false;
            // Example: ("a.PAR", "par") becomes a check for ".par" and returns true.
            if (ext[0] != '.') ext = "." + ext;
            return name.Trim().EndsWith(ext, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>"file:///C:/a/b" → "C:/a/b"、"file://host/a" → "\\host/a"。その他はそのまま。</summary>
        public static string UrlFilePathToLocalPath(string path)
        {
            if (path == null) return null;
            if (!path.StartsWith("file:", StringComparison.OrdinalIgnoreCase)) return path;
            string s = Uri.UnescapeDataString(path.Substring(5));
            if (s.StartsWith("///")) return s.Substring(3);
            if (s.StartsWith("//")) return @"\\" + s.Substring(2);
            return s;
        }

        /// <summary>フォルダ部分（最後の区切りより前）。無ければ空文字。</summary>
        public static string DirName(string path)
        {
            if (path == null) return string.Empty;
            int i = path.LastIndexOfAny(Separators);
            // A path without a separator has no folder part, so "a.txt" gives ""; "C:\a\b.txt"
            // gives "C:\a".
            return i < 0 ? string.Empty : path.Substring(0, i);
        }

        /// <summary>ファイルを収めるフォルダの名前（"D:\w\job\Data\a.ovf" → "Data"）。無ければ空文字。</summary>
        public static string WorkDir(string path)
        {
            return Basename(DirName(path));
        }

        /// <summary>ファイル名部分（最後の区切りより後）</summary>
        public static string Basename(string path)
        {
            if (path == null) return string.Empty;
            int i = path.LastIndexOfAny(Separators);
            return i < 0 ? path : path.Substring(i + 1);
        }

        /// <summary>拡張子を除いたファイル名</summary>
        public static string BasenameWithoutExtension(string path)
        {
            string name = Basename(path);
            int i = name.LastIndexOf('.');
            // A dot at position 0 is not taken as an extension, so ".bak" stays ".bak" and
            // "a.b.txt" gives "a.b".
            return i <= 0 ? name : name.Substring(0, i);
        }

        /// <summary>"名前{sep}サイズ{sep}更新日時" (ファイルが無ければ名前のみ)</summary>
        public static string GetBasicFileInfo(string path, string sep)
        {
            // For a missing file the path itself is returned, null or empty included, with no
            // separators added.
            if (string.IsNullOrEmpty(path) || !File.Exists(path)) return path;
            FileInfo fi = new FileInfo(path);
            return path + sep + fi.Length.ToString() + sep + StampTools.TimeStamp(fi.LastWriteTime);
        }

        /// <summary>ファイルがあれば削除する</summary>
        public static void Delete(string path)
        {
            if (!string.IsNullOrEmpty(path) && File.Exists(path))
            {
                // Attributes are reset first so that a read-only file can be deleted.
                File.SetAttributes(path, FileAttributes.Normal);
                File.Delete(path);
            }
        }

        /// <summary>"path.bak" に複写する（上書き）。ファイルが無ければ何もしない。</summary>
        public static void Backup(string path)
        {
            if (string.IsNullOrEmpty(path) || !File.Exists(path)) return;
            // The true argument overwrites an older "path.bak", so only one backup is kept.
            File.Copy(path, path + ".bak", true);
        }
    }
}
