/*
 * Runs the alignment calibration and maintenance screens through their calculations on made-up
 * mark grids, then checks the offsets, error ranges and saved files they produce. Most tests build
 * a design grid and a measured grid with the grid helper. The measured grid moves every point by
 * the same (dx, dy), and sometimes one node gets an extra nudge, so the expected correction is
 * usually that nudge with its sign flipped. Screens that must be really shown run inside
 * UiDriver.Run and UiDriver.Host; the others are simply created and disposed. Files go into the
 * per-test folder that TempDirTests creates, and tests in the shared xUnit collection run one
 * after another.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Oblelor.Alignment;
using Oblelor.McLibs;
using Oblelor.Tests.RecipeEditor;
using Xunit;

namespace Oblelor.Tests.Alignment
{
    /// <summary>The calibration and maintenance screens, each through its main calculation (run under xvfb)</summary>
    [Collection("AlignMethod statics")]
    public class ScreenTests : TempDirTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so AlignMethodTests.Defaults runs before
        /// every test and each one starts from the same static settings.
        /// </summary>
        public ScreenTests()
        {
            AlignMethodTests.Defaults();
        }

        /// <summary>rows x cols points from (x0, y0) at the given pitches, each moved by (dx, dy)</summary>
        private static OblelorPointD[,] grid(int rows, int cols, double x0, double y0, double px, double py, double dx = 0, double dy = 0)
        {
            // Row index r steps Y by py and column index c steps X by px; for example grid(2, 3,
            // 0, 0, 10, 10, 0.01, 0) puts (0 + 2 * 10 + 0.01, 0 + 1 * 10) = (20.01, 10) at [1, 2].
            OblelorPointD[,] g = new OblelorPointD[rows, cols];
            for (int r = 0; r < rows; r++)
                for (int c = 0; c < cols; c++)
                    g[r, c] = new OblelorPointD(x0 + c * px + dx, y0 + r * py + dy);
            return g;
        }

        // The adjust screens are shown as a host shows them (UiDriver fails the test on what they throw while shown).
        [Fact]
        public void AlignAdjustEdit_OffsetBetweenPadsAndRings()
        {
            new UiDriver().Run(() => {
                AlignAdjustEdit edit = new AlignAdjustEdit();
                using (UiDriver.Host(edit, 900, 700))
                {
                    edit.CameraOrigin = 60;
                    // The rings are the pads moved by (0.004, -0.002), so one result row per node
                    // is expected: 3 x 4 = 12.
                    edit.Calcurate(grid(3, 4, 100, 100, 50, 40), grid(3, 4, 100, 100, 50, 40, 0.004, -0.002));
                    Assert.Equal(12, edit.GetResult().Rows.Count);
                    // The expected 40 matches the first pad's Y of 100 less the 60 set as
                    // CameraOrigin.
                    Assert.Equal(40.0, (double)edit.GetResult().Rows[0]["PAD(Y)"], 9);
                    // the X/Y offset switch recalculates the adjusted rings
                    UiDriver.Find<RadioButton>(edit, "offsetEnable").PerformClick();
                    // The expected average offset is the ring shift negated, (-0.004, 0.002).
                    Assert.Equal(-0.004, edit.AverageOffset.X, 9);
                    Assert.Equal(0.002, edit.AverageOffset.Y, 9);
                    // After the switch, ADJ(X) of the first row is the ring's 100.004 with the
                    // -0.004 average applied, which brings it back to the pad's 100.
                    Assert.Equal(100.0, (double)edit.GetResult().Rows[0]["ADJ(X)"], 9);
                    string file = Path.Combine(dir, "adjust.csv");
                    edit.SaveResult(file);
                    // Only the start of the saved CSV's header line is checked.
                    Assert.StartsWith("DT(X), DT(Y)", File.ReadAllLines(file)[0]);
                }
            });
        }

        [Fact]
        public void AlignAdjustEditLS_OffsetBetweenPadsAndRings()
        {
            new UiDriver().Run(() => {
                AlignAdjustEditLS edit = new AlignAdjustEditLS();
                using (UiDriver.Host(edit, 900, 700))
                {
                    // Here the rings are moved by (-0.003, 0.001), so the expected average offset
                    // is (0.003, -0.001), with 2 x 3 = 6 result rows.
                    edit.Calcurate(grid(2, 3, 100, 100, 50, 40), grid(2, 3, 100, 100, 50, 40, -0.003, 0.001));
                    Assert.Equal(6, edit.GetResult().Rows.Count);
                    Assert.Equal(0.003, edit.AverageOffset.X, 9);
                    Assert.Equal(-0.001, edit.AverageOffset.Y, 9);
                }
            });
        }

        [Fact]
        public void AlignAdjustmentView_TakesRingsOnlyForItsPads_AndShowsThePlot()
        {
            new UiDriver().Run(() => {
                AlignAdjustmentView view = new AlignAdjustmentView();
                using (UiDriver.Host(view, 900, 700))
                {
                    view.Pad = grid(2, 3, 0, 0, 10, 10);
                    view.Ring = grid(2, 3, 0, 0, 10, 10, 0.01, 0.0);
                    // Ring must have the same dimensions as Pad: the 2 x 3 grid is accepted, and a
                    // 3 x 3 grid throws a plain Exception, which Assert.Throws matches exactly.
                    Assert.Throws<Exception>(() => view.Ring = grid(3, 3, 0, 0, 10, 10));
                    // on the screen is the plot's navy, not the picture box's own back colour
                    PictureBox picture = UiDriver.Find<PictureBox>(view, "picture");
                    // Refresh paints the picture box immediately, so the screen copy below reads
                    // the painted plot and not a blank control.
                    picture.Refresh();
                    using (Bitmap screen = new Bitmap(1, 1))
                    {
                        using (Graphics g = Graphics.FromImage(screen))
                            g.CopyFromScreen(picture.PointToScreen(new Point(5, 5)), Point.Empty, screen.Size);
                        Assert.Equal(((Bitmap)picture.Image).GetPixel(5, 5), screen.GetPixel(0, 0));
                    }
                }
            });
        }

        [Fact]
        public void AlignAreaCoordinatesEdit_MakesGridCorrectionsFromMasterGlass()
        {
            using (AlignAreaCoordinatesEdit edit = new AlignAreaCoordinatesEdit())
            {
                edit.SetDefault(AlignMachineType.DXP3512, 1, 125.0);
                // 3 x 4 nodes from X = 45 + 2 * 18, Y = 53.25 + 40 * 4.5, all measured 0.01 off
                // and the node [41, 3] another 0.003 off in X
                OblelorPointD[,] d = grid(3, 4, 81, 233.25, 18, 4.5);
                OblelorPointD[,] m = grid(3, 4, 81, 233.25, 18, 4.5, 0.01, 0.01);
                // Only grid node [1, 1] gets the extra 0.003 in X on top of the common 0.01 shift.
                m[1, 1].X += 0.003;
                edit.Calcurate(d, m, true);
                AlignCoordinates c = edit.Coordinates;
                // The common 0.01 shift does not appear in Offset: the nudged node gets the extra
                // 0.003 negated, and its neighbour [41, 4] stays at zero.
                Assert.Equal(-0.003, c.Offset[41, 3].X, 6);
                Assert.Equal(0.0, c.Offset[41, 4].X, 6);
                // The same -0.003 is the smallest X error reported.
                Assert.Equal(-0.003, edit.ErrorX.Min, 6);
            }
        }

        [Fact]
        public void AlignAreaCoordinatesEdits_GridPastTheMasterGlassAndSpikeInTheLastRow()
        {
            using (AlignAreaCoordinatesEdit edit = new AlignAreaCoordinatesEdit())
            {
                edit.SetDefault(AlignMachineType.DXP3512, 1, 125.0);
                // the first row (Y = 192.75) lies below channel 1's master glass, which starts at 195
                OblelorPointD[,] d = grid(3, 4, 81, 192.75, 18, 4.5);
                OblelorPointD[,] m = grid(3, 4, 81, 192.75, 18, 4.5, 0.01, 0.01);
                m[1, 1].X += 0.003;
                edit.Calcurate(d, m, true);
                // Even with its first row outside the master glass, the calculation still reports
                // the nudge as a minimum X error of -0.003.
                Assert.Equal(-0.003, edit.ErrorX.Min, 6);

                // averaged along X, a node 0.003 off in the last row is a spike and is left out
                edit.AverageMode = AlignAreaCoordinatesEdit.AverageType.AverageX;
                d = grid(3, 4, 81, 233.25, 18, 4.5);
                m = grid(3, 4, 81, 233.25, 18, 4.5, 0.01, 0.01);
                m[2, 1].X += 0.003;
                edit.Calcurate(d, m, true);
                // With AverageX the last-row nudge at grid [2, 1] is dropped, so no negative X
                // error is left and the minimum is 0.
                Assert.Equal(0.0, edit.ErrorX.Min, 6);
            }
            using (AlignAreaCoordinatesEditLS edit = new AlignAreaCoordinatesEditLS())
            {
                edit.SetDefault(6, 26.3, 85.4, 3.05);
                edit.AverageMode = AlignAreaCoordinatesEditLS.AverageType.AverageX;
                OblelorPointD[,] d = grid(3, 4, 72.5, 30.875, 10, 3.05);
                OblelorPointD[,] m = grid(3, 4, 72.5, 30.875, 10, 3.05, 0.01, 0.01);
                m[2, 1].X += 0.003;
                edit.Calcurate(d, m);
                // The LS screen with AverageX drops the same last-row nudge in the same way.
                Assert.Equal(0.0, edit.ErrorX.Min, 6);
            }
        }

        [Fact]
        public void AlignAreaCoordinatesEditLS_MakesGridCorrectionsFromMasterGlass()
        {
            using (AlignAreaCoordinatesEditLS edit = new AlignAreaCoordinatesEditLS())
            {
                edit.SetDefault(6, 26.3, 85.4, 3.05);
                OblelorPointD[,] d = grid(3, 4, 72.5, 30.875, 10, 3.05);
                OblelorPointD[,] m = grid(3, 4, 72.5, 30.875, 10, 3.05, 0.01, 0.01);
                // Only the Y of grid node [1, 1] is nudged, by 0.002 on top of the common 0.01
                // shift.
                m[1, 1].Y += 0.002;
                edit.Calcurate(d, m);
                AlignCoordinatesLS c = edit.Coordinates;
                // The test expects -0.002 at correction cell [3, 3] and 0 at its neighbour [3, 4],
                // checked to three decimals.
                Assert.Equal(-0.002, c.Corrections[3, 3].Y, 3);
                Assert.Equal(0.0, c.Corrections[3, 4].Y, 3);
                Assert.Equal(-0.002, edit.ErrorY.Min, 3);
            }
        }

        [Fact]
        public void AlignCoordinatesEdit_SpreadsXPositionAdjustmentsOverColumns()
        {
            using (AlignCoordinatesEdit edit = new AlignCoordinatesEdit())
            {
                edit.Coordinates = new AlignCoordinates(AlignMachineType.DXP3512, 1, 125.0);
                // column no. 2 is at X = 45 + 2 * 18 = 81, halfway between 72 and 90
                edit.XPositions = new double[,] { { 72, 0.0, 0.0 }, { 90, 0.004, -0.002 } };
                edit.Calcurate();
                AlignCoordinates c = edit.Coordinates;
                // Column 2 lies halfway between 72 and 90, so each row's (X, dX, dY) is
                // interpolated linearly: (0 + 0.004) / 2 = 0.002 in X and (0 - 0.002) / 2 = -0.001
                // in Y.
                Assert.Equal(0.002, c.Offset[40, 2].X, 6);
                Assert.Equal(-0.001, c.Offset[40, 2].Y, 6);
                // Reset brings the offsets back to zero.
                edit.Reset();
                Assert.Equal(0.0, edit.Coordinates.Offset[40, 2].X, 9);
            }
        }

        [Fact]
        public void CameraScaleEdit_AppliesScaleSkewAndOffsetFromParams()
        {
            using (CameraScaleEdit edit = new CameraScaleEdit())
            {
                List<OblelorPointD> marks = new List<OblelorPointD>();
                // Eleven marks on X = 0, at Y = 0, 10, and so on up to 100.
                for (int i = 0; i <= 10; i++) marks.Add(new OblelorPointD(0, i * 10.0));
                edit.Marks = marks;
                string file = Path.Combine(dir, "params.txt");
                // The unreadable third line must not stop the two parameter lines from taking
                // effect.
                File.WriteAllLines(file, new[] { "YScale = 0, 700, 1.001", "YSkew = 0, 700, 0.0002", "junk line" });
                edit.LoadParams(file);
                edit.AverageOffset = new OblelorPointD(0.01, 0);
                edit.Calcurate();
                // Mark 10 sits at Y = 100, and the Y scale of 1.001 gives 100.1.
                Assert.Equal(100.1, edit.Marks[10].Y, 6);
                // X gets the skew times Y, 0.0002 * 100 = 0.02, plus the 0.01 X of AverageOffset.
                Assert.Equal(0.02 + 0.01, edit.Marks[10].X, 6);
            }
        }

        [Fact]
        public void PlotPositionEdit_OffsetsFromPlottedPositions()
        {
            using (PlotPositionEdit edit = new PlotPositionEdit())
            {
                edit.SetDefault(AlignMachineType.DXP3512);
                OblelorPointD[,] d = grid(3, 4, 81, 233.25, 18, 4.5);
                OblelorPointD[,] p = grid(3, 4, 81, 233.25, 18, 4.5, 0.005, -0.005);
                // One node, grid [1, 2], gets an extra 0.002 in X on top of the common (0.005,
                // -0.005).
                p[1, 2].X += 0.002;
                edit.Calcurate(d, p);
                Assert.NotNull(edit.Positions);
                // The extra 0.002 must show as a spread of more than 0.0015 between the largest
                // and smallest X error.
                Assert.True(edit.ErrorX.Max - edit.ErrorX.Min > 0.0015);
                string file = Path.Combine(dir, "plot.csv");
                edit.SaveResult(file);
                // The file must have more lines than the 12 points.
                Assert.True(File.ReadAllLines(file).Length > 12);
            }
        }

        [Fact]
        public void PlotPositionEdit_YLinesWindowTakesTheLastColumn()
        {
            using (PlotPositionEdit edit = new PlotPositionEdit())
            {
                edit.SetDefault(AlignMachineType.DXP3512);
                edit.AverageMode = PlotPositionEdit.AverageType.YLines;
                OblelorPointD[,] d = grid(3, 6, 81, 233.25, 18, 4.5);
                OblelorPointD[,] p = grid(3, 6, 81, 233.25, 18, 4.5);
                for (int r = 0; r < 3; r++)
                    p[r, 5].X += 0.005;
                edit.Calcurate(d, p);
                // the five-column windows of columns 3 to 5 end at the last column, so a fifth of its
                // deviation shows there and nowhere else
                Assert.Equal(0.001, edit.ErrorX.Max - edit.ErrorX.Min, 9);
            }
        }

        [Fact]
        public void PlotPositionEdit_UnmeasuredCellsKeepTheirOffset()
        {
            using (PlotPositionEdit edit = new PlotPositionEdit())
            {
                edit.SetDefault(AlignMachineType.DXP3512);
                // an L of marks at cells [40, 3], [40, 4], [41, 2] and [41, 3]: the corner [40, 2]
                // and the cell [41, 4] are not measured
                OblelorPointD[,] d = { { new OblelorPointD(99, 233.25), new OblelorPointD(117, 233.25) },
                                       { new OblelorPointD(81, 237.75), new OblelorPointD(99, 237.75) } };
                OblelorPointD[,] p = new OblelorPointD[2, 2];
                for (int r = 0; r < 2; r++)
                    for (int c = 0; c < 2; c++)
                        p[r, c] = new OblelorPointD(d[r, c].X + 0.005, d[r, c].Y - 0.005);
                // Only the cell [41, 3] at grid [1, 1] gets the extra 0.002 in X.
                p[1, 1].X += 0.002;
                edit.Calcurate(d, p);
                // The shared (0.005, -0.005) plot shift is not part of the error, so the X spread
                // is exactly the extra 0.002.
                Assert.Equal(0.002, edit.ErrorX.Max - edit.ErrorX.Min, 9);
                // The unmeasured corner [40, 2] and cell [41, 4] stay at an offset of zero.
                Assert.Equal(0.0, edit.Positions.Offset[40, 2].X, 9);
                Assert.Equal(0.0, edit.Positions.Offset[41, 4].Y, 9);
            }
        }

        [Fact]
        public void PlotPositionEdit_MeasuredResultWithUnmeasuredMarks()
        {
            // 2 x 3 marks at cells [40..41, 2..4], each plotted 0.005 off; marks [0, 0] and [1, 1] are not in the file
            string file = Path.Combine(dir, "adjust.csv");
            List<string> lines = new List<string> { "ROW, COL, DX, DY, PX, PY, RX, RY, AX, AY" };
            for (int r = 0; r < 2; r++)
                for (int c = 0; c < 3; c++)
                    if (r != c)
                        lines.Add(r + ", " + c + ", " + (81 + c * 18) + ", " + (173.25 + r * 4.5) + ", " + (81.005 + c * 18) + ", " + (173.245 + r * 4.5) + ", 0, 0, 0, 0");
            File.WriteAllLines(file, lines);
            AlignAdjustResult result = new AlignAdjustResult();
            result.Load(file);
            using (PlotPositionEdit edit = new PlotPositionEdit())
            {
                edit.SetDefault(AlignMachineType.DXP3512);
                edit.Calcurate(result);
                // [1, 1] takes the mean of its neighbours, so every deviation is the same
                Assert.Equal(0.0, edit.ErrorX.Max - edit.ErrorX.Min, 9);
            }
        }

        [Fact]
        public void FixScaleEdit_EditedRangesSurviveSaveAndReload()
        {
            using (FixScaleEdit edit = new FixScaleEdit())
            {
                FixScale fs = new FixScale();
                edit.FixScale = fs;
                Button update = UiDriver.Find<Button>(edit, "updateButton");
                // UiDriver.Raise calls the button's OnClick, so the update handler runs without
                // the screen being shown.
                UiDriver.Raise(update, "OnClick", EventArgs.Empty);
                UiDriver.Find<RadioButton>(edit, "selScaleY").Checked = true;
                UiDriver.Find<NumericUpDown>(edit, "incScale").Value = 0.002m;
                // A second update, now with the Y scale selected and a step of 0.002.
                UiDriver.Raise(update, "OnClick", EventArgs.Empty);
                string file = Path.Combine(dir, "ranges.txt");
                fs.Save(file);

                FixScale back = new FixScale();
                back.Load(file);
                edit.FixScale = back;
                edit.UpdateView();
                // After the ranges are saved and loaded back, the screen shows 4 X rows and 2 Y
                // rows.
                Assert.Equal(4, edit.xScaleTab.Rows.Count);
                Assert.Equal(2, edit.yScaleTab.Rows.Count);
                // All six range arrays must come back from the file exactly as they were saved.
                Assert.Equal(new[] { fs.LX, fs.HX, fs.FX, fs.LY, fs.HY, fs.FY }, new[] { back.LX, back.HX, back.FX, back.LY, back.HY, back.FY });
            }
        }

        [Fact]
        public void GroupScaleEdit_CellsSaveAndLoadAsGroupScales()
        {
            using (GroupScaleEdit edit = new GroupScaleEdit())
            {
                edit.LimitRegion = new OblelorRegionD(0.995, 0.995, 1.005, 1.005);
                edit.AddCell(new OblelorPointD(0.998, 0.998), new OblelorPointD(1.0, 1.0), new OblelorPointD(0.999, 0.999));
                edit.AddCell(new OblelorPointD(1.0, 1.0), new OblelorPointD(1.002, 1.002), new OblelorPointD(1.001, 1.001));
                string file = Path.Combine(dir, "group.txt");
                edit.Save(file);

                // ClearCells leaves an empty region list, so everything the test checks afterwards
                // has to come from the file.
                edit.ClearCells();
                Assert.Empty(edit.FixScales.Region);
                edit.Load(file, new OblelorPointD(1, 1));
                FixScale fs = edit.FixScales;
                // Groups are numbered from 0 in the order their cells were added.
                Assert.Equal(new[] { 0, 1 }, fs.GroupNo);
                // The second cell's X factor of 1.001 and the limit region's lower X of 0.995 both
                // come back from the file.
                Assert.Equal(1.001, fs.FX[1], 6);
                Assert.Equal(0.995, fs.LimitRegion.Min.X, 6);
            }
        }

        [Fact]
        public void GroupScaleEdit_SortedGridEditsAndDeletesTheRowsShown()
        {
            new UiDriver().Run(() => {
                GroupScaleEdit edit = new GroupScaleEdit();
                using (UiDriver.Host(edit, 600, 400))
                {
                    edit.Editable = true;
                    foreach (double sc in new[] { 0.998, 1.0, 1.002 })
                        edit.AddCell(new OblelorPointD(0.995, 0.995), new OblelorPointD(1.005, 1.005), new OblelorPointD(sc, sc));
                    // the user sorts by the X factor, largest first, so group 2 is the top row
                    DataGridView grid = UiDriver.Find<DataGridView>(edit, "gridView");
                    grid.Sort(grid.Columns["XSC"], ListSortDirection.Descending);
                    // a factor outside 0.9..1.1 typed into the top row is put back
                    grid.CurrentCell = grid.Rows[0].Cells["XSC"];
                    grid.BeginEdit(true);
                    grid.EditingControl.Text = "1.5";
                    grid.EndEdit();
                    // The rejected 1.5 leaves group 2 at 1.002; checking group 2 rather than group
                    // 0 shows the edit reached the sorted row and not the unsorted row index 0.
                    Assert.Equal(1.002, edit.FixScales.FX[2], 6);
                    // the selected top row is the one deleted
                    grid.ClearSelection();
                    grid.Rows[0].Selected = true;
                    UiDriver.Find<Button>(edit, "deleteButton").PerformClick();
                    // Deleting the sorted top row removes group 2 and leaves groups 0 and 1.
                    Assert.Equal(new[] { 0, 1 }, edit.FixScales.GroupNo);
                }
            });
        }

        [Fact]
        public void AlignResultView_ScaleStatisticsOfResults()
        {
            AlignResults results = new AlignResults();
            double[] scales = { 1.0001, 1.0003, 1.0005 };
            foreach (double s in scales)
            {
                OblelorPointD[,] d = AlignMethodTests.Grid(2, 2, 200, 150);
                AreaAlignment a = new AreaAlignment();
                a.SetMarks(d, null);
                // Each alignment measures the same 2 x 2 design grid scaled by s in both X and Y,
                // with the shared shift added.
                a.SetResults(AlignMethodTests.Measure(d, s, s, 0, AlignMethodTests.Shift));
                a.Calculate(new OblelorPointD(0, 0));
                results.Add(0, 0, a);
            }
            using (AlignResultView view = new AlignResultView())
            {
                view.AddResults(results.Table);
                view.Run();
                // The mean of 1.0001, 1.0003 and 1.0005 is 1.0003, and the minimum and maximum are
                // the two ends.
                Assert.Equal(1.0003, view.ScaleAve.X, 6);
                Assert.Equal(1.0001, view.ScaleMin.Y, 6);
                Assert.Equal(1.0005, view.ScaleMax.X, 6);
            }
        }
    }
}
