/*
 * A straight-edge mark between two points; its bounding box is the rectangle the segment spans,
 * and its report line gives both ends and the polarity.
 */
using Oblelor.McLibs;

namespace Oblelor.CommonControls
{
    /// <summary>A straight edge from Start to End.</summary>
    public class EdgeShape : MarkShape
    {
        public OblelorPointD Start;
        public OblelorPointD End;

        public EdgeShape(double start_x, double start_y, double end_x, double end_y, int polarity)
        {
            Start = new OblelorPointD(start_x, start_y);
            End = new OblelorPointD(end_x, end_y);
            Polarity = polarity;
        }

        public EdgeShape(EdgeShape src) : this(src.Start.X, src.Start.Y, src.End.X, src.End.Y, src.Polarity)
        {
        }

        public override MarkShapeConstant getShapeType()
        {
            return MarkShapeConstant.Edge;
        }

        public override OblelorRegionD OutsideRegion
        {
            // Box only orders the corners and adds no margin, so a level edge from (0, 2) to (4,
            // 2) gives a box of zero height, (0, 2)-(4, 2).
            get { return Box(Start.X, Start.Y, End.X, End.Y); }
        }

        public override string ToString()
        {
            return "Edge = " + Num(Start.X) + ", " + Num(Start.Y) + ", " + Num(End.X) + ", " + Num(End.Y) + ", " + Polarity;
        }
    }
}
