/*
 * Wraps int and double TryParse with trimming and a fallback value given by the caller.
 */
namespace Oblelor.McLibs
{
    /// <summary>
    /// 文字列と数値の変換
    /// </summary>
    public static class StrNumConvert
    {
        /// <summary>整数に変換できれば true。できなければ value に defaultValue を入れて false。</summary>
        public static bool IntTryParse(string s, out int value, int defaultValue)
        {
            // Null and unparsable text both give defaultValue and return false.
            if (s != null && int.TryParse(s.Trim(), out value)) return true;
            value = defaultValue;
            return false;
        }

        public static bool DoubleTryParse(string s, out double value, double defaultValue)
        {
            // Parsing uses the current culture, so "1.5" can fail where the comma is the decimal
            // mark.
            if (s != null && double.TryParse(s.Trim(), out value)) return true;
            value = defaultValue;
            return false;
        }
    }
}
