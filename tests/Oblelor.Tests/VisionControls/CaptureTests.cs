using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Cognex.VisionPro;
using Oblelor.VisionControls;
using Xunit;

namespace Oblelor.Tests.VisionControls
{
    /// <summary>
    /// The camera captures on the camera stand-ins: each finds the camera its configuration names, takes a
    /// triggered frame, raises its completion event with an image of the configured size, and fails its own
    /// way when the camera is not attached.
    /// </summary>
    public class CaptureTests
    {
        private const int W = 320, H = 240;     // configured size; the stand-in cameras give 400 x 300

        /// <summary>A one-camera measure config loaded as the host does; camera_port follows "CameraPort = 0, ".</summary>
        private static MeasureConfig config(string camera_port, int w, int h)
        {
            using (TempDir dir = new TempDir())
            {
                File.WriteAllLines(dir.File("measure.cfg"), new[]
                {
                    "ChannelCount = 1",
                    "InputSelect = 0, CAMERA",
                    "CameraPort = 0, " + camera_port,
                    "ImageSize = 0, " + w + ", " + h,
                    "InputCopyRegion = 0, 0, 0, " + w + ", " + h,
                    "UncalibratedPoint = 0, 0, 0", "UncalibratedPoint = 0, 100, 0", "UncalibratedPoint = 0, 0, 100",
                    "RawCalibratedPoint = 0, 0, 0", "RawCalibratedPoint = 0, 100, 0", "RawCalibratedPoint = 0, 0, 100",
                });
                MeasureConfig cfg = new MeasureConfig();
                cfg.Load(dir.File("measure.cfg"), new[] { ' ', '=', ',', '\t' });
                return cfg;
            }
        }

        private static T setUp<T>(T cap, MeasureConfig cfg) where T : ImageCapture
        {
            cap.CommonParams = cfg.Common;
            cap.AcqParams = cfg.Acquisition[0];
            cap.CalibParams = cfg.Calibration[0];
            return cap;
        }

        /// <summary>Initialize, one triggered frame through CaptureCompleted, stop and terminate; gives the frame.</summary>
        private static ICogImage captureOne(ImageCapture cap)
        {
            using (ManualResetEventSlim done = new ManualResetEventSlim())
            {
                int trig = -1;
                string error = null;
                cap.CaptureCompleted += (s, t) => { trig = t; done.Set(); };
                cap.CaptureError += (s, msg) => { error = msg; done.Set(); };
                cap.Initialize(0);
                try
                {
                    cap.StartCaptureWithTrigger(1);
                    Assert.True(done.Wait(5000), "no CaptureCompleted");
                    Assert.Null(error);
                    Assert.Equal(0, trig);
                    Assert.Equal(W, cap.OutputImage.Width);
                    Assert.Equal(H, cap.OutputImage.Height);
                    cap.StopCaptureWithTrigger(0);
                    return cap.OutputImage;
                }
                finally
                {
                    cap.Terminate();
                }
            }
        }

        [Fact]
        public void CogCameraCapture_FindsTheGigECameraOfTheBoard_AndCaptures()
        {
            CogStandInFrameGrabber grabber = new CogStandInFrameGrabber("GigE Vision: Basler acA1300-30gm", "127.0.0.1", 400, 300);
            lock (CogFrameGrabbers.Attached) CogFrameGrabbers.Attached.Add(grabber);
            try
            {
                // board 1 (after the default camera), port 0: the capture takes the board's name and camera address,
                // then finds it by them
                captureOne(setUp(new CogCameraCapture(4), config("1, 0", W, H)));
                Assert.False(grabber.Connected);

                CogCameraCapture missing = setUp(new CogCameraCapture(4), config("2, 0", W, H));
                Assert.Contains("Cannot Select Camera Port", Assert.ThrowsAny<Exception>(() => missing.Initialize(0)).Message);
            }
            finally
            {
                lock (CogFrameGrabbers.Attached) CogFrameGrabbers.Attached.Remove(grabber);
            }
        }

        [Fact]
        public void CogCameraCapture_FindsTheUsbCameraOfTheBoardByItsBoardNumber()
        {
            // no IP address: a USB camera, which the capture matches by board number
            CogStandInFrameGrabber grabber = new CogStandInFrameGrabber("USB3 Vision: acA3800-14um", null, 400, 300);
            lock (CogFrameGrabbers.Attached) CogFrameGrabbers.Attached.Add(grabber);
            try
            {
                // board 1 (after the default camera), port 0
                captureOne(setUp(new CogCameraCapture(4), config("1, 0", W, H)));
            }
            finally
            {
                lock (CogFrameGrabbers.Attached) CogFrameGrabbers.Attached.Remove(grabber);
            }
        }

        [Fact]
        public void CogCameraCapture_FindsTheDefaultCamera_AndDeliversThePictureTheSettingNames()
        {
            using (TempDir dir = new TempDir())
            {
                string picture = TestImages.SavePng(TestImages.Picture(W, H, g => TestImages.Disk(g, 100, 80, 20)), dir.File("view.png"));
                Environment.SetEnvironmentVariable("OBLELOR_CAMERA_PICTURE", picture);
                try
                {
                    CogImage8Grey frame = (CogImage8Grey)captureOne(setUp(new CogCameraCapture(4), config("0, 0", W, H)));
                    Assert.Equal(40, frame.GetPixel(100, 80));
                    Assert.Equal(200, frame.GetPixel(10, 10));
                }
                finally
                {
                    Environment.SetEnvironmentVariable("OBLELOR_CAMERA_PICTURE", null);
                }
            }
        }

        [Fact]
        public void BaslerCameraCapture_FindsTheCameraBySerialNumber_AndCaptures()
        {
            List<Basler.Pylon.CameraInfo> attached = Basler.Pylon.CameraFinder.Cameras;
            Basler.Pylon.CameraFinder.Cameras = new List<Basler.Pylon.CameraInfo>
            {
                new Basler.Pylon.CameraInfo { SerialNumber = "21700001", ModelName = "acA2500-14gm", Width = 400, Height = 300 },
                new Basler.Pylon.CameraInfo { SerialNumber = "21700002", ModelName = "acA2500-14gm", Width = 400, Height = 300 },
            };
            try
            {
                captureOne(setUp(new BaslerCameraCapture(4), config("acA2500-14gm, none, 21700002", W, H)));

                BaslerCameraCapture missing = setUp(new BaslerCameraCapture(4), config("acA2500-14gm, none, 21799999", W, H));
                Assert.Contains("of Camera is not Found", Assert.ThrowsAny<Exception>(() => missing.Initialize(0)).Message);
            }
            finally
            {
                Basler.Pylon.CameraFinder.Cameras = attached;
            }
        }

        [Fact]
        public void TeliCameraCapture_FindsTheCameraBySerialNumber_AndCaptures()
        {
            List<Teli.TeliCamAPI.NET.CameraInfo> attached = Teli.TeliCamAPI.NET.CameraSystem.Cameras;
            Teli.TeliCamAPI.NET.CameraSystem.Cameras = new List<Teli.TeliCamAPI.NET.CameraInfo>
            {
                new Teli.TeliCamAPI.NET.CameraInfo { SerialNumber = "T0001", SizeX = 400, SizeY = 300 },
            };
            try
            {
                captureOne(setUp(new TeliCameraCapture(4), config("Teli, none, T0001", W, H)));

                TeliCameraCapture missing = setUp(new TeliCameraCapture(4), config("Teli, none, T0009", W, H));
                Assert.Contains("is not found", Assert.ThrowsAny<Exception>(() => missing.Initialize(0)).Message);
            }
            finally
            {
                Teli.TeliCamAPI.NET.CameraSystem.Cameras = attached;
            }
        }

        [Fact]
        public void BaslerCameraCaptureLS_FindsTheLineCamera_AndRaisesShotCompleted()
        {
            const int lsW = 400, lsH = 64;
            List<Basler.Pylon.CameraInfo> attached = Basler.Pylon.CameraFinder.Cameras;
            Basler.Pylon.CameraFinder.Cameras = new List<Basler.Pylon.CameraInfo>
            {
                new Basler.Pylon.CameraInfo { SerialNumber = "23100001", ModelName = "raL12288-8gm" },
            };
            try
            {
                MeasureConfig cfg = config("raL12288-8gm, none, 23100001", lsW, lsH);
                BaslerCameraCaptureLS cap = new BaslerCameraCaptureLS(4, 0, 0.0035, 1);
                cap.CommonParams = cfg.Common;
                cap.AcqParams = cfg.Acquisition[0];
                cap.ImageHeight = cfg.Acquisition[0].ImageSize.Height;
                cap.CalibParams = cfg.Calibration[0];
                cap.Initialize(0);
                try
                {
                    cap.Mode = "Shot";
                    cap.AlignScanEnable = new[] { true };
                    cap.MaxShotTempByScan = 4;
                    for (int i = 0; i < 4; i++)
                    {
                        cap.AreaEnableCopy[0][i] = true;
                        cap.ImageEnableCopy[0, i] = true;
                    }
                    using (ManualResetEventSlim done = new ManualResetEventSlim())
                    {
                        int trig = -1;
                        cap.CaptureCompletedShotMode += (s, t, ch) => { trig = t; done.Set(); };
                        cap.StartCaptureWithTrigger(1);
                        Assert.True(done.Wait(5000), "no CaptureCompletedShotMode: " + cap.ErrorStatus);
                        cap.StopCaptureWithTrigger(0);
                        Assert.Equal(0, trig);
                        Assert.Equal(lsW, cap.OutputImage.Width);
                        Assert.Equal(lsH, cap.OutputImage.Height);
                    }
                }
                finally
                {
                    cap.Terminate();
                }

                BaslerCameraCaptureLS missing = new BaslerCameraCaptureLS(4, 0, 0.0035, 1);
                missing.AcqParams = config("raL12288-8gm, none, 23199999", lsW, lsH).Acquisition[0];
                Assert.Contains("of Camera is not Found", Assert.ThrowsAny<Exception>(() => missing.Initialize(0)).Message);
            }
            finally
            {
                Basler.Pylon.CameraFinder.Cameras = attached;
            }
        }
    }
}
