/*
 * Loads a code-to-size table from a text file into a dictionary and looks sizes up by code.
 * Unknown or null codes return null instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Oblelor.McLibs
{
    /// <summary>
    /// 基板サイズコード表（BsizeTable.txt）：「コード = X, Y」[mm]。
    /// </summary>
    public class BoardSizeList
    {
        private Dictionary<string, OblelorXYD> sizes = new Dictionary<string, OblelorXYD>();

        /// <summary>コードに対応する基板サイズ（なければ null）</summary>
        public OblelorXYD this[string code]
        {
            get
            {
                OblelorXYD xy;
                if (code != null && sizes.TryGetValue(code, out xy))
                {
                    return xy;
                }
                return null;
            }
        }

        public int Count
        {
            get { return sizes.Count; }
        }

        /// <summary>ファイルを読む。ファイルがないとき・値が不正なときは例外。</summary>
        public void Load(string fname)
        {
            if (!File.Exists(fname))
            {
                throw new FileNotFoundException("File not found : " + fname);
            }
            // The table is cleared only after the file is found, so a missing file keeps the
            // earlier entries; a bad line part way through leaves the table partly filled.
            sizes.Clear();
            foreach (string line in File.ReadAllLines(fname, Encoding.Default))
            {
                string text = line.Trim();
                int pos = text.IndexOf('=');
                // Lines starting with '#' are skipped, as are lines with no '=' or an '=' in the
                // first position and so no key.
                if (text.StartsWith("#") || pos <= 0) continue;
                string key = text.Substring(0, pos).Trim();
                // Values may be split by commas, spaces or tabs, so "A4 = 297, 210" gives key "A4"
                // with (297, 210). Values after the second are ignored, a repeated key keeps its
                // last line, and double.Parse uses the current culture.
                string[] vals = text.Substring(pos + 1).Split(new char[] { ',', ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (vals.Length < 2)
                {
                    throw new InvalidDataException("Board size needs X and Y : " + line);
                }
                sizes[key] = new OblelorXYD(double.Parse(vals[0]), double.Parse(vals[1]));
            }
        }
    }
}
