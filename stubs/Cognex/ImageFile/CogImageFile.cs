// Stands in for Cognex VisionPro (Cognex.VisionPro.ImageFile): reads and writes image files through System.Drawing
// (.bmp, .png, .jpg, .tif, .gif), and .idb as this stand-in's own container of frames:
// "CIDB" + int32 frame count, then per frame int32 planes (1 grey, 3 colour), int32 width, int32 height, the pixels
// plane after plane, row by row.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace Cognex.VisionPro.ImageFile
{
    public enum CogImageFileModeConstants { Read, Write }

    /// <summary>An image file opened for reading (its frames) or writing (the appended images, written on Close).</summary>
    public class CogImageFile
    {
        private readonly List<ICogImage> frames = new List<ICogImage>();
        private string path;
        private CogImageFileModeConstants mode;
        private bool open;

        /// <summary>Format forced by the typed subclasses; null takes it from the file name.</summary>
        protected virtual ImageFormat ForcedFormat { get { return null; } }

        public int Count { get { return frames.Count; } }

        /// <summary>Counts the Open calls, so a tool can start again from the first frame of a newly opened file.</summary>
        internal int OpenCount { get; private set; }

        public ICogImage this[int index] { get { return frames[index]; } }

        public void Open(string filename, CogImageFileModeConstants mode)
        {
            Close();
            frames.Clear();
            path = filename;
            this.mode = mode;
            OpenCount++;
            if (mode == CogImageFileModeConstants.Read)
            {
                if (isIdb(filename)) frames.AddRange(readIdb(filename));
                else frames.Add(readPicture(filename));
            }
            open = true;
        }

        public void Append(ICogImage image)
        {
            if (!open || mode != CogImageFileModeConstants.Write) throw new InvalidOperationException("image file is not open for writing");
            if (image == null) throw new ArgumentNullException("image");
            frames.Add(image);
        }

        public void Close()
        {
            if (!open) return;
            open = false;
            if (mode != CogImageFileModeConstants.Write || frames.Count == 0) return;
            if (ForcedFormat == null && isIdb(path)) writeIdb(path, frames);
            else writePicture(path, frames[frames.Count - 1], ForcedFormat ?? formatOf(path));
        }

        private static bool isIdb(string p) { return string.Equals(Path.GetExtension(p), ".idb", StringComparison.OrdinalIgnoreCase); }

        private static ImageFormat formatOf(string p)
        {
            switch (Path.GetExtension(p).ToLowerInvariant())
            {
                case ".png": return ImageFormat.Png;
                case ".jpg": case ".jpeg": return ImageFormat.Jpeg;
                case ".tif": case ".tiff": return ImageFormat.Tiff;
                case ".gif": return ImageFormat.Gif;
                default: return ImageFormat.Bmp;
            }
        }

        private static ICogImage readPicture(string p)
        {
            using (var fs = new FileStream(p, FileMode.Open, FileAccess.Read))
            using (var loaded = new Bitmap(fs))
            using (var bmp = new Bitmap(loaded))
            {
                bool grey = (loaded.PixelFormat & PixelFormat.Indexed) != 0 || loaded.PixelFormat == PixelFormat.Format16bppGrayScale;
                var colour = new CogImage24PlanarColor(bmp);
                if (!grey)
                {
                    // a colour file whose pixels are all grey is read as a grey image
                    grey = true;
                    for (int i = 0; i < colour.Planes[0].Length && grey; i++)
                        grey = colour.Planes[0][i] == colour.Planes[1][i] && colour.Planes[1][i] == colour.Planes[2][i];
                }
                return grey ? (ICogImage)colour.GetPlane(CogImagePlaneConstants.PlaneGreen) : colour;
            }
        }

        private static void writePicture(string p, ICogImage image, ImageFormat format)
        {
            Bitmap bmp;
            if (image is CogImage8Grey) bmp = ((CogImage8Grey)image).ToBitmap();
            else if (image is CogImage24PlanarColor) bmp = ((CogImage24PlanarColor)image).ToBitmap();
            else throw new ArgumentException("unsupported image type " + image.GetType().Name);
            using (bmp)
            using (var fs = new FileStream(p, FileMode.Create, FileAccess.Write))
                bmp.Save(fs, format);
        }

        private static List<ICogImage> readIdb(string p)
        {
            var list = new List<ICogImage>();
            using (var r = new BinaryReader(new FileStream(p, FileMode.Open, FileAccess.Read)))
            {
                if (new string(r.ReadChars(4)) != "CIDB") throw new InvalidDataException("not an image database: " + p);
                int n = r.ReadInt32();
                for (int k = 0; k < n; k++)
                {
                    int planes = r.ReadInt32(), w = r.ReadInt32(), h = r.ReadInt32();
                    if (planes == 1)
                    {
                        var g = new CogImage8Grey(w, h);
                        readExactly(r, g.Data);
                        list.Add(g);
                    }
                    else
                    {
                        var c = new CogImage24PlanarColor(w, h);
                        for (int i = 0; i < 3; i++) readExactly(r, c.Planes[i]);
                        list.Add(c);
                    }
                }
            }
            return list;
        }

        private static void readExactly(BinaryReader r, byte[] buffer)
        {
            int got = r.Read(buffer, 0, buffer.Length);
            if (got != buffer.Length) throw new InvalidDataException("image database is cut short");
        }

        private static void writeIdb(string p, List<ICogImage> images)
        {
            using (var w = new BinaryWriter(new FileStream(p, FileMode.Create, FileAccess.Write)))
            {
                w.Write("CIDB".ToCharArray());
                w.Write(images.Count);
                foreach (var image in images)
                {
                    var g = image as CogImage8Grey;
                    var c = image as CogImage24PlanarColor;
                    if (g != null) { w.Write(1); w.Write(g.Width); w.Write(g.Height); w.Write(g.Data); }
                    else if (c != null) { w.Write(3); w.Write(c.Width); w.Write(c.Height); for (int i = 0; i < 3; i++) w.Write(c.Planes[i]); }
                    else throw new ArgumentException("unsupported image type " + image.GetType().Name);
                }
            }
        }
    }

    public class CogImageFileBMP : CogImageFile
    {
        protected override ImageFormat ForcedFormat { get { return ImageFormat.Bmp; } }
    }

    public class CogImageFileJPEG : CogImageFile
    {
        protected override ImageFormat ForcedFormat { get { return ImageFormat.Jpeg; } }
    }

    public class CogImageFilePNG : CogImageFile
    {
        protected override ImageFormat ForcedFormat { get { return ImageFormat.Png; } }
    }

    /// <summary>Each Run gives the next frame of the opened file as OutputImage (from the first again after the last).</summary>
    public class CogImageFileTool : CogToolBase
    {
        private int next;
        private int openCount;

        public CogImageFile Operator { get; } = new CogImageFile();

        public ICogImage OutputImage { get; private set; }

        protected override void InternalRun()
        {
            if (Operator.Count == 0) throw new InvalidOperationException("no image file is open");
            if (next >= Operator.Count || openCount != Operator.OpenCount) next = 0;
            openCount = Operator.OpenCount;
            // a copy, so the caller may change it without changing the file's frame
            ICogImage frame = Operator[next++];
            var grey = frame as CogImage8Grey;
            OutputImage = grey != null ? new CogImage8Grey(grey) : (ICogImage)((CogImage24PlanarColor)frame).GetPlanesCopy();
        }
    }
}
