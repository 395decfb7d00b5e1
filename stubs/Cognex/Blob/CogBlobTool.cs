// Stand-in for Cognex VisionPro (Cognex.VisionPro.Blob): CogBlobTool -- threshold segmentation of the
// input image inside the region, morphology, connected blobs and their measures, then the run-time filters.
using System;
using System.Collections.Generic;
using Cognex.VisionPro.Blob.Implementation;
using Cognex.VisionPro.Caliper;

namespace Cognex.VisionPro.Blob
{
    public class CogBlobTool : CogToolBase
    {
        public CogImage8Grey InputImage { get; set; }
        /// <summary>Region in the input image's selected space; null is the whole image.</summary>
        public ICogRegion Region { get; set; }
        public CogBlob RunParams { get; set; } = new CogBlob();
        public CogBlobResults Results { get; private set; }
        public CogBlobLastRunRecordConstants LastRunRecordEnable { get; set; } = CogBlobLastRunRecordConstants.Results;

        protected override void InternalRun()
        {
            Results = null;
            Results = run();
        }

        private CogBlobResults run()
        {
            ToolImage ti = new ToolImage(InputImage);
            int x0, y0, w, h;
            bool[] region = ti.RegionMask(Region, out x0, out y0, out w, out h);
            byte[] win = new byte[w * h];
            for (int y = 0; y < h; y++)
                Array.Copy(ti.Px, (y0 + y) * ti.W + x0, win, y * w, w);

            CogBlobSegmentation seg = RunParams.SegmentationParams;
            int thr = seg.Mode == CogBlobSegmentationModeConstants.AdaptiveLowContrast
                ? BlobKernel.OtsuThreshold(win, region) : seg.HardFixedThreshold;
            bool dark = seg.Polarity == CogBlobSegmentationPolarityConstants.DarkBlobs;
            bool[] mask = new bool[w * h];
            for (int i = 0; i < mask.Length; i++)
                mask[i] = region[i] && (dark ? win[i] < thr : win[i] >= thr);

            for (int k = 0; k < RunParams.MorphologyOperations.Count; k++)
            {
                switch (RunParams.MorphologyOperations[k])
                {
                    case CogBlobMorphologyConstants.ErodeSquare: mask = BlobKernel.Morph(mask, w, h, false); break;
                    case CogBlobMorphologyConstants.DilateSquare: mask = BlobKernel.Morph(mask, w, h, true); break;
                    case CogBlobMorphologyConstants.OpenSquare: mask = BlobKernel.Morph(BlobKernel.Morph(mask, w, h, false), w, h, true); break;
                    case CogBlobMorphologyConstants.CloseSquare: mask = BlobKernel.Morph(BlobKernel.Morph(mask, w, h, true), w, h, false); break;
                }
                for (int i = 0; i < mask.Length; i++) mask[i] &= region[i];
            }

            bool fill = RunParams.ConnectivityCleanup == CogBlobConnectivityCleanupConstants.Fill;
            double areaScale = ti.AreaScale, lenScale = Math.Sqrt(areaScale);
            List<CogBlobResult> list = new List<CogBlobResult>();
            // ConnectivityMode is never read here, so every run splits the mask into connected
            // blobs, unlike VisionPro, whose WholeImage mode reports the whole region as a single
            // blob.
            foreach (BlobPixels b in BlobKernel.Label(mask, w, h, fill))
            {
                if (b.Pixels.Count < RunParams.ConnectivityMinPixels) continue;
                double sx = 0, sy = 0, sum = 0;
                List<int> pixels = new List<int>(b.Pixels.Count);
                foreach (int p in b.Pixels)
                {
                    int px = p % w + x0, py = p / w + y0;
                    sx += px; sy += py;
                    sum += win[p];
                    pixels.Add(py * ti.W + px);
                }
                double cx, cy;
                ti.ToSel(sx / b.Pixels.Count, sy / b.Pixels.Count, out cx, out cy);
                list.Add(new CogBlobResult
                {
                    Area = b.Pixels.Count * areaScale,
                    CenterOfMassX = cx,
                    CenterOfMassY = cy,
                    Perimeter = b.Perimeter * lenScale,
                    SumGrayLevel = sum,
                    MinX = b.MinX + x0, MaxX = b.MaxX + x0, MinY = b.MinY + y0, MaxY = b.MaxY + y0,
                    SelFromPix = ti.SelFromPix,
                    Pixels = pixels,
                });
            }

            for (int k = 0; k < RunParams.RunTimeMeasures.Count; k++)
            {
                CogBlobMeasure m = RunParams.RunTimeMeasures[k];
                if (m.Mode != CogBlobMeasureModeConstants.Filter && m.Mode != CogBlobMeasureModeConstants.PreFilter) continue;
                list.RemoveAll(r => r.Value(m.Measure) < m.FilterRangeLow || m.FilterRangeHigh < r.Value(m.Measure));
            }
            list.Sort((a, b) => b.Area.CompareTo(a.Area));
            return new CogBlobResults(list, InputImage);
        }

        /// <summary>Sub-records: the input image (InputImage) and the blobs' bounding boxes and centres (Results).</summary>
        public ICogRecord CreateLastRunRecord()
        {
            CogRecord rec = new CogRecord("LastRun", typeof(CogRecord), null);
            if ((LastRunRecordEnable & CogBlobLastRunRecordConstants.InputImage) != 0 && InputImage != null)
                rec.AddSubRecord("InputImage", InputImage.GetType(), InputImage);
            if ((LastRunRecordEnable & CogBlobLastRunRecordConstants.Results) != 0 && Results != null)
            {
                CogGraphicCollection g = new CogGraphicCollection();
                CogBlobResultCollection blobs = Results.GetBlobs();
                for (int i = 0; i < blobs.Count; i++)
                {
                    CogRectangleAffine box = blobs[i].GetBoundingBox(CogBlobAxisConstants.PixelAligned);
                    box.Color = CogColorConstants.Cyan;
                    g.Add(box);
                    g.Add(new CogPointMarker { X = blobs[i].CenterOfMassX, Y = blobs[i].CenterOfMassY, Color = CogColorConstants.Green });
                }
                rec.AddSubRecord("Results", typeof(CogGraphicCollection), g);
            }
            return rec;
        }
    }
}
