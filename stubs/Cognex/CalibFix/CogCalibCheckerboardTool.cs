// Stand-in for Cognex VisionPro (Cognex.VisionPro.CalibFix): CogCalibCheckerboardTool, a plain stand-in. It keeps
// the checkerboard settings and whether Calibrate has been called on an image; Run passes the input image through
// uncorrected.
using System;

namespace Cognex.VisionPro.CalibFix
{
    [Serializable]
    public class CogCalibCheckerboardWarpParams
    {
        /// <summary>Part of the calibrated image to keep; null keeps all of it.</summary>
        public CogRectangle WarpDestinationRectangle { get; set; }
    }

    [Serializable]
    public class CogCalibCheckerboard
    {
        public CogCalibFixComputationModeConstants ComputationMode { get; set; } = CogCalibFixComputationModeConstants.LinearPlusRadialPlusTangential;
        public CogCalibCheckerboardFeatureFinderConstants FeatureFinder { get; set; } = CogCalibCheckerboardFeatureFinderConstants.Square;
        public CogCalibCheckerboardFiducialConstants FiducialMark { get; set; } = CogCalibCheckerboardFiducialConstants.UpperLeft;
        public double PhysicalTileSizeX { get; set; } = 1;
        public double PhysicalTileSizeY { get; set; } = 1;
        public CogCalibCheckerboardAdjustmentSpaceConstants CalibratedOriginSpace { get; set; } = CogCalibCheckerboardAdjustmentSpaceConstants.RawCalibrated;
        public double CalibratedOriginX { get; set; }
        public double CalibratedOriginY { get; set; }
        public CogCalibCheckerboardAdjustmentSpaceConstants CalibratedXAxisRotationSpace { get; set; } = CogCalibCheckerboardAdjustmentSpaceConstants.RawCalibrated;
        public double CalibratedXAxisRotation { get; set; }
        public bool SwapCalibratedHandedness { get; set; }
        public CogCalibCheckerboardWarpParams OwnedWarpParams { get; } = new CogCalibCheckerboardWarpParams();
        [field: NonSerialized] public ICogImage CalibrationImage { get; set; }
        public bool Calibrated { get; private set; }

        /// <summary>Marks the calibration made; it needs a calibration image.</summary>
        public void Calibrate()
        {
            if (CalibrationImage == null) throw new InvalidOperationException("No calibration image");
            Calibrated = true;
        }

        public void Uncalibrate() { Calibrated = false; }
    }

    [Serializable]
    public class CogCalibCheckerboardTool : CogToolBase
    {
        public CogCalibCheckerboard Calibration { get; set; } = new CogCalibCheckerboard();
        [field: NonSerialized] public ICogImage InputImage { get; set; }
        [field: NonSerialized] public ICogImage OutputImage { get; private set; }

        protected override void InternalRun()
        {
            OutputImage = null;
            if (!Calibration.Calibrated) throw new InvalidOperationException("Tool is not calibrated");
            if (InputImage == null) throw new InvalidOperationException("No input image");
            OutputImage = InputImage;
        }
    }
}
