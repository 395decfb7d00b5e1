using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Cognex.VisionPro;
using Oblelor.CommonControls;
using Oblelor.McLibs;
using Oblelor.VisionControls;
using Xunit;

namespace Oblelor.Tests.VisionControls
{
    /// <summary>The screens, set up as a host sets them up and driven through their public members.</summary>
    public class ScreenTests
    {
        private const double Res = 0.01; // mm per pixel

        private static string markImage(TempDir dir, string name, double cx, double cy)
        {
            return TestImages.SavePng(TestImages.Picture(320, 240, g => TestImages.Disk(g, cx, cy, 24)), dir.File(name));
        }

        /// <summary>A two-channel FILE config (the pre-align screens need two cameras).</summary>
        private static string twoChannelConfig(TempDir dir, string image0, string image1)
        {
            List<string> lines = new List<string> { "ChannelCount = 2", "Resolution = 0.01" };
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
            File.WriteAllLines(dir.File("two.cfg"), lines);
            return dir.File("two.cfg");
        }

        private static MeasureTool2D fileTool(TempDir dir)
        {
            MeasureTool2D tool = new MeasureTool2D();
            tool.LoadConfig(TestImages.FileConfig(dir.File("m.cfg"), markImage(dir, "board.png", 180, 110), 320, 240, Res), 4, true);
            return tool;
        }

        private static MarkShape[] marks(MarkShape first)
        {
            MarkShape[] sh = new MarkShape[200];
            sh[0] = first;
            return sh;
        }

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
                edit.SetEffectiveChannels(new[] { true });
                edit.MeasureMarks(new List<int> { 0 });
                MarkResults res = edit.GetResult(0);
                Assert.Single(res);
                Assert.Equal(-1.1, res[0].X, 1);
                // an edit of the mark on the screen is searched with: a radius the image has not
                Assert.Equal(0.24m, find<NumericUpDown>(edit, "circleRadius").Value);
                tool.Terminate();
            }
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
                edit.LoadConfig(twoChannelConfig(dir, markImage(dir, "a.png", 180, 110), markImage(dir, "b.png", 100, 60)));
                File.WriteAllText(dir.File("org.txt"), "CAMERA_ORG = 0, 10, 20\nCAMERA_ORG = 1, 300, 20\n");
                edit.LoadCameraPosition(dir.File("org.txt"));
                edit.SetMarks(new MarkShape[] { new CircleMarkShape(24 * Res, 0, 0, TwoDMarkPolarity.Dark), new CircleMarkShape(24 * Res, 0, 0, TwoDMarkPolarity.Dark) });
                edit.MeasureMarks();
                MarkResults r0 = edit.GetResult(0), r1 = edit.GetResult(1);
                Assert.Equal(10 + r0[0].X, edit.MarkPosition[0].X, 6);
                Assert.Equal(20 + r1[0].Y, edit.MarkPosition[1].Y, 6);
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
                view.MeasureBoardCorners(24 * Res);
                Assert.False(view.MarkSerchtNg[0] || view.MarkSerchtNg[1]);
                // camera origin plus the mark found in its image
                Assert.Equal(10 - 1.1, view.Marks[0].X, 1);
                Assert.Equal(300 - 0.6, view.Marks[1].X, 1);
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
                tool.TrainAlignModels(new[] { circle });
                MarkResults found = tool.SearchMarkPositions(0, new List<MarkShape> { circle }, new List<OblelorPointD> { new OblelorPointD(0, 0) });
                MarkMeasure m = tool.Measure[0];

                viewer.ChannelCount = 1;
                viewer.SetCount(2, 3, false);
                viewer.SetResults(0, 1, 2, 1, tool.OutputImages[0], m.Records, m.DispShapes, found, 0);
                MarkResults[,] grid = viewer.GetMarkPositions();
                Assert.Equal(found[0].X, grid[1, 2][0].X);

                matrix.Size = new System.Drawing.Size(400, 300);
                matrix.SetCount(2, 2);
                matrix.SetResults(1, 0, tool.OutputImages[0], m.Records, m.DispShapes, found);
                Assert.Equal(found[0].Y, matrix.Results[1, 0][0].Y);
                using (System.Drawing.Bitmap bmp = matrix.CreateBitmap())
                    Assert.True(bmp.Width > 0);
                tool.Terminate();
            }
        }

        [Fact]
        public void MarkDisplayForm_HandsBackTheResultsItWasGiven()
        {
            using (MarkDisplayForm form = new MarkDisplayForm())
            {
                MarkShapes shapes = new MarkShapes();
                CogCircle c = new CogCircle();
                c.SetCenterRadius(100, 60, 24);
                shapes.Add(c);
                MarkResults results = new MarkResults { new MarkResult(1.0, 0.6, 1, 0, 0.9, MarkResult.AlignType.PatternMatching) };
                form.Resolution = Res;
                form.Image = TestImages.Grey(TestImages.Picture(320, 240, g => TestImages.Disk(g, 100, 60, 24)));
                form.SetResults(shapes, results);
                form.Show();
                Application.DoEvents();
                Assert.Equal(1.0, form.AllResults[0].X);
                Assert.Equal(1, form.AllShapes.Count);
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
                find<Button>(form, "liveButton").PerformClick();
                MarkDisplay display = find<MarkDisplay>(form, "markDisplay");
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
                MeasureTool2D tool = fileTool(dir);
                tool.CaptureImages(new List<int> { 0 });
                form.MeasureTool = tool;
                form.Image = tool.OutputImages[0];
                form.TrainRegion = new OblelorRegionD(-0.5, -0.5, 0.5, 0.5);
                form.ModelName = dir.File("multi-1.vpp");
                form.Show();
                // (closing asks in a message box whether to save the pattern under ModelName)
                find<Button>(form, "trainButton").PerformClick();
                Assert.True(tool.Measure[0].AlignTool.Pattern.Trained);
                tool.Terminate();
            }
        }

        [Fact]
        public void MeasureConfigEdit_ShowsTheToolsOfEachChannel()
        {
            using (TempDir dir = new TempDir())
            using (MeasureConfigEdit edit = new MeasureConfigEdit())
            {
                MeasureTool2D tool = fileTool(dir);
                edit.SetTools(tool);
                Assert.Equal(1, edit.Channels);
                edit.ClearTools();
                tool.Terminate();
            }
        }
    }
}
