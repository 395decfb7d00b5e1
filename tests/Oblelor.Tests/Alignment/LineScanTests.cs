/*
 * Checks the line-scan classes. AlignOrderLS plans which camera scan sees each mark, AlignMarksLS
 * places readings into those views and builds per-mark results, and AlignCoordinatesLS corrects
 * marks from a grid of node corrections, rotates, changes pitch and saves. A plan needs
 * MakeAlignPositions called after Params, TableCenter and every CaptureOffset are set, as
 * plannedOrder does, and the marks tests reuse that plan. This class has no shared temp folder, so
 * grid files go to uniquely named files under the system temp path and are deleted in finally
 * blocks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Oblelor.Alignment;
using Oblelor.McLibs;
using Oblelor.VisionControls;
using Xunit;

namespace Oblelor.Tests.Alignment
{
    /// <summary>Line-scan camera: order of the scans, marks from the scans, and the correction grid</summary>
    public class LineScanTests
    {
        /// <summary>
        /// Plans the board from AlignOrderTests.BoardParams, centered at (350, 260), with all six
        /// by two capture offsets zero. Mark positions then depend only on the board and the table
        /// center.
        /// </summary>
        private static AlignOrderLS plannedOrder()
        {
            AlignOrderLS order = new AlignOrderLS();
            order.Params = AlignOrderTests.BoardParams();
            order.TableCenter = new OblelorPointD(350, 260);
            for (int i = 0; i < 6; i++)
                for (int j = 0; j < 2; j++)
                    order.CaptureOffset[i, j] = new OblelorXYD(0, 0);
            order.MakeAlignPositions(new OblelorPointD(0, 0), new OblelorPointD(0, 0));
            return order;
        }

        [Fact]
        public void AlignOrderLS_AssignsEachMarkToOneCameraScan()
        {
            AlignOrderLS order = plannedOrder();
            // MarkPosition[0, 0] is itself a grid indexed [row, column]; its mark [0, 1] is
            // planned at X = 490.
            Assert.Equal(490.0, order.MarkPosition[0, 0][0, 1].X, 6);
            int marks = 0;
            for (int cam = 0; cam < order.CameraCount; cam++)
                for (int scan = 0; scan < order.ScanCount; scan++)
                    foreach (CameraViewInfoLS v in order.GetCameraInfo(cam, scan, AlignOrderLS.ScanMethod.Forward))
                        if (v.MarkRowNo != -1) marks++;
            // Views with MarkRowNo -1 hold no mark and are skipped. Four marks in all must be
            // found across every camera and scan in the forward direction.
            Assert.Equal(4, marks);
        }

        [Fact]
        public void AlignOrderLS_PlanningErrorReachesTheCaller()
        {
            AlignOrderLS order = new AlignOrderLS();
            // Without Params set, planning throws a plain Exception whose message contains "not
            // Substituted", and that exception reaches the caller.
            Exception e = Assert.Throws<Exception>(() => order.MakeAlignPositions(new OblelorPointD(0, 0), new OblelorPointD(0, 0)));
            Assert.Contains("not Substituted", e.Message);
        }

        [Fact]
        public void AlignOrderLS_MasterGlassPlanListsEachMarkOnce()
        {
            AlignOrderLS order = plannedOrder();
            // The master glass plan for EXTRA12 over a 200 x 100 rectangle takes the place of the
            // mark plan; ScanMethod.Both visits the views of both directions.
            order.MakeMasterGlassMeasurementPositions(AlignMachineType.EXTRA12, new OblelorRectD(200, 100));
            HashSet<string> seen = new HashSet<string>();
            for (int cam = 0; cam < order.CameraCount; cam++)
                for (int scan = 0; scan < order.ScanCount; scan++)
                    foreach (CameraViewInfoLS v in order.GetCameraInfo(cam, scan, AlignOrderLS.ScanMethod.Both))
                        Assert.True(seen.Add(v.MarkRowNo + "," + v.MarkColNo));
            // Every row,column key must be new, so the 33 x 21 = 693 marks each appear in one view
            // only.
            Assert.Equal(33 * 21, seen.Count);
        }

        [Fact]
        public void AlignMarksLS_AddsReadingsToTheirViews()
        {
            AlignOrderLS order = plannedOrder();
            AlignMarksLS marks = new AlignMarksLS(order.CameraPitch, order.CameraCount);
            // The indexes used below, [0, 0] and then [1, 1], lie within the sizes 1, 1, 2, 2
            // passed here.
            marks.Clear(1, 1, 2, 2);
            Dictionary<string, CameraViewInfoLS> views = new Dictionary<string, CameraViewInfoLS>();
            for (int cam = 0; cam < order.CameraCount; cam++)
                for (int scan = 0; scan < order.ScanCount; scan++)
                    foreach (CameraViewInfoLS v in order.GetCameraInfo(cam, scan, AlignOrderLS.ScanMethod.Both))
                        if (v.MarkRowNo != -1) views[v.MarkRowNo + "," + v.MarkColNo] = v;
            MarkResults r = new MarkResults();
            r.Add(new MarkResult(0.02, -0.01, 1, 0, 0.9, MarkResult.AlignType.PatternMatching));
            marks.Add(0, 0, 1, 1, r);

            marks.MakeAlignResults(order, new MarkResults[0, 0][,]);

            // Each result is the view position plus the reading: X + 0.02 and Y - 0.01.
            Assert.Equal(views["1,1"].X + 0.02, marks.MarkResults[0, 0][1, 1][0].X, 6);
            Assert.Equal(views["1,1"].Y - 0.01, marks.MarkResults[0, 0][1, 1][0].Y, 6);
            // Mark [0, 0] got no reading, so its list is empty rather than null.
            Assert.Empty(marks.MarkResults[0, 0][0, 0]);
        }

        [Fact]
        public void AlignCoordinatesLS_CorrectsOnGridAndSavesTheGrid()
        {
            AlignCoordinatesLS coord = new AlignCoordinatesLS(6, 26.3, 85.4, 3.05);
            // node [row 10, column 5] lies at X = 52.5 + 5 * 10, Y = 24.775 + 10 * 3.05
            coord.Corrections[10, 5] = new OblelorPointD(0.004, -0.002);
            // The mark lies exactly on node [10, 5], so it takes that node's whole correction:
            // 102.5 + 0.004 and 55.275 - 0.002.
            MarkResult p = coord.Calibrate(new MarkResult(102.5, 55.275, 1, 0, 1, MarkResult.AlignType.PatternMatching));
            Assert.Equal(102.504, p.X, 6);
            Assert.Equal(55.273, p.Y, 6);

            string file = Path.Combine(Path.GetTempPath(), "p002_ls_" + Guid.NewGuid().ToString("N") + ".txt");
            // The try/finally removes the temp file even when an assert fails.
            try
            {
                coord.Save(file);
                // The grid is built with 0 in place of 26.3, so OriginY must come from the file.
                AlignCoordinatesLS back = new AlignCoordinatesLS(6, 0, 85.4, 3.05);
                back.Load(file);
                Assert.Equal(coord.OriginY, back.OriginY, 4);
                Assert.Equal(-0.002, back.Corrections[10, 5].Y, 6);
            }
            finally { File.Delete(file); }
        }

        [Fact]
        public void AlignCoordinatesLS_RotatedGridTurnsTheMarkAboutTheOrigin()
        {
            AlignCoordinatesLS coord = new AlignCoordinatesLS(6, 26.3, 85.4, 3.05);
            coord.Rotation = 0.1;
            // mid-cell of row 10, column 5: X = 52.5 + 5.5 * 10, Y = 24.775 + 10.5 * 3.05
            double dx = 55.0, dy = 32.025;
            // With zero corrections the result is the offset from (52.5, 24.775) turned by 0.1
            // rad, the same rule as the area-scan grid.
            MarkResult p = coord.Calibrate(new MarkResult(52.5 + dx, 24.775 + dy, 1, 0, 1, MarkResult.AlignType.PatternMatching));
            Assert.Equal(52.5 + dx * Math.Cos(0.1) - dy * Math.Sin(0.1), p.X, 6);
            Assert.Equal(24.775 + dx * Math.Sin(0.1) + dy * Math.Cos(0.1), p.Y, 6);
        }

        [Fact]
        public void AlignCoordinatesLS_ChangePitchInterpolatesTheGrid()
        {
            AlignCoordinatesLS coord = new AlignCoordinatesLS(6, 26.3, 85.4, 3.05);
            coord.Corrections[10, 5] = new OblelorPointD(0.004, -0.002);
            // X pitch stays 10 and Y pitch halves from 3.05 to 1.525, so the number of rows
            // doubles and the columns stay the same.
            coord.ChangePitch(10, 1.525);
            // old row 10 is new row 20; new rows 19 and 21 lie halfway to the zero rows beside it
            Assert.Equal(0.004, coord.Corrections[20, 5].X, 9);
            // Row 21 is halfway between 0.004 at old row 10 and zero at old row 11, giving 0.002.
            // Row 19 likewise takes half of -0.002.
            Assert.Equal(0.002, coord.Corrections[21, 5].X, 9);
            Assert.Equal(-0.001, coord.Corrections[19, 5].Y, 9);
        }

        [Fact]
        public void AlignCoordinatesLS_GridAfterChangePitchCopiesSavesAndReloads()
        {
            AlignCoordinatesLS coord = new AlignCoordinatesLS(6, 26.3, 85.4, 3.05);
            coord.Corrections[10, 5] = new OblelorPointD(0.004, -0.002);
            // the new 250 x 100 grid holds nothing in columns 65 to 99
            coord.ChangePitch(10, 1.525);
            string file = Path.Combine(Path.GetTempPath(), "p002_ls_" + Guid.NewGuid().ToString("N") + ".txt");
            try
            {
                coord.Save(file);
                // The copy takes coord's post-ChangePitch grid size; Clear then empties it, so
                // every value checked below comes from Load.
                AlignCoordinatesLS back = new AlignCoordinatesLS(coord);
                back.Clear();
                back.Load(file);
                Assert.Equal(0.004, back.Corrections[20, 5].X, 9);
                // Node [0, 99] is in the empty columns and stays null after the reload instead of
                // turning into a zero correction.
                Assert.Null(back.Corrections[0, 99]);
            }
            finally { File.Delete(file); }
        }
    }
}
