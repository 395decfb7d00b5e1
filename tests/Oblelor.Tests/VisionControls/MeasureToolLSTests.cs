/*
 * Drives MeasureToolLS from config files as a host would. One test plays a PNG holding a disk in
 * shot mode, waits for ImageCapturedShotMode, trains a circle model and finds the mark in the
 * shot. It then reports a band with no marks, so BandCompleted closes the scan. The other test
 * swaps the Pylon camera list for one line camera and checks what a first CAMERA load sets.
 */
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Oblelor.CommonControls;
using Oblelor.McLibs;
using Oblelor.VisionControls;
using Xunit;

namespace Oblelor.Tests.VisionControls
{
    public class MeasureToolLSTests
    {
        private const double Res = 0.01; // mm per pixel

        [Fact]
        public void MeasureToolLS_ShotFromTheFileFindsTheMark_AndAnEmptyBandCompletesTheScan()
        {
            using (TempDir dir = new TempDir())
            {
                // The frame the FILE capture plays: a 320 x 240 image with a disk of radius 24 px
                // at (180, 110).
                string png = TestImages.SavePng(TestImages.Picture(320, 240, g => TestImages.Disk(g, 180, 110, 24)), dir.File("band.png"));
                MeasureToolLS tool = new MeasureToolLS();
                tool.LoadConfig(TestImages.FileConfig(dir.File("ls.cfg"), png, 320, 240, Res), 4, Res, 1, true);
                Assert.IsType<CogIdbCaptureLS>(tool.Capture[0]);
                // Terminate runs in finally, so the tool's captures are ended even when an assert
                // or the wait below fails.
                try
                {
                    // shot mode: the played frame comes back through ImageCapturedShotMode
                    ImageCapturedEvent shot = null;
                    // The handler only stores the event and signals, so the test can block on it
                    // with a timeout instead of polling.
                    ManualResetEventSlim got = new ManualResetEventSlim();
                    tool.ImageCapturedShotMode += (s, e) => { shot = e; got.Set(); };
                    tool.Capture[0].Mode = "Shot";
                    tool.Capture[0].ImageEnableCopy[0, 0] = true; // the host enables each frame it wants
                    tool.StartCapture(new[] { 1 });
                    // Wait returns false after 10 s without a shot, and the failure message then
                    // carries the capture's ErrorStatus.
                    Assert.True(got.Wait(10000), "no shot: " + tool.Capture[0].ErrorStatus);
                    tool.StopCapture();
                    Assert.Equal(0, shot.CameraNo);
                    Assert.NotNull(tool.OutputImages[0]);

                    MarkShape circle = new CircleMarkShape(24 * Res, 0, 0, TwoDMarkPolarity.Dark);
                    // Training comes first: the search that follows matches the trained pattern,
                    // hence the PatternMatching type asserted on its result.
                    tool.TrainAlignModels(new[] { circle });
                    MarkResults found = tool.SearchMarkPositions(0, tool.OutputImages[0], new List<MarkShape> { circle }, new List<OblelorPointD> { new OblelorPointD(0, 0) }, 0);
                    Assert.Single(found);
                    Assert.Equal(MarkResult.AlignType.PatternMatching, found[0].Type);

                    // a band with no marks to search: once every camera has captured it, the scan
                    // is complete (the host wires each capture's Captured to Capture_BandCaptureCompleted)
                    List<bool> bands = new List<bool>();
                    tool.BandCompleted += (s, last) => bands.Add(last);
                    tool.AlignmentParamInit(0, 0, 0, 0);
                    // Called directly, as the host's wiring would call it, for capture 0 and band
                    // 0. With one camera that is every camera, so BandCompleted fires once with
                    // last set to true.
                    tool.Capture_BandCaptureCompleted(tool.Capture[0], 0);
                    Assert.Equal(new[] { true }, bands);
                }
                finally
                {
                    tool.Terminate();
                }
            }
        }

        [Fact]
        public void MeasureToolLS_FirstLoadOfALineCameraConfig_SetsTheScaleDefaultsOfEachCamera()
        {
            // The finder's camera list is a static property, so the list in place is kept here and
            // put back in finally for the other tests.
            List<Basler.Pylon.CameraInfo> attached = Basler.Pylon.CameraFinder.Cameras;
            Basler.Pylon.CameraFinder.Cameras = new List<Basler.Pylon.CameraInfo>
            {
                new Basler.Pylon.CameraInfo { SerialNumber = "23100001", ModelName = "raL12288-8gm" },
            };
            using (TempDir dir = new TempDir())
            {
                // One CAMERA channel of 400 x 64 pixels with three uncalibrated and three raw
                // calibrated points, each pair equal.
                File.WriteAllLines(dir.File("ls.cfg"), new[]
                {
                    "ChannelCount = 1", "InputSelect = 0, CAMERA", "CameraPort = 0, raL12288-8gm, none, 23100001",
                    "ImageSize = 0, 400, 64", "InputCopyRegion = 0, 0, 0, 400, 64",
                    "UncalibratedPoint = 0, 0, 0", "UncalibratedPoint = 0, 100, 0", "UncalibratedPoint = 0, 0, 100",
                    "RawCalibratedPoint = 0, 0, 0", "RawCalibratedPoint = 0, 100, 0", "RawCalibratedPoint = 0, 0, 100",
                });
                MeasureToolLS tool = new MeasureToolLS();
                try
                {
                    tool.LoadConfig(dir.File("ls.cfg"), 4, Res);
                    Assert.IsType<BaslerCameraCaptureLS>(tool.Capture[0]);
                    Assert.Equal(new[] { 0.5 }, tool.CameraScaleBrightness);
                    // Inside try, so the tool is ended before finally restores the camera list it
                    // was loaded against.
                    tool.Terminate();
                }
                finally
                {
                    Basler.Pylon.CameraFinder.Cameras = attached;
                }
            }
        }
    }
}
