// Stands in for the Basler pylon .NET API (Basler.Pylon): the camera search. One plain stand-in
// camera is attached; its model name and serial number are the OBLELOR_CAMERA setting
// (stubs/StandInCamera.cs), or a host or test sets them to the ones its configuration asks for.
using System.Collections.Generic;

namespace Basler.Pylon
{
    public interface ICameraInfo
    {
    }

    /// <summary>Identity and frame size of an attached stand-in camera.</summary>
    public class CameraInfo : ICameraInfo
    {
        public string SerialNumber = Oblelor.Stubs.StandInCamera.Identity(1, "0");
        public string ModelName = Oblelor.Stubs.StandInCamera.Identity(0, "acA2500-14gm");
        public string IpAddress = "127.0.0.1";
        public long Width = 2592;
        public long Height = 1944;

        public override string ToString()
        {
            return ModelName + " (" + SerialNumber + ")";
        }
    }

    /// <summary>ToString() gives the names the capture classes compare with ("Ok", "Opened").</summary>
    public enum DeviceAccessibilityInfo
    {
        Ok, Opened,
    }

    public static class CameraFinder
    {
        /// <summary>The attached cameras; set them to what the configuration names (serial number = AcqParams.PortName).</summary>
        public static List<CameraInfo> Cameras = new List<CameraInfo> { new CameraInfo() };

        internal static readonly HashSet<ICameraInfo> OpenedCameras = new HashSet<ICameraInfo>();

        public static List<ICameraInfo> Enumerate()
        {
            return new List<ICameraInfo>(Cameras);
        }

        public static DeviceAccessibilityInfo GetDeviceAccessibilityInfo(ICameraInfo info)
        {
            lock (OpenedCameras)
            {
                return OpenedCameras.Contains(info) ? DeviceAccessibilityInfo.Opened : DeviceAccessibilityInfo.Ok;
            }
        }
    }
}
