/*
 * Holds a board's width, height and thickness as doubles. It offers a copy constructor and
 * CopyFrom, which both copy all three values, and text output.
 */
using System;

namespace Oblelor.McLibs
{
    /// <summary>
    /// 基板サイズ（幅・高さ・板厚）
    /// </summary>
    [Serializable]
    public class OblelorBoardSizeD
    {
        public double Width { get; set; }
        public double Height { get; set; }
        public double Thick { get; set; }

        /// <summary>
        /// All three sizes start at 0.
        /// </summary>
        public OblelorBoardSizeD()
        {
        }

        public OblelorBoardSizeD(double width, double height, double thick)
        {
            Width = width;
            Height = height;
            Thick = thick;
        }

        public OblelorBoardSizeD(OblelorBoardSizeD src)
        {
            // Goes through CopyFrom, so a null source throws ArgumentNullException.
            CopyFrom(src);
        }

        public void CopyFrom(OblelorBoardSizeD src)
        {
            if (src == null) throw new ArgumentNullException("OblelorBoardSizeD.CopyFrom: src is null.");
            Width = src.Width;
            Height = src.Height;
            Thick = src.Thick;
        }

        public override string ToString()
        {
            // Uses the current culture's number format, for example "250, 200, 1.6".
            return Width.ToString() + ", " + Height.ToString() + ", " + Thick.ToString();
        }
    }
}
