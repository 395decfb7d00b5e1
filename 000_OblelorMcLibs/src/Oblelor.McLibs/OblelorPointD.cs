/*
 * A 2D point in doubles with copying, value equality and text output. The text output can be
 * plain, at a fixed number of decimals, or with each coordinate first passed through ScaleUnit.M2P
 * for scale factors. Equals and GetHashCode work together, so points can serve as dictionary keys
 * as long as they are not changed while stored.
 */
using System;

namespace Oblelor.McLibs
{
    /// <summary>
    /// 2次元座標（double）
    /// </summary>
    [Serializable]
    public class OblelorPointD
    {
        public double X { get; set; }
        public double Y { get; set; }

        /// <summary>
        /// Starts at (0, 0).
        /// </summary>
        public OblelorPointD()
        {
        }

        public OblelorPointD(double x, double y)
        {
            X = x;
            Y = y;
        }

        public OblelorPointD(OblelorPointD src)
        {
            CopyFrom(src);
        }

        public void SetXY(double x, double y)
        {
            X = x;
            Y = y;
        }

        public void CopyFrom(OblelorPointD src)
        {
            // A null source throws instead of leaving the point unchanged.
            if (src == null) throw new ArgumentNullException("OblelorPointD.CopyFrom: src is null.");
            X = src.X;
            Y = src.Y;
        }

        /// <summary>値が同じなら true</summary>
        public bool Equals(OblelorPointD other)
        {
            // Compares exact double values, so 0.1 + 0.2 does not equal 0.3. A null argument gives
            // false.
            return other != null && X == other.X && Y == other.Y;
        }

        public override bool Equals(object obj)
        {
            // An object of any other type becomes null through the as cast and so compares
            // unequal.
            return Equals(obj as OblelorPointD);
        }

        public override int GetHashCode()
        {
            // Y is shifted before the XOR so that the points (1, 2) and (2, 1) usually hash
            // differently.
            return X.GetHashCode() ^ (Y.GetHashCode() << 1);
        }

        /// <summary>"X, Y"</summary>
        public override string ToString()
        {
            // Uses the current culture's default number format.
            return X.ToString() + ", " + Y.ToString();
        }

        /// <summary>小数点以下 decimals 桁で "X, Y"</summary>
        public string ToString(int decimals)
        {
            return XToString(decimals) + ", " + YToString(decimals);
        }

        /// <summary>
        /// Decimal formatting is left to the DoubleToString extension.
        /// </summary>
        public string XToString(int decimals) { return X.DoubleToString(decimals); }
        public string YToString(int decimals) { return Y.DoubleToString(decimals); }

        /// <summary>倍率を百分率 (1.001 → 0.1) にした "X, Y"</summary>
        public string ToPercentString()
        {
            // Each coordinate goes through ScaleUnit.M2P before printing.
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
