/*
 * A cross mark given by its outer rectangle and its two bar thicknesses; only the rectangle sets
 * the bounding box, and the report line lists all six values and the polarity.
 */
using Oblelor.McLibs;

namespace Oblelor.CommonControls
{
    /// <summary>A cross spanning Min..Max with bars Width and Height thick.</summary>
    public class CrossMarkShape : MarkShape
    {
        public OblelorPointD Min;
        public OblelorPointD Max;
        public double Width;
        public double Height;

        public CrossMarkShape(double min_x, double min_y, double max_x, double max_y, double width, double height, int polarity)
        {
            Min = new OblelorPointD(min_x, min_y);
            Max = new OblelorPointD(max_x, max_y);
            Width = width;
            Height = height;
            Polarity = polarity;
        }

        public CrossMarkShape(CrossMarkShape src) : this(src.Min.X, src.Min.Y, src.Max.X, src.Max.Y, src.Width, src.Height, src.Polarity)
        {
        }

        public override MarkShapeConstant getShapeType()
        {
            return MarkShapeConstant.Cross;
        }

        public override OblelorRegionD OutsideRegion
        {
            // Width and Height do not widen the box; Box orders the corners, so Min (3, 3) with
            // Max (-3, -3) still gives (-3, -3)-(3, 3).
            get { return Box(Min.X, Min.Y, Max.X, Max.Y); }
        }

        public override string ToString()
        {
            return "CrossMark = " + Num(Min.X) + ", " + Num(Min.Y) + ", " + Num(Max.X) + ", " + Num(Max.Y) + ", " + Num(Width) + ", " + Num(Height) + ", " + Polarity;
        }
    }
}
