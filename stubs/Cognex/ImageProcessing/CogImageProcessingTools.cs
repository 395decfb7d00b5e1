// Stands in for Cognex VisionPro (Cognex.VisionPro.ImageProcessing tools): CogHistogramTool (mean and standard
// deviation of the grey levels in the region), CogImageSharpnessTool (gradient-energy score) and CogCopyRegionTool
// (copies the region of the input image into the destination image).
using System;

namespace Cognex.VisionPro.ImageProcessing
{
    [Serializable]
    public class CogHistogram
    {
        public CogRegionModeConstants RegionMode { get; set; }
    }

    [Serializable]
    public class CogHistogramResult
    {
        /// <summary>
        /// Only the sample count, mean and standard deviation are derived here, whereas VisionPro's
        /// histogram result also reports further statistics such as minimum, maximum, median and
        /// mode.
        /// </summary>
        internal CogHistogramResult(int[] histogram)
        {
            Histogram = histogram;
            long n = 0; double s = 0, s2 = 0;
            for (int i = 0; i < 256; i++) { n += histogram[i]; s += (double)i * histogram[i]; s2 += (double)i * i * histogram[i]; }
            NumSamples = (int)n;
            Mean = n > 0 ? s / n : 0;
            StandardDeviation = n > 0 ? Math.Sqrt(Math.Max(0, s2 / n - Mean * Mean)) : 0;
        }

        public int[] Histogram { get; }
        public int NumSamples { get; }
        public double Mean { get; }
        public double StandardDeviation { get; }
    }

    [Serializable]
    public class CogHistogramTool : CogToolBase
    {
        public ICogImage InputImage { get; set; }
        public ICogRegion Region { get; set; }
        public CogHistogram RunParams { get; set; } = new CogHistogram();
        public CogHistogramResult Result { get; private set; }

        protected override void InternalRun()
        {
            Result = null;
            CogImage8Grey img = CogPixels.Grey(InputImage);
            int x0, y0, w, h;
            bool[] mask;
            CogPixels.RegionMask(img, Region, out x0, out y0, out w, out h, out mask);
            bool box = RunParams.RegionMode == CogRegionModeConstants.PixelAlignedBoundingBox;
            var hist = new int[256];
            for (int y = 0; y < h; y++)
                for (int x = 0; x < w; x++)
                    if (box || mask == null || mask[y * w + x]) hist[img.Data[(y0 + y) * img.Width + x0 + x]]++;
            Result = new CogHistogramResult(hist);
        }
    }

    public enum CogImageSharpnessModeConstants { GradientEnergy, AutoCorrelation, BandPass }

    [Serializable]
    public class CogImageSharpness
    {
        public CogImageSharpnessModeConstants Mode { get; set; }
        /// <summary>Half-width of a box smoothing done before the gradients (0: none).</summary>
        public int GradientEnergyLowPassSmoothing { get; set; }
    }

    /// <summary>Score: mean squared grey-level gradient (central differences) over the region's pixels.</summary>
    [Serializable]
    public class CogImageSharpnessTool : CogToolBase
    {
        public ICogImage InputImage { get; set; }
        public ICogRegion Region { get; set; }
        public CogImageSharpness RunParams { get; set; } = new CogImageSharpness();
        public double Score { get; private set; }

        /// <summary>
        /// Mode is never read, so every mode is scored as gradient energy; VisionPro computes the
        /// score by the method Mode selects, auto-correlation and band-pass included.
        /// </summary>
        protected override void InternalRun()
        {
            Score = 0;
            CogImage8Grey img = CogPixels.Grey(InputImage);
            int x0, y0, w, h;
            bool[] mask;
            CogPixels.RegionMask(img, Region, out x0, out y0, out w, out h, out mask);
            if (w < 3 || h < 3) throw new InvalidOperationException("region is too small");
            var v = new double[w * h];
            for (int y = 0; y < h; y++)
                for (int x = 0; x < w; x++) v[y * w + x] = img.Data[(y0 + y) * img.Width + x0 + x];
            int r = Math.Max(0, RunParams.GradientEnergyLowPassSmoothing);
            if (r > 0) v = boxSmooth(v, w, h, r);
            double sum = 0; int n = 0;
            for (int y = 1; y < h - 1; y++)
                for (int x = 1; x < w - 1; x++)
                {
                    if (mask != null && !mask[y * w + x]) continue;
                    double gx = (v[y * w + x + 1] - v[y * w + x - 1]) / 2, gy = (v[(y + 1) * w + x] - v[(y - 1) * w + x]) / 2;
                    sum += gx * gx + gy * gy;
                    n++;
                }
            Score = n > 0 ? sum / n : 0;
        }

        private static double[] boxSmooth(double[] v, int w, int h, int r)
        {
            var o = new double[v.Length];
            for (int y = 0; y < h; y++)
                for (int x = 0; x < w; x++)
                {
                    double s = 0; int n = 0;
                    for (int dy = -r; dy <= r; dy++)
                        for (int dx = -r; dx <= r; dx++)
                        {
                            int sx = x + dx, sy = y + dy;
                            if (sx < 0 || sy < 0 || sx >= w || sy >= h) continue;
                            s += v[sy * w + sx]; n++;
                        }
                    o[y * w + x] = s / n;
                }
            return o;
        }
    }

    [Serializable]
    public class CogCopyRegion
    {
        public CogRegionModeConstants RegionMode { get; set; }
        public bool ImageAlignmentEnabled { get; set; }
        public double InputImageAlignmentX { get; set; }
        public double InputImageAlignmentY { get; set; }
        public double DestinationImageAlignmentX { get; set; }
        public double DestinationImageAlignmentY { get; set; }
    }

    /// <summary>
    /// Copies the pixels of the region's bounding box (the whole input when Region is null). With no destination image
    /// the output is a new image of the box. With one, the pixels are written into it (it becomes OutputImage): the
    /// input pixel at InputImageAlignment (counted from the box corner) lands on DestinationImageAlignment when
    /// ImageAlignmentEnabled, else the box corner lands on the destination origin; pixels outside either image are skipped.
    /// </summary>
    [Serializable]
    public class CogCopyRegionTool : CogToolBase
    {
        public ICogImage InputImage { get; set; }
        public ICogImage DestinationImage { get; set; }
        public ICogRegion Region { get; set; }
        public CogCopyRegion RunParams { get; set; } = new CogCopyRegion();
        public ICogImage OutputImage { get; private set; }

        protected override void InternalRun()
        {
            OutputImage = null;
            CogImage8Grey input = CogPixels.Grey(InputImage);
            int x0, y0, w, h;
            bool[] mask;
            CogPixels.RegionMask(input, Region, out x0, out y0, out w, out h, out mask);
            bool useMask = RunParams.RegionMode == CogRegionModeConstants.PixelAlignedBoundingBoxAdjustMask && mask != null;
            CogImage8Grey dest;
            int dx0 = 0, dy0 = 0;
            if (DestinationImage == null)
            {
                dest = new CogImage8Grey(w, h);
                dest.PixelFromRootTransform = new CogTransform2DLinear(1, 0, 0, 1, -x0, -y0).Compose(CogTransform2DLinear.From(input.PixelFromRootTransform));
            }
            else
            {
                dest = DestinationImage as CogImage8Grey;
                if (dest == null) throw new ArgumentException("DestinationImage must be a grey image");
                if (RunParams.ImageAlignmentEnabled)
                {
                    dx0 = (int)Math.Round(RunParams.DestinationImageAlignmentX - RunParams.InputImageAlignmentX);
                    dy0 = (int)Math.Round(RunParams.DestinationImageAlignmentY - RunParams.InputImageAlignmentY);
                }
            }
            for (int y = 0; y < h; y++)
            {
                int ty = dy0 + y;
                if (ty < 0 || ty >= dest.Height) continue;
                for (int x = 0; x < w; x++)
                {
                    int tx = dx0 + x;
                    if (tx < 0 || tx >= dest.Width) continue;
                    if (useMask && !mask[y * w + x]) continue;
                    dest.Data[ty * dest.Width + tx] = input.Data[(y0 + y) * input.Width + x0 + x];
                }
            }
            OutputImage = dest;
        }
    }
}

namespace Cognex.VisionPro.ImageProcessing
{
    /// <summary>The histogram tool's edit control, a plain stand-in (see CogToolEditControlV2).</summary>
    public class CogHistogramEditV2 : Caliper.CogToolEditControlV2<CogHistogramTool> { }

    /// <summary>The sharpness tool's edit control, a plain stand-in (see CogToolEditControlV2).</summary>
    public class CogImageSharpnessEditV2 : Caliper.CogToolEditControlV2<CogImageSharpnessTool> { }
}
