// Stands in for the Basler pylon .NET API (Basler.Pylon): a camera, its parameters and its
// stream grabber. The stand-in keeps every parameter set and grabs frames of the Width x Height
// set (their pixels: GrabResult.cs): Start(n, ...) delivers n frames, Start(...) keeps delivering
// one frame every 50 ms until Stop (free run, or triggers taken to arrive at that pace).
using System;
using System.Threading;

namespace Basler.Pylon
{
    public enum GrabStrategy
    {
        OneByOne, LatestImages,
    }

    public enum GrabLoop
    {
        ProvidedByStreamGrabber,
    }

    public class Camera : IDisposable
    {
        private readonly CameraInfo info;

        public Camera(ICameraInfo camera_info)
        {
            info = (CameraInfo)camera_info;
            Parameters = new ParameterCollection();
            Parameters.Init(PLCamera.DeviceSerialNumber, info.SerialNumber);
            Parameters.Init(PLCamera.DeviceModelName, info.ModelName);
            Parameters.Init(PLCamera.Width, info.Width);
            Parameters.Init(PLCamera.Height, info.Height);
            Parameters.Init(PLCamera.LastError, "NoError");
            Parameters.Init(PLCameraInstance.MaxNumBuffer, 10L);
            Parameters.Init(PLCameraInstance.MaxNumGrabResults, 10L);
            StreamGrabber = new StreamGrabber(Parameters);
        }

        public ParameterCollection Parameters { get; private set; }

        public StreamGrabber StreamGrabber { get; private set; }

        /// <summary>
        /// Open only records the camera as opened, so CameraFinder.GetDeviceAccessibilityInfo
        /// reports Opened for it; no device connection is made, unlike pylon's Open.
        /// </summary>
        public void Open()
        {
            lock (CameraFinder.OpenedCameras)
            {
                CameraFinder.OpenedCameras.Add(info);
            }
        }

        public void Close()
        {
            StreamGrabber.Stop();
            lock (CameraFinder.OpenedCameras)
            {
                CameraFinder.OpenedCameras.Remove(info);
            }
        }

        public void Dispose()
        {
            Close();
        }

        public override string ToString()
        {
            return info.ToString();
        }
    }

    public class StreamGrabber
    {
        private readonly ParameterCollection parameters;
        private Thread thread = null;
        private volatile bool running = false;
        private long blockId = 0;

        internal StreamGrabber(ParameterCollection camera_parameters)
        {
            parameters = camera_parameters;
        }

        public event EventHandler<ImageGrabbedEventArgs> ImageGrabbed;

        /// <summary>Grabs count frames.</summary>
        public void Start(long count, GrabStrategy strategy, GrabLoop loop)
        {
            // The strategy and loop arguments are ignored, and every frame is raised in order on
            // the grabber's own thread; in pylon, LatestImages keeps only the newest results when
            // the handler falls behind.
            start(count);
        }

        /// <summary>Grabs until Stop.</summary>
        public void Start(GrabStrategy strategy, GrabLoop loop)
        {
            start(long.MaxValue);
        }

        public void Stop()
        {
            running = false;
            Thread t = thread;
            if (t != null && t != Thread.CurrentThread)
            {
                t.Join(1000);
            }
            thread = null;
        }

        private void start(long count)
        {
            Stop();
            running = true;
            thread = new Thread(() =>
            {
                for (long i = 0; i < count && running; i++)
                {
                    if (i > 0)
                    {
                        Thread.Sleep(50);
                    }
                    GrabResult r = new GrabResult((int)parameters[PLCamera.Width].GetValue(), (int)parameters[PLCamera.Height].GetValue(), ++blockId);
                    EventHandler<ImageGrabbedEventArgs> h = ImageGrabbed;
                    if (h != null && running)
                    {
                        h(this, new ImageGrabbedEventArgs(r));
                    }
                }
                running = false;
            });
            thread.IsBackground = true;
            thread.Start();
        }
    }
}
