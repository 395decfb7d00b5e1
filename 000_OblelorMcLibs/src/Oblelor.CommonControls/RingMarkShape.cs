using Oblelor.McLibs;

namespace Oblelor.CommonControls
{
    /// <summary>Count round marks of MarkRadius on a circle of RingRadius, the first at AngleStart (degrees).</summary>
    public class RingMarkShape : MarkShape
    {
        public double MarkRadius;
        public double RingRadius;
        public double AngleStart;
        public int Count;

        public RingMarkShape(double mark_radius, double ring_radius, double angle_start, int count, int polarity)
        {
            MarkRadius = mark_radius;
            RingRadius = ring_radius;
            AngleStart = angle_start;
            Count = count;
            Polarity = polarity;
        }

        public RingMarkShape(RingMarkShape src) : this(src.MarkRadius, src.RingRadius, src.AngleStart, src.Count, src.Polarity)
        {
        }

        public override MarkShapeConstant getShapeType()
        {
            return MarkShapeConstant.Ring;
        }

        public override OblelorRegionD OutsideRegion
        {
            get
            {
                double r = RingRadius + MarkRadius;
                return Box(-r, -r, r, r);
            }
        }

        /// <summary>The report gives ring radius, start angle, count, then the mark diameter.</summary>
        public override string ToString()
        {
            return "RingMark = " + Num(RingRadius) + ", " + Num(AngleStart) + ", " + Count + ", " + Num(MarkRadius * 2) + ", " + Polarity;
        }
    }
}
