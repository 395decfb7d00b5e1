/*
 * Holds a pair of doubles used as a scale or offset. It supports copying and an in-place
 * conversion from percent to magnification. It writes text either as raw values or as percentages
 * through ScaleUnit.
 */
using System;

namespace Oblelor.McLibs
{
    /// <summary>
    /// X/Y の組（スケール・オフセット等）
    /// </summary>
    [Serializable]
    public class OblelorXYD
    {
        public double X { get; set; }
        public double Y { get; set; }

        public OblelorXYD()
        {
        }

        public OblelorXYD(double x, double y)
        {
            X = x;
            Y = y;
        }

        public OblelorXYD(OblelorXYD src)
        {
            // A null src throws ArgumentNullException from CopyFrom.
            CopyFrom(src);
        }

        public void SetXY(double x, double y)
        {
            X = x;
            Y = y;
        }

        public void CopyFrom(OblelorXYD src)
        {
            if (src == null) throw new ArgumentNullException("OblelorXYD.CopyFrom: src is null.");
            X = src.X;
            Y = src.Y;
        }

        /// <summary>百分率の値を倍率に変換する (0.1 → 1.001)</summary>
        public void CnvMag()
        {
            // The conversion happens in place, so calling it twice compounds: 0.1 becomes 1.001,
            // and a second call gives 1.01001.
            X = ScaleUnit.PercentToMag(X);
            Y = ScaleUnit.PercentToMag(Y);
        }

        public static explicit operator OblelorPointD(OblelorXYD v)
        {
            // Null maps to null rather than throwing, and the result is a new point that is not
            // tied to this pair.
            return v == null ? null : new OblelorPointD(v.X, v.Y);
        }

        public override string ToString()
        {
            // Uses double.ToString() with no format, unlike the overload that takes decimals.
            return X.ToString() + ", " + Y.ToString();
        }

        public string ToString(int decimals)
        {
            return XToString(decimals) + ", " + YToString(decimals);
        }

        public string XToString(int decimals) { return X.DoubleToString(decimals); }
        public string YToString(int decimals) { return Y.DoubleToString(decimals); }

        public string ToPercentString()
        {
            // Treats X and Y as magnifications, so 1.001 is written as about 0.1, which CnvMag
            // turns back into 1.001.
            return ScaleUnit.M2P(X).ToString() + ", " + ScaleUnit.M2P(Y).ToString();
        }

        public string ToPercentString(int decimals)
        {
            return XToPercentString(decimals) + ", " + YToPercentString(decimals);
        }

        public string XToPercentString(int decimals) { return ScaleUnit.M2P(X).DoubleToString(decimals); }
        public string YToPercentString(int decimals) { return ScaleUnit.M2P(Y).DoubleToString(decimals); }
    }
}
