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
            AlignParams ap = new AlignParams();
            ap.SetMarks(holes(10, 10, 290, 10, 10, 240, 290, 240));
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

        private static AlignHoleInfo holes(params double[] xy)
        {
            AlignHoleInfo h = new AlignHoleInfo();
            for (int i = 0; i < xy.Length; i += 2)
                h.AddPosition(new OblelorPointD(xy[i], xy[i + 1]), new List<int> { 0 });
            return h;
        }

        [Fact]
        public void AlignOrderV2_PlansMarksThatShareALine()
        {
            // two edge marks side by side
            AlignOrderV2 edge = PlannedOrder();
            edge.Params.SetMarks(holes(10, 125, 290, 125));
            edge.MakeAlignPositionsWithEdge(20, 20);
            Assert.Equal(1, edge.MarkPosition[0, 0].GetLength(0));
            Assert.Equal(-140.0, edge.MarkPosition[0, 0][0, 0].X, 6);

            // a block of 2 x 2 marks, and right of it a block of one row that starts at its top right mark
            AlignOrderV2 blocks = PlannedOrder();
            blocks.Params.SetMarks(new AlignHoleInfo[,] { { holes(10, 10, 150, 10, 10, 240, 150, 240), holes(150, 10, 290, 10) } });
            blocks.MakeAlignPositions(20, 20);
            Assert.Equal(1, blocks.MarkPosition[0, 1].GetLength(0));
            Assert.Equal(140.0, blocks.MarkPosition[0, 1][0, 1].X, 6);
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

        /// <summary>AlignMarks with every camera's scale taken as 1.0 over 700</summary>
        private static AlignMarks scaledMarks()
        {
            AlignMarks marks = new AlignMarks();
            foreach (CameraScale cs in new[] { marks.A1CameraScale, marks.A2CameraScale, marks.A3CameraScale, marks.A4CameraScale })
            {
                cs.SetScalePitch(1.0, 700);
                cs.SetDefault();
            }
            return marks;
        }

        /// <summary>Per camera: scale-mark readings 1.0 apart for the views with no mark away from AveX 0, then mark(ch) per mark view</summary>
        private static void readViews(AlignMarks marks, List<CameraViewInfo>[] cams, Func<int, MarkResults> mark)
        {
            for (int ch = 0; ch < cams.Length; ch++)
            {
                int refs = 0;
                foreach (CameraViewInfo v in cams[ch])
                {
                    if (v.Count == 0 && v.AveX != 0) marks.Add(ch, reading(refs++ % 2, 0.0));
                    else if (0 < v.Count) marks.Add(ch, mark(ch));
                }
            }
        }

        [Fact]
        public void AlignMarks_MeasurementResultsHoldEveryMark()
        {
            AlignOrderV2 order = PlannedOrder();
            AlignMarks marks = scaledMarks();
            readViews(marks, new[] { order.A1Info, order.A2Info, order.A3Info, order.A4Info }, ch => reading(0.0, 0.0));
            marks.MakeMeasurementResults(order, null);

            foreach (MarkResults m in marks.MarkResults[0, 0])
                Assert.Single(m);
        }

        [Fact]
        public void AlignMarks_ManualReadingReplacesItsMarkAfterAnIdleCameraReadsItsScale()
        {
            // With the scale read at the origins, camera 2 has no mark in the first step and reads
            // its scale marks there, in views with no view number; its mark view later relies on them.
            AlignOrderV1 order = new AlignOrderV1();
            order.CameraCount = 3;
            order.Params = new AlignParams();
            order.Params.SetMarks(holes(10, 50, 290, 50, 10, 250, 10, 450, 290, 450));
            order.Params.SetMarkOffset(new MarkShape[] { new CircleMarkShape(0.5, 0, 0, 0) });
            order.Params.BoardSize = new OblelorBoardSizeD(300, 500, 1);
            order.A1Origin = new OblelorPointD(50, -320);
            order.A2Origin = new OblelorPointD(50, 0);
            order.A3Origin = new OblelorPointD(50, 320);
            order.CsPitch = 1.0;
            order.MeasureScaleOrigin = true;
            order.MakeAlignPositions(20, 20);

            AlignMarks marks = scaledMarks();
            // camera 2 misreads its mark by 0.5, and the operator's manual reading replaces it
            readViews(marks, new[] { order.A1Info, order.A2Info, order.A3Info }, ch => reading(ch == 1 ? 0.5 : 0.0, 0.0));
            MarkResults[,] manual = new MarkResults[2, 3];
            for (int i = 0; i < manual.Length; i++) manual[i / 3, i % 3] = new MarkResults();
            CameraViewInfo view = order.A2Info.Find(v => 0 < v.Count);
            manual[view.ViewRowNo, view.ViewColNo] = reading(0.0, 0.0);
            marks.MakeAlignResults(order, manual, null);

            // camera 2's mark lies on the line of the marks above and below it, 200 from each
            MarkResults[,] g = marks.MarkResults[0, 0];
            Assert.Equal(0.0, Math.Round(g[1, 0][0].X - g[0, 0][0].X, 1));
            Assert.Equal(200.0, Math.Round(g[1, 0][0].Y - g[0, 0][0].Y, 1));
            Assert.Equal(200.0, Math.Round(g[2, 0][0].Y - g[1, 0][0].Y, 1));
        }

        [Fact]
        public void AlignParams_BarcodeOfAZoneWithoutHolesIsLeftEmpty()
        {
            AlignHoleInfo[,] info = { { new AlignHoleInfo(), new AlignHoleInfo() } };
            info[0, 1].AddPosition(new OblelorPointD(5, 6), new List<int> { 0 });
            AlignParams ap = new AlignParams();
            ap.SetBarcodePosition(info);
            Assert.Null(ap.BarcodePosition[0, 0]);
            Assert.Equal(6, ap.BarcodePosition[0, 1].Y, 9);
        }
    }
}
