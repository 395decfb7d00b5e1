// Stands in for Cognex VisionPro (Cognex.VisionPro tools in common): run status, last-run records, region modes,
// and a small base for the tool stand-ins (Run, RunStatus, Ran, Changed).
using System;
using System.Collections.Generic;

namespace Cognex.VisionPro
{
    public enum CogToolResultConstants { Accept, Warning, Reject, Error }

    public enum CogRegionModeConstants { PixelAlignedBoundingBox, PixelAlignedBoundingBoxAdjustMask }

    public interface ICogRunStatus
    {
        CogToolResultConstants Result { get; }
        string Message { get; }
    }

    [Serializable]
    public class CogRunStatus : ICogRunStatus
    {
        public CogRunStatus() : this(CogToolResultConstants.Accept, "", null, 0) { }

        public CogRunStatus(CogToolResultConstants result, string message, Exception exception, double processingTime)
        {
            Result = result; Message = message ?? ""; Exception = exception; ProcessingTime = processingTime;
        }

        public CogToolResultConstants Result { get; }
        public string Message { get; }
        public Exception Exception { get; }
        public double ProcessingTime { get; }
    }

    public interface ICogRecords
    {
        int Count { get; }
        ICogRecord this[int index] { get; }
    }

    public interface ICogRecord
    {
        object Content { get; }
        Type ContentType { get; }
        ICogRecords SubRecords { get; }
    }

    [Serializable]
    public class CogRecords : ICogRecords
    {
        private readonly List<ICogRecord> items = new List<ICogRecord>();
        public int Count { get { return items.Count; } }
        public ICogRecord this[int index] { get { return items[index]; } }
        public void Add(ICogRecord record) { items.Add(record); }
    }

    /// <summary>One node of a last-run record tree (an image, a graphic or a graphic collection).</summary>
    [Serializable]
    public class CogRecord : ICogRecord
    {
        private readonly CogRecords subRecords = new CogRecords();

        public CogRecord(string recordKey, Type contentType, object content)
        {
            RecordKey = recordKey; ContentType = contentType; Content = content;
        }

        public string RecordKey { get; }
        public object Content { get; }
        public Type ContentType { get; }
        public ICogRecords SubRecords { get { return subRecords; } }

        public CogRecord AddSubRecord(string key, Type type, object content)
        {
            var r = new CogRecord(key, type, content);
            subRecords.Add(r);
            return r;
        }

        /// <summary>Adds a graphic as a sub-record (ignored when null).</summary>
        internal void AddGraphic(string key, ICogGraphic graphic)
        {
            if (graphic != null) AddSubRecord(key, graphic.GetType(), graphic);
        }
    }

    /// <summary>Base of the tool stand-ins: Run() calls the tool's own work, records the status and raises Ran.</summary>
    [Serializable]
    public abstract class CogToolBase : IDisposable
    {
        [NonSerialized] private EventHandler ran;
        [NonSerialized] private EventHandler changed;

        public ICogRunStatus RunStatus { get; protected set; } = new CogRunStatus();

        public event EventHandler Ran { add { ran += value; } remove { ran -= value; } }
        public event EventHandler Changed { add { changed += value; } remove { changed -= value; } }

        public string Name { get; set; }

        /// <summary>Does the work; an exception becomes an Error status.</summary>
        protected abstract void InternalRun();

        public virtual void Run()
        {
            var sw = System.Diagnostics.Stopwatch.StartNew();
            try
            {
                InternalRun();
                RunStatus = new CogRunStatus(CogToolResultConstants.Accept, "", null, sw.Elapsed.TotalMilliseconds);
            }
            catch (Exception e)
            {
                RunStatus = new CogRunStatus(CogToolResultConstants.Error, e.Message, e, sw.Elapsed.TotalMilliseconds);
            }
            ran?.Invoke(this, EventArgs.Empty);
        }

        protected void OnChanged() { changed?.Invoke(this, EventArgs.Empty); }

        public virtual void Dispose() { }
    }

    /// <summary>Pixel access helpers shared by the tool stand-ins.</summary>
    internal static class CogPixels
    {
        internal static CogImage8Grey Grey(ICogImage image)
        {
            if (image == null) throw new ArgumentNullException("image", "InputImage is not set");
            var g = image as CogImage8Grey;
            if (g != null) return g;
            var c = image as CogImage24PlanarColor;
            if (c != null) return c.GetPlane(CogImagePlaneConstants.AllPlanes);
            throw new ArgumentException("unsupported image type " + image.GetType().Name);
        }

        /// <summary>
        /// The pixels of a region as a pixel-aligned box (clipped to the image) and a mask of the box pixels whose
        /// centres lie in the region. Pixel (i, j) covers [i, i+1) x [j, j+1) of pixel space. A null region is the
        /// whole image (mask null).
        /// </summary>
        internal static void RegionMask(ICogImage image, ICogRegion region, out int x0, out int y0, out int w, out int h, out bool[] mask)
        {
            mask = null;
            x0 = 0; y0 = 0; w = image.Width; h = image.Height;
            if (region == null) return;
            var r = region as CogRegionBase;
            if (r == null) throw new ArgumentException("unsupported region type " + region.GetType().Name);
            var pixFromReg = CogTransform2DLinear.From(image.GetTransform("#", r.SelectedSpaceName));
            var regFromPix = pixFromReg.Invert();
            double bx0, by0, bx1, by1;
            r.GetBounds(out bx0, out by0, out bx1, out by1);
            double minX = double.MaxValue, minY = double.MaxValue, maxX = double.MinValue, maxY = double.MinValue;
            double[] xs = { bx0, bx1, bx0, bx1 }, ys = { by0, by0, by1, by1 };
            for (int k = 0; k < 4; k++)
            {
                double px, py;
                pixFromReg.MapPoint(xs[k], ys[k], out px, out py);
                minX = Math.Min(minX, px); maxX = Math.Max(maxX, px);
                minY = Math.Min(minY, py); maxY = Math.Max(maxY, py);
            }
            if (r is CogRectangle && Math.Abs(pixFromReg.B) < 1e-12 && Math.Abs(pixFromReg.C) < 1e-12)
            {
                // an upright box: the pixels whose centres lie in it, no mask
                x0 = Math.Max(0, (int)Math.Ceiling(minX - 0.5)); y0 = Math.Max(0, (int)Math.Ceiling(minY - 0.5));
                w = Math.Max(0, Math.Min(image.Width - 1, (int)Math.Floor(maxX - 0.5)) - x0 + 1);
                h = Math.Max(0, Math.Min(image.Height - 1, (int)Math.Floor(maxY - 0.5)) - y0 + 1);
                return;
            }
            x0 = Math.Max(0, (int)Math.Floor(minX)); y0 = Math.Max(0, (int)Math.Floor(minY));
            int x1 = Math.Min(image.Width, (int)Math.Ceiling(maxX) + 1), y1 = Math.Min(image.Height, (int)Math.Ceiling(maxY) + 1);
            w = Math.Max(0, x1 - x0); h = Math.Max(0, y1 - y0);
            mask = new bool[w * h];
            for (int y = 0; y < h; y++)
                for (int x = 0; x < w; x++)
                {
                    double rx, ry;
                    regFromPix.MapPoint(x0 + x + 0.5, y0 + y + 0.5, out rx, out ry);
                    mask[y * w + x] = r.Contains(rx, ry);
                }
        }
    }
}
