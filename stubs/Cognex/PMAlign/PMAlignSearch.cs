// Stands in for Cognex VisionPro (Cognex.VisionPro.PMAlign search): finds a trained pattern by normalized grey-level
// correlation. The pattern is drawn at each pose (angle, scale) of the zones into pixel templates; a pyramid of
// box-averaged images is searched at its coarsest level, and the best places are refined level by level down to
// full resolution, then to sub-pixel position, scale and angle by parabolas through the neighbouring scores.
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Cognex.VisionPro.PMAlign
{
    internal static class PMAlignSearch
    {
        private sealed class Level
        {
            public int F, W, H;
            public float[] I;
            public double[] S1, S2;   // integral images ((W+1) x (H+1)), coarse level only
        }

        private sealed class Template
        {
            public int Ox0, Oy0, Tw, Th;  // cell (i, j) lies on level cell (AX + Ox0 + i, AY + Oy0 + j)
            public int[] Dx, Dy;         // valid cells
            public int[] Rel;            // their offsets in the level image (row length RelW)
            public int RelW = -1;
            public double[] T;           // zero-mean values of the valid cells
            public double NormT;
            public bool Full;
        }

        private sealed class Cand
        {
            public int AX, AY, Pose;
            public double Score;
            public int Sign;                      // of the correlation, polarity-free only
            public double Ax, Ay, Angle, Scale;   // final (fine pixel anchor, pose)
        }

        /// <summary>
        /// Of the run parameters only the angle and uniform scale zones, thresholds, polarity,
        /// number to find and timeout take effect; ZoneScaleX, ZoneScaleY, RunAlgorithm,
        /// ScoreUsingClutter, OutsideRegionThreshold and SaveMatchInfo are never read, while
        /// VisionPro honours each of them.
        /// </summary>
        internal static List<CogPMAlignResult> Find(CogPMAlignPattern pat, CogImage8Grey img, ICogRegion region, CogPMAlignRunParams rp)
        {
            var sw = Stopwatch.StartNew();
            Action checkTime = () =>
            {
                if (rp.TimeoutEnabled && rp.Timeout > 0 && sw.Elapsed.TotalMilliseconds > rp.Timeout)
                    throw new TimeoutException("PMAlign timed out");
            };
            CogTransform2DLinear pixFromSel = CogTransform2DLinear.From(img.GetTransform("#", "."));
            CogTransform2DLinear selFromPix = pixFromSel.Invert();
            int rx0, ry0, rw, rh;
            bool[] rmask;
            CogPixels.RegionMask(img, region, out rx0, out ry0, out rw, out rh, out rmask);
            if (rw <= 0 || rh <= 0) return new List<CogPMAlignResult>();

            // raster point of the pattern origin, and the linear part train <- pattern
            CogTransform2DLinear rft = pat.RasterFromTrain;
            double cx, cy;
            rft.MapPoint(pat.Origin.TranslationX, pat.Origin.TranslationY, out cx, out cy);
            CogTransform2DLinear rasterFromPattern = rft.Compose(pat.Origin);
            rasterFromPattern.TranslationX = 0; rasterFromPattern.TranslationY = 0;
            var pixLin = pixFromSel.Clone(); pixLin.TranslationX = 0; pixLin.TranslationY = 0;

            // size of the pattern in pixels at nominal pose
            double radius = patternRadius(pat, rasterFromPattern, pixLin, cx, cy);
            double angleStep = Math.Min(Math.PI / 36, 2.0 / Math.Max(radius, 1));
            double scaleStep = Math.Max(0.01, Math.Min(0.05, 1.5 / Math.Max(radius, 1)));
            var poses = new List<double[]>();
            int nScale = 0;
            foreach (double a in zoneValues(rp.ZoneAngle, angleStep))
            {
                nScale = 0;
                foreach (double s in zoneValues(rp.ZoneScale, scaleStep)) { poses.Add(new[] { a, s }); nScale++; }
            }
            bool angleZone = rp.ZoneAngle.Configuration == CogPMAlignZoneConstants.LowHigh && rp.ZoneAngle.High > rp.ZoneAngle.Low;
            bool scaleZone = rp.ZoneScale.Configuration == CogPMAlignZoneConstants.LowHigh && rp.ZoneScale.High > rp.ZoneScale.Low;

            // Mlin maps a pixel offset from the anchor to a raster offset from (cx, cy)
            Func<double, double, CogTransform2DLinear> mlinAt = (a, s) =>
            {
                var rot = new CogTransform2DLinear(s * Math.Cos(a), -s * Math.Sin(a), s * Math.Sin(a), s * Math.Cos(a), 0, 0);
                return rasterFromPattern.Compose(pixLin.Compose(rot).Invert());
            };
            Func<int, CogTransform2DLinear> mlinOf = p => mlinAt(poses[p][0], poses[p][1]);

            // coarsest level: templates keep at least 10 cells across
            double minSide = 2 * radius;
            int F = 1;
            while (F < 16 && minSide / (F * 2) >= 10) F *= 2;

            // window of the image that the search can touch, aligned to F
            int margin = (int)Math.Ceiling(radius * 1.5 * maxScale(poses)) + 2 * F + 2;
            int wx0 = Math.Max(0, (rx0 - margin) / F * F), wy0 = Math.Max(0, (ry0 - margin) / F * F);
            int wx1 = Math.Min(img.Width, rx0 + rw + margin), wy1 = Math.Min(img.Height, ry0 + rh + margin);
            var levels = new Dictionary<int, Level>();
            for (int f = 1; f <= F; f *= 2) levels[f] = f == 1 ? makeLevel(img, wx0, wy0, wx1, wy1) : halve(levels[f / 2], f == F);
            var templates = new Dictionary<long, Template>();
            Func<int, int, Template> tmpl = (f, p) =>
            {
                long key = (long)f * 100000 + p;
                Template t;
                if (!templates.TryGetValue(key, out t)) templates[key] = t = makeTemplate(pat, mlinOf(p), cx, cy, f);
                return t;
            };
            double minStd = Math.Max(1.0, rp.ContrastThreshold / 4);
            bool abs = pat.IgnorePolarity;
            Func<double, double, bool> anchorOk = (ax, ay) =>
            {
                int ix = (int)Math.Floor(ax) - rx0, iy = (int)Math.Floor(ay) - ry0;
                if (ix < 0 || iy < 0 || ix >= rw || iy >= rh) return false;
                return rmask == null || rmask[iy * rw + ix];
            };

            // coarse search: local maxima over all poses
            Level lc = levels[F];
            double coarseMin = rp.CoarseAcceptThresholdEnabled ? Math.Min(rp.CoarseAcceptThreshold, rp.AcceptThreshold) : rp.AcceptThreshold * 0.6;
            var cands = new List<Cand>();
            // the coarse level needs only every stride-th pose; the full-resolution step climbs to the best one
            int stride = Math.Max(1, F / 2), nAngle = poses.Count / nScale;
            for (int p = 0; p < poses.Count; p++)
            {
                int si = p % nScale, ai = p / nScale;
                if (si % stride != 0 && si != nScale - 1 || ai % stride != 0 && ai != nAngle - 1) continue;
                checkTime();
                Template t = tmpl(F, p);
                if (t == null) continue;
                int axMin = Math.Max(-t.Ox0, (rx0 - wx0 + F - 1) / F), axMax = Math.Min(lc.W - t.Ox0 - t.Tw, (rx0 + rw - 1 - wx0) / F);
                int ayMin = Math.Max(-t.Oy0, (ry0 - wy0 + F - 1) / F), ayMax = Math.Min(lc.H - t.Oy0 - t.Th, (ry0 + rh - 1 - wy0) / F);
                if (axMax < axMin || ayMax < ayMin) continue;
                int mw = axMax - axMin + 1, mh = ayMax - ayMin + 1;
                var map = new double[mw * mh];
                for (int y = 0; y < mh; y++)
                    for (int x = 0; x < mw; x++)
                        map[y * mw + x] = ncc(lc, t, axMin + x, ayMin + y, minStd, abs);
                for (int y = 0; y < mh; y++)
                    for (int x = 0; x < mw; x++)
                    {
                        double v = map[y * mw + x];
                        if (v < coarseMin) continue;
                        if (x > 0 && map[y * mw + x - 1] > v || x < mw - 1 && map[y * mw + x + 1] >= v) continue;
                        if (y > 0 && map[(y - 1) * mw + x] > v || y < mh - 1 && map[(y + 1) * mw + x] >= v) continue;
                        cands.Add(new Cand { AX = axMin + x, AY = ayMin + y, Pose = p, Score = v });
                    }
            }
            int want = Math.Max(1, rp.ApproximateNumberToFind);
            cands = suppress(cands, c => c.AX * (double)F, c => c.AY * (double)F, radius, want + 10);

            // refine level by level
            var found = new List<Cand>();
            foreach (Cand c in cands)
            {
                checkTime();
                int ax = c.AX, ay = c.AY;
                double best = c.Score;
                for (int f = F / 2; f >= 1; f /= 2)
                {
                    Level l = levels[f];
                    Template t = tmpl(f, c.Pose);
                    if (t == null) { best = 0; break; }
                    int bx = 2 * ax, by = 2 * ay;
                    best = -1;
                    for (int dy = -2; dy <= 2; dy++)
                        for (int dx = -2; dx <= 2; dx++)
                        {
                            int x = 2 * ax + dx, y = 2 * ay + dy;
                            double v = nccChecked(l, t, x, y, minStd, abs);
                            if (v > best) { best = v; bx = x; by = y; }
                        }
                    ax = bx; ay = by;
                }
                // neighbouring poses at full resolution
                Level l1 = levels[1];
                int pose = c.Pose;
                if (angleZone || scaleZone)
                {
                    bool moved = true;
                    for (int iter = 0; iter < 2 * stride + 2 && moved; iter++)
                    {
                        // the best neighbouring pose at this place, then the best place for it
                        moved = false;
                        int bestPose = pose;
                        foreach (int np in neighbourPoses(pose, nScale, poses.Count))
                        {
                            double v = nccChecked(l1, tmpl(1, np), ax, ay, minStd, abs);
                            if (v > best + 1e-9) { best = v; bestPose = np; moved = true; }
                        }
                        pose = bestPose;
                        Template t = tmpl(1, pose);
                        int bx = ax, by = ay;
                        for (int dy = -1; dy <= 1; dy++)
                            for (int dx = -1; dx <= 1; dx++)
                            {
                                double v = nccChecked(l1, t, ax + dx, ay + dy, minStd, abs);
                                if (v > best + 1e-9) { best = v; bx = ax + dx; by = ay + dy; moved = true; }
                            }
                        ax = bx; ay = by;
                    }
                }
                Template tb = tmpl(1, pose);
                if (tb == null || best < rp.AcceptThreshold) continue;
                // sub-pixel position
                double sx = parabola(nccChecked(l1, tb, ax - 1, ay, minStd, abs), best, nccChecked(l1, tb, ax + 1, ay, minStd, abs));
                double sy = parabola(nccChecked(l1, tb, ax, ay - 1, minStd, abs), best, nccChecked(l1, tb, ax, ay + 1, minStd, abs));
                double angle = poses[pose][0], scale = poses[pose][1];
                // scale and angle between the steps: parabola through the scores half a step either side
                if (scaleZone)
                {
                    double d = scaleStep / 2;
                    double off = parabola(nccChecked(l1, makeTemplate(pat, mlinAt(angle, scale - d), cx, cy, 1), ax, ay, minStd, abs), best,
                        nccChecked(l1, makeTemplate(pat, mlinAt(angle, scale + d), cx, cy, 1), ax, ay, minStd, abs));
                    scale = Math.Max(rp.ZoneScale.Low, Math.Min(rp.ZoneScale.High, scale + 2 * off * d));
                }
                if (angleZone)
                {
                    double d = angleStep / 2;
                    double off = parabola(nccChecked(l1, makeTemplate(pat, mlinAt(angle - d, scale), cx, cy, 1), ax, ay, minStd, abs), best,
                        nccChecked(l1, makeTemplate(pat, mlinAt(angle + d, scale), cx, cy, 1), ax, ay, minStd, abs));
                    angle = Math.Max(rp.ZoneAngle.Low, Math.Min(rp.ZoneAngle.High, angle + 2 * off * d));
                }
                double fx = wx0 + ax + sx, fy = wy0 + ay + sy;
                if (!anchorOk(fx, fy)) continue;
                // The score is the grey-level correlation clamped to 0..1, not PatMax's
                // feature-fit score, so the same image generally scores differently than in
                // VisionPro.
                found.Add(new Cand { Ax = fx, Ay = fy, Angle = angle, Scale = scale, Score = Math.Min(1, Math.Max(0, best)),
                    Sign = abs ? Math.Sign(nccChecked(l1, tb, ax, ay, minStd, false)) : 0 });
            }
            found = suppress(found, c => c.Ax, c => c.Ay, radius, want);

            var results = new List<CogPMAlignResult>();
            foreach (Cand c in found)
            {
                double tx, ty;
                selFromPix.MapPoint(c.Ax, c.Ay, out tx, out ty);
                var pose = new CogTransform2DLinear(c.Scale * Math.Cos(c.Angle), -c.Scale * Math.Sin(c.Angle),
                    c.Scale * Math.Sin(c.Angle), c.Scale * Math.Cos(c.Angle), tx, ty);
                results.Add(new CogPMAlignResult(pose, c.Score));
            }
            return results;
        }

        private static IEnumerable<int> neighbourPoses(int pose, int nScale, int count)
        {
            int si = pose % nScale, ai = pose / nScale, na = count / nScale;
            for (int da = -1; da <= 1; da++)
                for (int ds = -1; ds <= 1; ds++)
                {
                    if (da == 0 && ds == 0) continue;
                    int s = si + ds, a = ai + da;
                    if (s >= 0 && s < nScale && a >= 0 && a < na) yield return a * nScale + s;
                }
        }

        // vertex offset (-0.5 .. 0.5) of a parabola through three equally spaced scores
        private static double parabola(double left, double mid, double right)
        {
            double d = left - 2 * mid + right;
            if (d >= 0 || double.IsNaN(d)) return 0;
            return Math.Max(-0.5, Math.Min(0.5, 0.5 * (left - right) / d));
        }

        private static double maxScale(List<double[]> poses)
        {
            double m = 0;
            foreach (var p in poses) m = Math.Max(m, p[1]);
            return m;
        }

        private static IEnumerable<double> zoneValues(CogPMAlignZoneParams z, double step)
        {
            if (z.Configuration != CogPMAlignZoneConstants.LowHigh || z.High <= z.Low)
            {
                yield return z.Configuration == CogPMAlignZoneConstants.LowHigh ? z.Low : z.Nominal;
                yield break;
            }
            int n = Math.Min(72, (int)Math.Ceiling((z.High - z.Low) / step));
            for (int i = 0; i <= n; i++) yield return z.Low + (z.High - z.Low) * i / n;
        }

        private static double patternRadius(CogPMAlignPattern pat, CogTransform2DLinear rasterFromPattern, CogTransform2DLinear pixLin, double cx, double cy)
        {
            CogTransform2DLinear pixFromRaster = pixLin.Compose(rasterFromPattern.Invert());
            double r = 0;
            foreach (var c in new[] { new[] { 0.0, 0.0 }, new[] { (double)pat.RW, 0.0 }, new[] { 0.0, (double)pat.RH }, new[] { (double)pat.RW, (double)pat.RH } })
            {
                double x, y;
                pixFromRaster.MapPoint(c[0] - cx, c[1] - cy, out x, out y);
                r = Math.Max(r, Math.Sqrt(x * x + y * y));
            }
            double a, b, d, e;
            pixFromRaster.MapPoint(pat.RW, 0, out a, out b);
            pixFromRaster.MapPoint(0, pat.RH, out d, out e);
            // half of the shorter side, but not less than a quarter of the reach from the origin
            double half = 0.5 * Math.Min(Math.Sqrt(a * a + b * b), Math.Sqrt(d * d + e * e));
            return Math.Max(half, 1);
        }

        private static Level makeLevel(CogImage8Grey img, int wx0, int wy0, int wx1, int wy1)
        {
            var l = new Level { F = 1, W = wx1 - wx0, H = wy1 - wy0 };
            l.I = new float[l.W * l.H];
            for (int y = 0; y < l.H; y++)
            {
                int row = (wy0 + y) * img.Width + wx0;
                for (int x = 0; x < l.W; x++) l.I[y * l.W + x] = img.Data[row + x];
            }
            return l;
        }

        // the next coarser level: means of 2 x 2 cells; the coarsest also gets its integral images
        private static Level halve(Level fine, bool integral)
        {
            var l = new Level { F = fine.F * 2, W = fine.W / 2, H = fine.H / 2 };
            l.I = new float[l.W * l.H];
            for (int y = 0; y < l.H; y++)
            {
                int r0 = 2 * y * fine.W, r1 = r0 + fine.W;
                for (int x = 0; x < l.W; x++)
                    l.I[y * l.W + x] = 0.25f * (fine.I[r0 + 2 * x] + fine.I[r0 + 2 * x + 1] + fine.I[r1 + 2 * x] + fine.I[r1 + 2 * x + 1]);
            }
            if (integral)
            {
                int w1 = l.W + 1;
                l.S1 = new double[w1 * (l.H + 1)];
                l.S2 = new double[w1 * (l.H + 1)];
                for (int y = 0; y < l.H; y++)
                {
                    double a1 = 0, a2 = 0;
                    for (int x = 0; x < l.W; x++)
                    {
                        double v = l.I[y * l.W + x];
                        a1 += v; a2 += v * v;
                        l.S1[(y + 1) * w1 + x + 1] = l.S1[y * w1 + x + 1] + a1;
                        l.S2[(y + 1) * w1 + x + 1] = l.S2[y * w1 + x + 1] + a2;
                    }
                }
            }
            return l;
        }

        // template of the pattern at level f: a cell is the mean of its sub-samples in the raster
        private static Template makeTemplate(CogPMAlignPattern pat, CogTransform2DLinear mlin, double cx, double cy, int f)
        {
            CogTransform2DLinear inv = mlin.Invert();
            double minX = double.MaxValue, minY = double.MaxValue, maxX = double.MinValue, maxY = double.MinValue;
            foreach (var c in new[] { new[] { 0.0, 0.0 }, new[] { (double)pat.RW, 0.0 }, new[] { 0.0, (double)pat.RH }, new[] { (double)pat.RW, (double)pat.RH } })
            {
                double x, y;
                inv.MapPoint(c[0] - cx, c[1] - cy, out x, out y);
                minX = Math.Min(minX, x); maxX = Math.Max(maxX, x); minY = Math.Min(minY, y); maxY = Math.Max(maxY, y);
            }
            var t = new Template
            {
                Ox0 = (int)Math.Floor(minX / f), Oy0 = (int)Math.Floor(minY / f),
            };
            t.Tw = (int)Math.Ceiling(maxX / f) - t.Ox0;
            t.Th = (int)Math.Ceiling(maxY / f) - t.Oy0;
            int s = Math.Min(f, 4);
            var dx = new List<int>(); var dy = new List<int>(); var val = new List<double>();
            for (int j = 0; j < t.Th; j++)
                for (int i = 0; i < t.Tw; i++)
                {
                    double sum = 0; int n = 0;
                    for (int v = 0; v < s; v++)
                        for (int u = 0; u < s; u++)
                        {
                            double ox = f * (t.Ox0 + i + (u + 0.5) / s), oy = f * (t.Oy0 + j + (v + 0.5) / s);
                            double rx, ry;
                            mlin.MapPoint(ox, oy, out rx, out ry);
                            double smp = pat.Sample(rx + cx, ry + cy);
                            if (double.IsNaN(smp)) continue;
                            sum += smp; n++;
                        }
                    if (n == 0) continue;
                    dx.Add(i); dy.Add(j); val.Add(sum / n);
                }
            if (dx.Count < 4) return null;
            double mean = 0;
            foreach (double v in val) mean += v;
            mean /= val.Count;
            t.T = new double[val.Count];
            double norm = 0;
            for (int k = 0; k < val.Count; k++) { t.T[k] = val[k] - mean; norm += t.T[k] * t.T[k]; }
            if (norm < 1e-6) return null;
            t.NormT = Math.Sqrt(norm);
            t.Dx = dx.ToArray(); t.Dy = dy.ToArray();
            t.Full = val.Count == t.Tw * t.Th;
            return t;
        }

        private static double nccChecked(Level l, Template t, int ax, int ay, double minStd, bool abs)
        {
            if (t == null) return -1;
            if (ax + t.Ox0 < 0 || ay + t.Oy0 < 0 || ax + t.Ox0 + t.Tw > l.W || ay + t.Oy0 + t.Th > l.H) return -1;
            return ncc(l, t, ax, ay, minStd, abs);
        }

        private static double ncc(Level l, Template t, int ax, int ay, double minStd, bool abs)
        {
            int bx = ax + t.Ox0, by = ay + t.Oy0;
            float[] img = l.I;
            int w = l.W, n = t.T.Length;
            double s1 = 0, s2 = 0, st = 0;
            if (t.RelW != w)
            {
                var rel = new int[n];
                for (int k = 0; k < n; k++) rel[k] = t.Dy[k] * w + t.Dx[k];
                t.Rel = rel;
                t.RelW = w;
            }
            int[] r0 = t.Rel;
            double[] tv = t.T;
            int b0 = by * w + bx;
            if (t.Full && l.S1 != null)
            {
                int w1 = w + 1;
                int a = by * w1 + bx, b = by * w1 + bx + t.Tw, c = (by + t.Th) * w1 + bx, d = (by + t.Th) * w1 + bx + t.Tw;
                s1 = l.S1[d] - l.S1[b] - l.S1[c] + l.S1[a];
                s2 = l.S2[d] - l.S2[b] - l.S2[c] + l.S2[a];
                for (int k = 0; k < n; k++) st += img[b0 + r0[k]] * tv[k];
            }
            else
            {
                for (int k = 0; k < n; k++)
                {
                    double v = img[b0 + r0[k]];
                    s1 += v; s2 += v * v; st += v * tv[k];
                }
            }
            double var = s2 - s1 * s1 / n;
            if (var <= n * minStd * minStd) return 0;
            double r = st / (t.NormT * Math.Sqrt(var));
            return abs ? Math.Abs(r) : r;
        }

        // best first, dropping candidates closer than radius to a better one, or closer than twice the radius to a
        // better one of the other sign (a polarity-free match: the template overlapping a mark of the other polarity
        // in part); at most max
        private static List<Cand> suppress(List<Cand> list, Func<Cand, double> x, Func<Cand, double> y, double radius, int max)
        {
            list.Sort((a, b) => b.Score.CompareTo(a.Score));
            var kept = new List<Cand>();
            double r2 = radius * radius;
            foreach (Cand c in list)
            {
                bool close = false;
                foreach (Cand k in kept)
                {
                    double dx = x(c) - x(k), dy = y(c) - y(k);
                    if (dx * dx + dy * dy < (c.Sign == k.Sign ? r2 : 4 * r2)) { close = true; break; }
                }
                if (close) continue;
                kept.Add(c);
                if (kept.Count >= max) break;
            }
            return kept;
        }
    }
}
