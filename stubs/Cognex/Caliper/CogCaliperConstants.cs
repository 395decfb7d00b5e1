// Stand-in for Cognex VisionPro (Cognex.VisionPro.Caliper): the enumerations the caliper callers name.
using System;

namespace Cognex.VisionPro.Caliper
{
    /// <summary>SingleEdge takes the best single edge; Pair takes the best pair of edges and reports its middle.</summary>
    public enum CogCaliperEdgeModeConstants { SingleEdge, Pair }

    /// <summary>Grey-level change along the search direction that an edge must show.</summary>
    public enum CogCaliperPolarityConstants { DarkToLight, LightToDark, DontCare }

    /// <summary>Whether the circle calipers search toward the centre or away from it.</summary>
    public enum CogFindCircleSearchDirectionConstants { Inward, Outward }

    [Flags]
    public enum CogFindCircleLastRunRecordConstants
    {
        None = 0, InputImage = 1, RegionOfInterest = 2, CaliperRegions = 4, CaliperProjections = 8, CaliperResults = 16, RawResults = 32
    }

    [Flags]
    public enum CogFindLineLastRunRecordConstants
    {
        None = 0, InputImage = 1, RegionOfInterest = 2, CaliperRegions = 4, CaliperProjections = 8, CaliperResults = 16, RawResults = 32
    }

    [Flags]
    public enum CogFitCircleLastRunRecordConstants { None = 0, InputImage = 1, Points = 2, Fit = 4 }
}
