/*
 * A single round mark offset from the mark position; its bounding box is the square around the
 * circle, and its report line gives centre, diameter and polarity.
 */
using Oblelor.McLibs;

namespace Oblelor.CommonControls
{
    /// <summary>A round mark of Radius at Center.</summary>
    public class CircleMarkShape : MarkShape
    {
        public OblelorPointD Center;
        public double Radius;

        public CircleMarkShape(double radius, double x, double y, int polarity)
        {
            Radius = radius;
            Center = new OblelorPointD(x, y);
            Polarity = polarity;
        }

        public CircleMarkShape(CircleMarkShape src) : this(src.Radius, src.Center.X, src.Center.Y, src.Polarity)
        {
        }

        public override MarkShapeConstant getShapeType()
        {
            return MarkShapeConstant.Circle;
        }

        public override OblelorRegionD OutsideRegion
        {
            // Radius 1 at (2, 3) gives the box (1, 2)-(3, 4).
            get { return Box(Center.X - Radius, Center.Y - Radius, Center.X + Radius, Center.Y + Radius); }
        }

        /// <summary>The report gives the diameter.</summary>
        public override string ToString()
        {
            // Radius is stored but the diameter is written, so Radius 1.5 appears as 3.
            return "FreeMark = " + Num(Center.X) + ", " + Num(Center.Y) + ", " + Num(Radius * 2) + ", " + Polarity;
        }
    }
}
