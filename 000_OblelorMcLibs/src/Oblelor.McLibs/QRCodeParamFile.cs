/*
 * Reads the settings used to find a job from a QR code: the character that joins job name and
 * revision, the item delimiter, and a table of job-name replacements.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;

namespace Oblelor.McLibs
{
    /// <summary>
    /// QRコードによるジョブ検索のパラメータ（QRCodeParamFile.txt）。
    /// <code>
    /// ConcatChar = _          # ジョブ名とリビジョンの連結文字
    /// Delimiter  = ,          # QRコード内の項目区切り文字
    /// Replace    = REV, r     # ジョブ名の置換（置換前, 置換後）
    /// </code>
    /// </summary>
    public class QRCodeParamFile
    {
        /// <summary>置換表（置換前 → 置換後）</summary>
        public Hashtable Tables = new Hashtable();

        /// <summary>ジョブ名とリビジョンの連結文字</summary>
        public string ConcatChar = "_";

        /// <summary>QRコードの項目区切り文字</summary>
        public string Delimiter = ",";

        /// <summary>ファイルを読む。ファイルがなければ例外。</summary>
        public void Load(string fname)
        {
            if (!File.Exists(fname))
            {
                throw new FileNotFoundException("File not found : " + fname);
            }
            // Only the replacement table is reset. ConcatChar and Delimiter keep their defaults or
            // earlier loaded values when the file lacks those keys.
            Tables.Clear();
            foreach (string line in File.ReadAllLines(fname, Encoding.Default))
            {
                string text = line.Trim();
                int pos = text.IndexOf('=');
                // Comment lines are skipped, and so are lines with no '=' or with nothing before
                // it.
                if (text.StartsWith("#") || pos <= 0) continue;
                // Keys are compared in lower case, so ConcatChar and CONCATCHAR both match.
                string key = text.Substring(0, pos).Trim().ToLower();
                string value = text.Substring(pos + 1).Trim();
                if (key == "concatchar" && value.Length > 0)
                {
                    // Only the first character is kept; a value of __ gives _.
                    ConcatChar = value.Substring(0, 1);
                }
                else if (key == "delimiter" && value.Length > 0)
                {
                    Delimiter = value;
                }
                else if (key == "replace")
                {
                    // Fields after the second are ignored. A later Replace line with the same
                    // first field overwrites the earlier mapping.
                    string[] vals = value.Split(',');
                    if (vals.Length >= 2 && vals[0].Trim().Length > 0)
                    {
                        Tables[vals[0].Trim()] = vals[1].Trim();
                    }
                }
            }
        }
    }
}
