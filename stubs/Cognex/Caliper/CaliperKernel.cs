// Stand-in for Cognex VisionPro (Cognex.VisionPro.Caliper): the arithmetic behind the caliper tools --
// edges on a projected profile, the line and circle least-squares fits and the dropping of the worst points.
using System;
using System.Collections.Generic;

namespace Cognex.VisionPro.Caliper
{
    /// <summary>An edge on a caliper profile: Position along the search direction from the caliper centre,
    /// Contrast in grey levels, Sign +1 for dark to light.</summary>
    internal struct CaliperEdge
    {
        public double Position;
        public double Contrast;
        public int Sign;
    }

    internal static class CaliperKernel
    {
        /// <summary>
        /// Edges of the profile p, whose sample i lies at t0 + (i + 0.5) * step. The edge filter is the mean of the
        /// half samples after a boundary minus the mean of the half samples before it; its local peaks at or above
        /// minContrast are edges, placed to sub-sample precision at the centroid of the response around the peak.
        /// </summary>
        public static List<CaliperEdge> FindEdges(double[] p, double t0, double step, int half, double minContrast)
        {
            List<CaliperEdge> res = new List<CaliperEdge>();
            if (half < 1) half = 1;
            int n = p.Length;
            // g[i] sits on the boundary between samples i and i+1
            double[] g = new double[n];
            bool[] ok = new bool[n];
            for (int i = half - 1; i + half < n; i++)
            {
                double a = 0, b = 0;
                for (int k = 0; k < half; k++) { a += p[i + 1 + k]; b += p[i - k]; }
                g[i] = (a - b) / half;
                ok[i] = true;
            }
            for (int i = 0; i < n; i++)
            {
                if (!ok[i]) continue;
                double c = Math.Abs(g[i]);
                if (c < minContrast || c == 0) continue;
                int sign = Math.Sign(g[i]);
                double prev = (i > 0 && ok[i - 1] && Math.Sign(g[i - 1]) == sign) ? Math.Abs(g[i - 1]) : 0;
                double next = (i + 1 < n && ok[i + 1] && Math.Sign(g[i + 1]) == sign) ? Math.Abs(g[i + 1]) : 0;
                if (c < prev || c <= next) continue;
                // centroid of the filter response around the peak (same sign, at most half + 1 samples either side)
                double sw = 0, swi = 0;
                for (int k = i; k >= 0 && k >= i - half - 1 && ok[k] && Math.Sign(g[k]) == sign; k--) { sw += Math.Abs(g[k]); swi += Math.Abs(g[k]) * k; }
                for (int k = i + 1; k < n && k <= i + half + 1 && ok[k] && Math.Sign(g[k]) == sign; k++) { sw += Math.Abs(g[k]); swi += Math.Abs(g[k]) * k; }
                double off = swi / sw - i;
                res.Add(new CaliperEdge { Position = t0 + (i + 1 + off) * step, Contrast = c, Sign = sign });
            }
            return res;
        }

        /// <summary>Orthogonal least-squares line through the used points: a point on it and its unit direction.</summary>
        public static bool FitLine(List<double> xs, List<double> ys, bool[] used, out double px, out double py, out double ux, out double uy)
        {
            px = py = 0; ux = 1; uy = 0;
            int n = 0;
            for (int i = 0; i < xs.Count; i++) if (used[i]) { px += xs[i]; py += ys[i]; n++; }
            if (n < 2) return false;
            px /= n; py /= n;
            double sxx = 0, syy = 0, sxy = 0;
            for (int i = 0; i < xs.Count; i++)
            {
                if (!used[i]) continue;
                double dx = xs[i] - px, dy = ys[i] - py;
                sxx += dx * dx; syy += dy * dy; sxy += dx * dy;
            }
            if (sxx + syy == 0) return false;
            double ang = 0.5 * Math.Atan2(2 * sxy, sxx - syy);
            ux = Math.Cos(ang); uy = Math.Sin(ang);
            return true;
        }

        /// <summary>Least-squares circle through the used points (algebraic start, then geometric refinement).
        /// With fixedRadius set, only the centre is fitted.</summary>
        public static bool FitCircle(List<double> xs, List<double> ys, bool[] used, bool fixedRadius, double radius,
                                     out double cx, out double cy, out double r)
        {
            bool singular;
            if (!algebraicCircle(xs, ys, used, fixedRadius, radius, out cx, out cy, out r, out singular)) return false;
            if (singular && !fixedRadius) return false;
            // Gauss-Newton on the distances to the circle
            for (int it = 0; it < 30; it++)
            {
                double[,] a = new double[3, 3];
                double[] b = new double[3];
                for (int i = 0; i < xs.Count; i++)
                {
                    if (!used[i]) continue;
                    double dx = xs[i] - cx, dy = ys[i] - cy, d = Math.Sqrt(dx * dx + dy * dy);
                    if (d == 0) continue;
                    double[] j = { -dx / d, -dy / d, -1 };
                    double res = d - r;
                    for (int p = 0; p < 3; p++)
                    {
                        b[p] -= j[p] * res;
                        for (int q = 0; q < 3; q++) a[p, q] += j[p] * j[q];
                    }
                }
                int m = fixedRadius ? 2 : 3;
                double[] step = solve(a, b, m);
                if (step == null) break;
                cx += step[0]; cy += step[1];
                if (!fixedRadius) r += step[2];
                if (Math.Abs(step[0]) + Math.Abs(step[1]) + (fixedRadius ? 0 : Math.Abs(step[2])) < 1e-9) break;
            }
            if (fixedRadius) r = radius;
            return !(double.IsNaN(cx) || double.IsNaN(cy) || double.IsNaN(r));
        }

        static double[] solve(double[,] a, double[] b, int m)
        {
            double[,] t = new double[m, m + 1];
            for (int i = 0; i < m; i++)
            {
                for (int j = 0; j < m; j++) t[i, j] = a[i, j];
                t[i, m] = b[i];
            }
            for (int c = 0; c < m; c++)
            {
                int piv = c;
                for (int i = c + 1; i < m; i++) if (Math.Abs(t[i, c]) > Math.Abs(t[piv, c])) piv = i;
                if (Math.Abs(t[piv, c]) < 1e-15) return null;
                for (int j = 0; j <= m; j++) { double s = t[c, j]; t[c, j] = t[piv, j]; t[piv, j] = s; }
                for (int i = 0; i < m; i++)
                {
                    if (i == c) continue;
                    double f = t[i, c] / t[c, c];
                    for (int j = c; j <= m; j++) t[i, j] -= f * t[c, j];
                }
            }
            double[] x = new double[m];
            for (int i = 0; i < m; i++) x[i] = t[i, m] / t[i, i];
            return x;
        }

        /// <summary>
        /// Leaves out numToIgnore points, one at a time: each time the point whose removal gives the smallest
        /// root mean square error of the remaining points (rms(used)) goes. Returns the used flags, or null when
        /// no fit is left.
        /// </summary>
        public static bool[] SelectIgnoring(int n, int numToIgnore, Func<bool[], double> rms)
        {
            bool[] used = new bool[n];
            for (int i = 0; i < n; i++) used[i] = true;
            for (int k = 0; k < numToIgnore; k++)
            {
                int best = -1;
                double bestRms = double.MaxValue;
                for (int i = 0; i < n; i++)
                {
                    if (!used[i]) continue;
                    used[i] = false;
                    double r = rms(used);
                    used[i] = true;
                    if (r < bestRms) { bestRms = r; best = i; }
                }
                if (best < 0) return null;
                used[best] = false;
            }
            return used;
        }

        /// <summary>RMS distance of the used points from their orthogonal least-squares line; MaxValue when it has no fit.</summary>
        public static double LineRms(List<double> xs, List<double> ys, bool[] used)
        {
            double px, py, ux, uy;
            if (!FitLine(xs, ys, used, out px, out py, out ux, out uy)) return double.MaxValue;
            double sum = 0;
            int n = 0;
            for (int i = 0; i < xs.Count; i++)
            {
                if (!used[i]) continue;
                double d = (xs[i] - px) * -uy + (ys[i] - py) * ux;
                sum += d * d; n++;
            }
            return Math.Sqrt(sum / n);
        }

        /// <summary>RMS distance of the used points from their algebraic least-squares circle; MaxValue when it has no fit.</summary>
        public static double QuickCircleRms(List<double> xs, List<double> ys, bool[] used, bool fixedRadius, double radius)
        {
            double cx, cy, r;
            bool singular;
            if (!algebraicCircle(xs, ys, used, fixedRadius, radius, out cx, out cy, out r, out singular) || singular) return double.MaxValue;
            return CircleFit.Rms(xs, ys, used, cx, cy, r);
        }

        /// <summary>
        /// Algebraic least-squares circle u^2 + v^2 + D u + E v + F = 0 on coordinates centred on the used points.
        /// False with too few points; singular when they lie on a line (the centre is then their centroid).
        /// </summary>
        static bool algebraicCircle(List<double> xs, List<double> ys, bool[] used, bool fixedRadius, double radius,
                                    out double cx, out double cy, out double r, out bool singular)
        {
            cx = cy = r = 0;
            singular = false;
            int n = 0;
            double mx = 0, my = 0;
            for (int i = 0; i < xs.Count; i++) if (used[i]) { mx += xs[i]; my += ys[i]; n++; }
            if (n < (fixedRadius ? 2 : 3)) return false;
            mx /= n; my /= n;
            double suu = 0, svv = 0, suv = 0, suz = 0, svz = 0, sz = 0;
            for (int i = 0; i < xs.Count; i++)
            {
                if (!used[i]) continue;
                double u = xs[i] - mx, v = ys[i] - my, z = u * u + v * v;
                suu += u * u; svv += v * v; suv += u * v; suz += u * z; svz += v * z; sz += z;
            }
            double det = suu * svv - suv * suv;
            double ac = 0, bc = 0;
            if (Math.Abs(det) > 1e-12)
            {
                ac = (suz * svv - svz * suv) / (2 * det);
                bc = (svz * suu - suz * suv) / (2 * det);
            }
            else singular = true;
            cx = mx + ac; cy = my + bc;
            r = fixedRadius ? radius : Math.Sqrt(ac * ac + bc * bc + sz / n);
            return true;
        }

        /// <summary>Runs each caliper on the image; the edge points found, and the indices of their calipers.</summary>
        public static List<int> RunCalipers(List<CaliperProjection> cals, ToolImage ti, CogCaliper caliper, List<double> xs, List<double> ys)
        {
            List<int> found = new List<int>();
            for (int i = 0; i < cals.Count; i++)
            {
                cals[i].Run(ti, caliper);
                if (!cals[i].Found) continue;
                found.Add(i);
                xs.Add(cals[i].PointX);
                ys.Add(cals[i].PointY);
            }
            return found;
        }
    }
}
