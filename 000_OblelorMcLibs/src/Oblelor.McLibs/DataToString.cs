/*
 * Formats doubles three ways: default ToString, a fixed number of decimals, or up to a given
 * number of decimals without trailing zeros.
 */
using System;

namespace Oblelor.McLibs
{
    /// <summary>
    /// 数値の文字列化。DoubleToString は拡張メソッド (d.DoubleToString(4)) としても使える。
    /// </summary>
    public static class DataToString
    {
        public static string DoubleToString(double d)
        {
            return d.ToString();
        }

        /// <summary>小数点以下 digits 桁固定</summary>
        public static string DoubleToString(this double d, int digits)
        {
            if (digits < 0) digits = 0;
            return d.ToString("F" + digits);
        }

        /// <summary>小数点以下最大 digits 桁、末尾の 0 は付けない</summary>
        public static string DoubleToStringWithoutZero(double d, int digits)
        {
            if (digits <= 0) return Math.Round(d).ToString("0");
            // Example: 1.50 with digits 3 gives "1.5"; with digits 0 or less, 2.5 gives "2"
            // because Math.Round rounds to even.
            return d.ToString("0." + new string('#', digits));
        }
    }
}
