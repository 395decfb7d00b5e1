// Stands in for Cognex VisionPro (Cognex.VisionPro.PMAlign.CogPMAlignPattern): a trained pattern is a grey-level
// raster of the train region in train space, taken from the train image (TrainMode Image) or drawn from the shape
// models (the shape modes: inside of a Dark shape black, of a Light shape white, the rest the opposite);
// Origin places the pattern origin in train space.
using System;
using System.Collections.Generic;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro.PMAlign
{
    [Serializable]
    public class CogPMAlignPattern
    {
        // trained raster: rw x rh cells, cell (i, j) covers [i, i+1) x [j, j+1) of raster space
        internal double[] Raster;
        internal bool[] RasterMask;     // null: every cell
        internal int RW, RH;
        internal CogTransform2DLinear RasterFromTrain;

        public CogTransform2DLinear Origin { get; set; } = new CogTransform2DLinear();
        public ICogImage TrainImage { get; set; }
        public ICogRegion TrainRegion { get; set; }
        public CogRegionModeConstants TrainRegionMode { get; set; }
        public CogPMAlignTrainModeConstants TrainMode { get; set; }
        /// <summary>
        /// Train never reads TrainAlgorithm, so each choice trains the same grey-level raster;
        /// VisionPro trains the PatQuick and/or PatMax features it names.
        /// </summary>
        public CogPMAlignTrainAlgorithmConstants TrainAlgorithm { get; set; } = CogPMAlignTrainAlgorithmConstants.PatMaxAndPatQuick;
        public ICogShapeModelCollection TrainShapeModels { get; set; } = new CogShapeModelPropCollection();
        public bool IgnorePolarity { get; set; }
        /// <summary>
        /// Neither training nor the search in PMAlignSearch reads Elasticity, whereas VisionPro
        /// uses it to tolerate non-linear deformation of the pattern.
        /// </summary>
        public double Elasticity { get; set; }
        public bool GrainLimitAutoSelect { get; set; } = true;
        /// <summary>
        /// Both grain limits only space the markers of CreateGraphicsCoarse and CreateGraphicsFine
        /// here; training and search ignore them, unlike VisionPro, where they set the feature
        /// scales the pattern is trained at.
        /// </summary>
        public double GrainLimitCoarse { get; set; } = 4;
        public double GrainLimitFine { get; set; } = 1;

        public bool Trained { get; private set; }

        public void Untrain()
        {
            Trained = false;
            Raster = null;
            RasterMask = null;
        }

        public void Train()
        {
            Untrain();
            // the shape modes draw the pattern from the shapes, so it is centred on them whatever the image holds
            if (TrainMode == CogPMAlignTrainModeConstants.Image)
                trainFromImage();
            else
                trainFromShapes();
            double mean = 0, m2 = 0; int n = 0;
            for (int i = 0; i < Raster.Length; i++)
            {
                if (RasterMask != null && !RasterMask[i]) continue;
                mean += Raster[i]; m2 += Raster[i] * Raster[i]; n++;
            }
            if (n < 4) throw new InvalidOperationException("The train region is too small");
            mean /= n;
            if (m2 / n - mean * mean < 1e-6) throw new InvalidOperationException("The pattern has no features");
            Trained = true;
        }

        private void trainFromImage()
        {
            if (TrainImage == null) throw new InvalidOperationException("No train image");
            CogImage8Grey img = CogPixels.Grey(TrainImage);
            int x0, y0, w, h;
            bool[] mask;
            CogPixels.RegionMask(img, TrainRegion, out x0, out y0, out w, out h, out mask);
            Raster = new double[w * h];
            for (int y = 0; y < h; y++)
                for (int x = 0; x < w; x++) Raster[y * w + x] = img.Data[(y0 + y) * img.Width + x0 + x];
            if (mask != null)
            {
                bool all = true;
                foreach (bool b in mask) all &= b;
                if (!all) RasterMask = mask;
            }
            RW = w; RH = h;
            string space = TrainRegion != null ? TrainRegion.SelectedSpaceName : ".";
            RasterFromTrain = new CogTransform2DLinear(1, 0, 0, 1, -x0, -y0).Compose(CogTransform2DLinear.From(img.GetTransform("#", space)));
        }

        private void trainFromShapes()
        {
            var models = new List<CogShapeModelBase>();
            if (TrainShapeModels != null)
                for (int i = 0; i < TrainShapeModels.Count; i++)
                {
                    var m = TrainShapeModels[i] as CogShapeModelBase;
                    if (m != null && m.Shape is CogRegionBase) models.Add(m);
                }
            if (models.Count == 0) throw new InvalidOperationException("No shape models to train from");
            double bx0 = double.MaxValue, by0 = double.MaxValue, bx1 = double.MinValue, by1 = double.MinValue;
            var region = TrainRegion as CogRegionBase;
            if (region != null) region.GetBounds(out bx0, out by0, out bx1, out by1);
            else
                foreach (var m in models)
                {
                    double a, b, c, d;
                    ((CogRegionBase)m.Shape).GetBounds(out a, out b, out c, out d);
                    bx0 = Math.Min(bx0, a); by0 = Math.Min(by0, b); bx1 = Math.Max(bx1, c); by1 = Math.Max(by1, d);
                }
            double size = Math.Max(bx1 - bx0, by1 - by0);
            double gs = Math.Max(0.5, size / 400);    // train-space units per cell
            RW = Math.Max(2, (int)Math.Ceiling((bx1 - bx0) / gs));
            RH = Math.Max(2, (int)Math.Ceiling((by1 - by0) / gs));
            RasterFromTrain = new CogTransform2DLinear(1 / gs, 0, 0, 1 / gs, -bx0 / gs, -by0 / gs);

            bool anyLight = false, anyDark = false;
            foreach (var m in models)
            {
                if (m.Polarity == CogShapeModelPolarityConstants.Light) anyLight = true; else anyDark = true;
            }
            double background = anyLight && anyDark ? 0.5 : anyLight ? 0 : 1;
            Raster = new double[RW * RH];
            bool[] mask = region != null ? new bool[RW * RH] : null;
            bool all = true;
            for (int j = 0; j < RH; j++)
                for (int i = 0; i < RW; i++)
                {
                    double sum = 0;
                    for (int sj = 0; sj < 2; sj++)
                        for (int si = 0; si < 2; si++)
                        {
                            double tx = bx0 + (i + 0.25 + 0.5 * si) * gs, ty = by0 + (j + 0.25 + 0.5 * sj) * gs;
                            double v = background;
                            foreach (var m in models)
                                if (((CogRegionBase)m.Shape).Contains(tx, ty)) v = m.Polarity == CogShapeModelPolarityConstants.Light ? 1 : 0;
                            sum += v;
                        }
                    Raster[j * RW + i] = 255 * sum / 4;
                    if (mask != null)
                    {
                        mask[j * RW + i] = region.Contains(bx0 + (i + 0.5) * gs, by0 + (j + 0.5) * gs);
                        all &= mask[j * RW + i];
                    }
                }
            RasterMask = all ? null : mask;
        }

        /// <summary>Bilinear value of the raster at raster point (rx, ry); NaN outside it or its mask.</summary>
        internal double Sample(double rx, double ry)
        {
            double u = rx - 0.5, v = ry - 0.5;
            if (rx < 0 || ry < 0 || rx > RW || ry > RH) return double.NaN;
            int ix = (int)Math.Floor(rx), iy = (int)Math.Floor(ry);
            if (RasterMask != null && !RasterMask[Math.Min(RH - 1, iy) * RW + Math.Min(RW - 1, ix)]) return double.NaN;
            int x0 = (int)Math.Floor(u), y0 = (int)Math.Floor(v);
            double fx = u - x0, fy = v - y0;
            int xa = Math.Max(0, Math.Min(RW - 1, x0)), xb = Math.Max(0, Math.Min(RW - 1, x0 + 1));
            int ya = Math.Max(0, Math.Min(RH - 1, y0)), yb = Math.Max(0, Math.Min(RH - 1, y0 + 1));
            return (Raster[ya * RW + xa] * (1 - fx) + Raster[ya * RW + xb] * fx) * (1 - fy)
                 + (Raster[yb * RW + xa] * (1 - fx) + Raster[yb * RW + xb] * fx) * fy;
        }

        /// <summary>The raster's outline placed by a pose (pattern to search space).</summary>
        internal CogRectangleAffine OutlineAt(CogTransform2DLinear pose)
        {
            // train -> pattern: Origin^-1; pattern -> search: pose
            CogTransform2DLinear searchFromRaster = pose.Compose(Origin.Invert()).Compose(RasterFromTrain.Invert());
            double ox, oy, xx, xy, yx, yy;
            searchFromRaster.MapPoint(0, 0, out ox, out oy);
            searchFromRaster.MapPoint(RW, 0, out xx, out xy);
            searchFromRaster.MapPoint(0, RH, out yx, out yy);
            double lx = Math.Sqrt((xx - ox) * (xx - ox) + (xy - oy) * (xy - oy)), ly = Math.Sqrt((yx - ox) * (yx - ox) + (yy - oy) * (yy - oy));
            double rot = Math.Atan2(xy - oy, xx - ox);
            double skew = Math.Atan2(yy - oy, yx - ox) - rot - Math.PI / 2;
            var r = new CogRectangleAffine();
            r.SetOriginLengthsRotationSkew(ox, oy, lx, ly, rot, skew);
            r.Color = CogColorConstants.Green;
            return r;
        }

        public CogGraphicCollection CreateGraphicsCoarse(CogColorConstants color) { return featureGraphics(GrainLimitCoarse, color); }

        public CogGraphicCollection CreateGraphicsFine(CogColorConstants color) { return featureGraphics(GrainLimitFine, color); }

        // markers on the strong grey-level edges of the raster, about one per grain (in raster cells)
        private CogGraphicCollection featureGraphics(double grain, CogColorConstants color)
        {
            var g = new CogGraphicCollection();
            if (!Trained) return g;
            int step = Math.Max(1, (int)Math.Round(grain));
            var mag = new double[RW * RH];
            double max = 0;
            for (int y = 1; y < RH - 1; y++)
                for (int x = 1; x < RW - 1; x++)
                {
                    double gx = Raster[y * RW + x + 1] - Raster[y * RW + x - 1], gy = Raster[(y + 1) * RW + x] - Raster[(y - 1) * RW + x];
                    mag[y * RW + x] = Math.Sqrt(gx * gx + gy * gy);
                    max = Math.Max(max, mag[y * RW + x]);
                }
            if (max <= 0) return g;
            CogTransform2DLinear trainFromRaster = RasterFromTrain.Invert();
            for (int y = 0; y < RH && g.Count < 1000; y += step)
                for (int x = 0; x < RW && g.Count < 1000; x += step)
                {
                    // strongest edge cell of this grain cell
                    int best = -1; double bm = 0.3 * max;
                    for (int j = y; j < Math.Min(RH, y + step); j++)
                        for (int i = x; i < Math.Min(RW, x + step); i++)
                            if (mag[j * RW + i] > bm && (RasterMask == null || RasterMask[j * RW + i])) { bm = mag[j * RW + i]; best = j * RW + i; }
                    if (best < 0) continue;
                    double tx, ty;
                    trainFromRaster.MapPoint(best % RW + 0.5, best / RW + 0.5, out tx, out ty);
                    g.Add(new CogPointMarker { X = tx, Y = ty, Size = 2, Color = color });
                }
            return g;
        }
    }
}
