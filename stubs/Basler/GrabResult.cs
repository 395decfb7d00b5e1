// Stands in for the Basler pylon .NET API (Basler.Pylon): grab results and the pixel converter.
// A stand-in frame shows the picture the OBLELOR_CAMERA_PICTURE setting names (stubs/StandInCamera.cs).
using System;
using System.Runtime.InteropServices;

namespace Basler.Pylon
{
    public interface IGrabResult : IDisposable
    {
        bool GrabSucceeded { get; }
        bool IsValid { get; }
        int ErrorCode { get; }
        string ErrorDescription { get; }
        int Width { get; }
        int Height { get; }
        long BlockID { get; }
        IGrabResult Clone();
    }

    internal class GrabResult : IGrabResult
    {
        private bool disposed = false;

        internal GrabResult(int width, int height, long block_id)
        {
            Width = width;
            Height = height;
            BlockID = block_id;
        }

        public bool GrabSucceeded { get { return !disposed; } }
        public bool IsValid { get { return !disposed; } }
        public int ErrorCode { get { return 0; } }
        public string ErrorDescription { get { return disposed ? "Grab result is disposed" : string.Empty; } }
        public int Width { get; private set; }
        public int Height { get; private set; }
        public long BlockID { get; private set; }

        public IGrabResult Clone()
        {
            return new GrabResult(Width, Height, BlockID);
        }

        public void Dispose()
        {
            disposed = true;
        }
    }

    public class ImageGrabbedEventArgs : EventArgs
    {
        internal ImageGrabbedEventArgs(IGrabResult result)
        {
            GrabResult = result;
        }

        public IGrabResult GrabResult { get; private set; }

        /// <summary>A stand-in result holds no driver buffer, so there is nothing to give back.</summary>
        public void DisposeGrabResultIfClone()
        {
        }
    }

    public class PixelDataConverter
    {
        /// <summary>Writes the frame's 8-bit pixels (Width x Height bytes at most size) to buffer.</summary>
        public void Convert(IntPtr buffer, long size, IGrabResult result)
        {
            long n = Math.Min(size, (long)result.Width * result.Height);
            Marshal.Copy(Oblelor.Stubs.StandInCamera.Frame(result.Width, result.Height), 0, buffer, (int)n);
        }
    }
}
