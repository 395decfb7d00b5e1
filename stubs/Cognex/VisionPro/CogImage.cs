// Stands in for Cognex VisionPro (Cognex.VisionPro, images): an 8-bit grey image that holds its own pixels,
// a 24-bit planar colour image, their pixel-memory access and the coordinate spaces of an image.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Cognex.VisionPro
{
    public enum CogImageDataModeConstants { Read, ReadWrite, Write }

    public enum CogImagePlaneConstants { AllPlanes, PlaneRed, PlaneGreen, PlaneBlue }

    public interface ICogImage
    {
        int Width { get; }
        int Height { get; }
        void Allocate(int width, int height);
        /// <summary>Maps root space ("@") to pixel space ("#").</summary>
        ICogTransform2D PixelFromRootTransform { get; set; }
        string SelectedSpaceName { get; set; }
        ICogTransform2D GetTransform(string outputSpaceName, string inputSpaceName);
    }

    public interface ICogImage8PixelMemory : IDisposable
    {
        IntPtr Scan0 { get; }
        int Width { get; }
        int Height { get; }
        int Stride { get; }
    }

    public interface ICogImage8GreyData
    {
        ICogImage8PixelMemory Get8GreyPixelMemory(CogImageDataModeConstants mode, int x, int y, int width, int height);
    }

    public interface ICogImage24PlanarColorData
    {
        void Get24PlanarColorPixelMemory(CogImageDataModeConstants mode, int x, int y, int width, int height,
            out ICogImage8PixelMemory plane0, out ICogImage8PixelMemory plane1, out ICogImage8PixelMemory plane2);
    }

    /// <summary>
    /// Keeps a pixel array pinned while its image lives, so a pointer from Get8GreyPixelMemory stays valid even when
    /// the caller never disposes the memory object; the pin is released when the image is collected.
    /// </summary>
    internal sealed class CogPixelPin
    {
        private GCHandle handle;

        internal CogPixelPin(byte[] data)
        {
            Data = data;
            handle = GCHandle.Alloc(data, GCHandleType.Pinned);
        }

        internal byte[] Data { get; }
        internal IntPtr Address { get { return handle.AddrOfPinnedObject(); } }

        ~CogPixelPin()
        {
            if (handle.IsAllocated) handle.Free();
        }

        internal static IntPtr Get(ref CogPixelPin pin, byte[] data)
        {
            if (pin == null || pin.Data != data) pin = new CogPixelPin(data);
            return pin.Address;
        }
    }

    internal sealed class CogPixelMemory : ICogImage8PixelMemory
    {
        private readonly object owner;  // keeps the image (and so its pin) alive while this is used

        internal CogPixelMemory(object owner, IntPtr scan0, int width, int height, int stride)
        {
            this.owner = owner;
            Scan0 = scan0;
            Width = width;
            Height = height;
            Stride = stride;
        }

        public IntPtr Scan0 { get; }
        public int Width { get; }
        public int Height { get; }
        public int Stride { get; }

        /// <summary>
        /// Does nothing in this stub. The pinned array stays pinned until the image is collected,
        /// so Scan0 still works after Dispose here, unlike VisionPro, where pixel memory must not
        /// be used once it is disposed.
        /// </summary>
        public void Dispose() { }
    }

    /// <summary>Common part of the images: size and coordinate spaces.</summary>
    [Serializable]
    public abstract class CogImageBase : ICogImage
    {
        /// <summary>Hands each row of the bitmap to takeRow as 32-bit BGRA bytes.</summary>
        internal static void ReadBgraRows(System.Drawing.Bitmap bitmap, Action<int, byte[]> takeRow)
        {
            var bd = bitmap.LockBits(new System.Drawing.Rectangle(0, 0, bitmap.Width, bitmap.Height),
                System.Drawing.Imaging.ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            try
            {
                var row = new byte[bitmap.Width * 4];
                for (int y = 0; y < bitmap.Height; y++)
                {
                    Marshal.Copy(bd.Scan0 + y * bd.Stride, row, 0, row.Length);
                    takeRow(y, row);
                }
            }
            finally { bitmap.UnlockBits(bd); }
        }

        /// <summary>A 24-bit bitmap of the image's size whose rows fillRow writes as BGR bytes (for display and files).</summary>
        internal System.Drawing.Bitmap WriteBgrRows(Action<int, byte[]> fillRow)
        {
            var bmp = new System.Drawing.Bitmap(Math.Max(Width, 1), Math.Max(Height, 1), System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            if (Width == 0 || Height == 0) return bmp;
            var bd = bmp.LockBits(new System.Drawing.Rectangle(0, 0, Width, Height),
                System.Drawing.Imaging.ImageLockMode.WriteOnly, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            try
            {
                var row = new byte[bd.Stride];
                for (int y = 0; y < Height; y++)
                {
                    fillRow(y, row);
                    Marshal.Copy(row, 0, bd.Scan0 + y * bd.Stride, bd.Stride);
                }
            }
            finally { bmp.UnlockBits(bd); }
            return bmp;
        }

        private ICogTransform2D pixelFromRoot = new CogTransform2DLinear();
        // named spaces below root: name -> transform that maps root to that space
        internal Dictionary<string, CogTransform2DLinear> Spaces = new Dictionary<string, CogTransform2DLinear>();

        public int Width { get; protected set; }
        public int Height { get; protected set; }
        public abstract void Allocate(int width, int height);

        public ICogTransform2D PixelFromRootTransform
        {
            get { return pixelFromRoot; }
            set { pixelFromRoot = value ?? new CogTransform2DLinear(); }
        }

        public string SelectedSpaceName { get; set; } = "@";

        /// <summary>Adds (or replaces) a space that is reached from root by spaceFromRoot, and selects it.</summary>
        internal void SetSpace(string name, CogTransform2DLinear spaceFromRoot, bool select)
        {
            Spaces[name] = spaceFromRoot;
            if (select) SelectedSpaceName = name;
        }

        // transform that maps root space to the named space
        private CogTransform2DLinear spaceFromRoot(string name)
        {
            if (name == null || name == ".") name = SelectedSpaceName ?? "@";
            if (name == ".") name = "@";
            if (name == "@" || name == "*") return new CogTransform2DLinear();
            if (name == "#") return CogTransform2DLinear.From(pixelFromRoot);
            CogTransform2DLinear t;
            if (Spaces.TryGetValue(name, out t)) return t;
            if (name.StartsWith("@\\") && Spaces.TryGetValue(name.Substring(2), out t)) return t;
            throw new ArgumentException("no space named " + name);
        }

        public ICogTransform2D GetTransform(string outputSpaceName, string inputSpaceName)
        {
            CogTransform2DLinear outFromRoot = spaceFromRoot(outputSpaceName);
            CogTransform2DLinear inFromRoot = spaceFromRoot(inputSpaceName);
            return outFromRoot.Compose(inFromRoot.Invert());
        }

        protected void copySpacesTo(CogImageBase other)
        {
            other.pixelFromRoot = CogTransform2DLinear.From(pixelFromRoot).Clone();
            other.SelectedSpaceName = SelectedSpaceName;
            other.Spaces = new Dictionary<string, CogTransform2DLinear>();
            foreach (var kv in Spaces) other.Spaces[kv.Key] = kv.Value.Clone();
        }
    }

    /// <summary>8-bit grey image; pixels are held row by row, stride equal to width.</summary>
    [Serializable]
    public class CogImage8Grey : CogImageBase, ICogImage8GreyData
    {
        internal byte[] Data = new byte[0];
        [NonSerialized] private CogPixelPin pin;

        public CogImage8Grey() { }

        public CogImage8Grey(int width, int height)
        {
            Allocate(width, height);
        }

        public CogImage8Grey(CogImage8Grey source)
        {
            Width = source.Width;
            Height = source.Height;
            Data = (byte[])source.Data.Clone();
            source.copySpacesTo(this);
        }

        /// <summary>Builds a grey image from a bitmap (luminance of colour bitmaps).</summary>
        public CogImage8Grey(System.Drawing.Bitmap bitmap)
        {
            Allocate(bitmap.Width, bitmap.Height);
            ReadBgraRows(bitmap, (y, row) =>
            {
                for (int x = 0; x < Width; x++)
                    Data[y * Width + x] = (byte)((row[x * 4] * 29 + row[x * 4 + 1] * 150 + row[x * 4 + 2] * 77 + 128) >> 8);
            });
        }

        public override void Allocate(int width, int height)
        {
            if (width < 0 || height < 0) throw new ArgumentException("bad image size");
            Width = width;
            Height = height;
            Data = new byte[width * height];
        }

        /// <summary>
        /// The mode argument is ignored in this stub. The pointer always addresses the image's own
        /// pinned array, so writes change the image at once and reads see the current pixels,
        /// whatever mode is asked for. VisionPro takes the mode into account when it grants the
        /// memory.
        /// </summary>
        public ICogImage8PixelMemory Get8GreyPixelMemory(CogImageDataModeConstants mode, int x, int y, int width, int height)
        {
            if (x < 0 || y < 0 || width < 0 || height < 0 || x + width > Width || y + height > Height)
                throw new ArgumentException("pixel memory region is outside the image");
            return new CogPixelMemory(this, CogPixelPin.Get(ref pin, Data) + (y * Width + x), width, height, Width);
        }

        public byte GetPixel(int x, int y) { return Data[y * Width + x]; }

        public void SetPixel(int x, int y, byte value) { Data[y * Width + x] = value; }


        /// <summary>A grey bitmap of the pixels (for display and files).</summary>
        public System.Drawing.Bitmap ToBitmap()
        {
            return WriteBgrRows((y, row) =>
            {
                for (int x = 0; x < Width; x++)
                {
                    byte v = Data[y * Width + x];
                    row[x * 3] = v; row[x * 3 + 1] = v; row[x * 3 + 2] = v;
                }
            });
        }
    }

    /// <summary>24-bit colour image held as three planes (red, green, blue).</summary>
    [Serializable]
    public class CogImage24PlanarColor : CogImageBase, ICogImage24PlanarColorData
    {
        internal byte[][] Planes = { new byte[0], new byte[0], new byte[0] };
        [NonSerialized] private CogPixelPin[] pins = new CogPixelPin[3];

        public CogImage24PlanarColor() { }

        public CogImage24PlanarColor(int width, int height) { Allocate(width, height); }

        public CogImage24PlanarColor(System.Drawing.Bitmap bitmap)
        {
            Allocate(bitmap.Width, bitmap.Height);
            ReadBgraRows(bitmap, (y, row) =>
            {
                for (int x = 0; x < Width; x++)
                {
                    Planes[0][y * Width + x] = row[x * 4 + 2];
                    Planes[1][y * Width + x] = row[x * 4 + 1];
                    Planes[2][y * Width + x] = row[x * 4];
                }
            });
        }

        public override void Allocate(int width, int height)
        {
            Width = width;
            Height = height;
            Planes = new[] { new byte[width * height], new byte[width * height], new byte[width * height] };
        }

        /// <summary>One plane as a grey image; AllPlanes gives the luminance of the three.</summary>
        public CogImage8Grey GetPlane(CogImagePlaneConstants plane)
        {
            var img = new CogImage8Grey(Width, Height);
            copySpacesTo(img);
            switch (plane)
            {
                case CogImagePlaneConstants.PlaneRed: Array.Copy(Planes[0], img.Data, img.Data.Length); break;
                case CogImagePlaneConstants.PlaneGreen: Array.Copy(Planes[1], img.Data, img.Data.Length); break;
                case CogImagePlaneConstants.PlaneBlue: Array.Copy(Planes[2], img.Data, img.Data.Length); break;
                default:
                    for (int i = 0; i < img.Data.Length; i++)
                        img.Data[i] = (byte)((Planes[0][i] * 77 + Planes[1][i] * 150 + Planes[2][i] * 29 + 128) >> 8);
                    break;
            }
            return img;
        }

        internal CogImage24PlanarColor GetPlanesCopy()
        {
            var c = new CogImage24PlanarColor(Width, Height);
            for (int p = 0; p < 3; p++) Array.Copy(Planes[p], c.Planes[p], Planes[p].Length);
            copySpacesTo(c);
            return c;
        }

        /// <summary>
        /// As in the grey image, this stub ignores mode. Each plane's pointer addresses that
        /// plane's own array directly, so writes through any of the three change the image
        /// immediately.
        /// </summary>
        public void Get24PlanarColorPixelMemory(CogImageDataModeConstants mode, int x, int y, int width, int height,
            out ICogImage8PixelMemory plane0, out ICogImage8PixelMemory plane1, out ICogImage8PixelMemory plane2)
        {
            if (x < 0 || y < 0 || x + width > Width || y + height > Height)
                throw new ArgumentException("pixel memory region is outside the image");
            if (pins == null) pins = new CogPixelPin[3];
            int offset = y * Width + x;
            plane0 = new CogPixelMemory(this, CogPixelPin.Get(ref pins[0], Planes[0]) + offset, width, height, Width);
            plane1 = new CogPixelMemory(this, CogPixelPin.Get(ref pins[1], Planes[1]) + offset, width, height, Width);
            plane2 = new CogPixelMemory(this, CogPixelPin.Get(ref pins[2], Planes[2]) + offset, width, height, Width);
        }


        public System.Drawing.Bitmap ToBitmap()
        {
            return WriteBgrRows((y, row) =>
            {
                for (int x = 0; x < Width; x++)
                {
                    int i = y * Width + x;
                    row[x * 3] = Planes[2][i]; row[x * 3 + 1] = Planes[1][i]; row[x * 3 + 2] = Planes[0][i];
                }
            });
        }
    }
}
