// Stand-in for Cognex VisionPro: how the blob, caliper and calibration tools read an input image --
// its pixels and the mapping between its selected space (".") and pixel space.
// As in the other tool stand-ins, pixel (i, j) covers [i, i+1) x [j, j+1) of the image's pixel space ("#");
// the pixel space here is "#" moved by half a pixel, so that pixel (i, j) is centred on (i, j).
using System;

namespace Cognex.VisionPro.Caliper
{
    internal sealed class ToolImage
    {
        public readonly CogImage8Grey Image;
        public readonly int W, H;
        public readonly byte[] Px;
        /// <summary>Maps the selected space to pixel space.</summary>
        public readonly CogTransform2DLinear PixFromSel;
        /// <summary>Maps pixel space to the selected space.</summary>
        public readonly CogTransform2DLinear SelFromPix;

        public ToolImage(ICogImage image)
        {
            Image = CogPixels.Grey(image);
            W = Image.Width;
            H = Image.Height;
            Px = Image.Data;
            SelFromPix = CogTransform2DLinear.From(Image.GetTransform(".", "#")).Compose(new CogTransform2DLinear(1, 0, 0, 1, 0.5, 0.5));
            PixFromSel = SelFromPix.Invert();
        }

        /// <summary>Area of one pixel in selected-space units.</summary>
        public double AreaScale { get { return Math.Abs(SelFromPix.A * SelFromPix.D - SelFromPix.B * SelFromPix.C); } }

        public void ToPixel(double x, double y, out double px, out double py) { PixFromSel.MapPoint(x, y, out px, out py); }

        public void ToSel(double px, double py, out double x, out double y) { SelFromPix.MapPoint(px, py, out x, out y); }

        /// <summary>A selected-space vector in pixel space.</summary>
        public void VectorToPixel(double vx, double vy, out double px, out double py)
        {
            px = PixFromSel.A * vx + PixFromSel.B * vy;
            py = PixFromSel.C * vx + PixFromSel.D * vy;
        }

        /// <summary>Bilinear grey level at a pixel-space point; NaN outside the image.</summary>
        public double Sample(double px, double py)
        {
            if (px < -0.5 || py < -0.5 || px > W - 0.5 || py > H - 0.5) return double.NaN;
            int x0 = (int)Math.Floor(px), y0 = (int)Math.Floor(py);
            double fx = px - x0, fy = py - y0;
            int xa = Math.Max(0, Math.Min(W - 1, x0)), xb = Math.Max(0, Math.Min(W - 1, x0 + 1));
            int ya = Math.Max(0, Math.Min(H - 1, y0)), yb = Math.Max(0, Math.Min(H - 1, y0 + 1));
            double a = Px[ya * W + xa], b = Px[ya * W + xb], c = Px[yb * W + xa], d = Px[yb * W + xb];
            return (a * (1 - fx) + b * fx) * (1 - fy) + (c * (1 - fx) + d * fx) * fy;
        }

        /// <summary>
        /// The pixel window [x0, x0 + w) x [y0, y0 + h) that holds the region, and the mask of the window pixels
        /// inside it; the whole image when region is null.
        /// </summary>
        public bool[] RegionMask(ICogRegion region, out int x0, out int y0, out int w, out int h)
        {
            bool[] m;
            CogPixels.RegionMask(Image, region, out x0, out y0, out w, out h, out m);
            if (m == null)
            {
                m = new bool[w * h];
                for (int i = 0; i < m.Length; i++) m[i] = true;
            }
            return m;
        }
    }
}
