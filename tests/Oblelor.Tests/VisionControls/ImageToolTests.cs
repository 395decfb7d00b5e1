using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using Cognex.VisionPro;
using Oblelor.CommonControls;
using Oblelor.McLibs;
using Oblelor.VisionControls;
using Xunit;

namespace Oblelor.Tests.VisionControls
{
    /// <summary>The image tools: barcode reading, sharpness, image calibration and line distortion correction.</summary>
    public class ImageToolTests
    {
        /// <summary>A w x h grey image with the grey level pixel(x, y).</summary>
        private static CogImage8Grey grey(int w, int h, Func<int, int, byte> pixel)
        {
            CogImage8Grey img = new CogImage8Grey(w, h);
            using (ICogImage8PixelMemory mem = img.Get8GreyPixelMemory(CogImageDataModeConstants.Write, 0, 0, w, h))
            {
                byte[] row = new byte[w];
                for (int y = 0; y < h; y++)
                {
                    for (int x = 0; x < w; x++) row[x] = pixel(x, y);
                    Marshal.Copy(row, 0, mem.Scan0 + y * mem.Stride, w);
                }
            }
            return img;
        }

        private static byte at(CogImage8Grey img, int x, int y)
        {
            using (ICogImage8PixelMemory mem = img.Get8GreyPixelMemory(CogImageDataModeConstants.Read, x, y, 1, 1))
                return Marshal.ReadByte(mem.Scan0);
        }

        [Fact]
        public void BarcodeReader_DecodesTheDataMatrix_AndFailsOnAnImageWithout()
        {
            // the reader works on the image subsampled by 5, so a module is drawn 15 pixels wide
            ZXing.Common.BitMatrix code = new ZXing.Datamatrix.DataMatrixWriter().encode("LOT-4711", ZXing.BarcodeFormat.DATA_MATRIX, 0, 0);
            const int module = 15, quiet = 60;
            CogImage8Grey image = grey(code.Width * module + 2 * quiet, code.Height * module + 2 * quiet, (x, y) =>
            {
                int mx = (x - quiet) / module, my = (y - quiet) / module;
                bool inside = x >= quiet && y >= quiet && mx < code.Width && my < code.Height;
                return (byte)(inside && code[mx, my] ? 20 : 230);
            });

            BarcodeReader reader = new BarcodeReader();
            Assert.Equal("LOT-4711", reader.Run(image));
            Assert.False(reader.ErrorStatus);

            Exception ex = Assert.ThrowsAny<Exception>(() => reader.Run(grey(300, 300, (x, y) => 230)));
            Assert.Equal("2D Symbol not found", ex.Message);
            Assert.True(reader.ErrorStatus);
        }

        [Fact]
        public void SharpnessChecker_ScoresSharpEdgesAboveBlurredOnes()
        {
            // stripes 8 pixels wide with hard edges, and the same stripes smoothed along the row
            Func<int, int, byte> sharp = (x, y) => (byte)((x / 8) % 2 == 0 ? 40 : 200);
            SharpnessChecker checker = new SharpnessChecker();
            checker.Run(grey(160, 120, sharp), false);
            double sharpScore = checker.Score;
            Assert.True(checker.StandardDeviation > 50);

            checker.Run(grey(160, 120, (x, y) => smooth(sharp, x, y, 3)), false);
            Assert.True(checker.Score > 0);
            Assert.True(sharpScore > 2 * checker.Score, sharpScore + " <= 2 x " + checker.Score);
        }

        /// <summary>The mean of image over a (2r+1) wide box around x on the same row.</summary>
        private static byte smooth(Func<int, int, byte> image, int x, int y, int r)
        {
            int sum = 0;
            for (int dx = -r; dx <= r; dx++) sum += image(Math.Max(0, x + dx), y);
            return (byte)(sum / (2 * r + 1));
        }

        [Fact]
        public void CalibrateImages_PutsTheOriginAtTheImageCentre_InPixelSizeTimes1000Units()
        {
            CalibrateImages calib = new CalibrateImages(0.01);
            for (int i = 0; i < 3; i++)
            {
                calib.CalibParams.UncalibratedPointX.Add(0); calib.CalibParams.UncalibratedPointY.Add(0);
                calib.CalibParams.RawCalibratedPointX.Add(0); calib.CalibParams.RawCalibratedPointY.Add(0);
            }
            ICogImage output = calib.CalibrateImage(grey(200, 100, (x, y) => 128), 0);
            calib.Terminate();

            ICogTransform2D calFromPixel = output.GetTransform(".", "#");
            double cx, cy, ex, ey;
            calFromPixel.MapPoint(100, 50, out cx, out cy);
            calFromPixel.MapPoint(200, 50, out ex, out ey);
            Assert.Equal(0.0, cx, 6);
            Assert.Equal(0.0, cy, 6);
            // the X axis turned by -90 degrees and the handedness swapped: image right is calibrated -Y
            Assert.Equal(0.0, ex, 6);
            Assert.Equal(-100 * 0.01 * 1000, ey, 6);
        }

        /// <summary>A measure tool that plays a 400 x 300 picture, calibrates on a board of 0.2 mm tiles and takes matches of 0.5 up.</summary>
        private static MeasureTool2D checkerboardTool(TempDir dir, string name, Action<Graphics> draw)
        {
            string png = TestImages.SavePng(TestImages.Picture(400, 300, draw), dir.File(name + ".png"));
            string cfg = TestImages.FileConfig(dir.File(name + ".cfg"), png, 400, 300, 0.01);
            System.IO.File.AppendAllLines(cfg, new[] { "CalibrationType = 0, distortion", "CalibrationDotPitch = 0, 0.2", "AcceptThreshold = 0, 0.5" });
            MeasureTool2D tool = new MeasureTool2D();
            tool.LoadConfig(cfg, 4, true);
            return tool;
        }

        [Fact]
        public void CheckerboardCalibration_PutsAMarkAtItsPlaceOnTheBoard_AndRefusesAPictureWithoutBoard()
        {
            using (TempDir dir = new TempDir())
            {
                // 6 x 6 tiles of 25 px (0.2 mm, 20 calibrated units: 0.8 per pixel) and a disk of 30 px at (300, 120)
                MeasureTool2D tool = checkerboardTool(dir, "board", g =>
                {
                    for (int i = 0; i < 6; i++)
                        for (int j = 0; j < 6; j++)
                            if ((i + j) % 2 == 0) g.FillRectangle(Brushes.Black, 25 + 25 * i, 75 + 25 * j, 25, 25);
                    TestImages.Disk(g, 300, 120, 30);
                });
                try
                {
                    tool.Calibrate(0);
                    MarkShape circle = new CircleMarkShape(24 * 0.01, 0, 0, TwoDMarkPolarity.Dark);
                    tool.TrainAlignModels(new[] { circle });
                    MarkResults found = tool.SearchMarkPositions(0, new List<MarkShape> { circle }, new List<OblelorPointD> { new OblelorPointD(0, 0) });
                    // origin at the image centre (200, 150), X axis turned by -90 degrees, handedness swapped
                    Assert.Single(found);
                    Assert.Equal(0.8 * 30 * 0.01, found[0].X, 0.005);
                    Assert.Equal(-0.8 * 100 * 0.01, found[0].Y, 0.005);
                }
                finally
                {
                    tool.Terminate();
                }

                MeasureTool2D blank = checkerboardTool(dir, "blank", null);
                try
                {
                    Assert.Contains("No checkerboard", Assert.ThrowsAny<Exception>(() => blank.Calibrate(0)).Message);
                    Assert.False(blank.Capture[0].CalibCheckerTool.Calibration.Calibrated);
                }
                finally
                {
                    blank.Terminate();
                }
            }
        }

        [Fact]
        public void LineDistortionCorrecter_CreatesCorrectionsFromMarks_AndSlidesTheImageByThem()
        {
            const int w = 200, h = 40;
            // marks one pitch apart along the line whose rows drift by 0.02 px per column
            List<OblelorPointD> marks = new List<OblelorPointD>();
            for (int y = 20; y <= 180; y += 40)
                marks.Add(new OblelorPointD(22 - 0.02 * y, y));
            LineDistortionCorrecter correcter = new LineDistortionCorrecter(new Size(w, h));
            correcter.CreateCorrections(marks, 40);

            // a dark line on row 20 comes out on row 20 + 0.02 x column
            CogImage8Grey output = correcter.Run(grey(w, h, (x, y) => (byte)(y == 20 ? 0 : 200)), true);
            Assert.Equal(w, output.Width);
            Assert.Equal(h, output.Height);
            Assert.Equal(20, darkestRow(output, 5));
            Assert.Equal(22, darkestRow(output, 100));
            Assert.Equal(24, darkestRow(output, 195));
        }

        [Fact]
        public void LineDistortionCorrecter_CarriesTheRowsSlidPastAFrameIntoTheNext()
        {
            const int w = 200, h = 40;
            List<OblelorPointD> marks = new List<OblelorPointD>();
            for (int y = 20; y <= 180; y += 40)
                marks.Add(new OblelorPointD(22 - 0.02 * y, y));
            LineDistortionCorrecter correcter = new LineDistortionCorrecter(new Size(w, h));
            correcter.CreateCorrections(marks, 40);

            // at column 195 rows slide down by 3.9, so the last rows of a frame of 100 make the
            // first rows of the next frame
            correcter.Run(grey(w, h, (x, y) => 100), true);
            CogImage8Grey next = correcter.Run(grey(w, h, (x, y) => 200), true);
            for (int y = 0; y <= 2; y++)
                Assert.InRange(at(next, 195, y), 99, 100);
        }

        /// <summary>The darkest of rows 10 .. 30 (the top rows of a first frame get nothing: rows slide down).</summary>
        private static int darkestRow(CogImage8Grey img, int x)
        {
            int best = 10;
            for (int y = 11; y <= 30; y++)
                if (at(img, x, y) < at(img, x, best)) best = y;
            return best;
        }
    }
}
