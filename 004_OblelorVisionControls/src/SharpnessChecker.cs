/*
 * Measures focus on an 8-bit grey image and leaves the result in public fields. Run picks a
 * rectangle in one of two ways. In blob mode it uses an 80-unit square centered on the first dark
 * blob found; otherwise it uses the image's full extent, mapped through the image transform and
 * inset by 1000 on each side. It runs a gradient-energy sharpness tool and a histogram tool on
 * that same rectangle. From these it stores Score, the grey-level StandardDeviation and the
 * elapsed RunTime in seconds.
 */
using Cognex.VisionPro;
using Cognex.VisionPro.Blob;
using Cognex.VisionPro.Display;
using Cognex.VisionPro.ImageProcessing;
using System;
using System.Diagnostics;

namespace Oblelor.VisionControls
{
    public class SharpnessChecker
    {
        public CogImageSharpnessTool SharpnessTool = new CogImageSharpnessTool();

        public CogHistogramTool HistgramTool = new CogHistogramTool();

        public CogBlobTool BlobTool = new CogBlobTool();

        public double RunTime = 0.0;

        public double Score = 0.0;

        public double StandardDeviation = 0.0;

        /// <summary>
        /// Throws when blob mode is on and the blob tool fails or finds no blob. If the sharpness
        /// tool does not accept, Score and StandardDeviation are zeroed and the method returns
        /// before RunTime is updated, so RunTime keeps its earlier value.
        /// </summary>
        public void Run(CogImage8Grey image, bool blob)
        {
            Stopwatch stopwatch = new Stopwatch();
            stopwatch.Start();
            // The cast assumes the transform between the spaces named "." and "#" is linear; the
            // non-blob branch uses it to map pixel corners.
            CogTransform2DLinear cogTransform2DLinear = (CogTransform2DLinear)image.GetTransform(".", "#");
            CogRectangle cogRectangle = new CogRectangle();
            if (blob)
            {
                // A null region makes the blob tool search the whole image.
                this.BlobTool.Region = null;
                this.BlobTool.RunParams.ConnectivityCleanup = CogBlobConnectivityCleanupConstants.Fill;
                this.BlobTool.RunParams.ConnectivityMode = CogBlobConnectivityModeConstants.GreyScale;
                this.BlobTool.RunParams.SegmentationParams.Mode = CogBlobSegmentationModeConstants.HardFixedThresholdRange;
                this.BlobTool.RunParams.SegmentationParams.Polarity = CogBlobSegmentationPolarityConstants.DarkBlobs;
                // Clearing before adding keeps repeated calls from piling up measures, so index 0
                // is always the SumGrayLevel filter set just below.
                this.BlobTool.RunParams.RunTimeMeasures.Clear();
                this.BlobTool.RunParams.RunTimeMeasures.Add(new CogBlobMeasure(CogBlobMeasureConstants.SumGrayLevel, CogBlobMeasureModeConstants.PreFilter));
                this.BlobTool.RunParams.RunTimeMeasures[0].FilterMode = CogBlobFilterModeConstants.FilterOnRange;
                this.BlobTool.RunParams.RunTimeMeasures[0].FilterRangeLow = 10000.0;
                this.BlobTool.RunParams.RunTimeMeasures[0].FilterRangeHigh = 20000.0;
                this.BlobTool.RunParams.RunTimeMeasures.Add(new CogBlobMeasure(CogBlobMeasureConstants.CenterOfMassX, CogBlobMeasureModeConstants.PostFilterOverall));
                this.BlobTool.RunParams.RunTimeMeasures.Add(new CogBlobMeasure(CogBlobMeasureConstants.CenterOfMassY, CogBlobMeasureModeConstants.PostFilterOverall));
                this.BlobTool.RunParams.ConnectivityMinPixels = 100;
                this.BlobTool.LastRunRecordEnable = CogBlobLastRunRecordConstants.Results;
                this.BlobTool.InputImage = image;
                this.BlobTool.Run();
                CogBlobResultCollection cogBlobResultCollection = null;
                if (this.BlobTool.RunStatus.Result == CogToolResultConstants.Accept)
                {
                    cogBlobResultCollection = this.BlobTool.Results.GetBlobs();
                    if (cogBlobResultCollection.Count == 0)
                    {
                        throw new Exception("Blob Result is not Found");
                    }
                }
                else
                {
                    throw new Exception("Blob Tool run failed");
                }
                double size = 80.0;
                cogRectangle.X = cogBlobResultCollection[0].CenterOfMassX - size / 2.0;
                cogRectangle.Y = cogBlobResultCollection[0].CenterOfMassY - size / 2.0;
                cogRectangle.Width = size;
                cogRectangle.Height = size;
            }
            else
            {
                // Example: if the far corner maps to (-5000,-4000) and the origin maps to
                // (5000,4000), the rectangle starts at (-4000,-3000) and is 8000 by 6000.
                double farX;
                double farY;
                cogTransform2DLinear.MapPoint(image.Width, image.Height, out farX, out farY);
                double nearX;
                double nearY;
                cogTransform2DLinear.MapPoint(0.0, 0.0, out nearX, out nearY);
                cogRectangle.X = farX + 1000.0;
                cogRectangle.Y = farY + 1000.0;
                cogRectangle.Width = nearX - farX - 2000.0;
                cogRectangle.Height = nearY - farY - 2000.0;
            }
            this.SharpnessTool.InputImage = image;
            this.SharpnessTool.Region = cogRectangle;
            this.SharpnessTool.RunParams.Mode = CogImageSharpnessModeConstants.GradientEnergy;
            this.SharpnessTool.RunParams.GradientEnergyLowPassSmoothing = 0;
            this.SharpnessTool.Run();
            if (this.SharpnessTool.RunStatus.Result != CogToolResultConstants.Accept)
            {
                this.Score = 0.0;
                this.StandardDeviation = 0.0;
                return;
            }
            this.Score = this.SharpnessTool.Score;
            this.HistgramTool.InputImage = image;
            // The rectangle is reduced to its pixel-aligned bounding box, so the histogram covers
            // the same area the sharpness tool used.
            this.HistgramTool.RunParams.RegionMode = CogRegionModeConstants.PixelAlignedBoundingBox;
            this.HistgramTool.Region = cogRectangle;
            this.HistgramTool.Run();
            this.StandardDeviation = this.HistgramTool.Result.StandardDeviation;
            stopwatch.Stop();
            // ElapsedMilliseconds is divided by 1000 to give seconds, covering blob search,
            // sharpness and histogram.
            this.RunTime = stopwatch.ElapsedMilliseconds / 1000.0;
        }
    }
}
