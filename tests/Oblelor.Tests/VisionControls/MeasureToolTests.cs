/*
 * Plays a PNG through MeasureTool2D's FILE capture, trains a 0.24 mm circle model and searches for
 * it at one place. The helper measure builds the image with or without the disk and always
 * terminates the tool. One test checks the calibrated position of the mark, the other that a blank
 * image yields no result.
 */
using System.Collections.Generic;
using Oblelor.CommonControls;
using Oblelor.McLibs;
using Oblelor.VisionControls;
using Xunit;

namespace Oblelor.Tests.VisionControls
{
    public class MeasureToolTests
    {
        private const double Res = 0.01; // mm per pixel

        /// <summary>
        /// With withMark false the image is blank but the same size, so only the disk differs
        /// between the two tests.
        /// </summary>
        private static MarkResults measure(TempDir dir, bool withMark)
        {
            string png = TestImages.SavePng(TestImages.Picture(320, 240, g => { if (withMark) TestImages.Disk(g, 180, 110, 24); }), dir.File("board.png"));
            MeasureTool2D tool = new MeasureTool2D();
            tool.LoadConfig(TestImages.FileConfig(dir.File("measure.cfg"), png, 320, 240, Res), 4, true);
            try
            {
                MarkShape circle = new CircleMarkShape(24 * Res, 0, 0, TwoDMarkPolarity.Dark);
                tool.TrainAlignModels(new[] { circle });
                Assert.NotNull(tool.OutputImages[0]);
                // Unlike the line-scan tool, this overload takes the channel number and no image;
                // it searches the frame the tool holds for channel 0.
                return tool.SearchMarkPositions(0, new List<MarkShape> { circle }, new List<OblelorPointD> { new OblelorPointD(0, 0) });
            }
            finally
            {
                tool.Terminate();
            }
        }

        [Fact]
        public void MeasureTool2D_PlaysTheFileAndFindsTheCircleMarkWhereItIs()
        {
            using (TempDir dir = new TempDir())
            {
                MarkResults found = measure(dir, true);
                Assert.Single(found);
                // The capture's N-point calibration turns the X axis by -90 degrees and swaps
                // handedness, so the mark at pixel (180, 110) lies at (-110, -180) * Res.
                Assert.Equal(-110 * Res, found[0].X, 2);
                Assert.Equal(-180 * Res, found[0].Y, 2);
                Assert.Equal(MarkResult.AlignType.PatternMatching, found[0].Type);
            }
        }

        [Fact]
        public void MeasureTool2D_MarkNotInTheImageGivesNoResult()
        {
            using (TempDir dir = new TempDir())
            {
                Assert.Empty(measure(dir, false));
            }
        }
    }
}
