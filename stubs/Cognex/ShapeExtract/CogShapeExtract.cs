// Stand-in for Cognex VisionPro (CogShapeExtract, named by MarkMeasure next to Cognex.VisionPro.PMAlign): finds
// the boundaries between the dark and light parts of an image region and gives each as a chain of straight lines.
using System;
using System.Collections.Generic;
using Cognex.VisionPro.Blob.Implementation;
using Cognex.VisionPro.Caliper;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro.PMAlign
{
    public enum CogShapeExtractClosureConstants { Reject }

    public enum CogShapeExtractPolarityConstants { NonSelective }

    /// <summary>Length: the longest shapes come first.</summary>
    public enum CogShapeExtractRankModeConstants { Length }

    /// <summary>LineFit: each boundary becomes a chain of straight segments.</summary>
    public enum CogShapeExtractVocabularyConstants { LineFit }

    /// <summary>
    /// The region is split into dark and light parts at the grey level that best separates them (Otsu); when the
    /// two parts' mean levels differ by less than ContrastThreshold nothing is found. The boundary of each dark part,
    /// and of each light part enclosed by dark, is traced and cut where it runs along the region's edge; each piece
    /// is reduced to straight segments that stay within ApproximationTolerance of it (lengths in the image's selected
    /// space). ConnectTolerance and Closure are kept as given; the traced boundaries are already connected.
    /// </summary>
    public class CogShapeExtract
    {
        public double ContrastThreshold { get; set; } = 10;
        public double ConnectTolerance { get; set; } = 1;
        public bool PerimeterLimitsEnabled { get; set; }
        public double PerimeterLimitMin { get; set; }
        public double PerimeterLimitMax { get; set; } = double.MaxValue;
        public CogShapeExtractVocabularyConstants Vocabulary { get; set; } = CogShapeExtractVocabularyConstants.LineFit;
        public double ApproximationTolerance { get; set; } = 1;
        public CogShapeExtractClosureConstants Closure { get; set; } = CogShapeExtractClosureConstants.Reject;
        public CogShapeExtractPolarityConstants Polarity { get; set; } = CogShapeExtractPolarityConstants.NonSelective;
        public CogShapeExtractRankModeConstants RankMode { get; set; } = CogShapeExtractRankModeConstants.Length;
        public int MaxNumShapes { get; set; } = 100;

        /// <summary>The shapes found in the image inside the region (null: the whole image), as a CogShapeModelCollection.</summary>
        public ICogShapeModelCollection Execute(ICogImage image, ICogRegion region)
        {
            ToolImage ti = new ToolImage(image);
            int x0, y0, w, h;
            bool[] inRegion = ti.RegionMask(region, out x0, out y0, out w, out h);
            byte[] win = new byte[w * h];
            for (int y = 0; y < h; y++)
                Array.Copy(ti.Px, (y0 + y) * ti.W + x0, win, y * w, w);
            int thr = BlobKernel.OtsuThreshold(win, inRegion);
            bool[] dark = new bool[w * h], light = new bool[w * h];
            double sumD = 0, sumL = 0;
            int nD = 0, nL = 0;
            for (int i = 0; i < win.Length; i++)
            {
                if (!inRegion[i]) continue;
                if (win[i] < thr) { dark[i] = true; sumD += win[i]; nD++; }
                else { light[i] = true; sumL += win[i]; nL++; }
            }
            List<KeyValuePair<double, CogGeneralContour>> found = new List<KeyValuePair<double, CogGeneralContour>>();
            if (nD > 0 && nL > 0 && sumL / nL - sumD / nD >= ContrastThreshold)
            {
                Func<int, bool> cut = p =>
                {
                    int x = p % w, y = p / w;
                    return x == 0 || y == 0 || x == w - 1 || y == h - 1
                        || !inRegion[p - 1] || !inRegion[p + 1] || !inRegion[p - w] || !inRegion[p + w];
                };
                foreach (BlobPixels b in BlobKernel.Label(dark, w, h, false))
                    addChains(b, w, ti, x0, y0, cut, found);
                foreach (BlobPixels b in BlobKernel.Label(light, w, h, false))
                    if (!b.Pixels.Exists(p => cut(p))) addChains(b, w, ti, x0, y0, cut, found);
            }
            found.Sort((a, b) => b.Key.CompareTo(a.Key));
            CogShapeModelCollection res = new CogShapeModelCollection();
            for (int i = 0; i < found.Count && i < MaxNumShapes; i++)
                res.Add(new CogShapeModelGeneralContour(found[i].Value, 1, CogShapeModelPolarityConstants.None));
            return res;
        }

        // traces one part's boundary, cuts it where it runs along the region edge and keeps the pieces in limits
        private void addChains(BlobPixels b, int w, ToolImage ti, int x0, int y0, Func<int, bool> cut,
                               List<KeyValuePair<double, CogGeneralContour>> found)
        {
            int lw = b.MaxX - b.MinX + 3, lh = b.MaxY - b.MinY + 3;
            byte[] grid = new byte[lw * lh];
            foreach (int p in b.Pixels)
                grid[(p / w - b.MinY + 1) * lw + (p % w - b.MinX + 1)] = 1;
            List<int> pts = new List<int>();
            foreach (int q in BlobKernel.TraceBoundary(grid, lw, lh, 1))
                pts.Add((q / lw - 1 + b.MinY) * w + (q % lw - 1 + b.MinX));
            if (pts.Count < 2) return;
            // start at a cut point, if any, so that every piece runs between cuts
            int first = pts.FindIndex(p => cut(p));
            if (first > 0)
            {
                pts.RemoveAt(pts.Count - 1);        // the loop ends back at its start
                List<int> rotated = pts.GetRange(first, pts.Count - first);
                rotated.AddRange(pts.GetRange(0, first));
                rotated.Add(rotated[0]);
                pts = rotated;
            }
            List<int> piece = new List<int>();
            foreach (int p in pts)
            {
                if (cut(p)) { emit(piece, w, ti, x0, y0, found); piece.Clear(); }
                else piece.Add(p);
            }
            emit(piece, w, ti, x0, y0, found);
        }

        private void emit(List<int> piece, int w, ToolImage ti, int x0, int y0, List<KeyValuePair<double, CogGeneralContour>> found)
        {
            if (piece.Count < 2) return;
            // the pixel steps of the traced boundary are smoothed over 5 points (the ends stay) before the
            // straight segments are fitted, and the tolerance is never below 0.75 pixel
            List<double> xs = new List<double>(), ys = new List<double>();
            for (int i = 0; i < piece.Count; i++)
            {
                int a = Math.Max(0, i - 2), e = Math.Min(piece.Count - 1, i + 2), k = Math.Min(i - a, e - i);
                double px = 0, py = 0;
                for (int j = i - k; j <= i + k; j++) { px += piece[j] % w; py += piece[j] / w; }
                double sx, sy;
                ti.ToSel(px / (2 * k + 1) + x0, py / (2 * k + 1) + y0, out sx, out sy);
                xs.Add(sx); ys.Add(sy);
            }
            List<int> keep = simplify(xs, ys, Math.Max(ApproximationTolerance, 0.75 * Math.Sqrt(ti.AreaScale)));
            CogGeneralContour c = new CogGeneralContour();
            double len = 0;
            for (int i = 1; i < keep.Count; i++)
            {
                int a = keep[i - 1], e = keep[i];
                c.AddLineSegment(xs[a], ys[a], xs[e], ys[e]);
                len += Math.Sqrt((xs[e] - xs[a]) * (xs[e] - xs[a]) + (ys[e] - ys[a]) * (ys[e] - ys[a]));
            }
            if (PerimeterLimitsEnabled && (len < PerimeterLimitMin || PerimeterLimitMax < len)) return;
            found.Add(new KeyValuePair<double, CogGeneralContour>(len, c));
        }

        // Douglas-Peucker: indices of the points kept so that no point lies farther than tol from its segment
        private static List<int> simplify(List<double> xs, List<double> ys, double tol)
        {
            int n = xs.Count;
            bool[] keep = new bool[n];
            keep[0] = keep[n - 1] = true;
            Stack<int[]> todo = new Stack<int[]>();
            todo.Push(new[] { 0, n - 1 });
            while (todo.Count > 0)
            {
                int[] r = todo.Pop();
                int a = r[0], b = r[1];
                double dx = xs[b] - xs[a], dy = ys[b] - ys[a], len = Math.Sqrt(dx * dx + dy * dy);
                int worst = -1;
                double wd = tol;
                for (int i = a + 1; i < b; i++)
                {
                    double d = len > 0 ? Math.Abs((xs[i] - xs[a]) * dy - (ys[i] - ys[a]) * dx) / len
                                       : Math.Sqrt((xs[i] - xs[a]) * (xs[i] - xs[a]) + (ys[i] - ys[a]) * (ys[i] - ys[a]));
                    if (d > wd) { wd = d; worst = i; }
                }
                if (worst < 0) continue;
                keep[worst] = true;
                todo.Push(new[] { a, worst });
                todo.Push(new[] { worst, b });
            }
            List<int> res = new List<int>();
            for (int i = 0; i < n; i++) if (keep[i]) res.Add(i);
            return res;
        }
    }
}
