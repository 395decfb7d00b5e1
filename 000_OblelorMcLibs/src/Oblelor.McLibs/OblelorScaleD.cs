/*
 * Holds X and Y scale factors together with the point they are applied about. The defaults are
 * 1.0, 1.0 about a default-constructed point.
 */
using System;

namespace Oblelor.McLibs
{
    /// <summary>
    /// X/Y スケールとその基準点 ("Scale = X, Y, CenterX, CenterY")
    /// </summary>
    [Serializable]
    public class OblelorScaleD
    {
        public double X { get; set; }
        public double Y { get; set; }
        public OblelorPointD Center { get; set; }

        public OblelorScaleD()
        {
            X = 1.0;
            Y = 1.0;
            Center = new OblelorPointD();
        }

        public OblelorScaleD(double x, double y, double cx, double cy)
        {
            X = x;
            Y = y;
            Center = new OblelorPointD(cx, cy);
        }

        /// <summary>
        /// Chains to the default constructor first, so every property has a value before CopyFrom
        /// overwrites it; a null src throws.
        /// </summary>
        public OblelorScaleD(OblelorScaleD src)
            : this()
        {
            CopyFrom(src);
        }

        public void CopyFrom(OblelorScaleD src)
        {
            if (src == null) throw new ArgumentNullException("OblelorScaleD.CopyFrom: src is null.");
            X = src.X;
            Y = src.Y;
            // Center is copied into a new point, so the two scales do not share it.
            Center = new OblelorPointD(src.Center);
        }

        public override string ToString()
        {
            // Writes the factors with 6 decimals and the center with 4, in the order given in the
            // class summary.
            return X.DoubleToString(6) + ", " + Y.DoubleToString(6) + ", " + Center.ToString(4);
        }
    }
}
