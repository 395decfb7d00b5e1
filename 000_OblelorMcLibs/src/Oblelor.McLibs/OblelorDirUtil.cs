/*
 * Folder helpers for listing subfolders in a stable order and for finding a product folder from a
 * file path. Both return null instead of throwing when there is nothing usable.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Oblelor.McLibs
{
    /// <summary>
    /// フォルダの共通処理
    /// </summary>
    public static class OblelorDirUtil
    {
        /// <summary>
        /// Both kinds of separator are trimmed, so paths written with either slash are handled
        /// alike.
        /// </summary>
        private static readonly char[] Separators = { '\\', '/' };

        /// <summary>
        /// dir 直下で pattern に合うフォルダのフルパスを名前順（大文字小文字無視）で返す。
        /// dir が無い・読めない場合は null。
        /// </summary>
        public static List<string> GetDirectoriesWithSort(string dir, string pattern)
        {
            try
            {
                // A null, empty or missing folder gives null rather than an empty list, so callers
                // must check for null.
                if (string.IsNullOrEmpty(dir) || !Directory.Exists(dir)) return null;
                // An empty pattern lists every subfolder.
                List<string> list = new List<string>(Directory.GetDirectories(dir, string.IsNullOrEmpty(pattern) ? "*" : pattern));
                // Sorting ignores case, so "b" and "B10" keep the same order whatever case they
                // are in on disk.
                list.Sort(StringComparer.OrdinalIgnoreCase);
                return list;
            }
            catch
            {
                // Any failure while listing, such as denied access, is reported as null, the same
                // as a missing folder.
                return null;
            }
        }

        /// <summary>
        /// ファイルのパスから品番フォルダを返す。&lt;base&gt;\&lt;品番&gt;\Info\x.par なら &lt;base&gt;\&lt;品番&gt;、
        /// Info フォルダに無いファイルならそのフォルダ。フォルダ部分が無ければ null。
        /// </summary>
        public static string GetProductDir(string path)
        {
            if (string.IsNullOrEmpty(path)) return null;
            // Trailing separators are removed first, so a path ending in a slash is treated as
            // naming the last folder itself.
            string dir = FileUtil.DirName(path.TrimEnd(Separators));
            if (dir.Length == 0) return null;
            // The test for "Info" ignores case. When it matches, the folder above Info is
            // returned, and null is returned if Info has no parent.
            if (string.Equals(FileUtil.Basename(dir), "Info", StringComparison.OrdinalIgnoreCase))
            {
                string parent = FileUtil.DirName(dir);
                return parent.Length == 0 ? null : parent;
            }
            return dir;
        }
    }
}
