// Stands in for the Teli camera API for .NET (Teli.TeliCamAPI.NET): a camera device, its controls
// and its image stream. The stand-in keeps every value set and, while the stream runs, delivers a
// MONO8 frame of the camera's size on each software trigger, and every 50 ms when the trigger is
// off or comes from input line 0 (hardware triggers taken to arrive at that pace). The frame shows
// the picture the OBLELOR_CAMERA_PICTURE setting names when the stream opens (stubs/StandInCamera.cs).
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;

namespace Teli.TeliCamAPI.NET
{
    public enum CameraPixelFormat { MONO8 }
    public enum CameraTriggerSource { LINE0, SOFTWARE }
    public enum CameraTriggerSequence { TRGSEQ_1 }
    public enum CameraLineSelector { LINE_1, LINE_2 }
    public enum CameraLineSource { PULSE_GENERATOR_1, USER_OUTPUT }
    public enum CameraExposureTimeCtrl { TIMED }
    public enum CameraAcqFrameRateCtrl { INTERNAL_FRAMERATE }
    public enum CameraBalanceRatioSelector { RED, BLUE }
    public enum CameraBalanceWhiteAuto { CONTINUOUS }

    public class CameraDevice : IDisposable
    {
        private static readonly HashSet<CameraInfo> opened = new HashSet<CameraInfo>();
        private readonly CameraInfo info;
        private bool isOpen = false;

        internal CameraDevice(CameraInfo camera_info)
        {
            info = camera_info;
            camControl = new CameraControl();
            camStream = new CameraStream(this, camera_info);
        }

        public CameraControl camControl;
        public CameraStream camStream;

        public CamApiStatus Open()
        {
            lock (opened)
            {
                if (!opened.Add(info))
                {
                    return CamApiStatus.INTERNAL_ERROR_ALREADY_IN_USE;
                }
            }
            isOpen = true;
            return CamApiStatus.SUCCESS;
        }

        public CamApiStatus Close()
        {
            camStream.Close();
            if (isOpen)
            {
                lock (opened)
                {
                    opened.Remove(info);
                }
            }
            isOpen = false;
            return CamApiStatus.SUCCESS;
        }

        public CamApiStatus ResetPort()
        {
            return CamApiStatus.SUCCESS;
        }

        public void Dispose()
        {
            Close();
        }
    }

    /// <summary>Camera settings; each Get gives what was last set. Times are in microseconds.</summary>
    public class CameraControl
    {
        /// <summary>
        /// In this stub the settings only store values and change no pixel, while a real camera
        /// applies exposure, gain, black level and balance to its images.
        /// </summary>
        private double exposureTime = 10000, timerDuration = 10000, timerDelay = 0, blackLevel = 0, gain = 0;
        private readonly double[] balanceRatio = new double[] { 1, 1 };
        private CameraExposureTimeCtrl exposureTimeCtrl = CameraExposureTimeCtrl.TIMED;
        internal volatile bool TriggerMode = false;
        internal volatile CameraTriggerSource TriggerSource = CameraTriggerSource.SOFTWARE;
        internal event Action SoftwareTrigger;

        public CamApiStatus GetExposureTime(ref double value) { value = exposureTime; return CamApiStatus.SUCCESS; }
        public CamApiStatus SetExposureTime(double value) { exposureTime = value; return CamApiStatus.SUCCESS; }
        public CamApiStatus GetExposureTimeMinMax(ref double min, ref double max) { min = 10; max = 1e6; return CamApiStatus.SUCCESS; }
        public CamApiStatus GetExposureTimeControl(ref CameraExposureTimeCtrl value) { value = exposureTimeCtrl; return CamApiStatus.SUCCESS; }
        public CamApiStatus SetExposureTimeControl(CameraExposureTimeCtrl value) { exposureTimeCtrl = value; return CamApiStatus.SUCCESS; }
        public CamApiStatus GetTimerDuration(ref double value) { value = timerDuration; return CamApiStatus.SUCCESS; }
        public CamApiStatus SetTimerDuration(double value) { timerDuration = value; return CamApiStatus.SUCCESS; }
        public CamApiStatus SetTimerDelay(double value) { timerDelay = value; return CamApiStatus.SUCCESS; }
        public CamApiStatus GetBlackLevel(ref double value) { value = blackLevel; return CamApiStatus.SUCCESS; }
        public CamApiStatus SetBlackLevel(double value) { blackLevel = value; return CamApiStatus.SUCCESS; }
        public CamApiStatus GetBlackLevelMinMax(ref double min, ref double max) { min = 0; max = 255; return CamApiStatus.SUCCESS; }
        public CamApiStatus GetGain(ref double value) { value = gain; return CamApiStatus.SUCCESS; }
        public CamApiStatus SetGain(double value) { gain = value; return CamApiStatus.SUCCESS; }
        public CamApiStatus GetGainMinMax(ref double min, ref double max) { min = 0; max = 24; return CamApiStatus.SUCCESS; }
        /// <summary>
        /// This stub ignores the value; the real API turns the camera's automatic white balance on.
        /// </summary>
        public CamApiStatus SetBalanceWhiteAuto(CameraBalanceWhiteAuto value) { return CamApiStatus.SUCCESS; }
        public CamApiStatus GetBalanceRatioMinMax(CameraBalanceRatioSelector selector, ref double min, ref double max) { min = 0.1; max = 8; return CamApiStatus.SUCCESS; }
        public CamApiStatus SetBalanceRatio(CameraBalanceRatioSelector selector, double value) { balanceRatio[(int)selector] = value; return CamApiStatus.SUCCESS; }
        /// <summary>
        /// This stub ignores the format and always delivers MONO8, while the real API sets the
        /// camera's pixel format.
        /// </summary>
        public CamApiStatus SetPixelFormat(CameraPixelFormat value) { return CamApiStatus.SUCCESS; }
        public CamApiStatus SetTriggerMode(bool on) { TriggerMode = on; return CamApiStatus.SUCCESS; }
        public CamApiStatus SetTriggerSequence(CameraTriggerSequence value) { return CamApiStatus.SUCCESS; }
        public CamApiStatus SetTriggerSource(CameraTriggerSource value) { TriggerSource = value; return CamApiStatus.SUCCESS; }
        public CamApiStatus SetLineInverterAll(int value) { return CamApiStatus.SUCCESS; }
        public CamApiStatus SetLineSource(CameraLineSelector line, CameraLineSource source) { return CamApiStatus.SUCCESS; }
        public CamApiStatus SetAcquisitionFrameRateControl(CameraAcqFrameRateCtrl value) { return CamApiStatus.SUCCESS; }

        /// <summary>Takes one frame when the stream runs in software trigger mode.</summary>
        public CamApiStatus ExecuteSoftwareTrigger()
        {
            Action t = SoftwareTrigger;
            if (t != null)
            {
                ThreadPool.QueueUserWorkItem(state => t());
            }
            return CamApiStatus.SUCCESS;
        }
    }

    public class CameraImageInfo
    {
        public IntPtr BufferPointer;
        public CameraPixelFormat PixelFormat;
        public int Size;
        public int SizeX;
        public int SizeY;
        public CamApiStatus Status;
    }

    public class ImageAcquiredEventArgs : EventArgs
    {
    }

    public class ImageErrorReceivedEventArgs : EventArgs
    {
        public CamApiStatus ErrorStatus;
    }

    public class BufferBusyReceivedEventArgs : EventArgs
    {
        public int BufferIndex;
    }

    public delegate void ImageAcquiredEventHandler(CameraStream sender, ImageAcquiredEventArgs e);
    public delegate void ImageErrorReceivedEventHandler(CameraStream sender, ImageErrorReceivedEventArgs e);
    public delegate void BufferBusyReceivedEventHandler(CameraStream sender, BufferBusyReceivedEventArgs e);

    /// <summary>The image stream: one frame buffer (index 0) of SizeX x SizeY bytes.</summary>
    public class CameraStream
    {
        private readonly CameraDevice device;
        private readonly CameraInfo info;
        private IntPtr buffer = IntPtr.Zero;
        private volatile bool running = false;
        private Thread thread = null;
        private int current = -1;

        internal CameraStream(CameraDevice camera_device, CameraInfo camera_info)
        {
            device = camera_device;
            info = camera_info;
        }

        public event ImageAcquiredEventHandler ImageAcquired;
        public event ImageErrorReceivedEventHandler ImageErrorReceived;
        public event BufferBusyReceivedEventHandler BufferBusyReceived;

        public CamApiStatus Open(ref int stream)
        {
            if (buffer == IntPtr.Zero)
            {
                int size = info.SizeX * info.SizeY;
                buffer = Marshal.AllocHGlobal(size);
                // This stub draws the frame once, when the buffer is allocated, so every frame
                // repeats the same picture until Close frees the buffer; a real camera fills the
                // buffer with a new image for each frame.
                Marshal.Copy(Oblelor.Stubs.StandInCamera.Frame(info.SizeX, info.SizeY), 0, buffer, size);
            }
            stream = 0;
            return CamApiStatus.SUCCESS;
        }

        public CamApiStatus Close()
        {
            Stop();
            if (buffer != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(buffer);
                buffer = IntPtr.Zero;
            }
            return CamApiStatus.SUCCESS;
        }

        public CamApiStatus Start()
        {
            if (buffer == IntPtr.Zero)
            {
                return CamApiStatus.ERR_NOT_INITIALIZED;
            }
            Stop();
            running = true;
            device.camControl.SoftwareTrigger += frame;
            thread = new Thread(() =>
            {
                while (running)
                {
                    Thread.Sleep(50);
                    if (running && (!device.camControl.TriggerMode || device.camControl.TriggerSource == CameraTriggerSource.LINE0))
                    {
                        frame();
                    }
                }
            });
            thread.IsBackground = true;
            thread.Start();
            return CamApiStatus.SUCCESS;
        }

        public CamApiStatus Stop()
        {
            device.camControl.SoftwareTrigger -= frame;
            running = false;
            Thread t = thread;
            if (t != null && t != Thread.CurrentThread)
            {
                t.Join(1000);
            }
            thread = null;
            return CamApiStatus.SUCCESS;
        }

        public CamApiStatus GetCurrentBufferIndex(out int index)
        {
            index = current;
            return CamApiStatus.SUCCESS;
        }

        public CamApiStatus LockBuffer(int index, ref CameraImageInfo image)
        {
            if (index != 0 || buffer == IntPtr.Zero)
            {
                return CamApiStatus.ERR_INVALID_PARAMETER;
            }
            image = new CameraImageInfo { BufferPointer = buffer, PixelFormat = CameraPixelFormat.MONO8, Size = info.SizeX * info.SizeY, SizeX = info.SizeX, SizeY = info.SizeY, Status = CamApiStatus.SUCCESS };
            return CamApiStatus.SUCCESS;
        }

        public CamApiStatus UnlockBuffer(int index)
        {
            return CamApiStatus.SUCCESS;
        }

        /// <summary>Raises ImageAcquired for the frame in buffer 0 (on a worker thread, as a driver does).</summary>
        private void frame()
        {
            current = 0;
            ImageAcquiredEventHandler h = ImageAcquired;
            if (h != null)
            {
                h(this, new ImageAcquiredEventArgs());
            }
        }
    }
}
