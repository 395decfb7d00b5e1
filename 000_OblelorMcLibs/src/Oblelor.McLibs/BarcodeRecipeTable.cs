/*
 * Maps barcode recipe codes to recipe file paths from "code = file" lines. Load replaces Tables on
 * each call, using a case-insensitive table when IgnoreCase is set beforehand. It skips '#' lines,
 * lines without a code and lines without a file, and puts RcpPath in front of relative file names.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;

namespace Oblelor.McLibs
{
    /// <summary>
    /// バーコードのレシピコード表（RecipeTable.txt）：「コード = レシピファイル名」。
    /// Tables の値は RcpPath を前に付けたレシピファイルのパス。
    /// </summary>
    public class BarcodeRecipeTable
    {
        /// <summary>コードの大文字小文字を区別しない</summary>
        public bool IgnoreCase = false;

        /// <summary>レシピフォルダ</summary>
        public string RcpPath = string.Empty;

        /// <summary>コード → レシピファイルのパス（ないコードは null）</summary>
        public Hashtable Tables = new Hashtable();

        /// <summary>ファイルを読む。ファイルがなければ例外。</summary>
        public void Load(string fname)
        {
            if (!File.Exists(fname))
            {
                throw new FileNotFoundException("File not found : " + fname);
            }
            // A fresh table drops entries from an earlier Load.
            Tables = IgnoreCase ? new Hashtable(StringComparer.OrdinalIgnoreCase) : new Hashtable();
            foreach (string line in File.ReadAllLines(fname, Encoding.Default))
            {
                string text = line.Trim();
                int pos = text.IndexOf('=');
                if (text.StartsWith("#") || pos <= 0) continue;
                string key = text.Substring(0, pos).Trim();
                string recipe = text.Substring(pos + 1).Trim();
                if (recipe.Length == 0) continue;
                // With RcpPath "C:\rcp", "A.rcp" becomes "C:\rcp\A.rcp"; rooted names stay as
                // written.
                if (!string.IsNullOrEmpty(RcpPath) && !Path.IsPathRooted(recipe))
                {
                    recipe = RcpPath + Path.DirectorySeparatorChar + recipe;
                }
                // A repeated code keeps the file from its last line.
                Tables[key] = recipe;
            }
        }
    }
}
