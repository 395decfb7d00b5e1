/*
 * Holds a rectangle's size, with X as width and Y as height. It can be built from numbers or from
 * invariant-culture text, copied, or converted explicitly to OblelorPointD.
 */
using System;
using System.Globalization;

namespace Oblelor.McLibs
{
    /// <summary>
    /// 矩形の大きさ（X = 幅, Y = 高さ）
    /// </summary>
    [Serializable]
    public class OblelorRectD
    {
        public double X { get; set; }
        public double Y { get; set; }

        public OblelorRectD()
        {
        }

        public OblelorRectD(double x, double y)
        {
            X = x;
            Y = y;
        }

        public OblelorRectD(string x, string y)
        {
            // Parsed in the invariant culture, so "12.5" always means twelve and a half. Bad or
            // null text throws.
            X = double.Parse(x, CultureInfo.InvariantCulture);
            Y = double.Parse(y, CultureInfo.InvariantCulture);
        }

        public OblelorRectD(OblelorRectD src)
        {
            // Goes through CopyFrom, so a null source throws ArgumentNullException.
            CopyFrom(src);
        }

        public void CopyFrom(OblelorRectD src)
        {
            if (src == null) throw new ArgumentNullException("OblelorRectD.CopyFrom: src is null.");
            X = src.X;
            Y = src.Y;
        }

        public static explicit operator OblelorPointD(OblelorRectD v)
        {
            // Null converts to null. Any other value gives a new point that is separate from the
            // rectangle.
            return v == null ? null : new OblelorPointD(v.X, v.Y);
        }

        public override string ToString()
        {
            // Prints "X, Y" in the current culture.
            return X.ToString() + ", " + Y.ToString();
        }
    }
}
