using System.Collections.Generic;

namespace Oblelor.VisionControls
{
    /// <summary>
    /// Result of a sharpness check along an intensity profile, as MarkDisplay.DisplaySharpnessResult
    /// draws it: the fitted line (Slope, Elevation) with its upper and lower bands, the profile
    /// points (Position, Intensity), the segment of the largest difference, the smallest and
    /// largest increments, and the judgement.
    /// </summary>
    public class SharpnessCheckTool
    {
        public double Slope;
        public double Elevation;
        public double UpperElevation;
        public double LowerElevation;

        public List<double> Position = new List<double>();
        public List<double> Intensity = new List<double>();

        public double PositionBeginMaxDif;
        public double IntensityBeginMaxDif;
        public double PositionEndMaxDif;
        public double IntensityEndMaxDif;

        public double PositionMinInc;
        public double IntensityMinInc;
        public double PositionMaxInc;
        public double IntensityMaxInc;

        public ResultStatus Judgement = ResultStatus.NG;
        public double Score;
        public double StandardDeviation;

        /// <summary>
        /// Threshold per grey level (256 entries), drawn by MarkDisplay.DisplayHistogramResult.
        /// </summary>
        public class MyHistogramClass
        {
            public double[] Threshold = new double[256];
        }
    }
}
