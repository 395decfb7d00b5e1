// Stands in for Cognex VisionPro (Cognex.VisionPro acquisition): a frame grabber with one camera, for
// CogFrameGrabbers.Attached. A device stand-in: it keeps the settings made and delivers 8-bit frames of
// Width x Height that show the picture the OBLELOR_CAMERA_PICTURE setting names (stubs/StandInCamera.cs), one per
// StartAcquire in Manual trigger mode and one every 50 ms in Auto mode (hardware triggers taken to arrive at that
// pace). It has no strobe output.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using Oblelor.Stubs;

namespace Cognex.VisionPro
{
    public class CogStandInFrameGrabber : ICogFrameGrabber, ICogGigEAccess, ICogImagingDeviceAccess
    {
        public CogStandInFrameGrabber(string name, string ipAddress, int width, int height)
        {
            Name = name;
            CurrentIPAddress = ipAddress;
            Width = width;
            Height = height;
        }

        public string Name { get; }
        public string CurrentIPAddress { get; }
        public int Width { get; }
        public int Height { get; }
        public bool Connected { get; private set; } = true;
        /// <summary>The GenICam features set, as text.</summary>
        public readonly Dictionary<string, string> Features = new Dictionary<string, string>();

        public int GetNumCameraPorts(string videoFormat) { return 1; }
        public ICogAcqFifo CreateAcqFifo(string videoFormat, CogAcqFifoPixelFormatConstants pixelFormat, int cameraPort, bool autoPrepare)
        {
            Connected = true;
            return new CogStandInAcqFifo(this);
        }
        public void Disconnect(bool resetHardware) { Connected = false; }
        /// <summary>GigE access when the grabber has an IP address (a GigE camera), else null.</summary>
        public ICogGigEAccess OwnedGigEAccess { get { return CurrentIPAddress == null ? null : this; } }
        public ICogImagingDeviceAccess OwnedImagingDeviceAccess { get { return this; } }

        public void SetFeature(string name, string value) { lock (Features) Features[name] = value; }
        public void SetIntegerFeature(string name, uint value) { SetFeature(name, value.ToString(CultureInfo.InvariantCulture)); }
        public void SetDoubleFeature(string name, double value) { SetFeature(name, value.ToString(CultureInfo.InvariantCulture)); }
    }

    internal class CogStandInAcqFifo : ICogAcqFifo, ICogAcqBrightness, ICogAcqContrast, ICogAcqExposure, ICogAcqTrigger
    {
        private readonly CogStandInFrameGrabber grabber;
        private readonly Queue<int> pending = new Queue<int>();
        private Timer autoTimer = null;
        private int ticket = 0;
        private bool triggerEnabled = false;
        private CogAcqTriggerModelConstants triggerModel = CogAcqTriggerModelConstants.Manual;

        internal CogStandInAcqFifo(CogStandInFrameGrabber owner) { grabber = owner; }

        public ICogFrameGrabber FrameGrabber { get { return grabber; } }
        public ICogAcqBrightness OwnedBrightnessParams { get { return this; } }
        public ICogAcqContrast OwnedContrastParams { get { return this; } }
        public ICogAcqExposure OwnedExposureParams { get { return this; } }
        public ICogAcqStrobe OwnedStrobeParams { get { return null; } }
        public ICogAcqStrobeDelay OwnedStrobeDelayParams { get { return null; } }
        public ICogAcqStrobePulseDuration OwnedStrobePulseDurationParams { get { return null; } }
        public ICogAcqTrigger OwnedTriggerParams { get { return this; } }
        /// <summary>
        /// Brightness, contrast and exposure are only stored here; unlike a real camera's, the
        /// delivered frames do not change with them.
        /// </summary>
        public double Brightness { get; set; } = 0.5;
        public double Contrast { get; set; } = 0.5;
        public double Exposure { get; set; } = 1.0;
        public bool TriggerLowToHigh { get; set; }
        public bool TriggerEnabled { get { return triggerEnabled; } set { triggerEnabled = value; update(); } }
        public CogAcqTriggerModelConstants TriggerModel { get { return triggerModel; } set { triggerModel = value; update(); } }
        /// <summary>
        /// Timeout and TimeoutEnabled are only stored; no acquisition ever times out in this stub.
        /// </summary>
        public double Timeout { get; set; }
        public bool TimeoutEnabled { get; set; }

        public event CogCompleteEventHandler Complete;
        /// <summary>
        /// Overrun is never raised by this stub, whereas VisionPro raises it when an acquisition is
        /// lost.
        /// </summary>
        public event CogOverrunEventHandler Overrun;

        public int StartAcquire()
        {
            if (triggerModel != CogAcqTriggerModelConstants.Manual || !triggerEnabled)
                throw new InvalidOperationException("StartAcquire needs the Manual trigger model with triggering enabled");
            return acquire();
        }

        /// <summary>
        /// The requested ticket is ignored and the oldest pending acquisition completes, whereas
        /// VisionPro completes the acquisition whose ticket is given.
        /// </summary>
        public ICogImage CompleteAcquire(int requestedTicket, out int completedTicket, out int completedTriggerNumber)
        {
            lock (pending)
            {
                if (pending.Count == 0) throw new InvalidOperationException("No acquisition is waiting to complete");
                completedTicket = pending.Dequeue();
                completedTriggerNumber = completedTicket;
            }
            return new CogImage8Grey(grabber.Width, grabber.Height) { Data = StandInCamera.Frame(grabber.Width, grabber.Height) };
        }

        public void Flush()
        {
            lock (pending) pending.Clear();
        }

        private int acquire()
        {
            int t;
            lock (pending)
            {
                t = ++ticket;
                pending.Enqueue(t);
            }
            ThreadPool.QueueUserWorkItem(state =>
            {
                CogCompleteEventHandler h = Complete;
                if (h != null) h(this, new CogCompleteEventArgs(t, t));
            });
            return t;
        }

        private void update()
        {
            bool auto = triggerModel == CogAcqTriggerModelConstants.Auto && triggerEnabled;
            lock (pending)
            {
                if (auto && autoTimer == null)
                {
                    autoTimer = new Timer(state => { if (triggerModel == CogAcqTriggerModelConstants.Auto && triggerEnabled) acquire(); }, null, 50, 50);
                }
                else if (!auto && autoTimer != null)
                {
                    autoTimer.Dispose();
                    autoTimer = null;
                }
            }
        }
    }
}
