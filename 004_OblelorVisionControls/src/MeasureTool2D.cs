/*
 * Coordinates up to ten camera channels, each pairing a capture object with a measuring object,
 * all set up from one configuration file. LoadConfig builds or re-initializes the capture objects,
 * picking a capture class from each channel's input and grabber settings, and hands the
 * configuration sections to each measurer. The capture methods start the selected channels and
 * then collect their images into OutputImages. The search, barcode and sharpness methods read
 * those images afterwards, so a capture must come before a search on the same channel. For
 * triggered capture, StartCapture records a schedule of table speeds by trigger count for each
 * channel, and the completion handler follows it to update the measurer before raising
 * ImageCaptured.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Cognex.VisionPro;
using Oblelor.McLibs;
using Cognex.VisionPro.Blob;
using Cognex.VisionPro.PMAlign;
using Oblelor.CommonControls;


namespace Oblelor.VisionControls
{
    public class MeasureTool2D
    {
        /// <summary>
        /// Fixed capacity of every per-channel array. Channel indices must be below it and also
        /// below Config.Common.ChannelCount, which most loops use as their bound.
        /// </summary>
        public const int CAMERA_NUM = 10;

        /// <summary>
        /// Raised only from the capture-completed handler, with the channel and the trigger number,
        /// after OutputImages and that channel's measurer have been updated for the image.
        /// </summary>
        public event ImageCapturedHandler ImageCaptured;

        public OblelorPointD TableCenter = null;
        public OblelorBoardSizeD BoardSize = null;

        public string Version = "7.2";
        /// <summary>
        /// Holds the measurer's Message after the last SearchMarkPositions, SearchEachMarkPositions
        /// or SearchOverlappingMarkPositions call.
        /// </summary>
        public string Message = "none";
        public MeasureConfig Config = new MeasureConfig();
        public ImageCapture[] Capture = new ImageCapture[CAMERA_NUM];
        public MarkMeasure[] Measure = new MarkMeasure[CAMERA_NUM];
        public BarcodeReader Barcode = new BarcodeReader();
        public SharpnessChecker Sharpness = new SharpnessChecker();
        /// <summary>
        /// Latest image for each channel. It is written by the capture methods, Calibrate and the
        /// completion handler, and read by every search. A failed capture sets the entry to null.
        /// </summary>
        public ICogImage[] OutputImages = new ICogImage[CAMERA_NUM];
        public double[] CaptureTime = new double[CAMERA_NUM];
        public double[] SearchTime = new double[CAMERA_NUM];
        /// <summary>
        /// Brightness, contrast and exposure used only by CaptureCameraScaleImages. LoadConfig
        /// resets them to 0.5, 0.5 and 1.0 for each configured channel.
        /// </summary>
        public double[] CameraScaleBrightness = new double[CAMERA_NUM];
        public double[] CameraScaleContrast = new double[CAMERA_NUM];
        public double[] CameraScaleExposureTime = new double[CAMERA_NUM];

        /// <summary>
        /// For each channel, the cumulative trigger counts at which each table-speed segment ends,
        /// paired index by index with tabSpeed, while tabScanNo holds the current segment. Example:
        /// triggers {10, 5} with speeds {100, 50} give {10, 15} and {100, 50}.
        /// </summary>
        private List<int>[] tabSpeedChangeAt = new List<int>[CAMERA_NUM];
        private List<double>[] tabSpeed = new List<double>[CAMERA_NUM];
        private int[] tabScanNo = new int[CAMERA_NUM];
        /// <summary>
        /// One value shared by all channels, so the most recent StartCapture call sets the light
        /// power that every measurer receives on later completions.
        /// </summary>
        private double lightPower = 100;

        /// <summary>
        /// Static, so it is shared by all instances, and it serializes only the start phase of
        /// CaptureImages.
        /// </summary>
        private static object captureLock = new object();

        public MeasureTool2D()
        {
        }

        /// <summary>
        /// Forwards the path only to measurers that already exist. Setting it before LoadConfig has
        /// created them changes nothing, so it must be set again afterwards.
        /// </summary>
        public string InfoPath
        {
            set
            {
                for (int ch = 0; ch < Config.Common.ChannelCount; ch++)
                {
                    if (Measure[ch] != null)
                    {
                        Measure[ch].InfoPath = value;
                    }
                }
            }
        }

        /// <summary>
        /// For the channel count of the configuration already loaded, resets the camera-scale
        /// values and calls Uncalibrate on each capture's checker calibration, then reloads with
        /// reset. Capture entries for those channels must therefore already exist from an earlier
        /// load.
        /// </summary>
        public void LoadConfig(string filename, int capture_num)
        {
            for (int ch = 0; ch < Config.Common.ChannelCount; ch++)
            {
                CameraScaleBrightness[ch] = 0.5;
                CameraScaleContrast[ch] = 0.5;
                CameraScaleExposureTime[ch] = 1.0;
                Capture[ch].CalibCheckerTool.Calibration.Uncalibrate();
            }
            LoadConfig(filename, capture_num, true);
        }

        public void LoadConfig(string filename, int capture_num, bool reset)
        {
            // Keys and values in the file may be separated by spaces, '=', commas or tabs.
            Config.Load(filename, new char[] { ' ', '=', ',', '\t' });

            for (int ch = 0; ch < Config.Common.ChannelCount; ch++)
            {
                CameraScaleBrightness[ch] = 0.5;
                CameraScaleContrast[ch] = 0.5;
                CameraScaleExposureTime[ch] = 1.0;

                // With reset, the old capture object is terminated and replaced. Without it, the
                // existing object is kept and only re-bound to the new parameters and
                // re-initialized, which needs an earlier load with reset for every channel.
                if (reset)
                {
                    if (Capture[ch] != null)
                    {
                        Capture[ch].Terminate();
                    }

                    // "FILE" selects the image-database capture. "CAMERA" picks a camera-specific
                    // class when the grabber name contains one of the listed model strings. Any
                    // other combination falls back to CogCameraCapture.
                    string input = Config.Acquisition[ch].InputSelect;
                    string grabber = Config.Acquisition[ch].FrameGrabber;
                    if (input == "FILE")
                    {
                        Capture[ch] = new CogIdbCapture(capture_num);
                    }
                    else if (input == "CAMERA" && grabber.Contains("Teli"))
                    {
                        Capture[ch] = new TeliCameraCapture(capture_num);
                    }
                    else if (input == "CAMERA" && grabber.Contains("acA2500-14gm"))
                    {
                        Capture[ch] = new BaslerCameraCapture(capture_num);
                    }
                    else if (input == "CAMERA" && grabber.Contains("acA3800-14um"))
                    {
                        Capture[ch] = new BaslerCameraCapture(capture_num);
                    }
                    else if (input == "CAMERA" && (grabber.Contains("acA4024-29uc") || grabber.Contains("acA4024-29um")))
                    {
                        Capture[ch] = new BaslerCameraCapture(capture_num);
                    }
                    else if (input == "CAMERA" && grabber.Contains("acA1300-30gm"))
                    {
                        Capture[ch] = new BaslerCameraCapture(capture_num);
                    }
                    else if (input == "CAMERA" && grabber.Contains("raL2048-48gm"))
                    {
                        Capture[ch] = new BaslerCameraCapture(capture_num);
                    }
                    else
                    {
                        Capture[ch] = new CogCameraCapture(capture_num);
                    }
                    // Subscribed only when a new object is created, so a reload without reset does
                    // not attach the handler twice.
                    Capture[ch].CaptureCompleted += new CaptureCompletedHandler(MeasureTool_CaptureCompleted);
                }

                Capture[ch].CommonParams = Config.Common;
                Capture[ch].AcqParams = Config.Acquisition[ch];
                Capture[ch].CalibParams = Config.Calibration[ch];
                Capture[ch].Initialize(ch);
            }

            // Measurers are created once and kept across reloads. Each receives the shared
            // configuration sections and its own channel's calibration section before Initialize.
            for (int ch = 0; ch < Config.Common.ChannelCount; ch++)
            {
                if (Measure[ch] == null)
                {
                    Measure[ch] = new MarkMeasure();
                }
                Measure[ch].CommonParams = Config.Common;
                Measure[ch].CalibParams = Config.Calibration[ch];
                Measure[ch].TrainParams = Config.Train;
                Measure[ch].AlignParams = Config.Align;
                Measure[ch].BlobParams = Config.Blob;
                Measure[ch].FittingParams = Config.Fitting;
                Measure[ch].CaliperParams = Config.Caliper;
                Measure[ch].ExtractorParams = Config.Extractor;
                Measure[ch].Initialize();
            }
        }

        /// <summary>
        /// Copies each camera's live exposure, brightness and contrast into the configuration, and
        /// lets captures and measurers update their parameters, before Config.Save writes the file.
        /// This keeps any adjustments made since loading.
        /// </summary>
        public void SaveConfig(string filename)
        {
            for (int ch = 0; ch < Config.Common.ChannelCount; ch++)
            {
                Config.Acquisition[ch].Exposure = Capture[ch].ExposureTime;
                Config.Acquisition[ch].Brightness = Capture[ch].Brightness;
                Config.Acquisition[ch].Contrast = Capture[ch].Contrast;
                Capture[ch].GetCalibrationParams();
            }
            for (int ch = 0; ch < Config.Common.ChannelCount; ch++)
            {
                Measure[ch].UpdateParams();
            }
            Config.Save(filename);
        }

        /// <summary>
        /// Terminated channels are set to null, so another LoadConfig with reset is needed before
        /// any capture, and before the overload without reset is used.
        /// </summary>
        public void Terminate()
        {
            for (int ch = 0; ch < Config.Common.ChannelCount; ch++)
            {
                Capture[ch].Terminate();
                Capture[ch] = null;
            }
        }

        // Occured by new Standard Path
        public void CaptureImages(List<int> chs)
        {
            // Works in two phases: every listed channel is started under the lock, then each image
            // is collected in list order outside it, and entries of -1 are skipped. Example: chs
            // {0, -1, 2} starts 0 and 2, then stops 0 and 2, filling OutputImages and CaptureTime
            // for those two.
            lock (captureLock) // for enhancing previous system compatibility, add it; inteded for Start&Stop method
            {
                // モードをFreeRunにしているとしても一度に複数枚画像を得ることはできないので、順番に取得していく
                foreach (int ch in chs)
                {
                    if (ch == -1) continue;
                    try
                    {
                        Capture[ch].StartCapture();
                    }
                    catch (Exception e)
                    {
                        // The image is cleared so that later searches on this channel cannot use
                        // an earlier picture, and the rethrown message names the channel.
                        OutputImages[ch] = null;
                        throw new Exception("Start Capture Error(ch = " + ch + "), " + e.Message);
                    }
                }
            }
            // The first failure throws, so channels later in the list are left uncollected.
            foreach (int ch in chs)
            {
                if (ch == -1) continue;
                try
                {
                    // ver.1.25 added StopCapture's return value
                    OutputImages[ch] = Capture[ch].StopCapture();
                    CaptureTime[ch] = Capture[ch].RunTime;
                }
                catch (Exception e)
                {
                    OutputImages[ch] = null;
                    throw new Exception("Capture Error(ch = " + ch + "), " + e.Message);
                    
                }
            }
            
        }

        // ambigous name on stop
        public void StopCapture()
        {
            // For every configured channel, ends triggered capture and zeroes the table speed,
            // light power and exposure held by that channel's measurer.
            for (int i = 0; i < Config.Common.ChannelCount; i++)
            {
                Capture[i].StopCaptureWithTrigger(i); // added 2015.12.15 ver. 1.12
                Measure[i].TableSpeed = 0; // ver.1.24
                Measure[i].LightPower = 0; // ver.1.24
                Measure[i].ExposureTime = 0; // ver.1.25

            }
        }

        public void Calibrate(int ch)
        {
            // The image returned by the calibration run replaces the channel's output image, so
            // later searches on this channel use it.
            OutputImages[ch] = Capture[ch].Calibrate();
        }

        public void CaptureCameraScaleImages(List<int> chs)
        {
            // The saved settings are indexed by channel number, which is why these arrays are
            // sized CAMERA_NUM rather than chs.Count.
            double[] brightness = new double[CAMERA_NUM];
            double[] contrast = new double[CAMERA_NUM];
            double[] exposure = new double[CAMERA_NUM];

            foreach (int ch in chs)
            {
                if (ch == -1) continue;
                brightness[ch] = Capture[ch].Brightness;
                contrast[ch] = Capture[ch].Contrast;
                exposure[ch] = Capture[ch].ExposureTime;
                // Each camera is switched to its camera-scale settings before it starts. The old
                // settings are restored in the failure path below, or in the finally block after
                // collection.
                Capture[ch].Brightness = CameraScaleBrightness[ch];
                Capture[ch].Contrast = CameraScaleContrast[ch];
                Capture[ch].ExposureTime = CameraScaleExposureTime[ch];
                try
                {
                    Capture[ch].StartCapture();
                }
                catch (Exception e)
                {
                    Capture[ch].Brightness = brightness[ch];
                    Capture[ch].Contrast = contrast[ch];
                    Capture[ch].ExposureTime = exposure[ch];
                    OutputImages[ch] = null;
                    throw new Exception("Capture Error(ch = " + ch + "), " + e.Message);
                }
            }
            foreach (int ch in chs)
            {
                if (ch == -1) continue;
                // The filter is off only while this channel's image is collected. It is turned
                // back on in the finally block, together with the original brightness, contrast
                // and exposure, whether or not StopCapture throws.
                Capture[ch].FilterEnable = false;
                try
                {
                    OutputImages[ch] = Capture[ch].StopCapture();
                    CaptureTime[ch] = Capture[ch].RunTime;
                }
                catch (Exception e)
                {
                    OutputImages[ch] = null;
                    throw new Exception("Capture Error(ch = " + ch + "), " + e.Message);
                }
                finally
                {
                    Capture[ch].Brightness = brightness[ch];
                    Capture[ch].Contrast = contrast[ch];
                    Capture[ch].ExposureTime = exposure[ch];
                    Capture[ch].FilterEnable = true;
                }
            }
        }

        public void CaptureImagesWithBarLights(List<int> chs)
        {
            // The limit counts list entries, including any -1 placeholders.
            if (chs.Count > 3)
            {
                throw new Exception("Bad Camera Count, This Function Suports 3 Channels Only");
            }

            // If channel 1 is listed, it is started and collected on its own before any other
            // channel starts, and the break stops at its first occurrence. Example: chs {2, 1, 0}
            // captures 1 first, then starts 2 and 0 and collects them.
            foreach (int ch in chs)
            {
                if (ch != 1) continue;
                try
                {
                    Capture[1].StartCapture();
                    OutputImages[1] = Capture[1].StopCapture();
                    CaptureTime[1] = Capture[1].RunTime;
                }
                catch (Exception e)
                {
                    OutputImages[ch] = null;
                    throw new Exception("Capture Error(ch = " + ch + "), " + e.Message);
                }
                break;
            }

            foreach (int ch in chs)
            {
                // The remaining channels follow the same start-all-then-collect pattern as
                // CaptureImages, but without the lock.
                if (ch == -1 || ch == 1) continue;
                try
                {
                    Capture[ch].StartCapture();
                }
                catch (Exception e)
                {
                    OutputImages[ch] = null;
                    throw new Exception("Capture Error(ch = " + ch + "), " + e.Message);
                }
            }

            foreach (int ch in chs)
            {
                if (ch == -1 || ch == 1) continue;
                try
                {
                    OutputImages[ch] = Capture[ch].StopCapture();
                    CaptureTime[ch] = Capture[ch].RunTime;
                }
                catch (Exception e)
                {
                    OutputImages[ch] = null;
                    throw new Exception("Capture Error(ch = " + ch + "), " + e.Message);
                }
            }
        }

        public void StartCapture(int[] cnt, double table_speed, double light_power)
        {
            // Channels are taken as the indices of cnt, so cnt must have no more entries than
            // there are created captures and measurers. Each channel gets a single speed segment
            // ending at cnt[ch] triggers. Example: cnt {20, 20} at speed 80 gives each channel
            // change-at {20} and speeds {80}.
            for (int ch = 0; ch < cnt.Length; ch++)
            {
                tabSpeedChangeAt[ch] = new List<int> { cnt[ch] };
                tabSpeed[ch] = new List<double> { table_speed };
                tabScanNo[ch] = 0;
                lightPower = light_power;
                Capture[ch].StartCaptureWithTrigger(cnt[ch]);
                Measure[ch].TableSpeed = table_speed;
                Measure[ch].LightPower = light_power;
                Measure[ch].ExposureTime = Capture[ch].ExposureTime;
            }
            lightPower = light_power;
        }

        public void StartCapture(int ch, List<int> triggers, List<double> table_speed, double light_power)
        {
            // Each trigger count pairs with one table speed. Both lists must also be non-empty,
            // because table_speed[0] is read below.
            if (triggers.Count != table_speed.Count)
            {
                throw new Exception("Cannot Start Capture, Bad Trigger Count(" + triggers.Count + ") or Table Speed Settings(" + table_speed.Count + ")");
            }

            tabSpeedChangeAt[ch] = new List<int>();
            tabSpeed[ch] = new List<double>();
            int total = 0;
            // The counts are accumulated into segment end points. Example: triggers {10, 5} and
            // speeds {100, 50} give change-at {10, 15} and a total of 15 triggers requested from
            // the camera.
            for (int i = 0; i < triggers.Count; i++)
            {
                total += triggers[i];
                tabSpeedChangeAt[ch].Add(total);
                tabSpeed[ch].Add(table_speed[i]);
            }

            lightPower = light_power;
            Capture[ch].StartCaptureWithTrigger(total);
            // The first segment's speed applies until the completion handler moves to the next
            // segment.
            Measure[ch].TableSpeed = table_speed[0];
            Measure[ch].LightPower = light_power;
            Measure[ch].ExposureTime = Capture[ch].ExposureTime;
            tabScanNo[ch] = 0;
        }

        public void StartFreeRun(List<int> chs)
        {
            foreach (int ch in chs)
            {
            }
        }

        public void SaveImage(int ch, string filename)
        {
            if (Capture[ch] != null)
            {
                Capture[ch].SaveImage(filename);
            }
        }

        // added occured by 2017.2 ver 5.4x bug fix
        public void ClearAlignModels()
        {
            for (int ch = 0; ch < Config.Common.ChannelCount; ch++)
            {
                Measure[ch].ClearAlignModels();
            }
        }

        public void TrainAlignModels(MarkShape[] marks)
        {
            List<int> chs = new List<int>();
            for (int ch = 0; ch < Config.Common.ChannelCount; ch++)
            {
                chs.Add(ch);
            }
            CaptureImages(chs);
            // Capture on every configured channel must succeed first. Training then runs up to
            // four channels at once, each task using only its own measurer and output image
            // together with the shared marks array.
            Parallel.For(0, Config.Common.ChannelCount, new ParallelOptions { MaxDegreeOfParallelism = 4 }, ch =>
            {
                Measure[ch].TrainAlignModels(OutputImages[ch], marks);
            });
        }

        public MarkResults SearchMarkPosition(int ch, double diameter)
        {
            // Searches the image from this channel's last capture or calibration, and stores the
            // measurer's run time as the channel's search time.
            MarkResults result = Measure[ch].SearchMarkPosition(OutputImages[ch], diameter);
            SearchTime[ch] = Measure[ch].RunTime;
            return result;
        }

        public MarkResults SearchMarkPositions(int ch, List<MarkShape> shapes, List<OblelorPointD> positions)
        {
            MarkResults result = Measure[ch].SearchMarkPositions(OutputImages[ch], shapes, positions);
            Message = Measure[ch].Message;
            SearchTime[ch] = Measure[ch].RunTime;
            return result;
        }

        public List<MarkResults> SearchEachMarkPositions(int ch, List<MarkShape> shapes, List<OblelorPointD> positions)
        {
            List<MarkResults> results = Measure[ch].SearchMultiMarkPositions(OutputImages[ch], shapes, positions);
            Message = Measure[ch].Message;
            SearchTime[ch] = Measure[ch].RunTime;
            return results;
        }

        public MarkResults SearchOverlappingMarkPositions(int ch, List<MarkShape> shapes, List<OblelorPointD> positions, double weighting, double limit)
        {
            MarkResults results = Measure[ch].SearchOverlappingMarkPositions(OutputImages[ch], shapes, positions, weighting, limit);
            Message = Measure[ch].Message;
            SearchTime[ch] = Measure[ch].RunTime;
            return results;
        }

        public string SearchBarcode(int ch)
        {
            // One reader serves all channels. The cast throws InvalidCastException if the stored
            // image is not an 8-bit grey image.
            string results = Barcode.Run((Cognex.VisionPro.CogImage8Grey)OutputImages[ch]);
            SearchTime[ch] = Barcode.RunTime;
            return results;
        }

        public double CheckSharpness(int ch)
        {
            Sharpness.Run((Cognex.VisionPro.CogImage8Grey)OutputImages[ch], false);
            return Sharpness.Score;
        }

        public double[] GetLastTrainedGrainLimit(int ch)
        {
            return Measure[ch].LastTrainedGrainLimit;
        }

        private void MeasureTool_CaptureCompleted(object sender, int trig)
        {
            // Returns before any state changes when nobody is subscribed, so triggered captures
            // then update neither OutputImages nor the measurers.
            if (ImageCaptured == null) return;

            for (int ch = 0; ch < CAMERA_NUM; ch++)
            {
                // The sender is matched to its channel by comparing it with each capture object.
                if (!sender.Equals(Capture[ch])) continue;

                // The segment advances by at most one per callback, and only when trig equals the
                // current end point exactly. Trace with change-at {10, 15} and speeds {100, 50}:
                // trig 3 keeps speed 100, trig 10 moves to speed 50, and trig 15 moves past the
                // list and returns without an event.
                int scanNo = tabScanNo[ch];
                // Without a prior StartCapture for this channel the list is null and this line
                // throws.
                if (trig == tabSpeedChangeAt[ch][scanNo])
                {
                    scanNo++;
                }
                // Past the last segment the image is neither stored nor reported, and tabScanNo
                // keeps its previous value.
                if (scanNo >= tabSpeedChangeAt[ch].Count || scanNo >= tabSpeed[ch].Count)
                {
                    return;
                }

                // The measurer gets the segment's speed, the shared light power and the camera's
                // current exposure before any subscriber runs.
                OutputImages[ch] = Capture[ch].OutputImage;
                Measure[ch].TableSpeed = tabSpeed[ch][scanNo];
                Measure[ch].LightPower = lightPower;
                Measure[ch].ExposureTime = Capture[ch].ExposureTime;
                tabScanNo[ch] = scanNo;
                ImageCaptured(this, new ImageCapturedEvent(ch, trig));
                // Only the first capture that matches the sender is handled.
                break;
            }
        }
    }
}
