/*
 * Builds the vision screens the way a host does and drives them through their public members and
 * named child controls. Most images are 320 x 240 PNGs with a 24 px disk, played at 0.01 mm per
 * pixel, so found positions are checked as pixel values times Res after each config's calibration.
 * markImage, twoChannelConfig and fileTool make these inputs, marks fills the array the edit
 * screens take, and find looks up a control by name. Tests that build a tool end it with
 * Terminate, and the drag and sharpness tests run their body inside UiDriver.Run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Cognex.VisionPro;
using Oblelor.CommonControls;
using Oblelor.McLibs;
using Oblelor.Tests.RecipeEditor;
using Oblelor.VisionControls;
using Xunit;

namespace Oblelor.Tests.VisionControls
{
    /// <summary>The screens, set up as a host sets them up and driven through their public members.</summary>
    public class ScreenTests
    {
        private const double Res = 0.01; // mm per pixel

        /// <summary>
        /// Draws one disk of radius 24 px centred at (cx, cy) and returns the saved file's path,
        /// which the configs name as ImageFile.
        /// </summary>
        private static string markImage(TempDir dir, string name, double cx, double cy)
        {
            return TestImages.SavePng(TestImages.Picture(320, 240, g => TestImages.Disk(g, cx, cy, 24)), dir.File(name));
        }

        /// <summary>A two-channel FILE config (the pre-align screens need two cameras).</summary>
        private static string twoChannelConfig(TempDir dir, string image0, string image1)
        {
            // (the pre-align edit screen takes fitting error limits from 0.1 mm)
            List<string> lines = new List<string> { "ChannelCount = 2", "Resolution = 0.01", "FitErrorLimit = 0.1" };
            // Channel 0 plays image0 and channel 1 plays image1, each with the same size, copy
            // region and points.
            string[] images = { image0, image1 };
            for (int ch = 0; ch < 2; ch++)
            {
                lines.Add("InputSelect = " + ch + ", FILE");
                lines.Add("ImageFile = " + ch + ", " + images[ch]);
                lines.Add("ImageSize = " + ch + ", 320, 240");
                lines.Add("InputCopyRegion = " + ch + ", 0, 0, 320, 240");
                foreach (string p in new[] { "0, 0", "100, 0", "0, 100" })
                {
                    lines.Add("UncalibratedPoint = " + ch + ", " + p);
                    lines.Add("RawCalibratedPoint = " + ch + ", " + p);
                }
            }
            // The file name is fixed, so a second call in the same directory overwrites the first
            // config.
            File.WriteAllLines(dir.File("two.cfg"), lines);
            return dir.File("two.cfg");
        }

        /// <summary>
        /// Through the calibration FileConfig writes, the disk at pixel (180, 110) of this tool's
        /// image is found at X = -1.1 mm, as the edit test asserts.
        /// </summary>
        private static MeasureTool2D fileTool(TempDir dir)
        {
            MeasureTool2D tool = new MeasureTool2D();
            tool.LoadConfig(TestImages.FileConfig(dir.File("m.cfg"), markImage(dir, "board.png", 180, 110), 320, 240, Res), 4, true);
            return tool;
        }

        /// <summary>
        /// Only slot 0 holds a shape; the other 199 stay null.
        /// </summary>
        private static MarkShape[] marks(MarkShape first)
        {
            MarkShape[] sh = new MarkShape[200];
            sh[0] = first;
            return sh;
        }

        /// <summary>
        /// Searches all descendants. First throws when no control has the name, and the cast throws
        /// on another type, so a renamed or retyped control fails the test here.
        /// </summary>
        private static T find<T>(Control root, string name) where T : Control
        {
            return (T)root.Controls.Find(name, true).First();
        }

        [Fact]
        public void MarkShapeEdit_MeasuresTheMarksOfItsTool()
        {
            using (TempDir dir = new TempDir())
            using (MarkShapeEdit edit = new MarkShapeEdit())
            {
                MeasureTool2D tool = fileTool(dir);
                edit.Tools = tool;
                edit.SetMarks(marks(new CircleMarkShape(24 * Res, 0, 0, TwoDMarkPolarity.Dark)));
                // Only channel 0 is enabled, the single channel of this FILE config.
                edit.SetEffectiveChannels(new[] { true });
                // Measures mark 0; GetResult(0) then returns what was found for it.
                edit.MeasureMarks(new List<int> { 0 });
                MarkResults res = edit.GetResult(0);
                Assert.Single(res);
                // -1.1 mm is -110 px times Res, the same position the 2D tool test finds for a
                // disk at (180, 110).
                Assert.Equal(-1.1, res[0].X, 1);
                // an edit of the mark on the screen is searched with: a radius the image has not
                Assert.Equal(0.24m, find<NumericUpDown>(edit, "circleRadius").Value);
                tool.Terminate();
            }
        }

        [Fact]
        public void LightBars_RequestTheLightAtTheEndOfADrag()
        {
            using (TempDir dir = new TempDir())
            new UiDriver().Run(() => {
                // Collects the requests of both screens; each drag expects exactly one and clears
                // the list afterwards.
                List<BrightnessChangeEvent> sent = new List<BrightnessChangeEvent>();
                MeasureTool2D tool = fileTool(dir);
                MarkShapeEdit edit = new MarkShapeEdit();
                edit.Tools = tool; // (selects camera 1)
                edit.LightEditEnable = true;
                edit.LightMaxValue = 15;
                edit.SetLightName(0, "Ring");
                edit.LightChangeRequired += (s, e) => sent.Add(e);
                PreAlignMarkEdit pre = new PreAlignMarkEdit();
                pre.LightMaxValue = 15;
                pre.SetLightName(1, 0, "Coaxial");
                pre.LightChangeRequired += (s, e) => sent.Add(e);
                // the thumb, at 0 next to the left arrow, dragged to the middle: the light is asked for once
                Action<Control, string> drag = (screen, name) => {
                    // Host gives the screen a 1200 x 900 window, so the bar is laid out at a real
                    // size. The using ends the hosting before the next screen is dragged.
                    using (UiDriver.Host(screen, 1200, 900))
                    {
                        // The light bars sit on cameraPage, so that page is selected before the
                        // bar is looked up and dragged.
                        find<TabControl>(screen, "tabControl").SelectedTab = find<TabPage>(screen, "cameraPage");
                        HScrollBar bar = find<HScrollBar>(screen, name);
                        // The drag starts on the thumb just past the left arrow button and ends at
                        // the bar's middle.
                        UiDriver.Drag(bar, new System.Drawing.Point(bar.Height + 4, bar.Height / 2), new System.Drawing.Point(bar.Width / 2, bar.Height / 2));
                        Assert.True(bar.Value > 0);
                        // Single fails if the drag sent no request or one per move; the one
                        // request sent carries the bar's final value.
                        Assert.Equal(bar.Value, sent.Single().Brightness);
                        sent.Clear();
                    }
                };
                drag(edit, "lightBar1");
                // The pre-align screen's bar for the light named on its channel index 1 above.
                drag(pre, "ch2LightBar1");
                tool.Terminate();
            });
        }

        [Fact]
        public void MarkShapeEditLS_MeasuresTheShotImage()
        {
            using (TempDir dir = new TempDir())
            using (MarkShapeEditLS edit = new MarkShapeEditLS())
            {
                MeasureToolLS tool = new MeasureToolLS();
                tool.LoadConfig(TestImages.FileConfig(dir.File("ls.cfg"), markImage(dir, "band.png", 180, 110), 320, 240, Res), 4, Res, 1, true);
                edit.Tools = tool;
                edit.SetMarks(marks(new CircleMarkShape(24 * Res, 0, 0, TwoDMarkPolarity.Dark)));
                // The image shot for channel 0 has its disk at (100, 60). The 1.0 and 0.6 asserted
                // below are those pixels times Res, not the (180, 110) of band.png.
                edit.ShotImage(0, TestImages.Grey(TestImages.Picture(320, 240, g => TestImages.Disk(g, 100, 60, 24))));
                edit.MeasureMarks(new List<int> { 0 });
                MarkResults res = edit.GetResult(0);
                Assert.Single(res);
                Assert.Equal(1.0, res[0].X, 1);
                Assert.Equal(0.6, res[0].Y, 1);
                tool.Terminate();
            }
        }

        [Fact]
        public void PreAlignMarkEdit_MeasuresBothCornersFromTheCameraOrigins()
        {
            using (TempDir dir = new TempDir())
            using (PreAlignMarkEdit edit = new PreAlignMarkEdit())
            {
                edit.Side = "LEFT";
                // Channel 0 shows a disk at (180, 110), channel 1 one at (100, 60).
                edit.LoadConfig(twoChannelConfig(dir, markImage(dir, "a.png", 180, 110), markImage(dir, "b.png", 100, 60)));
                // Camera origins in the file: camera 0 at (10, 20), camera 1 at (300, 20).
                File.WriteAllText(dir.File("org.txt"), "CAMERA_ORG = 0, 10, 20\nCAMERA_ORG = 1, 300, 20\n");
                edit.LoadCameraPosition(dir.File("org.txt"));
                edit.SetMarks(new MarkShape[] { new CircleMarkShape(24 * Res, 0, 0, TwoDMarkPolarity.Dark), new CircleMarkShape(24 * Res, 0, 0, TwoDMarkPolarity.Dark) });
                edit.MeasureMarks();
                MarkResults r0 = edit.GetResult(0), r1 = edit.GetResult(1);
                // A mark position is the camera origin plus the mark found in that camera's image:
                // X of camera 0 from 10, Y of camera 1 from 20.
                Assert.Equal(10 + r0[0].X, edit.MarkPosition[0].X, 6);
                Assert.Equal(20 + r1[0].Y, edit.MarkPosition[1].Y, 6);
                // a mark set by hand on both displays is what the manual measure gives
                MarkResults manual = new MarkResults();
                manual.Add(new MarkResult(0.5, 0.25, 1, 0, 0, MarkResult.AlignType.ManualCircle));
                foreach (string name in new[] { "topDisplay", "bottomDisplay" }) ((MarkDisplay)edit.Controls.Find(name, true)[0]).Results = manual;
                edit.MeasureMarksManually();
                // An exact compare: the hand-set 0.25 is taken over as it is, not measured again
                // in the image.
                Assert.Equal(0.25, edit.GetResult(1)[0].Y);
                edit.Close();
            }
        }

        [Fact]
        public void PreAlignView_MeasuresTheBoardMarksOfBothCameras()
        {
            using (TempDir dir = new TempDir())
            using (PreAlignView view = new PreAlignView())
            {
                view.LoadConfig(twoChannelConfig(dir, markImage(dir, "a.png", 180, 110), markImage(dir, "b.png", 100, 60)));
                File.WriteAllText(dir.File("org.txt"), "CAMERA_ORG = 0, 10, 20\nCAMERA_ORG = 1, 300, 20\n");
                view.LoadCameraPosition(dir.File("org.txt"));
                // Searches each camera's image for a disk of 0.24 mm radius, the size markImage
                // draws.
                view.MeasureBoardCorners(24 * Res);
                // One flag per camera; false for both means each camera found its mark.
                Assert.False(view.MarkSerchtNg[0] || view.MarkSerchtNg[1]);
                // camera origin plus the mark found in its image
                Assert.Equal(10 - 1.1, view.Marks[0].X, 1);
                // Camera 1: origin 300, and the disk at (100, 60) adds -60 * Res = -0.6.
                Assert.Equal(300 - 0.6, view.Marks[1].X, 1);
                view.Close();
            }
        }

        [Fact]
        public void PreAlignView_CameraCalibrationLeavesACameraThatFoundNoMark()
        {
            using (TempDir dir = new TempDir())
            using (PreAlignView view = new PreAlignView())
            {
                view.Side = "RIGHT";
                // A Picture with no drawing gives an image without a disk, so camera 0 has no mark
                // to find.
                string blank = TestImages.SavePng(TestImages.Picture(320, 240, null), dir.File("blank.png"));
                view.LoadConfig(twoChannelConfig(dir, blank, markImage(dir, "b.png", 100, 60)));
                File.WriteAllText(dir.File("org.txt"), "CAMERA_ORG = 0, 10, 20\nCAMERA_ORG = 1, 300, 20\n");
                view.LoadCameraPosition(dir.File("org.txt"));
                // Camera positions change only where a mark was found. Camera 0 found none and
                // keeps its origin Y of 20, while camera 1 found its mark and moves.
                view.CalibrateCameraPosition(24 * Res);
                Assert.Equal(20, view.Camera[0].Y);
                Assert.NotEqual(20, view.Camera[1].Y);
                view.Close();
            }
        }

        [Fact]
        public void MarkViewerAndMatrix_KeepTheResultsOfEachCell()
        {
            using (TempDir dir = new TempDir())
            using (MarkViewer viewer = new MarkViewer())
            using (MarkDisplayMatrix matrix = new MarkDisplayMatrix())
            {
                MeasureTool2D tool = fileTool(dir);
                MarkShape circle = new CircleMarkShape(24 * Res, 0, 0, TwoDMarkPolarity.Dark);
                // The tool is trained and searched first, so Measure[0] holds the Records and
                // DispShapes of that search for the screens below.
                tool.TrainAlignModels(new[] { circle });
                MarkResults found = tool.SearchMarkPositions(0, new List<MarkShape> { circle }, new List<OblelorPointD> { new OblelorPointD(0, 0) });
                MarkMeasure m = tool.Measure[0];

                viewer.ChannelCount = 4; // the viewer lays out all four camera columns
                // The results passed with indices 1 and 2 below come back in grid cell [1, 2].
                viewer.SetCount(2, 3, false);
                viewer.SetResults(0, 1, 2, 1, tool.OutputImages[0], m.Records, m.DispShapes, found, 0);
                MarkResults[,] grid = viewer.GetMarkPositions();
                Assert.Equal(found[0].X, grid[1, 2][0].X);

                // the matrix hands back only the marks set by hand (MarkDisplayForm), not the searched ones
                matrix.Size = new System.Drawing.Size(400, 300);
                matrix.SetCount(2, 2);
                // A copy of the searched results plus one result set by hand at Y = 0.25.
                MarkResults cell = new MarkResults(found);
                cell.Add(new MarkResult(0.5, 0.25, 1, 0, 0, MarkResult.AlignType.ManualCircle));
                matrix.SetResults(1, 0, tool.OutputImages[0], m.Records, m.DispShapes, cell);
                // Single shows that the searched result is not handed back, only the ManualCircle
                // one.
                Assert.Equal(0.25, matrix.Results[1, 0].Single().Y);
                using (System.Drawing.Bitmap bmp = matrix.CreateBitmap())
                    Assert.True(bmp.Width > 0);
                tool.Terminate();
            }
        }

        [Fact]
        public void MarkViewer_LaysOutOneColumnPerCamera()
        {
            using (MarkViewer viewer = new MarkViewer())
            {
                TableLayoutPanel layout = find<TableLayoutPanel>(viewer, "layoutPanel");
                // The counts go down, so each setting must also remove the columns left by the one
                // before.
                foreach (int n in new[] { 3, 2, 1 })
                {
                    viewer.ChannelCount = n;
                    Assert.Equal(n, layout.Controls.Count);
                }
            }
        }

        [Fact]
        public void MarkDisplayForm_MeasuresAMarkByHandWithTheCircleCaliper()
        {
            using (MarkDisplayForm form = new MarkDisplayForm())
            {
                // as MarkViewer opens it for a mark the search missed: image, results so far, sizes
                form.Resolution = Res;
                // 0.48 mm is the disk's diameter, 48 px times Res, and the Scaling the measure is
                // expected to report.
                form.SetXSizeRange(new OblelorRangeD(0.02, 3.0), 0.48, 0.01, 0.1);
                form.Image = TestImages.Grey(TestImages.Picture(320, 240, g => TestImages.Disk(g, 100, 100, 24)));
                // Empty shapes and results, so AllResults holds only what is measured by hand
                // here.
                form.SetResults(new MarkShapes(), new MarkResults());
                form.EditEnable = true;
                // PerformClick raises Click only on a button that can be selected, which needs the
                // form shown.
                form.Show();
                form.SelectedShape = MarkDisplayForm.ShapeType.CircleCaliper;
                // a new model at the origin, moved by 2 x 50 px on each axis onto the mark
                find<Button>(form, "addModelButton").PerformClick();
                // Two presses per axis move the model by 100 px to the disk centre at (100, 100),
                // which is 1.0 mm on each axis at Res.
                foreach (string b in new[] { "upLargeButton", "upLargeButton", "leftLargeButton", "leftLargeButton" })
                    find<Button>(form, b).PerformClick();
                find<Button>(form, "measureButton").PerformClick();
                // Single: the manual measure added exactly one result to the empty set.
                MarkResult r = form.AllResults.Single();
                Assert.Equal(MarkResult.AlignType.ManualCircleCaliper, r.Type);
                Assert.Equal(1.0, r.X, 1);
                Assert.Equal(1.0, r.Y, 1);
                Assert.Equal(0.48, r.Scaling, 1); // the diameter found
                form.Close();
            }
        }

        [Fact]
        public void LiveDisplayForm_ShowsTheFreeRunOfItsCapture()
        {
            using (TempDir dir = new TempDir())
            using (LiveDisplayForm form = new LiveDisplayForm())
            {
                MeasureTool2D tool = fileTool(dir);
                form.Capture = tool.Capture[0];
                form.Show();
                // Starts the free run of the tool's file capture; the frames reach the display
                // later, hence the polling below.
                find<Button>(form, "liveButton").PerformClick();
                MarkDisplay display = find<MarkDisplay>(form, "markDisplay");
                // Polls at most 100 times 50 ms, 5 s in all; DoEvents pumps the message queue so
                // an image handed to the form can be shown.
                for (int i = 0; i < 100 && display.Image == null; i++)
                {
                    Thread.Sleep(50);
                    Application.DoEvents();
                }
                Assert.NotNull(display.Image);
                form.Close();
                tool.Terminate();
            }
        }

        [Fact]
        public void ShapeTrainForm_TrainsAPatternFromTheImageForTheTool()
        {
            using (TempDir dir = new TempDir())
            using (ShapeTrainForm form = new ShapeTrainForm())
            {
                // as MarkShapeEdit does: the form is given the tool, the image and the results
                // of a search, and trains round the mark found
                MeasureTool2D tool = fileTool(dir);
                MarkShape circle = new CircleMarkShape(24 * Res, 0, 0, TwoDMarkPolarity.Dark);
                tool.TrainAlignModels(new[] { circle });
                MarkResults found = tool.SearchMarkPositions(0, new List<MarkShape> { circle }, new List<OblelorPointD> { new OblelorPointD(0, 0) });
                form.MeasureTool = tool;
                form.Image = tool.OutputImages[0];
                // A train region 1 mm square, centred on the mark position.
                form.TrainRegion = new OblelorRegionD(-0.5, -0.5, 0.5, 0.5);
                form.SetResults(0, tool.Measure[0].DispShapes, found);
                form.ModelName = dir.File("multi-1.vpp");
                form.Show();
                // (closing asks in a message box whether to save the pattern under ModelName)
                find<Button>(form, "trainButton").PerformClick();
                // The train button trains the pattern of the tool's own AlignTool, the object the
                // next search uses.
                Assert.True(tool.Measure[0].AlignTool.Pattern.Trained);
                tool.Terminate();
            }
        }

        [Fact]
        public void MarkViewerLS_ColoursEachMarkFrameByItsSearchResult()
        {
            using (MarkViewerLS viewer = new MarkViewerLS())
            {
                viewer.MeasureRegion = new OblelorRegionD(0, 0, 10, 10);
                viewer.PixelSize = Res;
                // one align area with two mark regions
                OblelorRegionD[,][,] area = new OblelorRegionD[1, 1][,];
                area[0, 0] = new OblelorRegionD[1, 2] { { new OblelorRegionD(2, 2, 3, 3), new OblelorRegionD(6, 6, 7, 7) } };
                viewer.SetMarksPositions(area, new OblelorPointD(0.1, 0.1));
                // The buffer and the back display are built from the same area array before any
                // result is shown.
                viewer.CreateBuffer(area, false);
                viewer.CreateBackDisplay(area);
                CogImage8Grey image = new CogImage8Grey(100, 100);
                MarkResults found = new MarkResults { new MarkResult(2.5, 2.5, 1, 0, 0.9, MarkResult.AlignType.PatternMatching) };
                // The two events point at the centres of the two regions: the first comes with one
                // result, the second with none.
                viewer.SetResultsDisplay(new SearchCapturedEvent(0, 0, 0, 0, 0, image, 0, new OblelorPointD(2.5, 2.5)), found);
                viewer.SetResultsDisplay(new SearchCapturedEvent(0, 0, 0, 0, 1, image, 0, new OblelorPointD(6.5, 6.5)), new MarkResults());
                MarkDisplay display = viewer.Controls.Find("display", true).OfType<MarkDisplay>().First();
                List<CogColorConstants> colours = new List<CogColorConstants>();
                foreach (ICogGraphic g in display.StaticGraphics)
                    colours.Add(g.Color);
                // One static graphic per mark frame, in region order: green where a result was
                // found, red where none was.
                Assert.Equal(new[] { CogColorConstants.Green, CogColorConstants.Red }, colours.ToArray());
                Assert.Equal(2, viewer.GetMarkPositions()[0, 0].Length);
            }
        }

        [Fact]
        public void SharpnessCheckView_OpensTheCamerasOfItsConfig_AndKeepsTheOffsets()
        {
            // (a camera model of its own: the capture tests attach stand-in cameras at the same time)
            CogStandInFrameGrabber grabber = new CogStandInFrameGrabber("GigE Vision: Basler acA2500-14gm", "127.0.0.1", 320, 240);
            lock (CogFrameGrabbers.Attached) CogFrameGrabbers.Attached.Add(grabber);
            using (TempDir dir = new TempDir())
            new UiDriver().Run(() => {
                SharpnessCheckView view = new SharpnessCheckView();
                using (UiDriver.Host(view, 900, 700))
                try
                {
                    File.WriteAllLines(dir.File("focus.cfg"), new[]
                    {
                        "ChannelCount = 1", "InputSelect = 0, CAMERA",
                        "CameraPort = 0, \"GigE Vision: Basler acA2500-14gm\", \"none\", 127.0.0.1",
                        "ImageSize = 0, 320, 240", "InputCopyRegion = 0, 0, 0, 320, 240",
                        "UncalibratedPoint = 0, 0, 0", "UncalibratedPoint = 0, 100, 0", "UncalibratedPoint = 0, 0, 100",
                        "RawCalibratedPoint = 0, 0, 0", "RawCalibratedPoint = 0, 100, 0", "RawCalibratedPoint = 0, 0, 100",
                    });
                    // A grid of X 10 and 20 and Y 5 and 15; the display then shows a frame of the
                    // config's 320 px width.
                    view.Open(dir.File("focus.cfg"), new[] { 10.0, 20.0 }, new[] { 5.0, 15.0 });
                    MarkDisplay display = view.Controls.Find("sharpnessDisplay", true).OfType<MarkDisplay>().First();
                    Assert.Equal(320, display.Image.Width);
                    // the stand-in camera gives blank frames: no dark blob to measure round
                    Assert.ThrowsAny<Exception>(() => view.Run(0, 10, 5, 0));

                    // One offset line; its X of 20 and Z offset of 0.25 are checked after the save
                    // and reload.
                    File.WriteAllText(dir.File("offsets.txt"), "1, 20, 5, 0.25\n");
                    view.LoadOffsets(dir.File("offsets.txt"));
                    view.Calibrate(); // (no dZ measured yet: the offsets stay)
                    view.SaveOffsets(dir.File("saved.txt"));
                    SharpnessConfig saved = new SharpnessConfig();
                    saved.Load(dir.File("saved.txt"));
                    // X and Zoffset are parallel lists: the offset of grid point X = 20 sits at
                    // the same index.
                    Assert.Equal(0.25, saved.Zoffset[saved.X.IndexOf(20)]);
                    // the operator steps to the last grid point; a shorter grid opens at its first
                    find<TrackBar>(view, "xPosSelect").Value = 1;
                    find<TrackBar>(view, "yPosSelect").Value = 1;
                    view.Close();
                    // Reopened with one point per axis, the old index 1 no longer exists, and the
                    // label shows the first X with three decimals.
                    view.Open(dir.File("focus.cfg"), new[] { 10.0 }, new[] { 5.0 });
                    Assert.Equal("X = 10.000", find<Label>(view, "xPosLabel").Text);
                    view.Close();
                }
                finally
                {
                    lock (CogFrameGrabbers.Attached) CogFrameGrabbers.Attached.Remove(grabber);
                }
            });
        }

        [Fact]
        public void MeasureConfigEdit_ShowsTheToolsOfEachChannel()
        {
            using (TempDir dir = new TempDir())
            using (MeasureConfigEdit edit = new MeasureConfigEdit())
            {
                MeasureTool2D tool = fileTool(dir);
                // The FILE config has one channel, so the editor shows one.
                edit.SetTools(tool);
                Assert.Equal(1, edit.Channels);
                // Selecting a channel binds the align editor to that channel's own AlignTool;
                // ClearTools below unbinds it and drops the channels.
                edit.selectChannel(0);
                Cognex.VisionPro.PMAlign.CogPMAlignEditV2 alignEdit = find<Cognex.VisionPro.PMAlign.CogPMAlignEditV2>(edit, "alignEdit");
                Assert.Same(tool.Measure[0].AlignTool, alignEdit.Subject);
                edit.ClearTools();
                Assert.Equal(0, edit.Channels);
                Assert.Null(alignEdit.Subject);
                tool.Terminate();
            }
        }

        [Fact]
        public void MeasureConfigEdit_ShowsTheLineScanToolsOfEachChannel()
        {
            using (TempDir dir = new TempDir())
            using (MeasureConfigEdit edit = new MeasureConfigEdit())
            {
                // two cameras, two search threads each
                string cfg = twoChannelConfig(dir, markImage(dir, "a.png", 180, 110), markImage(dir, "b.png", 100, 60));
                // Appended after the lines of both channels; the LS tool then holds its measures
                // by channel and thread, hence Measure[1, 0].
                File.AppendAllText(cfg, "ThreadNum = 2\n");
                MeasureToolLS tool = new MeasureToolLS();
                tool.LoadConfig(cfg, 4, Res, 1, true);
                edit.SetTools(tool);
                Assert.Equal(2, edit.Channels);
                edit.selectChannel(1);
                // Channel 1 shows the tool of its first thread.
                Assert.Same(tool.Measure[1, 0].AlignTool, find<Cognex.VisionPro.PMAlign.CogPMAlignEditV2>(edit, "alignEdit").Subject);
                tool.Terminate();
            }
        }
    }
}
