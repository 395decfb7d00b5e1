/*
 * Drives one Basler line-scan camera through the Pylon API as an ImageCaptureLS. `initialize`
 * scans the enumerated devices for the one whose serial number, or description, matches
 * `AcqParams.PortName`, and rejects every model but one. It then applies a fixed encoder-driven
 * line-trigger setup and writes exposure, contrast and brightness through the properties below.
 * Those properties convert between application values and camera parameters, trying the Abs, plain
 * and Raw parameter variants in that order. `setAutoTrigger` starts continuous triggered grabbing,
 * and each frame arrives in `StreamGrabber_ImageGrabbed`, which hands a clone to `addImage`.
 * `CountEncoder` checks the encoder counter after a scan against the pulse count the scan length
 * implies.
 */
using Basler.Pylon;
using System;
using System.Threading;
using System.Timers;
using Cognex.VisionPro.CalibFix;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace Oblelor.VisionControls
{
    public class BaslerCameraCaptureLS : ImageCaptureLS
    {
        /// <summary>
        /// Channel id passed to the base constructor; kept here only to tag log and exception
        /// messages.
        /// </summary>
        private int id;
        /// <summary>
        /// Null until `initialize` finds a matching device, and null again after `terminate`; every
        /// property and trigger method dereferences it, so `initialize` must run first.
        /// </summary>
        private Camera camera = null;
        /// <summary>
        /// Holds the device info from the last loop iteration, which is the matched device once
        /// `initialize` leaves its search loop; it is read again later to re-query device
        /// accessibility.
        /// </summary>
        private ICameraInfo camInfo = null;
        /// <summary>
        /// Restarted for each grabbed frame and stopped in the handler's finally block; nothing in
        /// this class reads its elapsed time.
        /// </summary>
        private Stopwatch stopWatchDebug = new Stopwatch();

        /// <summary>
        /// Each instance gets its own N-point calibration tool; the remaining arguments are only
        /// forwarded to the base class.
        /// </summary>
        public BaslerCameraCaptureLS(int capture_num,int id, double pixelSize, int scanCount) : base(capture_num,id, pixelSize, scanCount)
        {
            this.id = id;
            CalibTool = new CogCalibNPointToNPointTool();
        }
        /// <summary>
        /// Application value = camera value / 1000, and the result is the smaller of exposure and
        /// timer duration. Example: ExposureTimeAbs 2000 and TimerDurationAbs 1500 give 1.5. With
        /// no timer parameter, the exposure alone is returned. With neither exposure parameter, it
        /// throws.
        /// </summary>
        public override double ExposureTime
        {
            get
            {
                double cam_exposure;
                double timer;
                // Locks on the instance, so reads and writes of the camera parameters through
                // these properties do not interleave on one camera.
                lock (this)
                {
                    //카메라카메라 Exposure time조회.
                    if(camera.Parameters.Contains(PLCamera.ExposureTimeAbs))
                    {
                        cam_exposure = camera.Parameters[PLCamera.ExposureTimeAbs].GetValue() / 1000.0;
                    }
                    else if (camera.Parameters.Contains(PLCamera.ExposureTime))
                    {
                        cam_exposure = camera.Parameters[PLCamera.ExposureTime].GetValue() / 1000.0;
                    }
                    else
                    {
                        throw new Exception("Cannot Get Exposure Time");
                    }

                    //카메라 Timer Exposure time 조회.
                    if (camera.Parameters.Contains(PLCamera.TimerDurationAbs))
                    {
                        timer = camera.Parameters[PLCamera.TimerDurationAbs].GetValue() / 1000.0;
                    }
                    else if (camera.Parameters.Contains(PLCamera.TimerDuration))
                    {
                        timer = camera.Parameters[PLCamera.TimerDuration].GetValue() / 1000.0;
                    }
                    else
                    {
                        // Fallback that makes `Math.Min` return the exposure value unchanged.
                        timer = cam_exposure;
                    }                
                    return Math.Min(cam_exposure, timer);
                }
            }
            // Scales by 1000 and writes the same value to exposure and, if present, the timer
            // duration. Exposure below its minimum is raised to the minimum, otherwise written as
            // given. The timer is clamped to its range on both sides. A missing timer parameter is
            // silently skipped, but a missing exposure parameter throws before the timer is
            // touched.
            set
            {
                double cam_min, cam_max, paramValue, timer_min, timer_max;
                lock (this)
                {
                    paramValue = value * 1000;
                    //카메라 Exposure time 설정
                    if (camera.Parameters.Contains(PLCamera.ExposureTimeAbs))
                    {
                        cam_min = camera.Parameters[PLCamera.ExposureTimeAbs].GetMinimum();
                        cam_max = camera.Parameters[PLCamera.ExposureTimeAbs].GetMaximum();
                        if(paramValue < cam_min)
                        {
                            camera.Parameters[PLCamera.ExposureTimeAbs].SetValue(cam_min);
                        }
                        else
                        {
                            camera.Parameters[PLCamera.ExposureTimeAbs].SetValue(paramValue);
                        }
                    }
                    else if (camera.Parameters.Contains(PLCamera.ExposureTime))
                    {
                        cam_min = camera.Parameters[PLCamera.ExposureTime].GetMinimum();
                        cam_max = camera.Parameters[PLCamera.ExposureTime].GetMaximum();
                        if (paramValue < cam_min)
                        {
                            camera.Parameters[PLCamera.ExposureTime].SetValue(cam_min);
                        }
                        else
                        {
                            camera.Parameters[PLCamera.ExposureTime].SetValue(paramValue);
                        }
                    }
                    else
                    {
                        throw new Exception("Cannot Set Exposure Time");
                    }

                    //카메라 Timer Exposure time 설정
                    if (camera.Parameters.Contains(PLCamera.TimerDurationAbs))
                    {
                        timer_min = camera.Parameters[PLCamera.TimerDurationAbs].GetMinimum();
                        timer_max = camera.Parameters[PLCamera.TimerDurationAbs].GetMaximum();
                        // Example: value 12 gives 12000; with a timer range of 1 to 10000 the
                        // timer gets 10000, and a value of 0.5 gives 500, written as is.
                        if (paramValue < timer_min)
                        {
                            camera.Parameters[PLCamera.TimerDurationAbs].SetValue(timer_min);
                        }
                        else if (paramValue < timer_max)
                        {
                            camera.Parameters[PLCamera.TimerDurationAbs].SetValue(paramValue);
                        }
                        else
                        {
                            camera.Parameters[PLCamera.TimerDurationAbs].SetValue(timer_max);
                        }
                    }
                    else if (camera.Parameters.Contains(PLCamera.TimerDuration))
                    {
                        timer_min = camera.Parameters[PLCamera.TimerDuration].GetMinimum();
                        timer_max = camera.Parameters[PLCamera.TimerDuration].GetMaximum();
                        if (paramValue < timer_min)
                        {
                            camera.Parameters[PLCamera.TimerDuration].SetValue(timer_min);
                        }
                        else if (paramValue < timer_max)
                        {
                            camera.Parameters[PLCamera.TimerDuration].SetValue(paramValue);
                        }
                        else
                        {
                            camera.Parameters[PLCamera.TimerDuration].SetValue(timer_max);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Returns the black level as a fraction of its range: (value - min) / (max - min).
        /// Example: range 0 to 600 with value 150 gives 0.25. Throws if none of the three black
        /// level parameters exists.
        /// </summary>
        public override double Brightness
        {
            get
            {
                double cam_min, cam_max, cam_val;
                lock (this)
                {
                    //카메라 Brightness 조회
                    if (camera.Parameters.Contains(PLCamera.BlackLevelAbs))
                    {
                        cam_min = camera.Parameters[PLCamera.BlackLevelAbs].GetMinimum();
                        cam_max = camera.Parameters[PLCamera.BlackLevelAbs].GetMaximum();
                        cam_val = camera.Parameters[PLCamera.BlackLevelAbs].GetValue();
                    }
                    else if (camera.Parameters.Contains(PLCamera.BlackLevel))
                    {
                        cam_min = camera.Parameters[PLCamera.BlackLevel].GetMinimum();
                        cam_max = camera.Parameters[PLCamera.BlackLevel].GetMaximum();
                        cam_val = camera.Parameters[PLCamera.BlackLevel].GetValue();
                    }
                    else if (camera.Parameters.Contains(PLCamera.BlackLevelRaw))
                    {
                        cam_min = camera.Parameters[PLCamera.BlackLevelRaw].GetMinimum();
                        cam_max = camera.Parameters[PLCamera.BlackLevelRaw].GetMaximum();
                        cam_val = camera.Parameters[PLCamera.BlackLevelRaw].GetValue();
                    }
                    else
                    {
                        throw new Exception("Cannot Get Brightness");
                    }
                    return (cam_val - cam_min) / (cam_max - cam_min);
                }
            }
            // Clamps the input to [0, 1] first, so out-of-range values set the minimum or maximum
            // black level. It then maps the result linearly onto the camera range; 0.25 on 0 to
            // 600 writes 150.
            set
            {
                double cam_min, cam_max, cam_val , param_val;
                lock (this)
                {
                    param_val = value;
                    if (param_val < 0)
                    {
                        param_val = 0;
                    }
                    else if (1 < param_val)
                    {
                        param_val = 1;
                    }

                    //카메라 Brightness 설정
                    if (camera.Parameters.Contains(PLCamera.BlackLevelAbs))
                    {
                        cam_min = camera.Parameters[PLCamera.BlackLevelAbs].GetMinimum();
                        cam_max = camera.Parameters[PLCamera.BlackLevelAbs].GetMaximum();
                        cam_val = cam_min + ((cam_max - cam_min) * param_val);
                        camera.Parameters[PLCamera.BlackLevelAbs].SetValue(cam_val);
                    }
                    else if (camera.Parameters.Contains(PLCamera.BlackLevel))
                    {
                        cam_min = camera.Parameters[PLCamera.BlackLevel].GetMinimum();
                        cam_max = camera.Parameters[PLCamera.BlackLevel].GetMaximum();
                        cam_val = cam_min + ((cam_max - cam_min) * param_val);
                        camera.Parameters[PLCamera.BlackLevel].SetValue(cam_val);
                    }
                    else if (camera.Parameters.Contains(PLCamera.BlackLevelRaw))
                    {
                        cam_min = camera.Parameters[PLCamera.BlackLevelRaw].GetMinimum();
                        cam_max = camera.Parameters[PLCamera.BlackLevelRaw].GetMaximum();
                        cam_val = cam_min + ((cam_max - cam_min) * param_val);
                        // The Raw parameter takes an integer, so the cast truncates. Example: 0.3
                        // of 0 to 255 is 76.5, and 76 is written.
                        camera.Parameters[PLCamera.BlackLevelRaw].SetValue((long)cam_val);
                    }
                    else
                    {
                        throw new Exception("Cannot Set Brightness");
                    }
                }
            }
        }
        /// <summary>
        /// Uses the same normalisation as `Brightness`, applied to gain: (gain - min) / (max -
        /// min), reading GainAbs, Gain or GainRaw in that order.
        /// </summary>
        public override double Contrast
        {
            get
            {
                double cam_min, cam_max, cam_val;
                lock (this)
                {
                    //카메라 Contrast 조회
                    if (camera.Parameters.Contains(PLCamera.GainAbs))
                    {
                        cam_min = camera.Parameters[PLCamera.GainAbs].GetMinimum();
                        cam_max = camera.Parameters[PLCamera.GainAbs].GetMaximum();
                        cam_val = camera.Parameters[PLCamera.GainAbs].GetValue();
                    }
                    else if (camera.Parameters.Contains(PLCamera.Gain))
                    {
                        cam_min = camera.Parameters[PLCamera.Gain].GetMinimum();
                        cam_max = camera.Parameters[PLCamera.Gain].GetMaximum();
                        cam_val = camera.Parameters[PLCamera.Gain].GetValue();
                    }
                    else if (camera.Parameters.Contains(PLCamera.GainRaw))
                    {
                        cam_min = camera.Parameters[PLCamera.GainRaw].GetMinimum();
                        cam_max = camera.Parameters[PLCamera.GainRaw].GetMaximum();
                        cam_val = camera.Parameters[PLCamera.GainRaw].GetValue();
                    }
                    else
                    {
                        throw new Exception("Cannot Get Contrast");
                    }
                    return (cam_val - cam_min) / (cam_max - cam_min);
                }
            }
            // Clamps to [0, 1] and maps onto the gain range. The Raw path truncates to an integer
            // just as the brightness setter does.
            set
            {
                double cam_min, cam_max, cam_val, param_val;
                lock (this)
                {
                    param_val = value;
                    if (param_val < 0)
                    {
                        param_val = 0;
                    }
                    else if (1 < param_val)
                    {
                        param_val = 1;
                    }

                    //카메라 Contrast 범위 조회
                    if (camera.Parameters.Contains(PLCamera.GainAbs))
                    {
                        cam_min = camera.Parameters[PLCamera.GainAbs].GetMinimum();
                        cam_max = camera.Parameters[PLCamera.GainAbs].GetMaximum();
                        cam_val = cam_min + ((cam_max - cam_min) * param_val);
                        camera.Parameters[PLCamera.GainAbs].SetValue(cam_val);
                    }
                    else if (camera.Parameters.Contains(PLCamera.Gain))
                    {
                        cam_min = camera.Parameters[PLCamera.Gain].GetMinimum();
                        cam_max = camera.Parameters[PLCamera.Gain].GetMaximum();
                        cam_val = cam_min + ((cam_max - cam_min) * param_val);
                        camera.Parameters[PLCamera.Gain].SetValue(cam_val);
                    }
                    else if (camera.Parameters.Contains(PLCamera.GainRaw))
                    {
                        cam_min = camera.Parameters[PLCamera.GainRaw].GetMinimum();
                        cam_max = camera.Parameters[PLCamera.GainRaw].GetMaximum();
                        cam_val = cam_min + ((cam_max - cam_min) * param_val);
                        // Truncating cast: 0.5 of a raw range 0 to 511 gives 255.5, so 255 is
                        // written.
                        camera.Parameters[PLCamera.GainRaw].SetValue((long)cam_val);
                    }
                    else
                    {
                        throw new Exception("Cannot Set Contrast");
                    }
                }
            }
        }
        /// <summary>
        /// Combines two stream-instance parameters, the buffer count and the grab result limit, and
        /// reports the smaller. Unlike the other properties it takes no lock.
        /// </summary>
        public override long MaxNumBuffer
        {
            get
            {
                long max_buffer, num_grab;
                if (camera.Parameters.Contains(PLCameraInstance.MaxNumGrabResults) && camera.Parameters.Contains(PLCameraInstance.MaxNumBuffer))
                {
                    max_buffer = camera.Parameters[PLCameraInstance.MaxNumBuffer].GetValue();
                    num_grab = camera.Parameters[PLCameraInstance.MaxNumGrabResults].GetValue();

                }
                else
                {
                    throw new Exception("Cannot Get Max_Num_Buffer");
                }
                return Math.Min(max_buffer, num_grab);
            }
            // Writes one value to both parameters, so a later get returns that same value. Throws
            // without writing anything if either parameter is missing.
            set
            {
                long num_grab = value;
                long num_buff = value;
                if (camera.Parameters.Contains(PLCameraInstance.MaxNumGrabResults) && camera.Parameters.Contains(PLCameraInstance.MaxNumBuffer))
                {
                    camera.Parameters[PLCameraInstance.MaxNumBuffer].SetValue(num_buff);
                    camera.Parameters[PLCameraInstance.MaxNumGrabResults].SetValue(num_grab);
                }
                else
                {
                    throw new Exception("Cannot Set Max_Num_Buffer");
                }
            }
        }
        /// <summary>
        /// Expected count = round(|start - end| / PixelSize) * 2 * scan; the rounding happens
        /// before the doubling. The counter wraps after `CountMax`, so the total is rebuilt as Loop
        /// * (CountMax + 1) + counter, where Loop is the number of whole wraps the expected count
        /// implies. Example: span 100, PixelSize 0.01, scan 2 gives 40000. With CountMax 30000,
        /// Loop = 1, so the counter must read 9999. Any other value throws.
        /// </summary>
        public override void CountEncoder(int scan, decimal startPosition, decimal endPosition)
        {
            decimal CalcEncoder = Math.Abs(startPosition - endPosition);
            double PulseCount = (double)CalcEncoder / PixelSize;
            int PulseCountInt = (int)Math.Round(PulseCount, 0) * 2;
            int CalcResult = PulseCountInt * scan;

            long CountMax = camera.Parameters[PLCamera.ShaftEncoderModuleCounterMax].GetValue();
            // Number of complete wraps of the counter, which counts 0 through CountMax, that the
            // expected total contains.
            double Loop = Math.Floor((double)CalcResult / ((double)CountMax + 1));
            long LoopScanCountMax = camera.Parameters[PLCamera.ShaftEncoderModuleCounter].GetValue();
            double LoopScanCountMaxResult = CountMax * Loop + Loop + LoopScanCountMax;
            Debug.WriteLine("ch : " + id + ", scan : " + scan + ", EncoderCount: " + camera.Parameters[PLCamera.ShaftEncoderModuleCounter].GetValue().ToString() + ", " + DateTime.Now.ToString() + ":" + DateTime.Now.Millisecond.ToString());
            AlignMsg("ch : " + id + ", scan : " + scan + ", EncoderCount: " + camera.Parameters[PLCamera.ShaftEncoderModuleCounter].GetValue().ToString() + ", " + DateTime.Now.ToString() + ":" + DateTime.Now.Millisecond.ToString());
            // Exact comparison: a single missing or extra pulse raises the exception, after the
            // mismatch is logged.
            if (LoopScanCountMaxResult != CalcResult)
            {
                Debug.WriteLine("ERROR TRIGGER ---- ch : " + id + ", scan : " + scan + ", EncoderCount: " + camera.Parameters[PLCamera.ShaftEncoderModuleCounter].GetValue().ToString() + ", " + DateTime.Now.ToString() + ":" + DateTime.Now.Millisecond.ToString());
                throw new System.Exception("ERROR TRIGGER ---- ch : " + id + ", scan : " + scan + ", EncoderCount: " + camera.Parameters[PLCamera.ShaftEncoderModuleCounter].GetValue().ToString() + ", " + DateTime.Now.ToString() + ":" + DateTime.Now.Millisecond.ToString());
            }
            // Logs the camera's last error and then clears it, so the next check reports only
            // errors raised after this point.
            Debug.WriteLine("ch : " + id + ", scan : " + scan + ", LastError : " + camera.Parameters[PLCamera.LastError].GetValue());
            AlignMsg("ch : " + id + ", LastError : " + camera.Parameters[PLCamera.LastError].GetValue());
            camera.Parameters[PLCamera.ClearLastError].Execute();
        }
        /// <summary>
        /// Walks the device list until a device matches `AcqParams.PortName`. Running off the end
        /// of the list, including an empty list, throws. Without `CamReset` only devices reporting
        /// "Ok" are opened; with `CamReset` only those reporting "Opened". A device is matched by
        /// serial number when that parameter exists, otherwise by its text description containing
        /// the port name.
        /// </summary>
        protected override void initialize(int ch)
        {
            //카메라 PORT 체크
            var cameraList = CameraFinder.Enumerate();
            for (int i = 0; ; i++)
            {
                if (i == cameraList.Count)
                {
                    throw new Exception("Port No(" + AcqParams.PortName + ") of Camera is not Found");
                }
                camInfo = cameraList[i];
                string cameraStatus = CameraFinder.GetDeviceAccessibilityInfo(camInfo).ToString();
                // A device in the wrong accessibility state is skipped without being opened.
                if ((cameraStatus != "Ok" && !CamReset) || (cameraStatus != "Opened" && CamReset))
                {
                }
                else
                {
                    // An existing camera object is reopened rather than replaced; a new one is
                    // created only after a non-matching device has been released below.
                    if (camera == null)
                    {
                        camera = new Camera(camInfo);
                    }
                    camera.Open();

                    if (camera.Parameters.Contains(PLCamera.DeviceSerialNumber))
                    {
                        if (camera.Parameters[PLCamera.DeviceSerialNumber].GetValue() == AcqParams.PortName)
                        {
                            channel = ch;
                            break;
                        }
                    }
                    else
                    {
                        if (camera.ToString().Contains(AcqParams.PortName))
                        {
                            channel = ch;
                            break;
                        }
                    }
                    // A non-matching device is closed, disposed and nulled, so the next iteration
                    // builds a fresh Camera for its own device info.
                    camera.Close();
                    camera.Dispose();
                    camera = null;
                }
            }

            //카메라 name 체크
            var cameraName = camera.Parameters[PLCamera.DeviceModelName].GetValue();
            // Only this model is accepted; any other model name throws after the device has
            // already been opened.
            if (cameraName == "raL12288-8gm")
            {
                CameraMaxExposure = 2.0;
                // Sizing and the grab handler subscription run only when the re-queried state is
                // not "Ok" and `CamReset` is false. This is the only place the handler is
                // attached, so frames reach `addImage` only after a pass through this branch.
                if (CameraFinder.GetDeviceAccessibilityInfo(camInfo).ToString() != "Ok" && !CamReset)
                {
                    camera.Parameters[PLCamera.Width].SetValue((long)ImageWidth);
                    camera.Parameters[PLCamera.Height].SetValue((long)ImageHeight);
                    camera.StreamGrabber.ImageGrabbed += StreamGrabber_ImageGrabbed;
                }
                // Grabbing is stopped before reconfiguring. Height is written again on every path,
                // including ones that skipped the block above.
                camera.StreamGrabber.Stop();
                camera.Parameters[PLCamera.Height].SetValue((long)ImageHeight);
                // Trigger mode stays Off while the trigger and encoder settings are chosen;
                // `setAutoTrigger` later switches it on.
                camera.Parameters[PLCamera.TriggerMode].SetValue(PLCamera.TriggerMode.Off);
                // Each enable applies to the currently selected shading type, so this pair of
                // select-then-enable steps turns on both offset and gain shading.
                camera.Parameters[PLCamera.ShadingSelector].SetValue(PLCamera.ShadingSelector.OffsetShading);
                camera.Parameters[PLCamera.ShadingEnable].SetValue(true);
                camera.Parameters[PLCamera.ShadingSelector].SetValue(PLCamera.ShadingSelector.GainShading);
                camera.Parameters[PLCamera.ShadingEnable].SetValue(true);
                camera.Parameters[PLCamera.GevSCPSPacketSize].SetValue((long)CommonParams.GigEPacketSize);
                // Each line starts on the falling edge of the frequency converter output, and the
                // shaft encoder module counts in any direction.
                camera.Parameters[PLCamera.TriggerSelector].SetValue(PLCamera.TriggerSelector.LineStart);
                camera.Parameters[PLCamera.TriggerSource].SetValue(PLCamera.TriggerSource.FrequencyConverter);
                camera.Parameters[PLCamera.TriggerActivation].SetValue(PLCamera.TriggerActivation.FallingEdge);
                camera.Parameters[PLCamera.FrequencyConverterSignalAlignment].SetValue(PLCamera.FrequencyConverterSignalAlignment.FallingEdge);
                camera.Parameters[PLCamera.ShaftEncoderModuleMode].SetValue(PLCamera.ShaftEncoderModuleMode.AnyDirection);
                camera.Parameters[PLCamera.TriggerMode].SetValue(PLCamera.TriggerMode.Off);
                camera.Parameters[PLCamera.AcquisitionLineRateAbs].SetValue(8135);
                // The frequency converter is fed from the shaft encoder module with multiplier 1,
                // so its output is not scaled.
                camera.Parameters[PLCamera.FrequencyConverterInputSource].SetValue(PLCamera.FrequencyConverterInputSource.ShaftEncoderModuleOut);
                camera.Parameters[PLCamera.FrequencyConverterMultiplier].SetValue(1);
            }
            else
            {
                throw new Exception("Unknown Camera Name(" + cameraName + ")");
            }
            //Exposure
            ExposureTime = AcqParams.Exposure;
            //Contrast
            Contrast = AcqParams.Contrast;
            //Brightness
            Brightness = AcqParams.Brightness;
            //버퍼 개수
            if (CameraFinder.GetDeviceAccessibilityInfo(camInfo).ToString() != "Ok" && !CamReset)
            {
                MaxNumBuffer = 10;
            }
        }
        /// <summary>
        /// Does nothing when no camera is held. Afterwards the field is null, so the next
        /// `initialize` creates a new Camera.
        /// </summary>
        protected override void terminate()
        {
            if (camera != null)
            {
                camera.Close();
                camera.Dispose();
                camera = null;
            }
        }
        /// <summary>
        /// Switches to single-frame acquisition with triggering off. It restarts the grabber for
        /// exactly one image using the latest-images strategy, and that image arrives through the
        /// grab handler on the grabber's own thread.
        /// </summary>
        protected override void setManualTrigger()
        {
            Debug.WriteLine("setManualTrigger");
            camera.Parameters[PLCamera.AcquisitionMode].SetValue(PLCamera.AcquisitionMode.SingleFrame);
            camera.StreamGrabber.Stop();
            camera.Parameters[PLCamera.TriggerMode].SetValue(PLCamera.TriggerMode.Off);
            camera.StreamGrabber.Start(1, GrabStrategy.LatestImages, GrabLoop.ProvidedByStreamGrabber);
        }
        /// <summary>
        /// Stops the one-image grab and restores continuous acquisition; trigger mode is left Off.
        /// </summary>
        protected override void endManualTrigger()
        {
            Debug.WriteLine("endManualTrigger");
            camera.StreamGrabber.Stop();
            camera.Parameters[PLCamera.AcquisitionMode].SetValue(PLCamera.AcquisitionMode.Continuous);
        }
        /// <summary>
        /// With `flag` true, stops grabbing and sets line-start triggering on the falling edge of
        /// Line1 with a debouncer. It sets the encoder counter limit, resets the counter and then
        /// starts continuous triggered grabbing. With `flag` false, it logs and clears the last
        /// error and the encoder count, stops grabbing and turns triggering off.
        /// </summary>
        protected override void setAutoTrigger(bool flag)
        {
            try
            {
                if (flag)
                {
                    camera.StreamGrabber.Stop();
                    camera.Parameters[PLCamera.TriggerSource].SetValue(PLCamera.TriggerSource.FrequencyConverter);
                    camera.Parameters[PLCamera.TriggerSource].SetValue(PLCamera.TriggerSource.Line1);
                    camera.Parameters[PLCamera.TriggerSelector].SetValue(PLCamera.TriggerSelector.LineStart);
                    camera.Parameters[PLCamera.TriggerActivation].SetValue(PLCamera.TriggerActivation.FallingEdge);
                    camera.Parameters[PLCamera.LineDebouncerTimeAbs].SetValue(0.2);
                    // `CountEncoder` reads this limit back, so the counter wraps after 30000 and
                    // its wrap arithmetic uses 30001 counts per lap.
                    camera.Parameters[PLCamera.ShaftEncoderModuleCounterMax].SetValue(30000);
                    camera.Parameters[PLCamera.ShaftEncoderModuleCounterMode].SetValue(PLCamera.ShaftEncoderModuleCounterMode.IgnoreDirection);
                    // Zeroing the counter here is what lets `CountEncoder` compare the counter
                    // against a count measured from the start of auto-trigger mode.
                    camera.Parameters[PLCamera.ShaftEncoderModuleCounterReset].Execute();
                    // Trigger mode is turned off, acquisition mode is set to continuous, and then
                    // the trigger is switched on.
                    camera.Parameters[PLCamera.TriggerMode].SetValue(PLCamera.TriggerMode.Off);
                    camera.Parameters[PLCamera.AcquisitionMode].SetValue(PLCamera.AcquisitionMode.Continuous);
                    camera.Parameters[PLCamera.TriggerMode].SetValue(PLCamera.TriggerMode.On);
                    // The one-by-one strategy delivers every frame to the handler in arrival
                    // order, with no limit on the number of images.
                    camera.StreamGrabber.Start(GrabStrategy.OneByOne, GrabLoop.ProvidedByStreamGrabber);
                    AlignMsg(DateTime.Now.ToLongTimeString() + ", ch: " + id + ", set AutoTrigger: " + flag + ", MaxNumBuffer: " + camera.Parameters[PLCameraInstance.MaxNumBuffer].GetValue());
                    Debug.WriteLine(DateTime.Now.ToString() + ":" + DateTime.Now.Millisecond.ToString() + ", ch: " + id + ", set AutoTrigger: " + flag + "MaxNumBuffer: "+camera.Parameters[PLCameraInstance.MaxNumBuffer].GetValue());
                    camera.Parameters[PLCamera.ClearLastError].Execute(); 
                }
                else
                {
                    Debug.WriteLine("ch : " + id + ", LastError : " + camera.Parameters[PLCamera.LastError].GetValue());
                    AlignMsg("ch : " + id + ", LastError : " + camera.Parameters[PLCamera.LastError].GetValue());
                    camera.Parameters[PLCamera.ClearLastError].Execute();
                    Debug.WriteLine("ch : " + id + ", setAutoTrigger Stop : EncoderCount: " + camera.Parameters[PLCamera.ShaftEncoderModuleCounter].GetValue().ToString() + ", " + DateTime.Now.ToString() + ":" + DateTime.Now.Millisecond.ToString());
                    AlignMsg("ch : " + id + ", setAutoTrigger Stop : EncoderCount: " + camera.Parameters[PLCamera.ShaftEncoderModuleCounter].GetValue().ToString() + ", " + DateTime.Now.ToString() + ":" + DateTime.Now.Millisecond.ToString());
                    AlignMsg(DateTime.Now.ToLongTimeString() + ", ch: " + id + ", set AutoTrigger: " + flag);
                    Debug.WriteLine(DateTime.Now.ToString() + ":" + DateTime.Now.Millisecond.ToString() + ", ch: " + id + ", set AutoTrigger: " + flag);
                    camera.StreamGrabber.Stop();
                    camera.Parameters[PLCamera.TriggerMode].SetValue(PLCamera.TriggerMode.Off);
                }
            }catch(SEHException)
            {
                throw;
            }
        }
        /// <summary>
        /// Runs on the grabber's thread for each frame. It logs and clears the camera's last error,
        /// restarts the stopwatch, and passes a clone of the result to `addImage` with the frame's
        /// block ID as its number. The original result is then disposed.
        /// </summary>
        private void StreamGrabber_ImageGrabbed(Object sender, ImageGrabbedEventArgs e)
        {
            int newNumBuffer = 0;
            try
            {
                Debug.WriteLine("ch : " + id + ", LastError : " + camera.Parameters[PLCamera.LastError].GetValue() + ", ReadTime : " + camera.Parameters[PLCamera.ReadoutTimeAbs].GetValue());
                camera.Parameters[PLCamera.ClearLastError].Execute();
                stopWatchDebug.Reset();
                stopWatchDebug.Start();
                // The stream's block ID is narrowed to int and used as the buffer number
                // `addImage` receives.
                newNumBuffer = (int)e.GrabResult.BlockID;
                // Cloning gives `addImage` its own result, which stays valid after the original is
                // disposed on the next line.
                addImage(e.GrabResult.Clone(), newNumBuffer);
                e.GrabResult.Dispose();
            }
            catch (Exception exception)
            {
                AlignMsg(exception.Message);
                Debug.WriteLine(exception.Message);
            }
            finally
            {
                // Runs even when the handler fails; it disposes the event's result if that result
                // is a clone.
                e.DisposeGrabResultIfClone();
                stopWatchDebug.Stop();
            }
        }
    }
}
