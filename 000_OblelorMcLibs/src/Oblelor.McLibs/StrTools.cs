/*
 * String helpers that also work as extension methods. One appends a suffix only once; the other
 * reads a date-time from several layouts and returns DateTime.MinValue on failure.
 */
using System;
using System.Globalization;

namespace Oblelor.McLibs
{
    /// <summary>
    /// 文字列の共通処理。AddLastStr / StrToDateTime は拡張メソッドとしても使える。
    /// </summary>
    public static class StrTools
    {
        /// <summary>末尾が last でなければ last を付ける（"ロット番号" → "ロット番号:"）</summary>
        public static string AddLastStr(this string s, string last)
        {
            // Null becomes empty, so null.AddLastStr(":") gives ":". An empty or null last returns
            // s unchanged.
            if (s == null) s = string.Empty;
            if (string.IsNullOrEmpty(last) || s.EndsWith(last)) return s;
            return s + last;
        }

        private static readonly string[] DateFormats =
        {
            "yyyy/MM/dd HH:mm:ss", "yyyy/MM/dd H:mm:ss", "yyyy/M/d H:mm:ss", "yyyy/MM/dd HH:mm", "yyyy/MM/dd",
            "yyyy-MM-dd HH:mm:ss", "yyyy-MM-ddTHH:mm:ss", "yyyy-MM-dd", "yyyyMMddHHmmss", "yyyyMMdd",
        };

        /// <summary>
        /// 日時文字列を DateTime にする（"yyyy/MM/dd HH:mm:ss" 他）。解釈できなければ DateTime.MinValue。
        /// </summary>
        public static DateTime StrToDateTime(this string s)
        {
            if (string.IsNullOrEmpty(s)) return DateTime.MinValue;
            // Surrounding spaces and double quotes are removed, so a quoted value read from a file
            // still parses.
            s = s.Trim().Trim('"');
            DateTime t;
            // Tries the fixed layouts first with the invariant culture, then a free invariant
            // parse, then the current culture, and stops at the first success.
            if (DateTime.TryParseExact(s, DateFormats, CultureInfo.InvariantCulture, DateTimeStyles.None, out t))
                return t;
            if (DateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.None, out t))
                return t;
            if (DateTime.TryParse(s, out t))
                return t;
            // Callers detect failure by comparing the result with DateTime.MinValue.
            return DateTime.MinValue;
        }
    }
}
