/*
 * Drives a camera through the Pylon API as an ImageCapture. initialize finds the device whose
 * serial number or description matches the port name in AcqParams, opens it, applies fixed
 * settings chosen by model name, then pushes exposure, contrast and brightness from AcqParams. The
 * trigger methods switch the acquisition mode and start or stop the stream grabber, whose
 * ImageGrabbed event turns each frame into an 8-bit grey VisionPro image for addImage. The camera
 * field is shared by every member; it is null before initialize succeeds and after terminate, and
 * the properties and trigger methods need it open.
 */
using Basler.Pylon;
using Cognex.VisionPro;
using Cognex.VisionPro.CalibFix;
using System;
using System.Collections.Generic;
using System.Text;

namespace Oblelor.VisionControls {
    /// <summary>
    /// Maps the base class's exposure, brightness and contrast onto Pylon parameters, trying
    /// alternative parameter names in a fixed order because devices expose either the "Abs", plain
    /// or "Raw" variant.
    /// </summary>
    public class BaslerCameraCapture : ImageCapture {
        /// <summary>
        /// Open device once initialize has matched it; null otherwise, and initialize's search loop
        /// only runs while it is null.
        /// </summary>
        private Camera camera = null;
        /// <summary>
        /// Device info of the last enumerated entry examined by initialize, which is the matched
        /// device when the search succeeds.
        /// </summary>
        private ICameraInfo camInfo = null;

        /// <summary>
        /// Created once in the constructor and reused by every ImageGrabbed call to write pixel
        /// data into VisionPro image memory.
        /// </summary>
        private PixelDataConverter converter = null;

        /// <summary>
        /// Assigns an N-point and a checkerboard calibration tool to the base class properties; no
        /// camera is opened here, that waits for initialize.
        /// </summary>
        public BaslerCameraCapture(int capture_num): base(capture_num) {
            CalibTool = new CogCalibNPointToNPointTool();
            CalibCheckerTool = new CogCalibCheckerboardTool();
            try {
                converter = new PixelDataConverter();
            } catch (Exception e) {
                string stackTrace = e.StackTrace;
            }
        }

        /// <summary>
        /// Returned in milliseconds, while the camera parameters hold microseconds, hence the
        /// divide by 1e3 on read and multiply on write.
        /// </summary>
        public override double ExposureTime {
            get {
                double cam_exposure = 0.0;
                double timer = 0.0;
                if (camera.Parameters.Contains(PLCamera.ExposureTimeAbs)) {
                    cam_exposure = camera.Parameters[PLCamera.ExposureTimeAbs].GetValue() / 1e3; // [ms]
                } else if (camera.Parameters.Contains(PLCamera.ExposureTime)) {
                    cam_exposure = camera.Parameters[PLCamera.ExposureTime].GetValue() / 1e3; // [ms]
                } else {
                    throw new Exception("Cannot Get Exposure Time");
                }
                // The timer duration also counts because the setter writes the same length to the
                // timer, which some model setups route to an output line.
                if (camera.Parameters.Contains(PLCamera.TimerDurationAbs)) {
                    timer = camera.Parameters[PLCamera.TimerDurationAbs].GetValue() / 1e3; // [ms]
                } else if (camera.Parameters.Contains(PLCamera.TimerDuration)) {
                    timer = camera.Parameters[PLCamera.TimerDuration].GetValue() / 1e3; // [ms]
                } else {
                    // With no timer parameter the timer takes the exposure value, so the minimum
                    // below is just the exposure.
                    timer = cam_exposure;
                }
                // Example: exposure 3000 µs and timer 1000 µs give min(3.0, 1.0) = 1.0 ms.
                return Math.Min(cam_exposure, timer);
            }
            set {
                double cam_min, cam_max, paramValue, timer_min, timer_max;
                lock (this) {
                    // Example: a value of 2.5 ms becomes 2500 µs, written as is unless below the
                    // device minimum.
                    paramValue = value * 1e3; // [us]
                    if (camera.Parameters.Contains(PLCamera.ExposureTimeAbs)) {
                        cam_min = camera.Parameters[PLCamera.ExposureTimeAbs].GetMinimum();
                        cam_max = camera.Parameters[PLCamera.ExposureTimeAbs].GetMaximum();
                        // Only the lower bound is clamped here; a value above the maximum goes to
                        // SetValue as given. cam_max is read but never used for the exposure.
                        if (paramValue < cam_min) {
                            camera.Parameters[PLCamera.ExposureTimeAbs].SetValue(cam_min);
                        } else {
                            camera.Parameters[PLCamera.ExposureTimeAbs].SetValue(paramValue);
                        }
                    } else if (camera.Parameters.Contains(PLCamera.ExposureTime)) {
                        cam_min = camera.Parameters[PLCamera.ExposureTime].GetMinimum();
                        cam_max = camera.Parameters[PLCamera.ExposureTime].GetMaximum();
                        if (paramValue < cam_min) {
                            camera.Parameters[PLCamera.ExposureTime].SetValue(cam_min);
                        } else {
                            camera.Parameters[PLCamera.ExposureTime].SetValue(paramValue);
                        }
                    } else {
                        throw new Exception("Cannot Set Exposure Time");
                    }
                    // The timer gets the same duration, clamped to both its minimum and maximum;
                    // if neither timer parameter exists only the exposure is set.
                    if (camera.Parameters.Contains(PLCamera.TimerDurationAbs)) {
                        timer_min = camera.Parameters[PLCamera.TimerDurationAbs].GetMinimum();
                        timer_max = camera.Parameters[PLCamera.TimerDurationAbs].GetMaximum();
                        // Example: timer range 1 to 1000 µs and a request of 2500 µs writes 1000;
                        // a request of 0.5 µs writes 1.
                        if (paramValue < timer_min) {
                            camera.Parameters[PLCamera.TimerDurationAbs].SetValue(timer_min);
                        } else if (paramValue < timer_max) {
                            camera.Parameters[PLCamera.TimerDurationAbs].SetValue(paramValue);
                        } else {
                            camera.Parameters[PLCamera.TimerDurationAbs].SetValue(timer_max);
                        }
                    } else if (camera.Parameters.Contains(PLCamera.TimerDuration)) {
                        timer_min = camera.Parameters[PLCamera.TimerDuration].GetMinimum();
                        timer_max = camera.Parameters[PLCamera.TimerDuration].GetMaximum();
                        if (paramValue < timer_min) {
                            camera.Parameters[PLCamera.TimerDuration].SetValue(timer_min);
                        } else if (paramValue < timer_max) {
                            camera.Parameters[PLCamera.TimerDuration].SetValue(paramValue);
                        } else {
                            camera.Parameters[PLCamera.TimerDuration].SetValue(timer_max);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Expressed as a fraction 0 to 1 of the black level's range reported by the device.
        /// </summary>
        public override double Brightness {
            get {
                double cam_min, cam_max, cam_val;
                lock (this) {
                    if (camera.Parameters.Contains(PLCamera.BlackLevelAbs)) {
                        cam_min = camera.Parameters[PLCamera.BlackLevelAbs].GetMinimum();
                        cam_max = camera.Parameters[PLCamera.BlackLevelAbs].GetMaximum();
                        cam_val = camera.Parameters[PLCamera.BlackLevelAbs].GetValue();
                    } else if (camera.Parameters.Contains(PLCamera.BlackLevel)) {
                        cam_min = camera.Parameters[PLCamera.BlackLevel].GetMinimum();
                        cam_max = camera.Parameters[PLCamera.BlackLevel].GetMaximum();
                        cam_val = camera.Parameters[PLCamera.BlackLevel].GetValue();
                    } else if (camera.Parameters.Contains(PLCamera.BlackLevelRaw)) {
                        cam_min = camera.Parameters[PLCamera.BlackLevelRaw].GetMinimum();
                        cam_max = camera.Parameters[PLCamera.BlackLevelRaw].GetMaximum();
                        cam_val = camera.Parameters[PLCamera.BlackLevelRaw].GetValue();
                    } else {
                        throw new Exception("Cannot Get Brightness");
                    }
                    // Example: range 0 to 1023 and value 511 return 511 / 1023, about 0.4995.
                    return (cam_val - cam_min) / (cam_max - cam_min);
                }
            }
            set {
                double param_val, cam_min, cam_max, cam_val;
                lock (this) {
                    // Inputs outside 0 to 1 are clamped first, so -0.2 writes the minimum and 1.5
                    // writes the maximum.
                    param_val = value;
                    if (param_val < 0.0) {
                        param_val = 0.0;
                    } else if (param_val > 1.0) {
                        param_val = 1.0;
                    }
                    if (camera.Parameters.Contains(PLCamera.BlackLevelAbs)) {
                        cam_min = camera.Parameters[PLCamera.BlackLevelAbs].GetMinimum();
                        cam_max = camera.Parameters[PLCamera.BlackLevelAbs].GetMaximum();
                        cam_val = cam_min + ((cam_max - cam_min) * param_val);
                        camera.Parameters[PLCamera.BlackLevelAbs].SetValue(cam_val);
                    } else if (camera.Parameters.Contains(PLCamera.BlackLevel)) {
                        cam_min = camera.Parameters[PLCamera.BlackLevel].GetMinimum();
                        cam_max = camera.Parameters[PLCamera.BlackLevel].GetMaximum();
                        cam_val = cam_min + ((cam_max - cam_min) * param_val);
                        camera.Parameters[PLCamera.BlackLevel].SetValue(cam_val);
                    } else if (camera.Parameters.Contains(PLCamera.BlackLevelRaw)) {
                        cam_min = camera.Parameters[PLCamera.BlackLevelRaw].GetMinimum();
                        cam_max = camera.Parameters[PLCamera.BlackLevelRaw].GetMaximum();
                        cam_val = cam_min + ((cam_max - cam_min) * param_val);
                        // The Raw parameter is an integer, so the scaled value is truncated: 0.5
                        // over 0 to 1023 gives 511.5, written as 511, and reading it back gives
                        // about 0.4995 rather than 0.5.
                        camera.Parameters[PLCamera.BlackLevelRaw].SetValue((long)cam_val);
                    } else {
                        throw new Exception("Cannot Set Brightness");
                    }
                }
            }
        }

        /// <summary>
        /// Same 0-to-1 scaling as Brightness, applied to gain instead of black level.
        /// </summary>
        public override double Contrast {
            get {
                double cam_min, cam_max, cam_val;
                lock (this) {
                    if (camera.Parameters.Contains(PLCamera.GainAbs)) {
                        cam_min = camera.Parameters[PLCamera.GainAbs].GetMinimum();
                        cam_max = camera.Parameters[PLCamera.GainAbs].GetMaximum();
                        cam_val = camera.Parameters[PLCamera.GainAbs].GetValue();
                    } else if (camera.Parameters.Contains(PLCamera.Gain)) {
                        cam_min = camera.Parameters[PLCamera.Gain].GetMinimum();
                        cam_max = camera.Parameters[PLCamera.Gain].GetMaximum();
                        cam_val = camera.Parameters[PLCamera.Gain].GetValue();
                    } else if (camera.Parameters.Contains(PLCamera.GainRaw)) {
                        cam_min = camera.Parameters[PLCamera.GainRaw].GetMinimum();
                        cam_max = camera.Parameters[PLCamera.GainRaw].GetMaximum();
                        cam_val = camera.Parameters[PLCamera.GainRaw].GetValue();
                    } else {
                        throw new Exception("Cannot Get Contrast");
                    }
                    // Like Brightness, a read after a Raw write can differ slightly from the value
                    // written, because of the integer truncation in the setter.
                    return (cam_val - cam_min) / (cam_max - cam_min);
                }
            }
            set {
                double param_val, cam_min, cam_max, cam_val;
                lock (this) {
                    param_val = value;
                    if (param_val < 0.0) {
                        param_val = 0.0;
                    } else if (param_val > 1.0) {
                        param_val = 1.0;
                    }
                    if (camera.Parameters.Contains(PLCamera.GainAbs)) {
                        cam_min = camera.Parameters[PLCamera.GainAbs].GetMinimum();
                        cam_max = camera.Parameters[PLCamera.GainAbs].GetMaximum();
                        cam_val = cam_min + ((cam_max - cam_min) * param_val);
                        camera.Parameters[PLCamera.GainAbs].SetValue(cam_val);
                    } else if (camera.Parameters.Contains(PLCamera.Gain)) {
                        cam_min = camera.Parameters[PLCamera.Gain].GetMinimum();
                        cam_max = camera.Parameters[PLCamera.Gain].GetMaximum();
                        cam_val = cam_min + ((cam_max - cam_min) * param_val);
                        camera.Parameters[PLCamera.Gain].SetValue(cam_val);
                    } else if (camera.Parameters.Contains(PLCamera.GainRaw)) {
                        cam_min = camera.Parameters[PLCamera.GainRaw].GetMinimum();
                        cam_max = camera.Parameters[PLCamera.GainRaw].GetMaximum();
                        cam_val = cam_min + ((cam_max - cam_min) * param_val);
                        camera.Parameters[PLCamera.GainRaw].SetValue((long)cam_val);
                    } else {
                        throw new Exception("Cannot Set Contrast");
                    }
                }
            }
        }

        /// <summary>
        /// Enumerates all devices and walks the list by index, opening each accessible one in turn
        /// until its serial number, or its text when there is no serial parameter, matches
        /// AcqParams.PortName; reaching the end of the list throws.
        /// </summary>
        protected override void initialize(int ch) {
            List<ICameraInfo> camList = Basler.Pylon.CameraFinder.Enumerate();
            int i = 0;
            while (camera == null) {
                if (i == camList.Count) {
                    throw new Exception("Port No("+this.AcqParams.PortName+") of Camera is not Found");
                }
                camInfo = camList[i];
                string info = Basler.Pylon.CameraFinder.GetDeviceAccessibilityInfo(camInfo).ToString();
                // Devices whose accessibility is not reported as "Ok" are skipped without being
                // opened, but still advance i.
                if (Basler.Pylon.CameraFinder.GetDeviceAccessibilityInfo(camInfo).ToString() != "Ok") {
                    i++;
                    continue;
                }
                camera = new Camera(camInfo);
                // The handler is attached before Open, so it is in place before any later grab is
                // started.
                camera.StreamGrabber.ImageGrabbed += StreamGrabber_ImageGrabbed;
                camera.Open();            
                if (camera.Parameters.Contains(PLCamera.DeviceSerialNumber)) {
                    if (camera.Parameters[PLCamera.DeviceSerialNumber].GetValue() == this.AcqParams.PortName) {
                        // channel holds the index in the full enumerated list, counting skipped
                        // devices, not a count of accessible ones.
                        channel = i;
                        break;
                    }
                } else {
                    if (camera.ToString().Contains(this.AcqParams.PortName)) {
                        channel = i;
                        break;
                    }
                }
                // A non-matching device is closed, disposed and the field reset so the loop
                // condition keeps searching.
                camera.Close();
                camera.Dispose();
                camera = null;
                i++;
            }
            // The model name selects one of four fixed configurations; any other model throws
            // after the device has already been opened.
            string camName = camera.Parameters[PLCamera.DeviceModelName].GetValue();
            if (camName == "acA1300-30gm") {
                // Timer1 starts with each exposure and output Out1 follows TimerActive, giving an
                // output pulse whose length is the timer duration.
                camera.Parameters[PLCamera.TimerSelector].SetValue("Timer1");
                camera.Parameters[PLCamera.TimerTriggerSource].SetValue("ExposureStart");
                camera.Parameters[PLCamera.TimerDelayAbs].SetValue(0.0);
                camera.Parameters[PLCamera.TimerDurationAbs].SetValue(1000.0);
                camera.Parameters[PLCamera.LineSelector].SetValue("Out1");
                camera.Parameters[PLCamera.LineInverter].SetValue(false);
                camera.Parameters[PLCamera.LineSource].SetValue("TimerActive");
                // Heartbeat timeout at int.MaxValue, with packet size from shared settings and
                // both inter-packet and frame transmission delays at zero for the GigE stream.
                camera.Parameters[PLCamera.GevHeartbeatTimeout].SetValue(int.MaxValue);
                camera.Parameters[PLCamera.GevSCPSPacketSize].SetValue(CommonParams.GigEPacketSize);
                camera.Parameters[PLCamera.GevSCPD].SetValue(0);
                camera.Parameters[PLCamera.GevSCFTD].SetValue(0);
            } else if (camName == "acA2500-14gm") {
                // Same timer and GigE setup as the previous branch, but Out1 follows FlashWindow
                // and global reset release mode is enabled.
                camera.Parameters[PLCamera.UserSetDefaultSelector].SetValue("Default");
                camera.Parameters[PLCamera.TimerSelector].SetValue("Timer1");
                camera.Parameters[PLCamera.TimerTriggerSource].SetValue("ExposureStart");
                camera.Parameters[PLCamera.TimerDelayAbs].SetValue(0.0);
                camera.Parameters[PLCamera.TimerDurationAbs].SetValue(1000.0);
                camera.Parameters[PLCamera.LineSelector].SetValue("Out1");
                camera.Parameters[PLCamera.LineInverter].SetValue(false);
                camera.Parameters[PLCamera.LineSource].SetValue("FlashWindow");
                camera.Parameters[PLCamera.GlobalResetReleaseModeEnable].SetValue(true);
                camera.Parameters[PLCamera.GevHeartbeatTimeout].SetValue(int.MaxValue);
                camera.Parameters[PLCamera.GevSCPSPacketSize].SetValue(CommonParams.GigEPacketSize);
                camera.Parameters[PLCamera.GevSCPD].SetValue(0);
                camera.Parameters[PLCamera.GevSCFTD].SetValue(0);
            } else if (camName == "acA3800-14um") {
                // Fixed image size, rolling shutter, and frame start triggered by a falling edge
                // on input Line1, which takes effect once setAutoTrigger turns TriggerMode on.
                camera.Parameters[PLCamera.Width].SetValue(3840);
                camera.Parameters[PLCamera.Height].SetValue(2748);
                camera.Parameters[PLCamera.ShutterMode].SetValue("Rolling");
                camera.Parameters[PLCamera.TriggerSelector].SetValue("FrameStart");
                camera.Parameters[PLCamera.TriggerSource].SetValue("Line1");
                camera.Parameters[PLCamera.TriggerActivation].SetValue("FallingEdge");
                camera.Parameters[PLCamera.AcquisitionStatusSelector].SetValue("FrameTriggerWait");
                camera.Parameters[PLCamera.LineSelector].SetValue("Line1");
                camera.Parameters[PLCamera.LineMode].SetValue("Input");
                camera.Parameters[PLCamera.LineInverter].SetValue(false);
                camera.Parameters[PLCamera.TimerSelector].SetValue("Timer1");
                camera.Parameters[PLCamera.TimerDuration].SetValue(1000.0);
                camera.Parameters[PLCamera.TimerDelay].SetValue(0.0);
                camera.Parameters[PLCamera.TimerTriggerSource].SetValue("FlashWindowStart");
            } else if (camName == "acA4024-29um") {
                // Writes a full baseline of geometry, gain, black level, exposure, trigger, I/O,
                // timer, counter, chunk and event settings so the device starts from known values
                // regardless of its previous state.
                camera.Parameters[PLCamera.Width].SetValue(4000);
                camera.Parameters[PLCamera.Height].SetValue(3000);
                camera.Parameters[PLCamera.OffsetX].SetValue(0);
                camera.Parameters[PLCamera.OffsetY].SetValue(0);
                camera.Parameters[PLCamera.CenterX].SetValue(false);
                camera.Parameters[PLCamera.CenterY].SetValue(false);
                camera.Parameters[PLCamera.ReverseX].SetValue(false);
                camera.Parameters[PLCamera.ReverseY].SetValue(false);
                camera.Parameters[PLCamera.GainAuto].SetValue("Off");
                camera.Parameters[PLCamera.GainSelector].SetValue("All");
                camera.Parameters[PLCamera.Gain].SetValue(0.0);
                camera.Parameters[PLCamera.BlackLevelSelector].SetValue("All");
                camera.Parameters[PLCamera.BlackLevel].SetValue(0.0);
                camera.Parameters[PLCamera.Gamma].SetValue(1.0);
                camera.Parameters[PLCamera.DigitalShift].SetValue(0);
                camera.Parameters[PLCamera.ShutterMode].SetValue("GlobalResetRelease");
                camera.Parameters[PLCamera.ExposureAuto].SetValue("Off");
                camera.Parameters[PLCamera.ExposureMode].SetValue("Timed");
                // This exposure, the timer duration and the zero gain and black level below are
                // overwritten by the AcqParams values applied at the end of initialize.
                camera.Parameters[PLCamera.ExposureTime].SetValue(3000.0);
                camera.Parameters[PLCamera.TriggerSelector].SetValue("FrameStart");
                // Trigger stays off here; setAutoTrigger switches it on, after which frames start
                // on a falling edge of Line1.
                camera.Parameters[PLCamera.TriggerMode].SetValue("Off");
                camera.Parameters[PLCamera.TriggerSource].SetValue("Line1");
                camera.Parameters[PLCamera.TriggerActivation].SetValue("FallingEdge");
                camera.Parameters[PLCamera.TriggerDelay].SetValue(0.0);
                camera.Parameters[PLCamera.AcquisitionFrameRateEnable].SetValue(false);
                camera.Parameters[PLCamera.AcquisitionFrameRate].SetValue(28.9998);
                camera.Parameters[PLCamera.AcquisitionStatusSelector].SetValue("FrameTriggerWait");
                // Line2 is made an output following FlashWindow, so it signals while the sensor is
                // exposing.
                camera.Parameters[PLCamera.LineSelector].SetValue("Line2");
                camera.Parameters[PLCamera.LineMode].SetValue("Output");
                camera.Parameters[PLCamera.LineSource].SetValue("FlashWindow");
                camera.Parameters[PLCamera.LineInverter].SetValue(false);
                camera.Parameters[PLCamera.UserOutputSelector].SetValue("UserOutput1");
                camera.Parameters[PLCamera.UserOutputValue].SetValue(false);
                camera.Parameters[PLCamera.SoftwareSignalSelector].SetValue("SoftwareSignal1");
                camera.Parameters[PLCamera.TimerSelector].SetValue("Timer1");
                camera.Parameters[PLCamera.TimerDuration].SetValue(1000.0);
                camera.Parameters[PLCamera.TimerDelay].SetValue(0.0);
                camera.Parameters[PLCamera.TimerTriggerSource].SetValue("ExposureStart");
                camera.Parameters[PLCamera.CounterSelector].SetValue("Counter1");
                camera.Parameters[PLCamera.CounterEventSource].SetValue("FrameStart");
                camera.Parameters[PLCamera.CounterResetSource].SetValue("Off");
                camera.Parameters[PLCamera.CounterResetActivation].SetValue("RisingEdge");
                camera.Parameters[PLCamera.ChunkModeActive].SetValue(false);
                camera.Parameters[PLCamera.ChunkSelector].SetValue("Timestamp");
                camera.Parameters[PLCamera.ChunkEnable].SetValue(false);
                camera.Parameters[PLCamera.EventSelector].SetValue("ExposureEnd");
                camera.Parameters[PLCamera.EventNotification].SetValue("Off");
                camera.Parameters[PLCamera.UserDefinedValueSelector].SetValue("Value1");
                camera.Parameters[PLCamera.RemoveParameterLimitSelector].SetValue("Gain");
                camera.Parameters[PLCamera.ExpertFeatureAccessSelector].SetValue("ExpertFeature1");
                // A stream parameter, set through the same parameter collection as the camera
                // settings.
                camera.Parameters[PLStream.MaxTransferSize].SetValue(900000);
            } else {
                throw new Exception("Unknown Camera Name("+camName+")");
            }
            // Applied last so they override model defaults; the exposure setter also rewrites the
            // timer duration set above where that parameter exists.
            ExposureTime = AcqParams.Exposure;
            Contrast = AcqParams.Contrast;
            Brightness = AcqParams.Brightness;
        }

        /// <summary>
        /// Builds one "name: value" line per non-empty parameter of the open camera; it reads the
        /// camera field, so the camera must be open.
        /// </summary>
        private string dumpCameraParameters() {
            StringBuilder sb = new StringBuilder();
            foreach (IParameter p in camera.Parameters) {
                if (!p.IsEmpty) {
                    sb.Append(p.Name + ": ");
                    sb.AppendLine(p.ToString());
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// The null check makes repeated calls harmless, and resetting the field lets a later
        /// initialize search again.
        /// </summary>
        protected override void terminate() {
            if (camera != null) {
                camera.Close();
                camera.Dispose();
                camera = null;
            }
        }

        /// <summary>
        /// Grabs exactly one frame in single-frame mode; the grabber's own thread delivers it
        /// through ImageGrabbed. TriggerMode is left as the other methods set it.
        /// </summary>
        protected override void setManualTrigger() {
            camera.Parameters[PLCamera.AcquisitionMode].SetValue(PLCamera.AcquisitionMode.SingleFrame);
            camera.StreamGrabber.Start(1, GrabStrategy.OneByOne, GrabLoop.ProvidedByStreamGrabber);
        }

        /// <summary>
        /// Switching on runs continuous acquisition without a trigger until switched off; the
        /// grabber's thread raises ImageGrabbed for each frame.
        /// </summary>
        protected override void setFreeRun(bool sw) {
            if (sw) {
                camera.Parameters[PLCamera.AcquisitionMode].SetValue(PLCamera.AcquisitionMode.Continuous);
                camera.Parameters[PLCamera.TriggerMode].SetValue("Off");
                camera.StreamGrabber.Start(GrabStrategy.OneByOne, GrabLoop.ProvidedByStreamGrabber);
            } else {
                // The grabber is stopped before the acquisition mode changes; the device is left
                // in single-frame mode with the trigger off, the same state setAutoTrigger(false)
                // leaves.
                camera.StreamGrabber.Stop();
                camera.Parameters[PLCamera.AcquisitionMode].SetValue(PLCamera.AcquisitionMode.SingleFrame);
                camera.Parameters[PLCamera.TriggerMode].SetValue("Off");
            }
        }

        /// <summary>
        /// Like setFreeRun, but with TriggerMode on, so each frame waits for the trigger source
        /// configured in initialize.
        /// </summary>
        protected override void setAutoTrigger(bool sw) {
            if (sw) {
                camera.Parameters[PLCamera.AcquisitionMode].SetValue(PLCamera.AcquisitionMode.Continuous);
                // Example: for the models that route FrameStart to Line1, a falling edge on that
                // input starts one frame.
                camera.Parameters[PLCamera.TriggerMode].SetValue("On");
                camera.StreamGrabber.Start(GrabStrategy.OneByOne, GrabLoop.ProvidedByStreamGrabber);
            } else {
                camera.StreamGrabber.Stop();
                camera.Parameters[PLCamera.AcquisitionMode].SetValue(PLCamera.AcquisitionMode.SingleFrame);
                camera.Parameters[PLCamera.TriggerMode].SetValue("Off");
            }
        }

        /// <summary>
        /// Runs on the grabber's thread for every frame, so faults are recorded in ErrorStatus
        /// instead of being thrown into that thread.
        /// </summary>
        private void StreamGrabber_ImageGrabbed(object sender, ImageGrabbedEventArgs e) {
            try {
                IGrabResult grabResult = e.GrabResult;
                if (grabResult.IsValid) {
                    // Allocates a grey image of the grab's width and height and opens its pixel
                    // memory for writing so the converter can fill it directly.
                    ICogImage img = new CogImage8Grey();
                    img.Allocate(grabResult.Width, grabResult.Height);
                    ICogImage8GreyData d = (CogImage8Grey)img;
                    ICogImage8PixelMemory m = d.Get8GreyPixelMemory(CogImageDataModeConstants.Write, 0, 0, grabResult.Width, grabResult.Height);
                    // The buffer size passed is width times height, one byte per pixel, matching
                    // the 8-bit grey image.
                    converter.Convert(m.Scan0, m.Width * m.Height, grabResult);
                    // Pixel memory is released before the image is handed to addImage.
                    m.Dispose();
                    addImage(img);
                } else {
                    // An invalid grab produces no image; only the error text from the grab result
                    // is kept.
                    ErrorStatus = "Invalid Grab, " + e.GrabResult.ErrorDescription;
                }
            } catch (Exception exp) {
                ErrorStatus = exp.Message;
            } finally {
                // Runs after both success and failure so the grab result is released in every
                // case.
                e.DisposeGrabResultIfClone();
            }
        }
    }
}
