/*
 * Computes a board alignment from a grid of design positions (modData) and found marks
 * (modResult). Calculate averages the angle change of each full row and column of marks into a
 * rotation, and takes the offset between the mean design and the mean found position. It then sets
 * the created values, the centers and Messages. Status stays NG until every step has passed, and
 * only Messages changes when no line gives an angle.
 */
using System;
using Oblelor.McLibs;

namespace Oblelor.Alignment
{
    /// <summary>
    /// Alignment from board-edge marks: the rotation is the mean angle change of the mark rows and
    /// columns, the offset the shift of the mark center; edges give no scale, so the scale is
    /// AlignScale.
    /// </summary>
    public class EdgeAlignment : AlignMethod
    {
        public EdgeAlignment()
            : base()
        {
        }

        public EdgeAlignment(EdgeAlignment alg)
            : base(alg)
        {
        }

        public override void Calculate(OblelorPointD org)
        {
            Status = AlignStatus.NG;

            // rows: angle of the line first to last found mark; columns measured from the Y axis
            double rotate = 0;
            int count = 0;
            // Each row links its first and last column cell; a grid of one column gives the same
            // cell twice, which angle skips.
            for (int i = 0; i < modData.GetLength(0); i++)
                count += angle(i, 0, i, modData.GetLength(1) - 1, false, ref rotate);
            for (int j = 0; j < modData.GetLength(1); j++)
                count += angle(0, j, modData.GetLength(0) - 1, j, true, ref rotate);
            // count is 0 when no row or column has both ends designed and found; then no center is
            // computed either.
            if (count == 0)
            {
                Messages += "No Edge Line is Found" + Environment.NewLine;
                return;
            }
            // Example: two rows give 0.010 and 0.012 rad and one column gives 0.008 rad, so rotate
            // = 0.030 / 3 = 0.010.
            rotate /= count;

            OblelorPointD data = new OblelorPointD(0, 0), mark = new OblelorPointD(0, 0);
            int n = 0;
            for (int i = 0; i < modData.GetLength(0); i++)
            {
                for (int j = 0; j < modData.GetLength(1); j++)
                {
                    // count > 0 means at least two cells have both a design and a found point, so
                    // n is at least 2 when the sums are divided.
                    if (modData[i, j] == null || modResult[i, j] == null) continue;
                    data.X += modData[i, j].X; data.Y += modData[i, j].Y;
                    mark.X += modResult[i, j].X; mark.Y += modResult[i, j].Y;
                    n++;
                }
            }
            data.SetXY(data.X / n, data.Y / n);
            mark.SetXY(mark.X / n, mark.Y / n);

            CreatedRotate = new OblelorPointD(rotate + AlignRotate.X, rotate + AlignRotate.Y);
            CreatedScale = new OblelorPointD(AlignScale);
            CreatedScales[0, 0] = new OblelorPointD(CreatedScale);
            // Example: mean design (100, 50), mean mark (100.2, 49.9) and AlignOffset (0, 0) give
            // an offset of (0.2, -0.1).
            CreatedOffset.SetXY(mark.X - data.X + AlignOffset.X, mark.Y - data.Y + AlignOffset.Y);
            AlignCenter = new OblelorPointD(mark.X + AlignOffset.X, mark.Y + AlignOffset.Y);
            PlotCenter = new OblelorPointD(AlignCenter.X - org.X, AlignCenter.Y - org.Y);

            Messages += "Rotation[rad] = " + CreatedRotate.ToString(7) + Environment.NewLine;
            Messages += "Offset = " + CreatedOffset.ToString(4) + Environment.NewLine;
            Messages += "* Last Center = " + PlotCenter.ToString(4) + Environment.NewLine;

            Status = AlignStatus.OK;
        }

        public override OblelorPointD CreateCorrectedMarkPosition(OblelorPointD source_p)
        {
            return transform(source_p, DataCenter);
        }

        /// <summary>Adds the angle change of the line between two marks; 1 when it could be measured</summary>
        private int angle(int r0, int c0, int r1, int c1, bool column, ref double sum)
        {
            if ((r0 == r1 && c0 == c1) || modData[r0, c0] == null || modData[r1, c1] == null || modResult[r0, c0] == null || modResult[r1, c1] == null)
                return 0;
            double ad, am;
            if (column)
            {
                // Angle from the +Y axis as atan2(-dx, dy), so an upright column gives 0 and
                // turning it counterclockwise by θ gives +θ, the same sense as a row's atan2(dy,
                // dx). Example: design (0,0)→(0,10) gives 0, and found (0,0)→(-0.1,10) gives about
                // 0.01 rad.
                ad = Math.Atan2(-(modData[r1, c1].X - modData[r0, c0].X), modData[r1, c1].Y - modData[r0, c0].Y);
                am = Math.Atan2(-(modResult[r1, c1].X - modResult[r0, c0].X), modResult[r1, c1].Y - modResult[r0, c0].Y);
            }
            else
            {
                ad = Math.Atan2(modData[r1, c1].Y - modData[r0, c0].Y, modData[r1, c1].X - modData[r0, c0].X);
                am = Math.Atan2(modResult[r1, c1].Y - modResult[r0, c0].Y, modResult[r1, c1].X - modResult[r0, c0].X);
            }
            // The difference is not wrapped, so sum holds the raw found angle minus the design
            // angle.
            sum += am - ad;
            return 1;
        }
    }
}
