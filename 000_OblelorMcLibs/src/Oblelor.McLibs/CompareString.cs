using System;

namespace Oblelor.McLibs
{
    /// <summary>
    /// 文字列の比較
    /// </summary>
    public static class CompareString
    {
        /// <summary>大文字・小文字を区別せずに等しければ true（前後の空白は無視）</summary>
        public static bool Lower(string a, string b)
        {
            // Two nulls are equal and a single null never matches, so null and "" differ;
            // otherwise " Abc" equals "abc ".
            if (a == null || b == null) return a == b;
            return string.Equals(a.Trim(), b.Trim(), StringComparison.OrdinalIgnoreCase);
        }
    }
}
