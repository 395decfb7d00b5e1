using System;
using System.Collections.Generic;
using System.Drawing;
using Oblelor.CommonControls;
using Oblelor.McLibs;
using Oblelor.VisionControls;
using Xunit;

namespace Oblelor.Tests.VisionControls
{
    public class MarkMeasureTests
    {
        private const double Res = 0.01; // mm per pixel
        private static readonly Brush Dark = new SolidBrush(Color.FromArgb(40, 40, 40));

        /// <summary>A MarkMeasure set up as MeasureTool2D sets it up, from a loaded measure config.</summary>
        private static MarkMeasure newMeasure(TempDir dir, double res = Res)
        {
            MeasureConfig cfg = new MeasureConfig();
            cfg.Load(TestImages.FileConfig(dir.File("m.cfg"), "none", 320, 240, res), new[] { ' ', '=', ',', '\t' });
            // no perimeter filter on blobs: it expects the perimeter of a square of the blob's
            // area, and a cross is much longer round
            cfg.Blob.PerimeterRange = new OblelorRangeD(0, 0);
            MarkMeasure m = new MarkMeasure();
            m.CommonParams = cfg.Common;
            m.CalibParams = cfg.Calibration[0];
            m.TrainParams = cfg.Train;
            m.AlignParams = cfg.Align;
            m.BlobParams = cfg.Blob;
            m.FittingParams = cfg.Fitting;
            m.CaliperParams = cfg.Caliper;
            m.ExtractorParams = cfg.Extractor;
            m.Initialize();
            return m;
        }

        private static MarkResults search(MarkMeasure m, MarkShape shape, Action<Graphics> draw, int height = 240)
        {
            MarkResults res = m.SearchMarkPositions(TestImages.Grey(TestImages.Picture(320, height, draw)),
                new List<MarkShape> { shape }, new List<OblelorPointD> { new OblelorPointD(0, 0) });
            Assert.True(res.Count > 0, shape.getShapeType() + ": " + m.Message);
            return res;
        }

        private static void dots(Graphics g, double cx, double cy, double r, IEnumerable<PointF> offsets)
        {
            foreach (PointF p in offsets)
                TestImages.Disk(g, cx + p.X, cy + p.Y, r);
        }

        private static void at(MarkResult r, double x, double y, MarkResult.AlignType type)
        {
            Assert.Equal(type, r.Type);
            Assert.Equal(x * Res, r.X, 1);
            Assert.Equal(y * Res, r.Y, 1);
        }

        [Fact]
        public void MarkMeasure_FindsEachShapeTypeThroughItsOwnSearch()
        {
            using (TempDir dir = new TempDir())
            {
                MarkMeasure m = newMeasure(dir);

                // ring: 8 dots of radius 6 px on a circle of 40 px round (150, 110)
                List<PointF> ring = new List<PointF>();
                for (int i = 0; i < 8; i++)
                    ring.Add(new PointF((float)(40 * Math.Cos(i * Math.PI / 4)), (float)(40 * Math.Sin(i * Math.PI / 4))));
                MarkResults res = search(m, new RingMarkShape(0.06, 0.40, 0, 8, TwoDMarkPolarity.Dark), g => dots(g, 150, 110, 6, ring));
                at(res[0], 150, 110, MarkResult.AlignType.CircleFitting);
                Assert.Equal(1.0, res[0].Scaling, 1);

                // box matrix: 3 x 3 dots, pitch 30 px, centred on (150, 110)
                List<PointF> box = new List<PointF>();
                for (int y = -1; y <= 1; y++)
                    for (int x = -1; x <= 1; x++)
                        box.Add(new PointF(30 * x, 30 * y));
                res = search(m, new BoxMarkShape(0.06, 0.30, 0.30, 3, 3, TwoDMarkPolarity.Dark), g => dots(g, 150, 110, 6, box));
                at(res[0], 150, 110, MarkResult.AlignType.MatrixFitting);

                // The cross, corner and edge searches (blobs and calipers) take a mark of polarity 1
                // as the light shape on a darker ground (BlobPolarity "dark-blobs" segments light
                // blobs, the calipers look for dark-to-light edges), so these are drawn light.
                Brush light = Brushes.LightGray;
                Color ground = Color.FromArgb(40, 40, 40);

                // cross: bars 80 px long and 10 px wide crossing at (150, 110)
                res = search(m, new CrossMarkShape(-0.4, -0.4, 0.4, 0.4, 0.1, 0.1, TwoDMarkPolarity.Dark), g =>
                {
                    g.Clear(ground);
                    g.FillRectangle(light, 110, 105, 80, 10);
                    g.FillRectangle(light, 145, 70, 10, 80);
                });
                at(res[0], 150, 110, MarkResult.AlignType.CornerCaliper);

                // corner: the area right of x = 150 and below y = 110
                res = search(m, new CornerShape(0.5, 0, 0, 0.5, TwoDMarkPolarity.Dark), g => { g.Clear(ground); g.FillRectangle(light, 150, 110, 170, 130); });
                at(res[0], 150, 110, MarkResult.AlignType.CornerCaliper);

                // edge: the area right of x = 150, over the whole height of a 560 px image (edges
                // shorter than 500 px are not taken); the edge runs upwards, so its light side is
                // to the right
                res = search(m, new EdgeShape(0, 0.5, 0, -0.5, TwoDMarkPolarity.Dark), g => { g.Clear(ground); g.FillRectangle(light, 150, 0, 170, 560); }, 560);
                Assert.Equal(MarkResult.AlignType.EdgeCaliper, res[0].Type);
                Assert.Equal(1.5, res[0].X, 1);

                // multi: a model of two circles 0.4 mm apart, found round their midpoint (150, 110)
                MultiShapes multi = new MultiShapes();
                multi.OutsideRegion = new OblelorRegionD(-0.5, -0.5, 0.5, 0.5);
                multi.CircleShapeEnable = true;
                multi.Circles.Add(new CircleMarkShape(0.1, -0.2, 0, TwoDMarkPolarity.Dark));
                multi.Circles.Add(new CircleMarkShape(0.1, 0.2, 0, TwoDMarkPolarity.Dark));
                res = search(m, multi, g => { TestImages.Disk(g, 130, 110, 10); TestImages.Disk(g, 170, 110, 10); });
                at(res[0], 150, 110, MarkResult.AlignType.PatternMatching);
            }
        }

        [Fact]
        public void MarkMeasure_FindsOneDiskAtOnePlaceByPatternCaliperAndBlob()
        {
            // 1 um a pixel: each search, the blob search too, gives pixel positions times the resolution; polarity 0,
            // as the pattern takes polarity 1 for a dark mark and the calipers and blobs for a light one
            const double res = 0.001;
            using (TempDir dir = new TempDir())
            {
                MarkMeasure m = newMeasure(dir, res);
                foreach (MarkResult.AlignType type in new[] { MarkResult.AlignType.PatternMatching, MarkResult.AlignType.CircleCaliper, MarkResult.AlignType.BlobSearch })
                {
                    m.AlignParams.CaliperEnable = type == MarkResult.AlignType.CircleCaliper;
                    m.AlignParams.BlobEnable = type == MarkResult.AlignType.BlobSearch;
                    MarkResult r = search(m, new CircleMarkShape(24 * res, 0, 0, 0), g => TestImages.Disk(g, 150, 110, 24))[0];
                    Assert.Equal(type, r.Type);
                    Assert.Equal(150, r.X / res, 1);
                    Assert.Equal(110, r.Y / res, 1);
                }
            }
        }

        [Fact]
        public void MarkMeasure_BlobSearchOverTheWholeImageGivesEachMarkOnceWhereItIs()
        {
            using (TempDir dir = new TempDir())
            {
                // no margins: one search over the whole image for the two places asked for
                MarkMeasure m = newMeasure(dir);
                m.AlignParams.BlobEnable = true;
                MarkShape circle = new CircleMarkShape(24 * Res, 0, 0, 0);
                List<OblelorPointD> places = new List<OblelorPointD> { new OblelorPointD(0, 0), new OblelorPointD(1, 0) };
                MarkResults res = m.SearchMarkPositions(TestImages.Grey(TestImages.Picture(320, 240, g => { TestImages.Disk(g, 90, 110, 24); TestImages.Disk(g, 220, 110, 24); })),
                    new List<MarkShape> { circle, circle }, places);
                Assert.Equal(2, res.Count);
                List<double> xs = new List<double>();
                foreach (MarkResult r in res)
                {
                    Assert.Equal(MarkResult.AlignType.BlobSearch, r.Type);
                    Assert.Equal(110 * Res, r.Y, 1);
                    xs.Add(r.X);
                }
                xs.Sort();
                Assert.Equal(90 * Res, xs[0], 1);
                Assert.Equal(220 * Res, xs[1], 1);

                // only one of the two marks on the board: not found twice
                res = m.SearchMarkPositions(TestImages.Grey(TestImages.Picture(320, 240, g => TestImages.Disk(g, 90, 110, 24))),
                    new List<MarkShape> { circle, circle }, places);
                Assert.Empty(res);
            }
        }

        [Fact]
        public void MarkMeasure_PolarityFreeCircleIsTheDiskDarkOrLight_NotItsRim()
        {
            using (TempDir dir = new TempDir())
            {
                MarkMeasure m = newMeasure(dir);
                MarkShape free = new CircleMarkShape(24 * Res, 0, 0, 0);
                MarkResults res = search(m, free, g => TestImages.Disk(g, 150, 110, 24));
                Assert.Single(res);
                at(res[0], 150, 110, MarkResult.AlignType.PatternMatching);
                res = search(m, free, g => { g.Clear(Color.FromArgb(40, 40, 40)); g.FillEllipse(Brushes.LightGray, 126, 86, 48, 48); });
                Assert.Single(res);
                at(res[0], 150, 110, MarkResult.AlignType.PatternMatching);
            }
        }
    }
}
