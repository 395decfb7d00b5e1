/*
 * An inclusive range of doubles that can be built from numbers or from invariant-culture text,
 * then copied, tested and printed. A range made without arguments has the widest finite limits.
 */
using System;
using System.Globalization;

namespace Oblelor.McLibs
{
    /// <summary>
    /// 範囲（下限・上限, double）
    /// </summary>
    [Serializable]
    public class OblelorRangeD
    {
        public double Min { get; set; }
        public double Max { get; set; }

        /// <summary>A range made without limits accepts any value.</summary>
        public OblelorRangeD()
        {
            // Every finite double is inside. NaN and the infinities are not, because comparisons
            // with NaN are false and the infinities lie beyond MinValue and MaxValue.
            Min = double.MinValue;
            Max = double.MaxValue;
        }

        public OblelorRangeD(double min, double max)
        {
            Min = min;
            Max = max;
        }

        public OblelorRangeD(string min, string max)
        {
            // Reads "1.5" style text whatever the current culture is. Null or bad text throws from
            // double.Parse.
            Min = double.Parse(min, CultureInfo.InvariantCulture);
            Max = double.Parse(max, CultureInfo.InvariantCulture);
        }

        public OblelorRangeD(OblelorRangeD src)
        {
            CopyFrom(src);
        }

        public void Set(double min, double max)
        {
            Min = min;
            Max = max;
        }

        public void CopyFrom(OblelorRangeD src)
        {
            if (src == null) throw new ArgumentNullException("OblelorRangeD.CopyFrom: src is null.");
            Min = src.Min;
            Max = src.Max;
        }

        /// <summary>Min &lt;= v &lt;= Max</summary>
        public bool IsInside(double v)
        {
            // Both ends count as inside. A range with Min greater than Max contains nothing.
            return Min <= v && v <= Max;
        }

        public override string ToString()
        {
            return Min.ToString() + ", " + Max.ToString();
        }

        public string ToString(int decimals)
        {
            // Each end is formatted through DoubleToString with the given number of decimals.
            return Min.DoubleToString(decimals) + ", " + Max.DoubleToString(decimals);
        }
    }
}
