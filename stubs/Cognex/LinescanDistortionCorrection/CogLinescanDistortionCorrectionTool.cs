// Stand-in for Cognex VisionPro (Cognex.VisionPro.LinescanDistortionCorrection): a plain stand-in. Train keeps
// the training image; Run passes the input image through uncorrected.
using System;

namespace Cognex.VisionPro.LinescanDistortionCorrection
{
    public enum CogLinescanDistortionCorrectionTrainModeConstants { Grayscale }

    public class CogLinescanDistortionCorrection
    {
        public CogLinescanDistortionCorrectionTrainModeConstants TrainMode { get; set; } = CogLinescanDistortionCorrectionTrainModeConstants.Grayscale;
        public ICogImage TrainImage { get; set; }
        internal bool Trained { get; private set; }

        public void Train()
        {
            if (TrainImage == null) throw new InvalidOperationException("No train image");
            // Only sets a flag; no correction is learned from the train image, unlike VisionPro,
            // which trains a distortion correction from it.
            Trained = true;
        }
    }

    public class CogLinescanDistortionCorrectionTool : CogToolBase
    {
        public CogLinescanDistortionCorrection Operator { get; } = new CogLinescanDistortionCorrection();
        public ICogImage InputImage { get; set; }
        public ICogImage OutputImage { get; private set; }

        protected override void InternalRun()
        {
            OutputImage = null;
            if (!Operator.Trained) throw new InvalidOperationException("Tool is not trained");
            if (InputImage == null) throw new InvalidOperationException("No input image");
            OutputImage = InputImage;
        }
    }
}
