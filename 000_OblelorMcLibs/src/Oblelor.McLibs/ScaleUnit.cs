/*
 * Converts between a magnification and its percent deviation from 1, so 1.001 is 0.1 percent. P2M
 * and M2P are shorter names for the same two conversions.
 */
namespace Oblelor.McLibs
{
    /// <summary>
    /// スケールの単位変換。倍率 1.001 ⇔ 百分率 0.1 [%]
    /// </summary>
    public static class ScaleUnit
    {
        /// <summary>百分率 → 倍率</summary>
        public static double PercentToMag(double percent)
        {
            // 0.1 gives 1 + 0.001 = 1.001, and 0 gives exactly 1.
            return 1.0 + percent / 100.0;
        }

        /// <summary>倍率 → 百分率</summary>
        public static double MagToPercent(double mag)
        {
            // This is the inverse of PercentToMag; 0.999 gives about -0.1.
            return (mag - 1.0) * 100.0;
        }

        /// <summary>百分率 → 倍率 (PercentToMag)</summary>
        public static double P2M(double percent)
        {
            return PercentToMag(percent);
        }

        /// <summary>倍率 → 百分率 (MagToPercent)</summary>
        public static double M2P(double mag)
        {
            return MagToPercent(mag);
        }
    }
}
