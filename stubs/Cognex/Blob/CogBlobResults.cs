// Stand-in for Cognex VisionPro (Cognex.VisionPro.Blob): the results of a blob run -- the blobs found,
// each with its measures, and the image of the blobs.
using System;
using System.Collections.Generic;
using Cognex.VisionPro.Caliper;

namespace Cognex.VisionPro.Blob
{
    /// <summary>One blob. Positions and lengths are in the input image's selected space.</summary>
    public class CogBlobResult
    {
        internal CogBlobResult() { }

        public double Area { get; internal set; }
        public double CenterOfMassX { get; internal set; }
        public double CenterOfMassY { get; internal set; }
        internal double Perimeter;
        internal double SumGrayLevel;
        // pixel-space bounds [minX, maxX] x [minY, maxY] and the mapping to the selected space
        internal int MinX, MinY, MaxX, MaxY;
        internal CogTransform2DLinear SelFromPix;
        internal List<int> Pixels;

        internal double Value(CogBlobMeasureConstants measure)
        {
            switch (measure)
            {
                case CogBlobMeasureConstants.Area: return Area;
                case CogBlobMeasureConstants.CenterOfMassX: return CenterOfMassX;
                case CogBlobMeasureConstants.CenterOfMassY: return CenterOfMassY;
                case CogBlobMeasureConstants.Perimeter: return Perimeter;
                default: return SumGrayLevel;
            }
        }

        /// <summary>The blob's bounding box along the pixel axes, as a rectangle of the selected space.</summary>
        public CogRectangleAffine GetBoundingBox(CogBlobAxisConstants axis)
        {
            // pixel i covers [i - 0.5, i + 0.5)
            double ox = MinX - 0.5, oy = MinY - 0.5, ex = MaxX + 0.5;
            double yx = ox, yy = MaxY + 0.5;
            // keep the box right-handed in the selected space when the mapping mirrors
            if (SelFromPix.A * SelFromPix.D - SelFromPix.B * SelFromPix.C < 0)
            {
                oy = MaxY + 0.5; yy = MinY - 0.5;
            }
            double sox, soy, sxx, sxy, syx, syy;
            SelFromPix.MapPoint(ox, oy, out sox, out soy);
            SelFromPix.MapPoint(ex, oy, out sxx, out sxy);
            SelFromPix.MapPoint(yx, yy, out syx, out syy);
            double lx = Math.Sqrt((sxx - sox) * (sxx - sox) + (sxy - soy) * (sxy - soy));
            double ly = Math.Sqrt((syx - sox) * (syx - sox) + (syy - soy) * (syy - soy));
            double rot = Math.Atan2(sxy - soy, sxx - sox);
            CogRectangleAffine r = new CogRectangleAffine();
            r.SetOriginLengthsRotationSkew(sox, soy, lx, ly, rot, 0);
            return r;
        }
    }

    public class CogBlobResultCollection
    {
        private readonly List<CogBlobResult> items;

        public CogBlobResultCollection() { items = new List<CogBlobResult>(); }

        internal CogBlobResultCollection(List<CogBlobResult> list) { items = list; }

        public int Count { get { return items.Count; } }
        public CogBlobResult this[int index] { get { return items[index]; } }
    }

    /// <summary>The blobs of the last run, largest area first.</summary>
    public class CogBlobResults
    {
        private readonly List<CogBlobResult> blobs;
        private readonly CogImage8Grey input;

        internal CogBlobResults(List<CogBlobResult> blobs, CogImage8Grey input)
        {
            this.blobs = blobs;
            this.input = input;
        }

        public CogBlobResultCollection GetBlobs() { return new CogBlobResultCollection(new List<CogBlobResult>(blobs)); }

        /// <summary>An image of the input's size and spaces: 255 on the blobs' pixels, 0 elsewhere.</summary>
        public CogImage8Grey CreateBlobImage()
        {
            CogImage8Grey img = new CogImage8Grey(input);
            Array.Clear(img.Data, 0, img.Data.Length);
            foreach (CogBlobResult b in blobs)
                foreach (int p in b.Pixels) img.Data[p] = 255;
            return img;
        }
    }
}
