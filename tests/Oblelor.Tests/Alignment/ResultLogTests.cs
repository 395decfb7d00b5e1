/*
 * Checks the alignment result log and the checkers built on it. AlignResults collects calculated
 * alignments row by row into a table and a CSV, which AlignResultLog and AlignResults.Load read
 * back. MultiAlignChecker and AlignMarksChecker judge per-die fits against JE limits, interpolate
 * bad dies and save zone offsets that LocalTransformConfig reads, while OverlayAlignFunction nests
 * area results into a board shift. Readings come from the AlignMethodTests helpers Grid, Measure,
 * Shift and TH, so most expected values reduce to Shift. The class changes static AlignMethod
 * settings, so it runs in the "AlignMethod statics" collection and calls AlignMethodTests.Defaults
 * before each test.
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
    /// <summary>The alignment result log, and the multi-zone checks built on it</summary>
    [Collection("AlignMethod statics")]
    public class ResultLogTests : TempDirTests
    {
        /// <summary>
        /// xUnit creates a new instance for every test, so each test starts after
        /// AlignMethodTests.Defaults has run.
        /// </summary>
        public ResultLogTests()
        {
            AlignMethodTests.Defaults();
        }

        /// <summary>
        /// Returns a new grid of the same size with every point moved by (x, y); the input grid is
        /// not changed.
        /// </summary>
        private static OblelorPointD[,] moved(OblelorPointD[,] g, double x, double y)
        {
            OblelorPointD[,] r = new OblelorPointD[g.GetLength(0), g.GetLength(1)];
            for (int i = 0; i < g.GetLength(0); i++)
                for (int j = 0; j < g.GetLength(1); j++)
                    r[i, j] = new OblelorPointD(g[i, j].X + x, g[i, j].Y + y);
            return r;
        }

        /// <summary>The die [r, c] of 3 x 3 (one mark each), measured off by Shift and (dx, dy) more</summary>
        private static DieByDieAlignment die(int r, int c, double dx, double dy)
        {
            // The one mark sits at the middle of die [r, c]'s 100 x 100 cell: (50 + 100c, 50 +
            // 100r).
            OblelorPointD[,] d = { { new OblelorPointD(50 + 100 * c, 50 + 100 * r) } };
            // Scale 1 and no turn, so the reading is the design point plus Shift; dx and dy then
            // add the extra error to that single reading.
            MarkResults[,] m = AlignMethodTests.Measure(d, 1, 1, 0, AlignMethodTests.Shift);
            m[0, 0][0].X += dx;
            m[0, 0][0].Y += dy;
            DieByDieAlignment a = new DieByDieAlignment();
            a.SetMarks(d, null);
            a.SetResults(m);
            a.Calculate(new OblelorPointD(0, 0));
            return a;
        }

        /// <summary>3 x 3 dies of one mark each; die [1, 2] is measured 0.3 off</summary>
        private string writeDieLog()
        {
            AlignResults log = new AlignResults { BoardSize = new OblelorBoardSizeD(300, 300, 1) };
            for (int r = 0; r < 3; r++)
                for (int c = 0; c < 3; c++)
                    log.Add(r, c, die(r, c, r == 1 && c == 2 ? 0.3 : 0, 0));
            string file = Path.Combine(dir, "dies.csv");
            log.Save(file);
            return file;
        }

        [Fact]
        public void AlignResults_WrittenAndReadBackByAlignResultLog()
        {
            // A 2 x 2 grid with pitch 200 x 150, moved to start at (10, 10), is measured with
            // scale 1.0001, turn TH and Shift.
            OblelorPointD[,] d = moved(AlignMethodTests.Grid(2, 2, 200, 150), 10, 10);
            AreaAlignment area = new AreaAlignment();
            area.SetMarks(d, null);
            area.SetResults(AlignMethodTests.Measure(d, 1.0001, 1.0001, AlignMethodTests.TH, AlignMethodTests.Shift));
            area.Calculate(new OblelorPointD(0, 0));

            // A line of two marks 200 apart at Y = 400, which the board of 220 x 420 below
            // encloses together with the area grid.
            OblelorPointD[,] line = moved(AlignMethodTests.Grid(1, 2, 200, 0), 10, 400);
            LineAlignment la = new LineAlignment();
            la.SetMarks(line, null);
            la.SetResults(AlignMethodTests.Measure(line, 1, 1, 0, AlignMethodTests.Shift));
            la.Calculate(new OblelorPointD(0, 0));

            AlignResults results = new AlignResults { BoardSize = new OblelorBoardSizeD(220, 420, 1.5) };
            results.Add(0, 0, area);
            results.Add(1, 0, la);
            Assert.Equal(2, results.RowCount);
            Assert.Equal("Auto/Rectangle", results.Table.Rows[0]["TYPE"]);
            Assert.Equal("Line", results.Table.Rows[1]["TYPE"]);
            string file = Path.Combine(dir, "align.csv");
            results.Save(file);

            // the header names the fields of the rows, so the log reads back by name
            string[] lines = File.ReadAllLines(file);
            // The header and the first data row have the same field count, so each name lines up
            // with its value.
            Assert.Equal(lines[0].Split(',').Length, lines[1].Split(',').Length);
            AlignResultLog log = new AlignResultLog();
            log.Load(file);
            Assert.Equal(420, log.BoardSize.Height, 4);
            Assert.Equal(new[] { 0, 1 }, log.RowNo);
            Assert.Equal(d[1, 1].X, log.Data[0][1, 1].X, 4);
            Assert.Equal(area.GetResult(0, 1).Y, log.Result[0][0, 1][0].Y, 4);
            // The read-back mark type is Unknow, not the PatternMatching type that Measure gave.
            Assert.Equal(MarkResult.AlignType.Unknow, log.Result[0][0, 1][0].Type);
            Assert.Equal(2, log.Data[1].GetLength(1));
            // The line row reads back as 1 x 2, and its second mark is design X plus Shift.X, as
            // measured with scale 1 and no turn.
            Assert.Equal(line[0, 1].X + AlignMethodTests.Shift.X, log.Result[1][0, 1][0].X, 4);
        }

        [Fact]
        public void AlignResults_ReloadsDieAndLineRowsWithTheirEmptySlots()
        {
            OblelorPointD[,] line = moved(AlignMethodTests.Grid(1, 2, 200, 0), 10, 400);
            LineAlignment la = new LineAlignment();
            la.SetMarks(line, null);
            la.SetResults(AlignMethodTests.Measure(line, 1, 1, 0, AlignMethodTests.Shift));
            la.Calculate(new OblelorPointD(0, 0));
            AlignResults results = new AlignResults { Group = "1", Sequence = "2" };
            results.Add(0, 0, die(0, 0, 0, 0));
            results.Add(1, 0, la);
            string file = Path.Combine(dir, "align.csv");
            results.Save(file);

            AlignResults back = new AlignResults();
            back.Load(file);
            Assert.Equal(2, back.RowCount);
            // Each named column is compared for both rows: doubles to four places and all other
            // values exactly, so both type and value must survive the CSV.
            foreach (string col in new[] { "STAT", "DT(X0)", "RE(Y0)", "RE(S0)", "JE(X1)", "PE(01)", "PE(12)", "DT(Y3)", "RE(X3)" })
                for (int i = 0; i < 2; i++)
                {
                    object was = results.Table.Rows[i][col], now = back.Table.Rows[i][col];
                    if (was is double) Assert.Equal((double)was, (double)now, 4);
                    else Assert.Equal(was, now);
                }

            // the group and sequence texts left at their default "none" read back as written
            results = new AlignResults();
            results.Add(0, 0, die(0, 0, 0, 0));
            results.Save(file);
            back.Load(file);
            Assert.Equal("none", back.Table.Rows[0]["GRP"]);
            Assert.Equal("none", back.Table.Rows[0]["SEQ"]);
        }

        [Fact]
        public void MultiAlignChecker_LoadsLogFindsBadZoneAndSavesLocalConfig()
        {
            string file = writeDieLog();
            MultiAlignChecker checker = new MultiAlignChecker();
            checker.AreaRegion = new List<OblelorRegionD> { new OblelorRegionD(0, 0, 300, 300) };
            OblelorRegionD[,] zones = new OblelorRegionD[3, 3];
            for (int r = 0; r < 3; r++)
                for (int c = 0; c < 3; c++)
                    zones[r, c] = new OblelorRegionD(100 * c, 100 * r, 100 * c + 100, 100 * r + 100);
            checker.ZoneRegion = zones;
            checker.AreaJE = 0.1;
            checker.UnitJE = 0.5;
            checker.RetryCount = 1;

            checker.LoadResult(file, null, new OblelorPointD(0, 0));

            // Die [1, 2]'s 0.3 error lies between AreaJE 0.1 and UnitJE 0.5, and it comes out
            // Repaired with the offset shared by the other dies.
            Assert.Equal(AlignMethod.AlignStatus.Repaired, checker.CalculatedAlign[1, 2].Status);
            Assert.Equal(AlignMethod.AlignStatus.OK, checker.CalculatedAlign[0, 0].Status);
            Assert.Equal(AlignMethodTests.Shift.X, checker.AreaOffset[0].X, 4);
            Assert.Equal(AlignMethodTests.Shift.X, checker.CalculatedAlign[1, 2].CreatedOffset.X, 4);
            // Every die shares Shift, so the largest Y shift is |Shift.Y|.
            Assert.Equal(Math.Abs(AlignMethodTests.Shift.Y), checker.GetMaxShiftY(), 4);

            string config = Path.Combine(dir, "local.txt");
            checker.SaveLocalAlignConfig(config, new OblelorPointD(150, 150));
            LocalTransformConfig local = new LocalTransformConfig();
            local.Load(config);
            Assert.Single(local.AreaRegion);
            int scale = local.GetScaleNo(new OblelorPointD(1.0, 1.0));
            Assert.Equal(0, scale);
            // the bad zone [1, 2] was interpolated, so all nine zones are written
            Assert.Equal(9, local.GetLocalZone(0, scale).Length);
            // zone centers are from the board corner; zone offsets are what is left after the area offset
            Assert.Equal(250, local.GetLocalCenter(0, scale)[5].X, 4);
            Assert.Equal(0, local.GetLocalOffset(0, scale)[5].X, 4);
            // each point of a 3 x 3 grid takes the offset of its nearest zone; a point far from every zone throws
            OblelorPointD[] centers = local.GetLocalCenter(0, scale);
            OblelorPointD[,] points = new OblelorPointD[3, 3];
            // The centers are laid out row by row into a 3 x 3 grid, so point [2, 2] is zone 8's
            // center.
            for (int i = 0; i < 9; i++) points[i / 3, i % 3] = centers[i];
            Assert.Equal(local.GetLocalOffset(0, scale)[8].Y, local.GetMarkOffset(0, points, scale)[2, 2].Y, 4);
            // (5000, 5000) is far from every zone, so the message contains "not Found".
            Assert.Contains("not Found", Assert.ThrowsAny<Exception>(() => local.GetCornerOffset(0, new[] { centers[0], new OblelorPointD(5000, 5000) }, scale)).Message);
            // a line out of order is named in the error
            File.WriteAllText(config, "LocalOffset = 1, 0, 0.5, 0.5\n");
            // The error message names LocalOffset, the kind of line that was out of order.
            Assert.Contains("LocalOffset", Assert.ThrowsAny<Exception>(() => new LocalTransformConfig().Load(config)).Message);
        }

        [Fact]
        public void AlignMarksChecker_JudgesDiesAndInterpolatesTheBadOne()
        {
            DieByDieAlignment[,] dies = new DieByDieAlignment[3, 3];
            for (int r = 0; r < 3; r++)
                for (int c = 0; c < 3; c++)
                    dies[r, c] = die(r, c, 0, r == 2 && c == 0 ? 0.4 : 0);
            // JeLimit is static; the 0.4 Y error of die [2, 0] is beyond this 0.1.
            AlignMethod.JeLimit = 0.1;
            AlignMarksChecker checker = new AlignMarksChecker();
            checker.InterpolateResults(dies, new OblelorPointD(0, 0), new List<OblelorRegionD> { new OblelorRegionD(0, 0, 300, 300) }, true);

            Assert.Equal(AlignMethod.AlignStatus.Repaired, dies[2, 0].Status);
            Assert.Equal(AlignMethodTests.Shift.Y, dies[2, 0].CreatedOffset.Y, 4);
            // LastOffset holds one entry per region passed in; region 0 here covers all nine dies.
            Assert.Equal(AlignMethodTests.Shift.X, checker.LastOffset[0].X, 4);
            Assert.Equal(Math.Abs(AlignMethodTests.Shift.Y), checker.GetMaxShiftY(), 4);
        }

        [Fact]
        public void AlignMarksChecker_KeepsOneFitPerZone()
        {
            // zone 0: the left column of dies, the middle one not measured; zone 1: a single die,
            // measured 0.1 further off in Y
            DieByDieAlignment[,] dies = new DieByDieAlignment[3, 3];
            for (int r = 0; r < 3; r++)
                dies[r, 0] = die(r, 0, 0, 0);
            // ClearResult removes the middle die's measurement, leaving a gap inside zone 0.
            dies[1, 0].ClearResult();
            dies[0, 2] = die(0, 2, 0, -0.1);
            AlignMarksChecker checker = new AlignMarksChecker();
            // Region 0 spans X 0 to 100 over the whole height. Region 1 spans X 200 to 300 and Y 0
            // to 100 and holds only die [0, 2].
            checker.InterpolateResults(dies, new OblelorPointD(0, 0), new List<OblelorRegionD> { new OblelorRegionD(0, 0, 100, 300), new OblelorRegionD(200, 0, 300, 100) }, true);

            // Zone 1 keeps its own fit, Shift.Y less the extra 0.1, without mixing in zone 0.
            Assert.Equal(AlignMethodTests.Shift.Y - 0.1, checker.LastOffset[1].Y, 4);
            Assert.Equal(Math.Abs(AlignMethodTests.Shift.Y - 0.1), checker.GetMaxShiftY(), 4);
        }

        [Fact]
        public void OverlayAlignFunction_NestedAreasGiveTheBoardShift()
        {
            OverlayAlignFunction overlay = new OverlayAlignFunction(new OblelorPointD(0, 0));
            overlay.SetMostOuterAlignArea(new OblelorRegionD(0, 0, 400, 400));
            overlay.AddOuterAlignArea(new OblelorRegionD(0, 0, 400, 400));
            overlay.AddMultiAlignArea(new OblelorRegionD(0, 0, 400, 400));

            OblelorRegionD[,] areas = new OblelorRegionD[2, 2];
            OblelorPointD[,][,] pos = new OblelorPointD[2, 2][,];
            MarkResults[,][,] res = new MarkResults[2, 2][,];
            OblelorPointD[,] center = new OblelorPointD[2, 2];
            for (int r = 0; r < 2; r++)
                for (int c = 0; c < 2; c++)
                {
                    areas[r, c] = new OblelorRegionD(200 * c, 200 * r, 200 * c + 200, 200 * r + 200);
                    // Each area's four marks sit 10 in from its corner and 180 apart.
                    pos[r, c] = moved(AlignMethodTests.Grid(2, 2, 180, 180), 200 * c + 10, 200 * r + 10);
                    res[r, c] = AlignMethodTests.Measure(pos[r, c], 1, 1, 0, AlignMethodTests.Shift);
                }
            // The center array and the last argument are passed as arrays of null points.
            overlay.AddMarkPositions(areas, pos, res, center, new OblelorPointD[2, 2]);

            OblelorPointD[,] p, q;
            // Each call overwrites p and q, so only the last one, the most outer result, is
            // checked below.
            overlay.GetMultiAlignResult(0, 0, out p, out q);
            overlay.GetOuterAlignResult(0, out p, out q);
            overlay.GetMostOuterAlignResult(out p, out q);
            // Every mark is measured with the same shift, so q is p moved by Shift.
            Assert.Equal(p[1, 1].X + AlignMethodTests.Shift.X, q[1, 1].X, 4);
            Assert.Equal(AlignMethodTests.Shift.Y, overlay.GetCreatedOffset(0).Y, 4);

            AlignResults log = new AlignResults();
            overlay.GetCalculatedResults(log);
            // The log ends with four rows, the same count as the 2 x 2 areas.
            Assert.Equal(4, log.RowCount);
        }

        [Fact]
        public void MultiAlignChecker_SavesAGridWhoseLastRowIsEmpty()
        {
            MultiAlignChecker checker = new MultiAlignChecker();
            checker.AreaRegion = new List<OblelorRegionD> { new OblelorRegionD(0, 0, 300, 300) };
            // The arrays are 4 x 3 but only rows 0 to 2 are filled, so row 3 of both zones and
            // alignments stays null.
            OblelorRegionD[,] zones = new OblelorRegionD[4, 3];
            AlignMethod[,] align = new AlignMethod[4, 3];
            for (int r = 0; r < 3; r++)
                for (int c = 0; c < 3; c++)
                {
                    zones[r, c] = new OblelorRegionD(100 * c, 100 * r, 100 * c + 100, 100 * r + 100);
                    align[r, c] = die(r, c, 0, 0);
                }
            checker.ZoneRegion = zones;
            checker.InterpolateResults(align, new OblelorPointD(0, 0));

            string config = Path.Combine(dir, "local.txt");
            checker.SaveLocalAlignConfig(config, new OblelorPointD(0, 0));
            LocalTransformConfig local = new LocalTransformConfig();
            local.Load(config);
            // Only the nine filled zones are written; the null row adds none.
            Assert.Equal(9, local.GetLocalZone(0, 0).Length);
        }
    }
}
