// Stands in for Cognex VisionPro (Cognex.VisionPro acquisition): frame grabbers and acquisition FIFOs.
// A device stand-in: CogFrameGrabbers lists the attached grabbers (CogStandInFrameGrabber): by default one, whose name
// and IP address are the OBLELOR_CAMERA setting (stubs/StandInCamera.cs), "Stand-in" with none when it is not set.
using System;
using System.Collections.Generic;
using Oblelor.Stubs;

namespace Cognex.VisionPro
{
    public enum CogAcqTriggerModelConstants { Auto, Manual, Semi, FreeRun, Slave }

    public enum CogAcqFifoPixelFormatConstants { Format8Grey, Format3Plane, Format16Grey }

    public class CogCompleteEventArgs : EventArgs
    {
        public CogCompleteEventArgs(int ticket, int triggerNumber) { Ticket = ticket; TriggerNumber = triggerNumber; }
        public int Ticket { get; }
        public int TriggerNumber { get; }
    }

    public delegate void CogCompleteEventHandler(object sender, CogCompleteEventArgs e);

    public class CogOverrunEventArgs : EventArgs
    {
        public CogOverrunEventArgs(int ticket, int triggerNumber) { Ticket = ticket; TriggerNumber = triggerNumber; }
        public int Ticket { get; }
        public int TriggerNumber { get; }
    }

    public delegate void CogOverrunEventHandler(object sender, CogOverrunEventArgs e);

    public interface ICogAcqBrightness { double Brightness { get; set; } }

    public interface ICogAcqContrast { double Contrast { get; set; } }

    public interface ICogAcqExposure { double Exposure { get; set; } }

    public interface ICogAcqStrobe
    {
        bool StrobeEnabled { get; set; }
        bool StrobeEnabledSupported { get; }
        bool StrobePulsePolarityHigh { get; set; }
    }

    public interface ICogAcqStrobeDelay { double StrobeDelay { get; set; } }

    public interface ICogAcqStrobePulseDuration { double StrobePulseDuration { get; set; } }

    public interface ICogAcqTrigger
    {
        bool TriggerEnabled { get; set; }
        bool TriggerLowToHigh { get; set; }
        CogAcqTriggerModelConstants TriggerModel { get; set; }
    }

    public interface ICogGigEAccess
    {
        string CurrentIPAddress { get; }
        void SetFeature(string name, string value);
        void SetIntegerFeature(string name, uint value);
        void SetDoubleFeature(string name, double value);
    }

    public interface ICogImagingDeviceAccess
    {
        void SetFeature(string name, string value);
    }

    public interface ICogFrameGrabber
    {
        string Name { get; }
        int GetNumCameraPorts(string videoFormat);
        ICogAcqFifo CreateAcqFifo(string videoFormat, CogAcqFifoPixelFormatConstants pixelFormat, int cameraPort, bool autoPrepare);
        void Disconnect(bool resetHardware);
        ICogGigEAccess OwnedGigEAccess { get; }
        ICogImagingDeviceAccess OwnedImagingDeviceAccess { get; }
    }

    public interface ICogAcqFifo
    {
        ICogFrameGrabber FrameGrabber { get; }
        ICogAcqBrightness OwnedBrightnessParams { get; }
        ICogAcqContrast OwnedContrastParams { get; }
        ICogAcqExposure OwnedExposureParams { get; }
        ICogAcqStrobe OwnedStrobeParams { get; }
        ICogAcqStrobeDelay OwnedStrobeDelayParams { get; }
        ICogAcqStrobePulseDuration OwnedStrobePulseDurationParams { get; }
        ICogAcqTrigger OwnedTriggerParams { get; }
        double Timeout { get; set; }
        bool TimeoutEnabled { get; set; }
        int StartAcquire();
        ICogImage CompleteAcquire(int ticket, out int completedTicket, out int triggerNumber);
        void Flush();
        event CogCompleteEventHandler Complete;
        event CogOverrunEventHandler Overrun;
    }

    /// <summary>The frame grabbers found on this computer: the ones in Attached (the default one and any a host or test adds).</summary>
    public class CogFrameGrabbers
    {
        public static readonly List<ICogFrameGrabber> Attached = new List<ICogFrameGrabber>
        {
            new CogStandInFrameGrabber(StandInCamera.Identity(0, "Stand-in"), StandInCamera.Identity(1, null), 640, 480),
        };
        private readonly List<ICogFrameGrabber> grabbers;
        /// <summary>
        /// Each instance copies Attached while holding a lock on it, so grabbers added later are
        /// not seen by instances already made; code that changes Attached should lock it as well.
        /// </summary>
        public CogFrameGrabbers() { lock (Attached) grabbers = new List<ICogFrameGrabber>(Attached); }
        public int Count { get { return grabbers.Count; } }
        public ICogFrameGrabber this[int index] { get { return grabbers[index]; } }
    }
}
