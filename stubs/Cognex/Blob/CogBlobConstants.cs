// Stand-in for Cognex VisionPro (Cognex.VisionPro.Blob): the enumerations the blob callers name.
using System;

namespace Cognex.VisionPro.Blob
{
    /// <summary>Which bounding box GetBoundingBox gives.</summary>
    public enum CogBlobAxisConstants { PixelAligned }

    /// <summary>Fill closes the holes of each blob.</summary>
    public enum CogBlobConnectivityCleanupConstants { Fill }

    /// <summary>Both names join touching blob pixels into one blob (8-connected).</summary>
    public enum CogBlobConnectivityModeConstants { Gray, GreyScale }

    /// <summary>Both names keep the blobs whose measure lies within [FilterRangeLow, FilterRangeHigh].</summary>
    public enum CogBlobFilterModeConstants { FilterOnRange, Range }

    [Flags]
    public enum CogBlobLastRunRecordConstants { None = 0, InputImage = 1, Results = 2 }

    public enum CogBlobMeasureConstants { Area, CenterOfMassX, CenterOfMassY, Perimeter, SumGrayLevel }

    /// <summary>Filter and PreFilter drop blobs out of range; Default and PostFilterOverall only measure.</summary>
    public enum CogBlobMeasureModeConstants { Default, Filter, PostFilterOverall, PreFilter }

    /// <summary>Square 3x3 morphology on the segmented blob mask.</summary>
    public enum CogBlobMorphologyConstants { CloseSquare, DilateSquare, ErodeSquare, OpenSquare }

    /// <summary>
    /// HardFixedThreshold: pixels below the threshold are dark. HardFixedThresholdRange: the same with the
    /// threshold set by HardFixedThreshold. AdaptiveLowContrast: the threshold splits the region's histogram (Otsu).
    /// </summary>
    public enum CogBlobSegmentationModeConstants { AdaptiveLowContrast, HardFixedThreshold, HardFixedThresholdRange }

    public enum CogBlobSegmentationPolarityConstants { DarkBlobs, LightBlobs }
}

namespace Cognex.VisionPro.Blob.Implementation
{
    // Named by a using in the callers; holds the blob tool's pixel work.
}
