/*
 * Splits a line into tokens over a set of separator characters. Double quotes group text that
 * contains separators.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Oblelor.McLibs
{
    /// <summary>
    /// 文字列のトークン分割
    /// </summary>
    public static class OblelorStringToken
    {
        /// <summary>既定の区切り文字 ('=', ',', 空白, タブ, CR, LF)</summary>
        public static readonly char[] DefaultSeparators = { '=', ',', ' ', '\t', '\r', '\n' };

        /// <summary>
        /// 区切り文字で分割する。連続した区切りから空トークンは作らない。
        /// ダブルクォートで囲んだ部分は区切り文字を含んでも1トークンとし、クォートは外す。
        /// </summary>
        public static List<string> StrToken(string text, params char[] separators)
        {
            List<string> list = new List<string>();
            if (text == null) return list;
            // A null or empty separator set falls back to DefaultSeparators, so a call that passes
            // no separators splits on '=', ',' and whitespace.
            if (separators == null || separators.Length == 0) separators = DefaultSeparators;

            StringBuilder sb = new StringBuilder();
            bool quoted = false;
            bool hasToken = false;
            // Given the input a = "b, c",,d, the loop yields a, then b, c as one token, then d.
            // The quoted comma and space are kept, and the repeated commas add nothing.
            foreach (char c in text)
            {
                // A quote only switches the quoted state and is not copied, so ab"c d" becomes the
                // single token abc d. With an unclosed quote, separators stay in the token up to
                // the end of the text.
                if (c == '"')
                {
                    // 空のクォート ("") はトークンにしない（書き出した空の値を読み戻しても空のまま）
                    quoted = !quoted;
                }
                else if (!quoted && Array.IndexOf(separators, c) >= 0)
                {
                    // A separator closes a token only when it has characters, which is why runs of
                    // separators never produce empty entries.
                    if (hasToken)
                    {
                        list.Add(sb.ToString());
                        sb.Length = 0;
                        hasToken = false;
                    }
                }
                else
                {
                    sb.Append(c);
                    hasToken = true;
                }
            }
            // The last token has no trailing separator to close it, so it is added here.
            if (hasToken)
            {
                list.Add(sb.ToString());
            }
            return list;
        }
    }
}
