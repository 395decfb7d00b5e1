/*
 * Builds inputs for the vision tests: a throwaway temp folder, light grey 24-bit bitmaps with dark
 * disks drawn on them, a VisionPro 8-bit grey copy of such a bitmap, PNG saving, and a one-channel
 * config file that points at an image. Picture and Disk produce the bitmap, and SavePng or Grey
 * then consume and dispose it, so the bitmap cannot be used after either call.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Cognex.VisionPro;

namespace Oblelor.Tests.VisionControls
{
    /// <summary>Test inputs: a temp folder and grey images with dark marks on a light ground.</summary>
    internal sealed class TempDir : IDisposable
    {
        /// <summary>
        /// Each instance gets its own folder under the system temp path, named from a GUID without
        /// dashes.
        /// </summary>
        public readonly string Path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "p004_" + Guid.NewGuid().ToString("N"));
        public TempDir() { Directory.CreateDirectory(Path); }
        public string File(string name) { return System.IO.Path.Combine(Path, name); }
        /// <summary>
        /// Deletion is recursive; an IOException is swallowed so teardown does not fail the test,
        /// while other exceptions still propagate.
        /// </summary>
        public void Dispose() { try { Directory.Delete(Path, true); } catch (IOException) { } }
    }

    internal static class TestImages
    {
        /// <summary>A light w x h picture; draw puts dark marks on it.</summary>
        public static Bitmap Picture(int w, int h, Action<Graphics> draw)
        {
            Bitmap bmp = new Bitmap(w, h, PixelFormat.Format24bppRgb);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                // The ground is grey 200 and Disk fills with 40, so the marks are much darker than
                // the background.
                g.Clear(Color.FromArgb(200, 200, 200));
                if (draw != null) draw(g);
            }
            return bmp;
        }

        public static void Disk(Graphics g, double cx, double cy, double r)
        {
            using (Brush b = new SolidBrush(Color.FromArgb(40, 40, 40)))
                g.FillEllipse(b, (float)(cx - r), (float)(cy - r), (float)(2 * r), (float)(2 * r));
        }

        public static string SavePng(Bitmap bmp, string path)
        {
            // The using disposes the bitmap right after saving.
            using (bmp) bmp.Save(path, ImageFormat.Png);
            return path;
        }

        /// <summary>The picture as a grey VisionPro image.</summary>
        public static CogImage8Grey Grey(Bitmap bmp)
        {
            using (bmp)
            {
                CogImage8Grey img = new CogImage8Grey(bmp.Width, bmp.Height);
                using (ICogImage8PixelMemory mem = img.Get8GreyPixelMemory(CogImageDataModeConstants.Write, 0, 0, bmp.Width, bmp.Height))
                {
                    byte[] row = new byte[bmp.Width];
                    for (int y = 0; y < bmp.Height; y++)
                    {
                        // Only the green channel is read, which equals the grey level because
                        // every colour drawn here has equal R, G and B.
                        for (int x = 0; x < bmp.Width; x++) row[x] = bmp.GetPixel(x, y).G;
                        // Each row is written at Scan0 plus y times Stride, because rows in pixel
                        // memory can be padded beyond Width bytes.
                        System.Runtime.InteropServices.Marshal.Copy(row, 0, mem.Scan0 + y * mem.Stride, bmp.Width);
                    }
                }
                return img;
            }
        }

        /// <summary>A one-channel measure config that plays the image file (acquisition FILE).</summary>
        public static string FileConfig(string path, string image, int w, int h, double resolution)
        {
            // Resolution is written with the invariant culture, so 0.5 becomes "0.5" under any
            // locale; the same three points appear in both the uncalibrated and calibrated lists.
            System.IO.File.WriteAllLines(path, new[]
            {
                "ChannelCount = 1",
                "Resolution = " + resolution.ToString(System.Globalization.CultureInfo.InvariantCulture),
                "InputSelect = 0, FILE",
                "ImageFile = 0, " + image,
                "ImageSize = 0, " + w + ", " + h,
                "InputCopyRegion = 0, 0, 0, " + w + ", " + h,
                "UncalibratedPoint = 0, 0, 0", "UncalibratedPoint = 0, 100, 0", "UncalibratedPoint = 0, 0, 100",
                "RawCalibratedPoint = 0, 0, 0", "RawCalibratedPoint = 0, 100, 0", "RawCalibratedPoint = 0, 0, 100",
            });
            return path;
        }
    }
}
