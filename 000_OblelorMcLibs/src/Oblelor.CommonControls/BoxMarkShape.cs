/*
 * Describes a grid of round alignment marks centred on the mark position. OutsideRegion derives
 * its bounding box from pitch, count and radius through MarkShape.Box, and ToString writes the
 * report line with MarkShape.Num.
 */
using Oblelor.McLibs;

namespace Oblelor.CommonControls
{
    /// <summary>NumX x NumY round marks of MarkRadius at PitchX/PitchY, centred on the origin.</summary>
    public class BoxMarkShape : MarkShape
    {
        public double MarkRadius;
        public double PitchX;
        public double PitchY;
        public int NumX;
        public int NumY;

        public BoxMarkShape(double mark_radius, double pitch_x, double pitch_y, int num_x, int num_y, int polarity)
        {
            MarkRadius = mark_radius;
            PitchX = pitch_x;
            PitchY = pitch_y;
            NumX = num_x;
            NumY = num_y;
            Polarity = polarity;
        }

        public BoxMarkShape(BoxMarkShape src) : this(src.MarkRadius, src.PitchX, src.PitchY, src.NumX, src.NumY, src.Polarity)
        {
        }

        public override MarkShapeConstant getShapeType()
        {
            return MarkShapeConstant.Box;
        }

        public override OblelorRegionD OutsideRegion
        {
            get
            {
                // The box reaches half the span between the outer mark centres plus one radius:
                // PitchX 2, NumX 3, MarkRadius 0.5 gives 2 * 2 / 2 + 0.5 = 2.5, so it runs
                // -2.5..2.5; with NumX 1 it covers just the one mark.
                double x = PitchX * (NumX - 1) / 2 + MarkRadius;
                double y = PitchY * (NumY - 1) / 2 + MarkRadius;
                return Box(-x, -y, x, y);
            }
        }

        /// <summary>The report gives pitches, counts, then the mark diameter.</summary>
        public override string ToString()
        {
            return "BoxMark = " + Num(PitchX) + ", " + Num(PitchY) + ", " + NumX + ", " + NumY + ", " + Num(MarkRadius * 2) + ", " + Polarity;
        }
    }
}
