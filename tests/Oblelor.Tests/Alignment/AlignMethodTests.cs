/*
 * Builds design mark grids and synthetic measured marks, runs them through each AlignMethod
 * subclass and checks the status and transform that come back. Measure makes each reading by
 * scaling a design mark's offset from the grid centroid, rotating it by th radians about that
 * centroid and adding a shift, so the centroid itself moves by exactly the shift. run always calls
 * SetMarks, then SetResults, then Calculate. Because xUnit constructs the class anew for each
 * test, the constructor's call to Defaults resets the static settings that earlier tests changed.
 */
using System;
using Oblelor.Alignment;
using Oblelor.McLibs;
using Oblelor.VisionControls;
using Xunit;

namespace Oblelor.Tests.Alignment
{
    /// <summary>
    /// Zone alignments: measured marks are the design marks scaled, rotated about the mark center
    /// and shifted by known amounts; the calculation must give those amounts back.
    /// AlignMethod's settings are static, so every test that uses them is in this one collection.
    /// </summary>
    [Collection("AlignMethod statics")]
    public class AlignMethodTests
    {
        /// <summary>
        /// Rotation in radians, since Measure passes it to Math.Cos and Math.Sin.
        /// </summary>
        internal const double TH = 0.0004;
        /// <summary>
        /// The known offset that each calculation is expected to give back as CreatedOffset.
        /// </summary>
        internal static readonly OblelorPointD Shift = new OblelorPointD(0.3, -0.2);

        public AlignMethodTests()
        {
            Defaults();
        }

        internal static void Defaults()
        {
            AlignMethod.ScaleType = AlignMethod.ScaleMode.AUTO;
            AlignMethod.AlignType = AlignMethod.AlignMode.RECTANGLE;
            AlignMethod.JeLimit = 0.05;
            AlignMethod.PeLimit = new OblelorRangeD(-0.05, 0.05);
            // A fresh FixScale drops any group, region or scale entries that an earlier FIX test
            // added.
            AlignMethod.FixScale = new FixScale();
        }

        /// <summary>Design grid [row = Y, column = X] with the given pitches</summary>
        internal static OblelorPointD[,] Grid(int rows, int cols, double px, double py)
        {
            // X comes from the column and Y from the row, so Grid(2, 2, 200, 150) gives (0,0),
            // (200,0), (0,150) and (200,150).
            OblelorPointD[,] g = new OblelorPointD[rows, cols];
            for (int r = 0; r < rows; r++)
                for (int c = 0; c < cols; c++)
                    g[r, c] = new OblelorPointD(c * px, r * py);
            return g;
        }

        /// <summary>Design marks scaled by (sx, sy), rotated by th about their center, then shifted</summary>
        internal static MarkResults[,] Measure(OblelorPointD[,] d, double sx, double sy, double th, OblelorPointD shift)
        {
            double cx = 0, cy = 0;
            // The centroid is the mean of all marks, summed one share at a time; for the 2 x 2
            // grid above it is (100, 75).
            foreach (OblelorPointD p in d) { cx += p.X / d.Length; cy += p.Y / d.Length; }
            MarkResults[,] m = new MarkResults[d.GetLength(0), d.GetLength(1)];
            for (int r = 0; r < d.GetLength(0); r++)
                for (int c = 0; c < d.GetLength(1); c++)
                {
                    // Offsets from the centroid are scaled before rotation; for example, corner
                    // (200,150) with sx 1.0002 gives x = 100 * 1.0002 = 100.02 and y = 75 * sy.
                    double x = (d[r, c].X - cx) * sx, y = (d[r, c].Y - cy) * sy;
                    m[r, c] = new MarkResults();
                    m[r, c].Add(new MarkResult(x * Math.Cos(th) - y * Math.Sin(th) + cx + shift.X,
                        x * Math.Sin(th) + y * Math.Cos(th) + cy + shift.Y, 1.0, 0.0, 0.9, MarkResult.AlignType.PatternMatching));
                }
            return m;
        }

        private static AlignMethod run(AlignMethod a, OblelorPointD[,] d, MarkResults[,] m)
        {
            // No second argument is given to SetMarks, and Calculate takes (0,0) as its origin.
            a.SetMarks(d, null);
            a.SetResults(m);
            a.Calculate(new OblelorPointD(0, 0));
            return a;
        }

        private static void assertTransform(AlignMethod a, double sx, double sy, double th)
        {
            // Scale and rotation are compared to 6 decimals and the offset to 5.
            Assert.Equal(AlignMethod.AlignStatus.OK, a.Status);
            Assert.Equal(sx, a.CreatedScale.X, 6);
            Assert.Equal(sy, a.CreatedScale.Y, 6);
            Assert.Equal(th, a.CreatedRotate.X, 6);
            Assert.Equal(th, a.CreatedRotate.Y, 6);
            Assert.Equal(Shift.X, a.CreatedOffset.X, 5);
            Assert.Equal(Shift.Y, a.CreatedOffset.Y, 5);
        }

        [Fact]
        public void AreaAlignment_FindsOffsetScaleAndRotation()
        {
            OblelorPointD[,] d = Grid(2, 2, 200, 150);
            AlignMethod a = run(new AreaAlignment(), d, Measure(d, 1.0002, 0.9997, TH, Shift));
            assertTransform(a, 1.0002, 0.9997, TH);
            // The readings fit the transform exactly, so the error values these entries hold are
            // near zero.
            Assert.True(a.JeR[0, 0, 0] < 1e-6 && Math.Abs(a.Pe[0, 0, 4]) < 1e-6);
            // Rotation and scaling are about the centroid, so the align center is the design
            // center X of 100 moved by the shift.
            Assert.Equal(100 + Shift.X, a.AlignCenter.X, 5);
        }

        [Fact]
        public void AreaAlignment_MarkPastPitchLimit_IsNgOrRepaired()
        {
            OblelorPointD[,] d = Grid(2, 2, 200, 150);
            MarkResults[,] m = Measure(d, 1.0, 1.0, TH, Shift);
            // A copy of the true reading is taken before the corner is moved, so the repaired
            // value can be checked against it.
            MarkResult good = new MarkResult(m[1, 1][0]);
            // Moving one corner by 0.2 in X goes past the PeLimit of ±0.05 that Defaults sets.
            m[1, 1][0].X += 0.2;

            AreaAlignment a = new AreaAlignment();
            // The calculation throws, and the failed run still leaves Status at NG.
            Assert.ThrowsAny<Exception>(() => run(a, d, m));
            Assert.Equal(AlignMethod.AlignStatus.NG, a.Status);

            // with repair allowed the bad corner is rebuilt from the other three
            AreaAlignment r = new AreaAlignment { RepairCount = 1 };
            // A RepairCount of 1 lets one bad mark be rebuilt instead of the run failing.
            run(r, d, m);
            Assert.Equal(AlignMethod.AlignStatus.Repaired, r.Status);
            Assert.Equal(good.X, r.GetResult(1, 1).X, 4);
            Assert.Equal(MarkResult.AlignType.Repaired, r.GetResult(1, 1).Type);
        }

        [Fact]
        public void AreaAlignment_FixScale_TakesGroupScaleOrThrowsOutside()
        {
            OblelorPointD[,] d = Grid(2, 2, 200, 150);
            AlignMethod.ScaleType = AlignMethod.ScaleMode.FIX;
            AlignMethod.FixScale.GroupNo.Add(3);
            // The region from 0.999 to 1.001 contains the measured 1.0002, so group 3's fixed
            // scale of 1.0 is used, while ActualScale still reports what was measured.
            AlignMethod.FixScale.Region.Add(new OblelorRegionD(0.999, 0.999, 1.001, 1.001));
            AlignMethod.FixScale.FX.Add(1.0);
            AlignMethod.FixScale.FY.Add(1.0);

            AreaAlignment a = (AreaAlignment)run(new AreaAlignment(), d, Measure(d, 1.0002, 1.0002, 0, Shift));
            Assert.Equal(1.0, a.CreatedScale.X, 9);
            Assert.Equal(3, a.GroupScaleNo);
            Assert.Equal(1.0002, a.ActualScale.X, 6);

            // A scale of 1.002 lies outside every listed region, so no group applies and the
            // calculation throws.
            Assert.ThrowsAny<Exception>(() => run(new AreaAlignment(), d, Measure(d, 1.002, 1.002, 0, Shift)));
        }

        [Fact]
        public void LinearAlignment_FindsTransformPerCell()
        {
            OblelorPointD[,] d = Grid(3, 3, 100, 80);
            MarkResults[,] m = Measure(d, 1.0003, 0.9998, TH, Shift);
            // A 3 x 3 grid of marks gives a 2 x 2 array of cells, each with its own scale.
            LinearAlignment a = (LinearAlignment)run(new LinearAlignment(), d, m);
            Assert.Equal(AlignMethod.AlignStatus.OK, a.Status);
            Assert.Equal(0.9998, a.CreatedScales[0, 1].Y, 6);
            Assert.Equal(TH, a.CreatedRotate.X, 6);
            // the offset left is that of the last cell: its measured center minus its design center (150, 120)
            Assert.Equal((m[1, 1][0].X + m[2, 2][0].X) / 2 - 150, a.CreatedOffset.X, 6);
        }

        [Fact]
        public void LineAlignment_TwoMarks()
        {
            // A single row of two marks 300 apart; the Y pitch of 0 is never used.
            OblelorPointD[,] d = Grid(1, 2, 300, 0);
            AlignMethod a = run(new LineAlignment(), d, Measure(d, 1.0004, 1.0004, TH, Shift));
            assertTransform(a, 1.0004, 1.0004, TH);
            // Assert.Throws needs exactly System.Exception here; two marks are not enough for a
            // corrected mark position.
            Assert.Throws<Exception>(() => a.CreateCorrectedMarkPosition(new OblelorPointD(0, 0)));

            // FIX keeps the scale at 1, so the stretch becomes a pitch error past the limit
            AlignMethod.ScaleType = AlignMethod.ScaleMode.FIX;
            LineAlignment ng = new LineAlignment();
            Assert.ThrowsAny<Exception>(() => run(ng, d, Measure(d, 1.0004, 1.0004, TH, Shift)));
            Assert.Equal(AlignMethod.AlignStatus.NG, ng.Status);
            // FIX holds the scale at 1, so the 1.0004 stretch over 300 is left as a 300 * 0.0004 =
            // 0.12 pitch error.
            Assert.Equal(0.12, ng.Pe[0, 0, 0], 4);
        }

        [Fact]
        public void CameraAlignment_FourCorners()
        {
            // CameraAlignment reads its grid as [X index, Y index]
            OblelorPointD[,] d = new OblelorPointD[2, 2];
            // The first index steps X by 250 and the second steps Y by 180, the reverse of Grid's
            // layout.
            for (int i = 0; i < 2; i++)
                for (int j = 0; j < 2; j++)
                    d[i, j] = new OblelorPointD(i * 250, j * 180);
            AlignMethod a = run(new CameraAlignment(), d, Measure(d, 1.0003, 1.0003, TH, Shift));
            assertTransform(a, 1.0003, 1.0003, TH);
        }

        [Fact]
        public void CameraAlignment_StretchAlongOneAxisOnly()
        {
            OblelorPointD[,] d = new OblelorPointD[2, 2];
            for (int i = 0; i < 2; i++)
                for (int j = 0; j < 2; j++)
                    d[i, j] = new OblelorPointD(i * 250, j * 180);
            // Unequal scales per axis check that X and Y are solved separately.
            AlignMethod a = run(new CameraAlignment(), d, Measure(d, 1.0003, 0.9998, TH, Shift));
            assertTransform(a, 1.0003, 0.9998, TH);
        }

        [Fact]
        public void TrainAlignment_OffsetFromLastColumn()
        {
            // TrainAlignment needs FIX; the same setup under AUTO throws at the end of this test.
            AlignMethod.ScaleType = AlignMethod.ScaleMode.FIX;
            OblelorPointD[,] d = Grid(2, 4, 50, 30);
            TrainAlignment a = new TrainAlignment { AlignRegion = new OblelorRegionD(0, 0, 150, 30) };
            run(a, d, Measure(d, 1.0, 1.0, 0, Shift));
            Assert.Equal(AlignMethod.AlignStatus.OK, a.Status);
            Assert.Equal(Shift.X, a.CreatedOffset.X, 6);
            Assert.Equal(Shift.Y, a.CreatedOffset.Y, 6);
            Assert.Equal(MarkResult.AlignType.FlowAlign, a.GetResult(0, 0).Type);
            // the result log takes a row per cell of the realigned 2 x 3 grid
            AlignResults log = new AlignResults();
            log.Add(0, 0, a);
            Assert.Equal(2, log.RowCount);

            AlignMethod.ScaleType = AlignMethod.ScaleMode.AUTO;
            Assert.ThrowsAny<Exception>(() => run(new TrainAlignment { AlignRegion = a.AlignRegion }, d, Measure(d, 1.0, 1.0, 0, Shift)));
        }

        [Fact]
        public void TrainAlignment_MarksNotFound()
        {
            AlignMethod.ScaleType = AlignMethod.ScaleMode.FIX;
            // the offset is the mean over the last-column marks found
            OblelorPointD[,] d = Grid(3, 4, 50, 30);
            MarkResults[,] m = Measure(d, 1.0, 1.0, 0, Shift);
            // An empty MarkResults stands for a mark not found; the mean over the two last-column
            // marks that remain still equals Shift.
            m[2, 3] = new MarkResults();
            TrainAlignment a = new TrainAlignment { AlignRegion = new OblelorRegionD(0, 0, 150, 60) };
            run(a, d, m);
            Assert.Equal(Shift.X, a.CreatedOffset.X, 6);
            Assert.Equal(Shift.Y, a.CreatedOffset.Y, 6);

            // a row fit needs two marks before the last column
            d = Grid(2, 4, 50, 30);
            m = Measure(d, 1.0, 1.0, 0, Shift);
            // Removing both middle marks of row 0 leaves only column 0 before the last column, too
            // few for the row fit.
            m[0, 1] = new MarkResults();
            m[0, 2] = new MarkResults();
            Assert.ThrowsAny<Exception>(() => run(new TrainAlignment { AlignRegion = a.AlignRegion }, d, m));
        }

        [Fact]
        public void DieByDieAlignment_OneMarkOffset()
        {
            OblelorPointD[,] d = { { new OblelorPointD(40, 25) } };
            DieByDieAlignment a = (DieByDieAlignment)run(new DieByDieAlignment(), d, Measure(d, 1, 1, 0, Shift));
            Assert.Equal(AlignMethod.AlignStatus.OK, a.Status);
            Assert.Equal(Shift.X, a.CreatedOffset.X, 9);
            // The result center is the single mark at X = 40 moved by the shift.
            Assert.Equal(40 + Shift.X, a.ResultCenter.X, 9);

            // ClearResult empties the readings, so a second Calculate gives NG instead of
            // throwing.
            a.ClearResult();
            Assert.Null(a.ResultCenter);
            a.Calculate(new OblelorPointD(0, 0));
            Assert.Equal(AlignMethod.AlignStatus.NG, a.Status);
        }
    }
}
