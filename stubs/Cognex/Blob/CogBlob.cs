// Stand-in for Cognex VisionPro (Cognex.VisionPro.Blob): the blob run parameters and their collections.
using System;
using System.Collections.Generic;

namespace Cognex.VisionPro.Blob
{
    /// <summary>Run parameters of CogBlobTool.</summary>
    public class CogBlob
    {
        public CogBlobConnectivityCleanupConstants ConnectivityCleanup { get; set; } = CogBlobConnectivityCleanupConstants.Fill;
        /// <summary>Blobs with fewer pixels are not reported.</summary>
        public int ConnectivityMinPixels { get; set; } = 10;
        public CogBlobConnectivityModeConstants ConnectivityMode { get; set; } = CogBlobConnectivityModeConstants.GreyScale;
        public CogBlobMorphologyCollection MorphologyOperations { get; } = new CogBlobMorphologyCollection();
        public CogBlobMeasureCollection RunTimeMeasures { get; } = new CogBlobMeasureCollection();
        public CogBlobSegmentation SegmentationParams { get; } = new CogBlobSegmentation();
    }

    public class CogBlobSegmentation
    {
        /// <summary>Grey level that splits dark (below) from light (at or above).</summary>
        public int HardFixedThreshold { get; set; } = 128;
        public CogBlobSegmentationModeConstants Mode { get; set; } = CogBlobSegmentationModeConstants.HardFixedThreshold;
        public CogBlobSegmentationPolarityConstants Polarity { get; set; } = CogBlobSegmentationPolarityConstants.DarkBlobs;
    }

    /// <summary>A measure to compute, and with Filter/PreFilter the range a blob's value must lie in.</summary>
    public class CogBlobMeasure
    {
        public CogBlobMeasure(CogBlobMeasureConstants measure, CogBlobMeasureModeConstants mode)
        {
            Measure = measure;
            Mode = mode;
        }

        internal CogBlobMeasureConstants Measure;
        internal CogBlobMeasureModeConstants Mode;
        public CogBlobFilterModeConstants FilterMode { get; set; } = CogBlobFilterModeConstants.FilterOnRange;
        public double FilterRangeLow { get; set; }
        public double FilterRangeHigh { get; set; }
    }

    public class CogBlobMeasureCollection
    {
        private readonly List<CogBlobMeasure> items = new List<CogBlobMeasure>();

        public void Add(CogBlobMeasure measure) { items.Add(measure); }
        public void Clear() { items.Clear(); }
        internal int Count { get { return items.Count; } }
        public CogBlobMeasure this[int index] { get { return items[index]; } }
    }

    /// <summary>Morphology steps run in order on the segmented mask.</summary>
    public class CogBlobMorphologyCollection
    {
        private readonly List<CogBlobMorphologyConstants> items = new List<CogBlobMorphologyConstants>();

        public void Add(CogBlobMorphologyConstants operation) { items.Add(operation); }
        public void Clear() { items.Clear(); }
        internal int Count { get { return items.Count; } }
        internal CogBlobMorphologyConstants this[int index] { get { return items[index]; } }
    }
}
