// Stands in for what the cameras see, for the Cognex, Basler and Teli camera stand-ins: the settings (environment
// variables) that give their one default camera its identity and name the picture that every camera delivers.
//   OBLELOR_CAMERA          "name, port name" of the default camera: the model (Basler, Teli) or frame grabber
//                           (Cognex) name, then the serial number (Basler, Teli) or IP address (Cognex)
//   OBLELOR_CAMERA_PICTURE  a picture file (.png, .bmp, .jpg, .tif or .idb) whose grey pixels fill each frame from
//                           its top-left corner; the rest of a larger frame, and every frame when no picture is
//                           named or the file is missing, is blank
using System;
using System.IO;
using Cognex.VisionPro;
using Cognex.VisionPro.ImageFile;

namespace Oblelor.Stubs
{
    internal static class StandInCamera
    {
        private static readonly object pictureLock = new object();
        private static string pictureKey;
        private static CogImage8Grey picture;

        /// <summary>Part 0 (name) or 1 (port name) of OBLELOR_CAMERA; fallback when that part is not set.</summary>
        internal static string Identity(int part, string fallback)
        {
            string[] parts = (Environment.GetEnvironmentVariable("OBLELOR_CAMERA") ?? "").Split(',');
            return part < parts.Length && parts[part].Trim().Length > 0 ? parts[part].Trim() : fallback;
        }

        /// <summary>The pixels of a width x height frame, row by row.</summary>
        internal static byte[] Frame(int width, int height)
        {
            byte[] frame = new byte[width * height];
            string path = Environment.GetEnvironmentVariable("OBLELOR_CAMERA_PICTURE");
            if (string.IsNullOrEmpty(path) || !File.Exists(path)) return frame;
            CogImage8Grey p;
            lock (pictureLock)
            {
                string key = path + "|" + File.GetLastWriteTimeUtc(path).Ticks;
                if (key != pictureKey)
                {
                    CogImageFile file = new CogImageFile();
                    file.Open(path, CogImageFileModeConstants.Read);
                    picture = CogPixels.Grey(file[0]);
                    file.Close();
                    pictureKey = key;
                }
                p = picture;
            }
            for (int y = 0; y < Math.Min(height, p.Height); y++)
                Array.Copy(p.Data, y * p.Width, frame, y * width, Math.Min(width, p.Width));
            return frame;
        }
    }
}
