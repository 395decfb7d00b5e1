/*
 * Stores a board's width, height and thickness as doubles; Width, Height and Thick are aliases
 * that read and write the same X, Y and T. A size can be built from numbers or strings or copied
 * from another instance. It prints as "X, Y, T", either in default format or with a fixed number
 * of decimals.
 */
using System;
using System.Globalization;

namespace Oblelor.McLibs
{
    /// <summary>
    /// 基板サイズ（X = 幅, Y = 高さ, T = 板厚）。文字列は "X, Y, T"。
    /// </summary>
    [Serializable]
    public class BoardSizeD
    {
        public double X { get; set; }
        public double Y { get; set; }
        public double T { get; set; }

        public double Width { get { return X; } set { X = value; } }
        public double Height { get { return Y; } set { Y = value; } }
        public double Thick { get { return T; } set { T = value; } }

        public BoardSizeD()
        {
        }

        public BoardSizeD(double x, double y, double t)
        {
            X = x;
            Y = y;
            T = t;
        }

        public BoardSizeD(string x, string y, string t)
        {
            X = parse(x);
            Y = parse(y);
            T = parse(t);
        }

        public BoardSizeD(BoardSizeD src)
        {
            CopyFrom(src);
        }

        private static double parse(string s)
        {
            double v;
            // The current culture is tried first, then the invariant one, so "1.5" still parses
            // where the decimal mark is a comma. Text that neither culture accepts, null included,
            // throws InvalidValueException carrying the value.
            if (double.TryParse(s, NumberStyles.Float, CultureInfo.CurrentCulture, out v)
                || double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out v))
            {
                return v;
            }
            throw new InvalidValueException("BoardSize=" + s);
        }

        public void CopyFrom(BoardSizeD src)
        {
            if (src == null) throw new ArgumentNullException("BoardSizeD.CopyFrom: src is null.");
            X = src.X;
            Y = src.Y;
            T = src.T;
        }

        public override string ToString()
        {
            return X.ToString() + ", " + Y.ToString() + ", " + T.ToString();
        }

        public string ToString(int decimals)
        {
            // Example: ToString(2) on (100, 50.5, 1.6) gives "100.00, 50.50, 1.60" with a period
            // decimal mark.
            return X.DoubleToString(decimals) + ", " + Y.DoubleToString(decimals) + ", " + T.DoubleToString(decimals);
        }
    }
}
