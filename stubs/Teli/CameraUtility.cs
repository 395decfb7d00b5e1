// Stands in for the Teli camera API for .NET (Teli.TeliCamAPI.NET.Utility): memory copy and LUT helpers.
using System;

namespace Teli.TeliCamAPI.NET.Utility
{
    public static class CameraUtility
    {
        /// <summary>The stand-in converts no pixel format, so it needs no look-up table.</summary>
        public static CamApiStatus PrepareLUT()
        {
            return CamApiStatus.SUCCESS;
        }

        public static unsafe void CopyMemoryT(IntPtr destination, IntPtr source, int size)
        {
            Buffer.MemoryCopy((void*)source, (void*)destination, size, size);
        }
    }
}
