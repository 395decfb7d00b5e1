// Stands in for Cognex VisionPro (Cognex.VisionPro.ImageProcessing, one-image operations): each Execute does its
// plain pixel operation on the grey image inside the region's pixel-aligned bounding box (the whole image when the
// region is null) and returns a new image of that box.
using System;

namespace Cognex.VisionPro.ImageProcessing
{
    public enum CogIPOneImageFlipRotateOperationConstants { None, Rotate90Deg, Rotate180Deg, Rotate270Deg, Flip, FlipAndRotate90Deg, FlipAndRotate180Deg, FlipAndRotate270Deg }

    public enum CogIPOneImageMorphologyOperationConstants { Erode, Dilate, Min, Max }

    /// <summary>Both modes keep the result in 0..255 (values beyond are set to the nearest end).</summary>
    public enum CogIPOneImageAddSubtractConstantOverflowModeConstants { Clip, Saturate }

    /// <summary>Common part: cuts the region's box out of the input and lets the operation map it to the output.</summary>
    [Serializable]
    public abstract class CogIPOneImageOperator
    {
        /// <summary>
        /// In this stub regionMode is never read, so every mode acts as the region's pixel-aligned
        /// bounding box. In VisionPro the mode also offers choices that mask the region or resample
        /// it through an affine transform.
        /// </summary>
        public ICogImage Execute(ICogImage inputImage, CogRegionModeConstants regionMode, ICogRegion region)
        {
            CogImage8Grey input = CogPixels.Grey(inputImage);
            int x0, y0, w, h;
            bool[] mask;
            CogPixels.RegionMask(input, region, out x0, out y0, out w, out h, out mask);
            var box = new byte[w * h];
            for (int y = 0; y < h; y++) Array.Copy(input.Data, (y0 + y) * input.Width + x0, box, y * w, w);
            int ow = w, oh = h;
            // pixel-space transform of the operation: output pixel from box pixel
            var outFromBox = new CogTransform2DLinear();
            byte[] result = Run(box, w, h, ref ow, ref oh, outFromBox);
            var output = new CogImage8Grey(ow, oh);
            Array.Copy(result, output.Data, result.Length);
            // root space stays where it was: new pixel from root = op(box from old pixel) after old pixel from root
            var boxFromPixel = new CogTransform2DLinear(1, 0, 0, 1, -x0, -y0);
            var oldPixFromRoot = CogTransform2DLinear.From(input.PixelFromRootTransform);
            inputCopySpaces(input, output);
            output.PixelFromRootTransform = outFromBox.Compose(boxFromPixel).Compose(oldPixFromRoot);
            return output;
        }

        private static void inputCopySpaces(CogImage8Grey from, CogImage8Grey to)
        {
            to.SelectedSpaceName = from.SelectedSpaceName;
            foreach (var kv in from.Spaces) to.Spaces[kv.Key] = kv.Value.Clone();
        }

        /// <summary>The operation on a w x h box; it may change the size and says how its pixels moved.</summary>
        internal abstract byte[] Run(byte[] src, int w, int h, ref int outW, ref int outH, CogTransform2DLinear outFromIn);

        internal static byte Clamp(double v) { return v <= 0 ? (byte)0 : v >= 255 ? (byte)255 : (byte)(v + 0.5); }
    }

    [Serializable]
    public class CogIPOneImageFlipRotate : CogIPOneImageOperator
    {
        public CogIPOneImageFlipRotateOperationConstants OperationInPixelSpace { get; set; }

        internal override byte[] Run(byte[] src, int w, int h, ref int outW, ref int outH, CogTransform2DLinear t)
        {
            bool flip = OperationInPixelSpace >= CogIPOneImageFlipRotateOperationConstants.Flip;
            int turns = ((int)OperationInPixelSpace) % 4;   // quarter turns clockwise
            // source pixel centre (x, y) -> after flip (w - x) -> after the turns
            double a = flip ? -1 : 1, b = 0, c = 0, d = 1, tx = flip ? w : 0, ty = 0;
            int cw = w, ch = h;
            for (int k = 0; k < turns; k++)
            {
                // clockwise quarter turn in a cw x ch image: (x, y) -> (ch - y, x)
                double na = -c, nb = -d, nc = a, nd = b, ntx = ch - ty, nty = tx;
                a = na; b = nb; c = nc; d = nd; tx = ntx; ty = nty;
                int tmp = cw; cw = ch; ch = tmp;
            }
            outW = cw; outH = ch;
            t.A = a; t.B = b; t.C = c; t.D = d; t.TranslationX = tx; t.TranslationY = ty;
            var inv = t.Invert();
            var dst = new byte[cw * ch];
            for (int y = 0; y < ch; y++)
                for (int x = 0; x < cw; x++)
                {
                    double sx, sy;
                    inv.MapPoint(x + 0.5, y + 0.5, out sx, out sy);
                    int ix = Math.Min(w - 1, Math.Max(0, (int)Math.Floor(sx))), iy = Math.Min(h - 1, Math.Max(0, (int)Math.Floor(sy)));
                    dst[y * cw + x] = src[iy * w + ix];
                }
            return dst;
        }
    }

    /// <summary>Minimum (Erode/Min) or maximum (Dilate/Max) grey level over the kernel cells that are set.</summary>
    [Serializable]
    public class CogIPOneImageGreyMorphologyNxM : CogIPOneImageOperator
    {
        private int kernelWidth = 3, kernelHeight = 3;
        private bool[] mask = fullMask(3, 3);

        public CogIPOneImageMorphologyOperationConstants Operation { get; set; }

        public int KernelWidth { get { return kernelWidth; } set { kernelWidth = Math.Max(1, value); mask = fullMask(kernelWidth, kernelHeight); } }

        public int KernelHeight { get { return kernelHeight; } set { kernelHeight = Math.Max(1, value); mask = fullMask(kernelWidth, kernelHeight); } }

        public void SetMaskValue(int x, int y, bool value) { mask[y * kernelWidth + x] = value; }

        private static bool[] fullMask(int w, int h)
        {
            var m = new bool[w * h];
            for (int i = 0; i < m.Length; i++) m[i] = true;
            return m;
        }

        internal override byte[] Run(byte[] src, int w, int h, ref int outW, ref int outH, CogTransform2DLinear t)
        {
            bool max = Operation == CogIPOneImageMorphologyOperationConstants.Dilate || Operation == CogIPOneImageMorphologyOperationConstants.Max;
            int rx = kernelWidth / 2, ry = kernelHeight / 2;
            var ox = new System.Collections.Generic.List<int>();
            var oy = new System.Collections.Generic.List<int>();
            for (int ky = 0; ky < kernelHeight; ky++)
                for (int kx = 0; kx < kernelWidth; kx++)
                    if (mask[ky * kernelWidth + kx]) { ox.Add(kx - rx); oy.Add(ky - ry); }
            var dst = new byte[w * h];
            if (ox.Count == 0) { Array.Copy(src, dst, src.Length); return dst; }
            int n = ox.Count;
            var rel = new int[n];
            for (int k = 0; k < n; k++) rel[k] = oy[k] * w + ox[k];
            for (int y = 0; y < h; y++)
            {
                bool rowInside = y >= ry && y < h - (kernelHeight - 1 - ry);
                for (int x = 0; x < w; x++)
                {
                    int best = max ? 0 : 255, i = y * w + x;
                    if (rowInside && x >= rx && x < w - (kernelWidth - 1 - rx))
                    {
                        best = max ? maxAt(src, i, rel) : minAt(src, i, rel);
                    }
                    else
                    {
                        for (int k = 0; k < n; k++)
                        {
                            int sx = Math.Min(w - 1, Math.Max(0, x + ox[k])), sy = Math.Min(h - 1, Math.Max(0, y + oy[k]));
                            int v = src[sy * w + sx];
                            if (max ? v > best : v < best) best = v;
                        }
                    }
                    dst[i] = (byte)best;
                }
            }
            return dst;
        }

        private static unsafe int maxAt(byte[] src, int i, int[] rel)
        {
            int best = 0;
            fixed (byte* p0 = &src[i])
            fixed (int* r = rel)
                for (int k = 0; k < rel.Length; k++) { int v = p0[r[k]]; if (v > best) best = v; }
            return best;
        }

        private static unsafe int minAt(byte[] src, int i, int[] rel)
        {
            int best = 255;
            fixed (byte* p0 = &src[i])
            fixed (int* r = rel)
                for (int k = 0; k < rel.Length; k++) { int v = p0[r[k]]; if (v < best) best = v; }
            return best;
        }
    }

    /// <summary>Gaussian smoothing; the smoothness is the kernel half-width, sigma is half of it.</summary>
    [Serializable]
    public class CogIPOneImageGaussSampler : CogIPOneImageOperator
    {
        public int SmoothnessX { get; set; } = 1;
        public int SmoothnessY { get; set; } = 1;

        internal override byte[] Run(byte[] src, int w, int h, ref int outW, ref int outH, CogTransform2DLinear t)
        {
            var tmp = new double[w * h];
            double[] kx = kernel(SmoothnessX), ky = kernel(SmoothnessY);
            int rx = kx.Length / 2, ry = ky.Length / 2;
            for (int y = 0; y < h; y++)
                for (int x = 0; x < w; x++)
                {
                    double s = 0;
                    for (int k = -rx; k <= rx; k++) s += kx[k + rx] * src[y * w + Math.Min(w - 1, Math.Max(0, x + k))];
                    tmp[y * w + x] = s;
                }
            var dst = new byte[w * h];
            for (int y = 0; y < h; y++)
                for (int x = 0; x < w; x++)
                {
                    double s = 0;
                    for (int k = -ry; k <= ry; k++) s += ky[k + ry] * tmp[Math.Min(h - 1, Math.Max(0, y + k)) * w + x];
                    dst[y * w + x] = Clamp(s);
                }
            return dst;
        }

        private static double[] kernel(int smoothness)
        {
            int r = Math.Max(0, smoothness);
            if (r == 0) return new[] { 1.0 };
            double sigma = r / 2.0, sum = 0;
            var k = new double[2 * r + 1];
            for (int i = -r; i <= r; i++) { k[i + r] = Math.Exp(-i * i / (2 * sigma * sigma)); sum += k[i + r]; }
            for (int i = 0; i < k.Length; i++) k[i] /= sum;
            return k;
        }
    }

    /// <summary>Histogram equalisation.</summary>
    [Serializable]
    public class CogIPOneImageEqualize : CogIPOneImageOperator
    {
        internal override byte[] Run(byte[] src, int w, int h, ref int outW, ref int outH, CogTransform2DLinear t)
        {
            var hist = new int[256];
            foreach (byte v in src) hist[v]++;
            var map = new byte[256];
            long cum = 0;
            int n = Math.Max(1, src.Length);
            for (int i = 0; i < 256; i++) { cum += hist[i]; map[i] = Clamp(255.0 * cum / n); }
            var dst = new byte[src.Length];
            for (int i = 0; i < src.Length; i++) dst[i] = map[src[i]];
            return dst;
        }
    }

    [Serializable]
    public class CogIPOneImageAddSubtractConstant : CogIPOneImageOperator
    {
        public double ConstantValue { get; set; }
        public CogIPOneImageAddSubtractConstantOverflowModeConstants OverflowMode { get; set; }

        internal override byte[] Run(byte[] src, int w, int h, ref int outW, ref int outH, CogTransform2DLinear t)
        {
            var dst = new byte[src.Length];
            for (int i = 0; i < src.Length; i++) dst[i] = Clamp(src[i] + ConstantValue);
            return dst;
        }
    }

    [Serializable]
    public class CogIPOneImageMedian3x3 : CogIPOneImageOperator
    {
        internal override byte[] Run(byte[] src, int w, int h, ref int outW, ref int outH, CogTransform2DLinear t)
        {
            var dst = new byte[src.Length];
            var win = new int[9];
            for (int y = 0; y < h; y++)
                for (int x = 0; x < w; x++)
                {
                    int n = 0;
                    if (x > 0 && y > 0 && x < w - 1 && y < h - 1)
                    {
                        int i = y * w + x;
                        win[0] = src[i - w - 1]; win[1] = src[i - w]; win[2] = src[i - w + 1];
                        win[3] = src[i - 1]; win[4] = src[i]; win[5] = src[i + 1];
                        win[6] = src[i + w - 1]; win[7] = src[i + w]; win[8] = src[i + w + 1];
                    }
                    else
                        for (int dy = -1; dy <= 1; dy++)
                            for (int dx = -1; dx <= 1; dx++)
                                win[n++] = src[Math.Min(h - 1, Math.Max(0, y + dy)) * w + Math.Min(w - 1, Math.Max(0, x + dx))];
                    dst[y * w + x] = (byte)median9(win);
                }
            return dst;
        }

        // median of nine: the median of (largest row minimum, median of row medians, smallest row maximum)
        private static int median9(int[] a)
        {
            int l0, m0, h0, l1, m1, h1, l2, m2, h2;
            sort3(a[0], a[1], a[2], out l0, out m0, out h0);
            sort3(a[3], a[4], a[5], out l1, out m1, out h1);
            sort3(a[6], a[7], a[8], out l2, out m2, out h2);
            int lo = Math.Max(l0, Math.Max(l1, l2)), hi = Math.Min(h0, Math.Min(h1, h2)), x, mid, y;
            sort3(m0, m1, m2, out x, out mid, out y);
            sort3(lo, mid, hi, out x, out mid, out y);
            return mid;
        }

        private static void sort3(int a, int b, int c, out int lo, out int mid, out int hi)
        {
            int t;
            if (a > b) { t = a; a = b; b = t; }
            if (b > c) { t = b; b = c; c = t; }
            if (a > b) { t = a; a = b; b = t; }
            lo = a; mid = b; hi = c;
        }
    }

    /// <summary>Maps each grey level through a 256-entry table.</summary>
    [Serializable]
    public class CogIPOneImagePixelMap : CogIPOneImageOperator
    {
        private byte[] map = identity();

        public void SetMap(byte[] newMap)
        {
            if (newMap == null || newMap.Length != 256) throw new ArgumentException("the map needs 256 entries");
            map = (byte[])newMap.Clone();
        }

        private static byte[] identity()
        {
            var m = new byte[256];
            for (int i = 0; i < 256; i++) m[i] = (byte)i;
            return m;
        }

        internal override byte[] Run(byte[] src, int w, int h, ref int outW, ref int outH, CogTransform2DLinear t)
        {
            var dst = new byte[src.Length];
            for (int i = 0; i < src.Length; i++) dst[i] = map[src[i]];
            return dst;
        }
    }

    /// <summary>Keeps the mean of each SampleX x SampleY cell.</summary>
    [Serializable]
    public class CogIPOneImageSubSampler : CogIPOneImageOperator
    {
        public int SampleX { get; set; } = 1;
        public int SampleY { get; set; } = 1;

        internal override byte[] Run(byte[] src, int w, int h, ref int outW, ref int outH, CogTransform2DLinear t)
        {
            int sx = Math.Max(1, SampleX), sy = Math.Max(1, SampleY);
            outW = w / sx; outH = h / sy;
            t.A = 1.0 / sx; t.D = 1.0 / sy;
            var dst = new byte[outW * outH];
            for (int y = 0; y < outH; y++)
                for (int x = 0; x < outW; x++)
                {
                    int s = 0;
                    for (int j = 0; j < sy; j++)
                        for (int i = 0; i < sx; i++) s += src[(y * sy + j) * w + x * sx + i];
                    dst[y * outW + x] = (byte)((s + sx * sy / 2) / (sx * sy));
                }
            return dst;
        }
    }
}
