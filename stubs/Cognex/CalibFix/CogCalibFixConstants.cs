// Stand-in for Cognex VisionPro (Cognex.VisionPro.CalibFix): the enumerations the calibration callers name.
using System;

namespace Cognex.VisionPro.CalibFix
{
    /// <summary>The space a checkerboard calibration's origin or axis rotation is given in.</summary>
    public enum CogCalibCheckerboardAdjustmentSpaceConstants { RawCalibrated, Uncalibrated, Pixel, Root }

    public enum CogCalibCheckerboardFeatureFinderConstants { Square }

    public enum CogCalibCheckerboardFiducialConstants { UpperLeft }

    public enum CogCalibFixComputationModeConstants { LinearPlusRadialPlusTangential }

    /// <summary>The space a calibration tool's output image has selected.</summary>
    public enum CogCalibSpaceToOutputConstants { CalibratedSpace, UncalibratedSpace }
}
