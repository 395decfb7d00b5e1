/*
 * Wraps a Cognex VisionPro acquisition FIFO as an ImageCapture channel that delivers 8-bit grey
 * images. initialize finds the frame grabber named by AcqParams, creates the FIFO once, and
 * applies exposure, brightness, contrast, timeout, trigger mode and model-specific output-line or
 * strobe settings. It then hooks the Complete and Overrun events. setManualTrigger starts one
 * acquisition. When it finishes, the Complete handler pulls the image and hands it to addImage,
 * and any failures go to setCaptureError. The exposure, brightness and contrast properties read
 * and write the live FIFO and fall back to fixed defaults before one exists.
 */
using Cognex.VisionPro;
using Cognex.VisionPro.CalibFix;
using System;

namespace Oblelor.VisionControls
{
	public class CogCameraCapture : ImageCapture
	{
        #region Declaration

        /// <summary>
        /// Stays null until initialize creates the FIFO, so every property and trigger method below
        /// checks it first.
        /// </summary>
        public ICogAcqFifo AcqFifo = null;

        /// <summary>
        /// Holds the ticket returned by the most recent StartAcquire in setManualTrigger.
        /// </summary>
        private int acqTicket = 0;
        #endregion Declaration

        #region Constructor
        public CogCameraCapture(int capture_num)
            : base(capture_num)
        {
            // Gives the base class an N-point calibration tool and a checkerboard calibration tool
            // for this capture.
            CalibTool = new CogCalibNPointToNPointTool();
            CalibCheckerTool = new CogCalibCheckerboardTool();
        }
        #endregion Constructor

        /// <summary>
        /// Without a FIFO the getter reports 1.0 and the setter does nothing, so a value set before
        /// initialize is lost; initialize applies AcqParams.Exposure instead.
        /// </summary>
        public override double ExposureTime
        {
            get
            {
                if (AcqFifo == null)
                {
                    return 1.0;
                }
                else
                {
                    return AcqFifo.OwnedExposureParams.Exposure;
                }
            }
            set
            {
                if (AcqFifo != null)
                {
                    AcqFifo.OwnedExposureParams.Exposure = value;
                }
            }
        }

        /// <summary>
        /// Same pattern as ExposureTime: without a FIFO it reports 0.5 and ignores writes.
        /// </summary>
        public override double Brightness
        {
            get
            {
                if (AcqFifo == null)
                {
                    return 0.5;
                }
                else
                {
                    return AcqFifo.OwnedBrightnessParams.Brightness;
                }
            }
            set
            {
                if (AcqFifo != null)
                {
                    AcqFifo.OwnedBrightnessParams.Brightness = value;
                }
            }
        }

        /// <summary>
        /// Same pattern as Brightness: without a FIFO it reports 0.5 and ignores writes.
        /// </summary>
        public override double Contrast
        {
            get
            {
                if (AcqFifo == null)
                {
                    return 0.5;
                }
                else
                {
                    return AcqFifo.OwnedContrastParams.Contrast;
                }
            }
            set
            {
                if (AcqFifo != null)
                {
                    AcqFifo.OwnedContrastParams.Contrast = value;
                }
            }
        }

        #region Method
        /// <summary>
        /// Runs in two stages. A non-negative BoardNo first rewrites AcqParams.FrameGrabber and
        /// PortName from that board, and the name search then creates the FIFO only if none exists
        /// yet. A second call on the same instance keeps the existing FIFO but reapplies all
        /// settings.
        /// </summary>
        protected override void initialize(int ch)
        {
            channel = ch;

            CogFrameGrabbers cogFrameGrabbers = new CogFrameGrabbers();

            int boardNo = AcqParams.BoardNo;
            int cameraPort = AcqParams.CameraPort;
            // A negative BoardNo skips board selection and relies on FrameGrabber and PortName
            // already stored in AcqParams.
            if (boardNo >= 0)
            {
                if (boardNo < 0 || boardNo >= cogFrameGrabbers.Count)
                {
                    throw new Exception("Bad Board No(" + boardNo + ") or Camera Port(" + cameraPort + "), Cannot Select Camera Port");
                }

                // The valid port count depends on the video format, so a port that exists under
                // one format can be rejected under another.
                if (cameraPort < 0 || cameraPort >= cogFrameGrabbers[boardNo].GetNumCameraPorts(AcqParams.VideoFormat))
                {
                    throw new Exception("Bad Board No(" + boardNo + ") or Camera Port(" + cameraPort + "), Cannot Select Camera Port");
                }

                // The name stored here is what the search loop below compares against to find this
                // board again.
                AcqParams.FrameGrabber = cogFrameGrabbers[boardNo].Name;

                // For GigE boards PortName becomes the camera's current IP address, because the
                // GigE branch of the search compares PortName against that address. Other boards
                // store the numeric port, or the board index for the model matched by index.
                if (cogFrameGrabbers[boardNo].OwnedGigEAccess != null)
                {
                    AcqParams.PortName = cogFrameGrabbers[boardNo].OwnedGigEAccess.CurrentIPAddress;
                }
                else
                {
                    AcqParams.PortName = cogFrameGrabbers[boardNo].Name.Contains("acA3800-14um") ? boardNo.ToString() : cameraPort.ToString();
                }
            }

            if (AcqFifo == null)
            {
                // The loop reuses boardNo as its counter. Only a break leaves it below Count. A
                // board with the right name but a different IP or index keeps the loop going.
                for (boardNo = 0; boardNo < cogFrameGrabbers.Count; boardNo++)
                {
                    if (cogFrameGrabbers[boardNo].Name == AcqParams.FrameGrabber)
                    {
                        if (cogFrameGrabbers[boardNo].Name.Contains("acA1300-30gm") ||
                             cogFrameGrabbers[boardNo].Name.Contains("acA2500-14gm") ||
                             cogFrameGrabbers[boardNo].Name.Contains("MXG20"))
                        {
                            // These GigE models are told apart by IP address, so several boards
                            // with the same name can be matched to the right camera.
                            if (AcqParams.PortName == cogFrameGrabbers[boardNo].OwnedGigEAccess.CurrentIPAddress)
                            {
                                AcqFifo = cogFrameGrabbers[boardNo].CreateAcqFifo(AcqParams.VideoFormat, CogAcqFifoPixelFormatConstants.Format8Grey, 0, true);
                                break;
                            }
                        }
                        else if (cogFrameGrabbers[boardNo].Name.Contains("acA3800-14um"))
                        {
                            // For this model, PortName must hold the board index as text;
                            // int.Parse throws if it is not numeric.
                            if (boardNo == int.Parse(AcqParams.PortName))
                            {
                                AcqFifo = cogFrameGrabbers[boardNo].CreateAcqFifo(AcqParams.VideoFormat, CogAcqFifoPixelFormatConstants.Format8Grey, 0, true);
                                break;
                            }
                        }
                        else
                        {
                            // Other grabbers take PortName as the camera port passed to
                            // CreateAcqFifo, or CameraPort when PortName is not numeric.
                            int portNo;
                            if (!int.TryParse(AcqParams.PortName, out portNo))
                            {
                                portNo = cameraPort;
                            }
                            AcqFifo = cogFrameGrabbers[boardNo].CreateAcqFifo(AcqParams.VideoFormat, CogAcqFifoPixelFormatConstants.Format8Grey, portNo, true);
                            break;
                        }
                    }
                }
                // Reached with boardNo equal to Count when no board both matched and broke out.
                // For example, with 2 grabbers and no match, boardNo ends at 2 and this throws.
                if (boardNo == cogFrameGrabbers.Count)
                {
                    throw new Exception("Camera Port(" + AcqParams.PortName + ") is not Found");
                }
            }

            AcqFifo.OwnedBrightnessParams.Brightness = AcqParams.Brightness;     // Normalized to top of float image
            AcqFifo.OwnedContrastParams.Contrast = AcqParams.Contrast;         // Normalized to top of float image
            AcqFifo.OwnedExposureParams.Exposure = AcqParams.Exposure;      //ms

            // Bounds each acquisition at 5000, and the next line enables that timeout.
            AcqFifo.Timeout = 5000.0;
            
            AcqFifo.TimeoutEnabled = true;
                
            AcqFifo.OwnedTriggerParams.TriggerLowToHigh = true;

            AcqFifo.OwnedTriggerParams.TriggerEnabled = true;

            // The model is chosen by substring of the grabber name, and each branch sets the
            // Manual trigger model. The branches differ in how they drive the camera's output line
            // for lighting.
            if (AcqParams.FrameGrabber.Contains("acA1300-30gm"))
            {
                AcqFifo.OwnedTriggerParams.TriggerModel = CogAcqTriggerModelConstants.Manual;
                
                // Configures Timer1 and the Out1 line through the GigE feature interface. The
                // feature must be selected first, because the following settings apply to
                // whichever timer or line is currently selected.
                AcqFifo.FrameGrabber.OwnedGigEAccess.SetFeature("TimerSelector", "Timer1");     // 타이머1 사용
                AcqFifo.FrameGrabber.OwnedGigEAccess.SetFeature("TimerTriggerSource", "ExposureStart");        // 타이머1의 start 시간을 캠의 노출 신호가들어가는 시간으로함
                AcqFifo.FrameGrabber.OwnedGigEAccess.SetDoubleFeature("TimerDelayAbs", 0);         // Exposure start신호가 들어온 후 타이머1의 시간설정
                AcqFifo.FrameGrabber.OwnedGigEAccess.SetDoubleFeature("TimerDurationAbs", 1000);    // 셔터가 닫히기 전까지 타이머1의 활성화 숫자

                AcqFifo.FrameGrabber.OwnedGigEAccess.SetFeature("LineSelector", "Out1");
                
                AcqFifo.FrameGrabber.OwnedGigEAccess.SetFeature("LineInverter", CommonParams.GigELineInverter);
                
                AcqFifo.FrameGrabber.OwnedGigEAccess.SetFeature("LineSource", "TimerActive");
                
                // Sets standard GigE Vision transport features: the heartbeat timeout set to
                // int.MaxValue, the packet size taken from CommonParams, and zero packet and frame
                // transmission delays.
                AcqFifo.FrameGrabber.OwnedGigEAccess.SetIntegerFeature("GevHeartbeatTimeout", int.MaxValue);
                AcqFifo.FrameGrabber.OwnedGigEAccess.SetIntegerFeature("GevSCPSPacketSize", (uint)CommonParams.GigEPacketSize);
                AcqFifo.FrameGrabber.OwnedGigEAccess.SetIntegerFeature("GevSCPD", 0);
                AcqFifo.FrameGrabber.OwnedGigEAccess.SetIntegerFeature("GevSCFTD", 0);
            }
            else if (AcqParams.FrameGrabber.Contains("acA2500-14gm"))
            {
                AcqFifo.OwnedTriggerParams.TriggerModel = CogAcqTriggerModelConstants.Manual;
                
                // Unlike the acA1300 branch, this model also selects the Default user set before
                // the timer and line features are written.
                AcqFifo.FrameGrabber.OwnedGigEAccess.SetFeature("UserSetDefaultSelector", "Default");
                
                AcqFifo.FrameGrabber.OwnedGigEAccess.SetFeature("TimerSelector", "Timer1");     // 타이머1 사용
                AcqFifo.FrameGrabber.OwnedGigEAccess.SetFeature("TimerTriggerSource", "ExposureStart");        // 타이머1의 start 시간을 캠의 노출 신호가들어가는 시간으로함
                AcqFifo.FrameGrabber.OwnedGigEAccess.SetDoubleFeature("TimerDelayAbs", 0);         // Exposure start신호가 들어온 후 타이머1의 시간설정
                AcqFifo.FrameGrabber.OwnedGigEAccess.SetDoubleFeature("TimerDurationAbs", 1000);    // 셔터가 닫히기 전까지 타이머1의 활성화 숫자
                AcqFifo.FrameGrabber.OwnedGigEAccess.SetFeature("LineSelector", "Out1");      // 사용할 핀, 기본 설정 상태가 꺼진상태임
                
                AcqFifo.FrameGrabber.OwnedGigEAccess.SetFeature("LineInverter", CommonParams.GigELineInverter);      //true, 라이트 상승 (흰색)
                AcqFifo.FrameGrabber.OwnedGigEAccess.SetFeature("LineSource", "TimerActive"); // 설정한 타이머가 기본 작동될때 out1핀이 출력으로 나가게함
                AcqFifo.FrameGrabber.OwnedGigEAccess.SetFeature("LineSource", "FlashWindow"); // 타임으로 기본 작동하더라도 셔터가 닫을 때 out1핀이 출력으로 나가게함  
                AcqFifo.FrameGrabber.OwnedGigEAccess.SetFeature("GlobalResetReleaseModeEnable", "1");    // 라인 스캔에서 하나의 라인이 잡모션에 의해 순차적으로 찍히는것을 방지함
                AcqFifo.FrameGrabber.OwnedGigEAccess.SetIntegerFeature("GevHeartbeatTimeout", int.MaxValue);
                AcqFifo.FrameGrabber.OwnedGigEAccess.SetIntegerFeature("GevSCPSPacketSize", (uint)CommonParams.GigEPacketSize);
                AcqFifo.FrameGrabber.OwnedGigEAccess.SetIntegerFeature("GevSCPD", 0);
                AcqFifo.FrameGrabber.OwnedGigEAccess.SetIntegerFeature("GevSCFTD", 0);
            }
            else if (AcqParams.FrameGrabber.Contains("acA3800-14um"))
            {
                #region ShutterType : GlobalResetRelease
                AcqFifo.OwnedTriggerParams.TriggerModel = CogAcqTriggerModelConstants.Manual;
                
                // This model is set through OwnedImagingDeviceAccess, with every value passed as a
                // string. Timer1 starts at FlashWindowStart with duration "100", and the output is
                // on Line2 rather than Out1.
                AcqFifo.FrameGrabber.OwnedImagingDeviceAccess.SetFeature("TimerSelector", "Timer1");
                AcqFifo.FrameGrabber.OwnedImagingDeviceAccess.SetFeature("TimerTriggerSource", "FlashWindowStart");
                AcqFifo.FrameGrabber.OwnedImagingDeviceAccess.SetFeature("TimerDelay", "0");
                AcqFifo.FrameGrabber.OwnedImagingDeviceAccess.SetFeature("TimerDuration", "100");
                
                AcqFifo.FrameGrabber.OwnedImagingDeviceAccess.SetFeature("LineSelector", "Line2");
                AcqFifo.FrameGrabber.OwnedImagingDeviceAccess.SetFeature("LineInverter", CommonParams.GigELineInverter);
                AcqFifo.FrameGrabber.OwnedImagingDeviceAccess.SetFeature("LineSource", "FlashWindow");

                AcqFifo.FrameGrabber.OwnedImagingDeviceAccess.SetFeature("ShutterMode", "GlobalResetRelease");
                #endregion

            }
            else
            {
                // Other grabbers use the FIFO's strobe parameters, but only when the grabber
                // reports strobe support. The strobe is active-low with delay 0 and pulse duration
                // 1000.
                AcqFifo.OwnedTriggerParams.TriggerModel = CogAcqTriggerModelConstants.Manual;

                if (AcqFifo.OwnedStrobeParams != null)
                {
                    if (AcqFifo.OwnedStrobeParams.StrobeEnabledSupported)
                    {
                        AcqFifo.OwnedStrobeParams.StrobeEnabled = true;
                        AcqFifo.OwnedStrobeParams.StrobePulsePolarityHigh = false;
                        AcqFifo.OwnedStrobeDelayParams.StrobeDelay = 0;
                        AcqFifo.OwnedStrobePulseDurationParams.StrobePulseDuration = 1000;
                    }
                }
            }
            // Flush drops any queued acquisitions. Removing the handlers before adding them keeps
            // a repeated initialize on the same FIFO from attaching each handler twice.
            AcqFifo.Flush();
            AcqFifo.Complete -= new CogCompleteEventHandler(AcqFifo_Complete);
            AcqFifo.Overrun -= new CogOverrunEventHandler(AcqFifo_Overrun);
            AcqFifo.Complete += new CogCompleteEventHandler(AcqFifo_Complete);
            AcqFifo.Overrun += new CogOverrunEventHandler(AcqFifo_Overrun);
        }

        /// <summary>
        /// Disconnects only a grabber whose name matches AcqParams.FrameGrabber, contains "Basler"
        /// or "GigE Vision", and whose IP equals PortName; other grabbers are left as they are.
        /// AcqFifo is not reset here.
        /// </summary>
        protected override void terminate()
        {
            CogFrameGrabbers cogFrameGrabbers = new CogFrameGrabbers();

            for (int boardNo = 0; boardNo < cogFrameGrabbers.Count; boardNo++)
            {
                if (cogFrameGrabbers[boardNo].Name == AcqParams.FrameGrabber)
                {
                    if (cogFrameGrabbers[boardNo].Name.Contains("Basler") ||
                        cogFrameGrabbers[boardNo].Name.Contains("GigE Vision"))
                    {
                        if (AcqParams.PortName == cogFrameGrabbers[boardNo].OwnedGigEAccess.CurrentIPAddress)
                        {
                            cogFrameGrabbers[boardNo].Disconnect(true);
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Queues one software-triggered acquisition. The image does not come back here but arrives
        /// through AcqFifo_Complete.
        /// </summary>
        protected override void setManualTrigger()
        {
            if (AcqFifo == null)
            {
                throw new Exception("Cannot Create Acq. FIFO");
            }

            if (AcqFifo.OwnedTriggerParams.TriggerModel != CogAcqTriggerModelConstants.Manual)
            {
                throw new Exception("Trigger Setting is not Manual Mode");
            }

            // Keeps the returned ticket in acqTicket.
            acqTicket = AcqFifo.StartAcquire();

        }

        /// <summary>
        /// Triggering is disabled for the whole switch between Auto and Manual and re-enabled at
        /// the end. Turning Auto on flushes before changing the model. Turning it off changes the
        /// model to Manual first, then flushes.
        /// </summary>
        protected override void setAutoTrigger(bool flag)
        {
            if (AcqFifo == null)
            {
                throw new Exception("Acqfifo is Nothing");
            }

            if (flag == true)
            {
                AcqFifo.OwnedTriggerParams.TriggerEnabled = false;
                
                AcqFifo.Flush();
                AcqFifo.OwnedTriggerParams.TriggerModel = CogAcqTriggerModelConstants.Auto;

                AcqFifo.OwnedTriggerParams.TriggerEnabled = true;

            }
            else
            {
                AcqFifo.OwnedTriggerParams.TriggerEnabled = false;
                
                AcqFifo.OwnedTriggerParams.TriggerModel = CogAcqTriggerModelConstants.Manual;
                AcqFifo.Flush();

                // For the acA1300-30gm, LineSource is switched to UserOutput and back to
                // TimerActive, ending on the same source initialize set for that model.
                if (AcqFifo.FrameGrabber.Name.Contains("Basler") && AcqFifo.FrameGrabber.Name.Contains("acA1300-30gm"))
                {
                    AcqFifo.FrameGrabber.OwnedGigEAccess.SetFeature("LineSource", "UserOutput");
                    AcqFifo.FrameGrabber.OwnedGigEAccess.SetFeature("LineSource", "TimerActive");
                }

                AcqFifo.OwnedTriggerParams.TriggerEnabled = true;

            }
        }

        /// <summary>
        /// Reports the overrun with its trigger number and ticket through the base class error
        /// path.
        /// </summary>
        private void AcqFifo_Overrun(object sender, CogOverrunEventArgs e)
        {
            setCaptureError(" Overrun Error, Trigger No = " + e.TriggerNumber + ", Ticket = " + e.Ticket);
        }

        /// <summary>
        /// CompleteAcquire is given ticket -1, so it takes the next completed acquisition rather
        /// than one tied to acqTicket. The trigger-number and pending-count outputs are discarded.
        /// </summary>
        private void AcqFifo_Complete(object sender, CogCompleteEventArgs e)
        {
            try
            {
                
                int dummy1, dummy2;

                ICogImage inspectionImage = AcqFifo.CompleteAcquire(-1, out dummy1, out dummy2);
                addImage(inspectionImage);
            }
            catch (Exception ex)
            {
                // Catching here keeps a failed CompleteAcquire or addImage from escaping the event
                // callback; the message is passed to setCaptureError instead.
                setCaptureError(ex.Message);
            }
        }
        #endregion Method
    }
}
