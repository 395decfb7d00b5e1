/*
 * Keeps one DataMatrix line's values as strings, filled from a token list and written back as a
 * text line.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Oblelor.McLibs
{
    /// <summary>
    /// 2次元コード (DataMatrix) の露光指定 1行分。値はレポートの並びのまま保持する。
    /// </summary>
    [Serializable]
    public class DataMatrixInfo
    {
        /// <summary>キーを除いた値の並び</summary>
        public List<string> Args = new List<string>();

        /// <summary>1行分のトークン（[0] がキー）を取り込む</summary>
        public void SetArgsWithTextList(List<string> token)
        {
            Args.Clear();
            if (token == null) return;
            // Starting at 1 drops the key, so a null or key-only token list leaves Args empty.
            for (int i = 1; i < token.Count; i++) Args.Add(token[i]);
        }

        /// <summary>prefix ("DataMatrix = ") に値を ", " でつないだ行。区切り文字を含む値は引用符で囲む。</summary>
        public string ToStringTextValue(string prefix)
        {
            StringBuilder sb = new StringBuilder(prefix);
            for (int i = 0; i < Args.Count; i++)
            {
                if (i > 0) sb.Append(", ");
                string a = Args[i];
                // Empty values are quoted as well, so ["a", "", "b c"] is written as a, "", "b c"
                // and the empty value keeps its place in the line.
                if (a.Length == 0 || a.IndexOfAny(OblelorStringToken.DefaultSeparators) >= 0) sb.Append("\"" + a + "\"");
                else sb.Append(a);
            }
            return sb.ToString();
        }

        public override string ToString()
        {
            return ToStringTextValue(string.Empty);
        }
    }
}
