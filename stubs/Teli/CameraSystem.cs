// Stands in for the Teli camera API for .NET (Teli.TeliCamAPI.NET): the camera system and the
// camera information. One plain stand-in USB3 Vision camera is attached; its model name and serial
// number are the OBLELOR_CAMERA setting (stubs/StandInCamera.cs), or a host or test sets its
// identity to the one its configuration asks for (CameraSystem.Cameras) and its frame size.
using System.Collections.Generic;

namespace Teli.TeliCamAPI.NET
{
    public enum CamApiStatus
    {
        SUCCESS, ERR_ALREADY_INITIALIZED, ERR_NOT_INITIALIZED, ERR_INVALID_PARAMETER, INTERNAL_ERROR_ALREADY_IN_USE,
    }

    public enum CameraType
    {
        U3V, GEV,
    }

    public class CamDriverInfo
    {
        public string DllVersion = "0.0.0.0";
        public string DriverVersion = "0.0.0.0";
    }

    public class CamSystemInfo
    {
        public string APIDllVersion = "0.0.0.0";
        public string APIDNetDllVersion = "0.0.0.0";
        public CamDriverInfo u3vInfo = new CamDriverInfo();
        public CamDriverInfo gevInfo = new CamDriverInfo();
    }

    public class U3vCamInfo
    {
        public string FamilyName = string.Empty;
        public string DeviceVersion = string.Empty;
        public string ManufacturerInfo = string.Empty;
        public int AdapterVendorID = 0;
        public int AdapterDeviceID = 0;
        public int AdapterDfltMaxPacketSize = 0;
    }

    /// <summary>Identity of an attached camera, with the frame size of the stand-in (SizeX x SizeY, MONO8).</summary>
    public class CameraInfo
    {
        public CameraType CamType = CameraType.U3V;
        public string Manufacturer = "Stand-in";
        public string ModelName = Oblelor.Stubs.StandInCamera.Identity(0, "Stand-in");
        public string SerialNumber = Oblelor.Stubs.StandInCamera.Identity(1, "0");
        public string UserDefinedName = string.Empty;
        public U3vCamInfo u3vCamInfo = new U3vCamInfo();
        public int SizeX = 640;
        public int SizeY = 480;
    }

    public class CameraSystem
    {
        /// <summary>The attached cameras; set them to what the configuration names (serial number = AcqParams.PortName).</summary>
        public static List<CameraInfo> Cameras = new List<CameraInfo> { new CameraInfo() };

        private bool initialized = false;

        public CamApiStatus Initialize()
        {
            if (initialized)
            {
                return CamApiStatus.ERR_ALREADY_INITIALIZED;
            }
            initialized = true;
            return CamApiStatus.SUCCESS;
        }

        public CamApiStatus Terminate()
        {
            initialized = false;
            return CamApiStatus.SUCCESS;
        }

        public CamApiStatus GetInformation(ref CamSystemInfo info)
        {
            info = new CamSystemInfo();
            return initialized ? CamApiStatus.SUCCESS : CamApiStatus.ERR_NOT_INITIALIZED;
        }

        public CamApiStatus GetNumOfCameras(ref int num)
        {
            num = initialized ? Cameras.Count : 0;
            return initialized ? CamApiStatus.SUCCESS : CamApiStatus.ERR_NOT_INITIALIZED;
        }

        public CamApiStatus GetCameraInformation(int index, ref CameraInfo info)
        {
            if (!initialized || index < 0 || Cameras.Count <= index)
            {
                return initialized ? CamApiStatus.ERR_INVALID_PARAMETER : CamApiStatus.ERR_NOT_INITIALIZED;
            }
            info = Cameras[index];
            return CamApiStatus.SUCCESS;
        }

        public CamApiStatus CreateDeviceObject(int index, ref CameraDevice device)
        {
            if (!initialized || index < 0 || Cameras.Count <= index)
            {
                return initialized ? CamApiStatus.ERR_INVALID_PARAMETER : CamApiStatus.ERR_NOT_INITIALIZED;
            }
            device = new CameraDevice(Cameras[index]);
            return CamApiStatus.SUCCESS;
        }
    }
}
