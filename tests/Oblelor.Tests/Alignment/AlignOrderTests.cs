using System;
using System.Collections.Generic;
using Oblelor.Alignment;
using Oblelor.CommonControls;
using Oblelor.McLibs;
using Oblelor.VisionControls;
using Xunit;

namespace Oblelor.Tests.Alignment
{
    /// <summary>Camera views planned for a board's marks, and the measured views turned into mark grids</summary>
    public class AlignOrderTests
    {
        /// <summary>One zone with a mark near each corner of a 300 x 250 board centred on the table</summary>
        internal static AlignParams BoardParams()
        {
            AlignHoleInfo h = new AlignHoleInfo();
            foreach (OblelorPointD p in new[] { new OblelorPointD(10, 10), new OblelorPointD(290, 10), new OblelorPointD(10, 240), new OblelorPointD(290, 240) })
                h.AddPosition(p, new List<int> { 0 });
            AlignParams ap = new AlignParams();
            ap.SetMarks(h);
            ap.SetMarkOffset(new MarkShape[] { new CircleMarkShape(0.5, 0, 0, 0) });
            ap.BoardSize = new OblelorBoardSizeD(300, 250, 1);
            return ap;
        }

        internal static AlignOrderV2 PlannedOrder()
        {
            AlignOrderV2 order = new AlignOrderV2();
            order.CameraCount = 4;
            order.Params = BoardParams();
            order.A1Origin = new OblelorPointD(50, -320);
            order.A2Origin = new OblelorPointD(50, -100);
            order.A3Origin = new OblelorPointD(50, 100);
            order.A4Origin = new OblelorPointD(50, 320);
            order.CsPitch = 1.0;
            order.MakeAlignPositions(20, 20);
            return order;
        }

        [Fact]
        public void AlignOrderV2_PlansOneViewPerMark()
        {
            AlignOrderV2 order = PlannedOrder();

            Assert.Equal(2, order.MarkPosition[0, 0].GetLength(0));
            Assert.Equal(140.0, order.MarkPosition[0, 0][0, 1].X, 6);
            Assert.Equal(-115.0, order.MarkPosition[0, 0][0, 1].Y, 6);
            int marks = 0;
            foreach (List<CameraViewInfo> cam in new[] { order.A1Info, order.A2Info, order.A3Info, order.A4Info })
                foreach (CameraViewInfo v in cam)
                    foreach (MarkInfo m in v)
                    {
                        marks++;
                        // each view is centred on its mark
                        Assert.Equal(m.X, v.AveX, 6);
                    }
            Assert.Equal(4, marks);
            Assert.Contains("M1[0, 0, 0, 1] = 140.000, -115.000", order.Message);
        }

        [Fact]
        public void AlignOrder_CameraCountOutsideThreeOrFour_IsRefused()
        {
            AlignOrderV2 v2 = new AlignOrderV2();
            Exception e = Assert.Throws<Exception>(() => v2.CameraCount = 2);
            Assert.Contains("Bad Camera Count", e.Message);
            // without a count the planning takes its own error path
            v2.Params = BoardParams();
            Assert.Contains("Bad Camera Count, 0", Assert.Throws<Exception>(() => v2.MakeAlignPositions(20, 20)).Message);

            AlignOrderV1 v1 = new AlignOrderV1();
            Assert.Throws<Exception>(() => v1.CameraCount = 5);
            Assert.Throws<Exception>(() => v1.MakeAlignPositionsWithDieByDie(20, 20));
        }

        [Fact]
        public void AlignOrderV1_PlansViewsForThreeCameras()
        {
            AlignOrderV1 order = new AlignOrderV1();
            order.CameraCount = 3;
            order.Params = BoardParams();
            order.A1Origin = new OblelorPointD(0, -320);
            order.A2Origin = new OblelorPointD(0, 0);
            order.A3Origin = new OblelorPointD(0, 320);
            order.MakeAlignPositions(20, 20);
            int marks = 0;
            foreach (List<CameraViewInfo> cam in new[] { order.A1Info, order.A2Info, order.A3Info })
                foreach (CameraViewInfo v in cam)
                    marks += v.Count;
            Assert.Equal(4, marks);
        }

        private static MarkResults reading(double x, double y)
        {
            MarkResults r = new MarkResults();
            r.Add(new MarkResult(x, y, 1.0, 0.0, 0.95, MarkResult.AlignType.PatternMatching));
            return r;
        }

        [Fact]
        public void AlignMarks_TurnsCameraReadingsIntoMarkGrid()
        {
            AlignOrderV2 order = PlannedOrder();
            AlignMarks marks = new AlignMarks();
            foreach (CameraScale cs in new[] { marks.A1CameraScale, marks.A2CameraScale, marks.A3CameraScale, marks.A4CameraScale })
            {
                cs.SetScalePitch(1.0, 700);
                cs.SetDefault();
            }
            // per camera: the two scale-mark readings 1.0 apart, then one reading per mark view
            double[] dev = { 0.011, -0.007, 0.004, 0.009 };
            int n = 0;
            List<CameraViewInfo>[] cams = { order.A1Info, order.A2Info, order.A3Info, order.A4Info };
            for (int ch = 0; ch < 4; ch++)
            {
                int refs = 0;
                foreach (CameraViewInfo v in cams[ch])
                {
                    // a view with no mark at AveX 0 is a parked camera and takes no reading
                    if (v.Count == 0 && v.AveX != 0) marks.Add(ch, reading(refs++ % 2, 0.0));
                    else if (0 < v.Count) { marks.Add(ch, reading(dev[n], -dev[n])); n++; }
                }
            }
            marks.MakeAlignResults(order, new MarkResults[0, 0], null);

            MarkResults[,] g = marks.MarkResults[0, 0];
            Assert.Single(g[0, 0]);
            // distances between marks are the planned distances plus the reading deviations
            double dx = g[0, 1][0].X - g[0, 0][0].X;
            double dy = g[1, 0][0].Y - g[0, 0][0].Y;
            Assert.Equal(280.0, Math.Round(dx, 1));
            Assert.Equal(230.0, Math.Round(dy, 1));
        }
    }
}
