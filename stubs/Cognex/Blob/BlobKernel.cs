// Stand-in for Cognex VisionPro (Cognex.VisionPro.Blob): the pixel work behind CogBlobTool --
// threshold, square morphology, 8-connected labelling, hole filling and the traced outer boundary.
using System;
using System.Collections.Generic;

namespace Cognex.VisionPro.Blob.Implementation
{
    /// <summary>One connected blob in pixel space.</summary>
    internal sealed class BlobPixels
    {
        public List<int> Pixels = new List<int>();
        public int MinX = int.MaxValue, MinY = int.MaxValue, MaxX = -1, MaxY = -1;
        /// <summary>Length of the traced outer boundary through pixel centres, in pixels.</summary>
        public double Perimeter;

        public void Add(int idx, int w)
        {
            Pixels.Add(idx);
            int x = idx % w, y = idx / w;
            if (x < MinX) MinX = x;
            if (x > MaxX) MaxX = x;
            if (y < MinY) MinY = y;
            if (y > MaxY) MaxY = y;
        }
    }

    internal static class BlobKernel
    {
        static readonly int[] DX = { 1, 1, 0, -1, -1, -1, 0, 1 };
        static readonly int[] DY = { 0, 1, 1, 1, 0, -1, -1, -1 };

        /// <summary>Threshold that best splits the histogram of the region's pixels into two classes (Otsu).</summary>
        public static int OtsuThreshold(byte[] pix, bool[] region)
        {
            long[] hist = new long[256];
            long total = 0;
            for (int i = 0; i < pix.Length; i++)
                if (region[i]) { hist[pix[i]]++; total++; }
            if (total == 0) return 128;
            double sumAll = 0;
            for (int g = 0; g < 256; g++) sumAll += g * (double)hist[g];
            double sumB = 0, best = -1;
            long wB = 0;
            int thr = 128;
            for (int g = 0; g < 256; g++)
            {
                wB += hist[g];
                if (wB == 0) continue;
                long wF = total - wB;
                if (wF == 0) break;
                sumB += g * (double)hist[g];
                double mB = sumB / wB, mF = (sumAll - sumB) / wF;
                double between = (double)wB * wF * (mB - mF) * (mB - mF);
                if (between > best) { best = between; thr = g + 1; }
            }
            return thr;
        }

        /// <summary>3x3 square erosion (a pixel stays when all 8 neighbours inside the image are set) or dilation.</summary>
        public static bool[] Morph(bool[] m, int w, int h, bool dilate)
        {
            bool[] r = new bool[m.Length];
            for (int y = 0; y < h; y++)
                for (int x = 0; x < w; x++)
                {
                    bool v = !dilate;
                    for (int dy = -1; dy <= 1 && v != dilate; dy++)
                        for (int dx = -1; dx <= 1; dx++)
                        {
                            int nx = x + dx, ny = y + dy;
                            bool s = nx >= 0 && ny >= 0 && nx < w && ny < h && m[ny * w + nx];
                            if (dilate && s) { v = true; break; }
                            if (!dilate && !s) { v = false; break; }
                        }
                    r[y * w + x] = v;
                }
            return r;
        }

        /// <summary>8-connected blobs of the mask; with fill, each blob takes in its holes and blobs lying in them are dropped.</summary>
        public static List<BlobPixels> Label(bool[] m, int w, int h, bool fill)
        {
            int[] label = new int[m.Length];
            List<BlobPixels> blobs = new List<BlobPixels>();
            Stack<int> stack = new Stack<int>();
            for (int i = 0; i < m.Length; i++)
            {
                if (!m[i] || label[i] != 0) continue;
                BlobPixels b = new BlobPixels();
                blobs.Add(b);
                int id = blobs.Count;
                label[i] = id;
                stack.Push(i);
                while (stack.Count > 0)
                {
                    int p = stack.Pop();
                    b.Add(p, w);
                    int x = p % w, y = p / w;
                    for (int d = 0; d < 8; d++)
                    {
                        int nx = x + DX[d], ny = y + DY[d];
                        if (nx < 0 || ny < 0 || nx >= w || ny >= h) continue;
                        int q = ny * w + nx;
                        if (m[q] && label[q] == 0) { label[q] = id; stack.Push(q); }
                    }
                }
            }

            bool[] inHole = fill ? new bool[m.Length] : null;
            for (int k = 0; k < blobs.Count; k++)
            {
                BlobPixels b = blobs[k];
                // local grid padded by one pixel on each side
                int lw = b.MaxX - b.MinX + 3, lh = b.MaxY - b.MinY + 3;
                byte[] grid = new byte[lw * lh];       // 1 = blob, 2 = outside reached
                foreach (int p in b.Pixels)
                    grid[(p / w - b.MinY + 1) * lw + (p % w - b.MinX + 1)] = 1;
                if (fill)
                {
                    stack.Push(0);
                    grid[0] = 2;
                    while (stack.Count > 0)
                    {
                        int p = stack.Pop();
                        int x = p % lw, y = p / lw;
                        for (int d = 0; d < 8; d += 2)
                        {
                            int nx = x + DX[d], ny = y + DY[d];
                            if (nx < 0 || ny < 0 || nx >= lw || ny >= lh) continue;
                            int q = ny * lw + nx;
                            if (grid[q] == 0) { grid[q] = 2; stack.Push(q); }
                        }
                    }
                    for (int y = 1; y < lh - 1; y++)
                        for (int x = 1; x < lw - 1; x++)
                            if (grid[y * lw + x] == 0)
                            {
                                grid[y * lw + x] = 1;
                                int gi = (y - 1 + b.MinY) * w + (x - 1 + b.MinX);
                                b.Pixels.Add(gi);
                                inHole[gi] = true;
                            }
                }
                b.Perimeter = tracePerimeter(grid, lw, lh);
            }
            if (fill)
                blobs.RemoveAll(b => inHole[b.Pixels[0]]);
            return blobs;
        }

        /// <summary>Length of the traced outer boundary: straight steps count 1, diagonal steps sqrt(2).</summary>
        static double tracePerimeter(byte[] grid, int lw, int lh)
        {
            List<int> pts = TraceBoundary(grid, lw, lh, 1);
            double len = 0;
            for (int i = 1; i < pts.Count; i++)
                len += (pts[i] % lw != pts[i - 1] % lw && pts[i] / lw != pts[i - 1] / lw) ? Math.Sqrt(2.0) : 1.0;
            return len;
        }

        /// <summary>
        /// Moore boundary tracing of the outer boundary of the first cell (in raster order) holding value; the cell
        /// indices along it, ending back at the start. A lone cell gives just itself.
        /// </summary>
        public static List<int> TraceBoundary(byte[] grid, int lw, int lh, byte value)
        {
            List<int> pts = new List<int>();
            int start = -1;
            for (int i = 0; i < grid.Length; i++)
                if (grid[i] == value) { start = i; break; }
            if (start < 0) return pts;
            pts.Add(start);
            int p = start, dir = 7, firstDir = -1;
            int guard = 4 * grid.Length + 8;
            while (guard-- > 0)
            {
                int s = (dir % 2 == 0) ? (dir + 7) % 8 : (dir + 6) % 8;
                int found = -1;
                int x = p % lw, y = p / lw;
                for (int k = 0; k < 8; k++)
                {
                    int d = (s + k) % 8;
                    int nx = x + DX[d], ny = y + DY[d];
                    if (nx < 0 || ny < 0 || nx >= lw || ny >= lh) continue;
                    if (grid[ny * lw + nx] == value) { found = d; break; }
                }
                if (found < 0) break;               // a lone cell
                if (p == start && firstDir == found) break;
                if (firstDir < 0) firstDir = found;
                dir = found;
                p = (y + DY[found]) * lw + (x + DX[found]);
                pts.Add(p);
            }
            return pts;
        }
    }
}
