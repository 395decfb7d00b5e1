/*
 * Collects the full paths of files directly inside one folder that match a pattern, sorted by name
 * without regard to case.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Oblelor.McLibs
{
    /// <summary>
    /// フォルダ内のファイル一覧（名前順）
    /// </summary>
    public class FileList
    {
        /// <summary>ファイルのフルパス</summary>
        public List<string> files = new List<string>();

        public int Count { get { return files.Count; } }

        public string this[int i] { get { return files[i]; } }

        /// <summary>dir 直下で pattern ("*.par" 等) に合うファイルを集め、件数を返す。dir が無ければ例外。</summary>
        public int GetList(string dir, string pattern)
        {
            files.Clear();
            // The list is cleared before the folder check, so a missing folder leaves it empty and
            // then throws.
            if (string.IsNullOrEmpty(dir) || !Directory.Exists(dir))
            {
                throw new DirectoryNotFoundException("Directory not found: " + dir);
            }
            // An empty pattern matches every file.
            files.AddRange(Directory.GetFiles(dir, string.IsNullOrEmpty(pattern) ? "*" : pattern));
            files.Sort(StringComparer.OrdinalIgnoreCase);
            return files.Count;
        }
    }
}
