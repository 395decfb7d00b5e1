// Stands in for Cognex VisionPro (Cognex.VisionPro.PMAlign): CogPMAlignTool, its pattern, run parameters and results.
// The pattern is trained from its train image and region (or drawn from its shape models) and found in the search
// region by normalized grey-level correlation, coarse to fine (see PMAlignSearch.cs).
using System;
using System.Collections.Generic;

namespace Cognex.VisionPro.PMAlign
{
    public enum CogPMAlignZoneConstants { Nominal, LowHigh }

    public enum CogPMAlignRunAlgorithmConstants { BestTrained, PatQuick, PatMax, PatFlex }

    public enum CogPMAlignTrainAlgorithmConstants { PatQuick, PatMax, PatMaxAndPatQuick, PatFlex, PatMaxHighSensitivity }

    public enum CogPMAlignTrainModeConstants { Image, ShapeModelsWithImage, ShapeModelsWithTransform }

    [Flags]
    public enum CogPMAlignLastRunRecordConstants { None = 0, Image = 1, PixelAlignedRegion = 2, HighestScore = 4, Failed = 8 }

    [Flags]
    public enum CogPMAlignLastRunRecordDiagConstants { None = 0, Image = 1, MatchInfo = 2 }

    /// <summary>A search range of one degree of freedom: the Nominal value, or Low to High.</summary>
    [Serializable]
    public class CogPMAlignZoneParams
    {
        public CogPMAlignZoneConstants Configuration { get; set; }
        public double Nominal { get; set; }
        public double Low { get; set; }
        public double High { get; set; }
    }

    [Serializable]
    public class CogPMAlignRunParams
    {
        public CogPMAlignRunAlgorithmConstants RunAlgorithm { get; set; }
        /// <summary>Lowest score (0..1) a match may have.</summary>
        public double AcceptThreshold { get; set; } = 0.5;
        public double CoarseAcceptThreshold { get; set; } = 0.3;
        public bool CoarseAcceptThresholdEnabled { get; set; }
        /// <summary>Grey-level standard deviation a place needs before it is scored (a quarter of this value).</summary>
        public double ContrastThreshold { get; set; } = 10;
        public double OutsideRegionThreshold { get; set; }
        public bool ScoreUsingClutter { get; set; } = true;
        public bool SaveMatchInfo { get; set; }
        public int ApproximateNumberToFind { get; set; } = 1;
        /// <summary>Milliseconds.</summary>
        public double Timeout { get; set; }
        public bool TimeoutEnabled { get; set; }
        /// <summary>Radians.</summary>
        public CogPMAlignZoneParams ZoneAngle { get; set; } = new CogPMAlignZoneParams();
        public CogPMAlignZoneParams ZoneScale { get; set; } = new CogPMAlignZoneParams { Nominal = 1, Low = 1, High = 1 };
        public CogPMAlignZoneParams ZoneScaleX { get; set; } = new CogPMAlignZoneParams { Nominal = 1, Low = 1, High = 1 };
        public CogPMAlignZoneParams ZoneScaleY { get; set; } = new CogPMAlignZoneParams { Nominal = 1, Low = 1, High = 1 };
    }

    /// <summary>One match: its pose maps pattern coordinates (around the pattern origin) to the search image's selected space.</summary>
    [Serializable]
    public class CogPMAlignResult
    {
        private readonly CogTransform2DLinear pose;

        internal CogPMAlignResult(CogTransform2DLinear pose, double score)
        {
            this.pose = pose;
            Score = score;
        }

        public double Score { get; }

        public CogTransform2DLinear GetPose() { return pose.Clone(); }
    }

    [Serializable]
    public class CogPMAlignResults
    {
        private readonly List<CogPMAlignResult> items;

        internal CogPMAlignResults(List<CogPMAlignResult> items) { this.items = items; }

        public int Count { get { return items.Count; } }

        public CogPMAlignResult this[int index] { get { return items[index]; } }
    }

    [Serializable]
    public class CogPMAlignTool : CogToolBase
    {
        public ICogImage InputImage { get; set; }
        /// <summary>Where the pattern origin may lie, in the input image's space; null is the whole image.</summary>
        public ICogRegion SearchRegion { get; set; }
        public CogPMAlignPattern Pattern { get; set; } = new CogPMAlignPattern();
        public CogPMAlignRunParams RunParams { get; set; } = new CogPMAlignRunParams();
        public CogPMAlignResults Results { get; private set; }
        public CogPMAlignLastRunRecordConstants LastRunRecordEnable { get; set; } = CogPMAlignLastRunRecordConstants.HighestScore;
        public CogPMAlignLastRunRecordDiagConstants LastRunRecordDiagEnable { get; set; }

        protected override void InternalRun()
        {
            Results = null;
            if (Pattern == null || !Pattern.Trained) throw new InvalidOperationException("The pattern is not trained");
            CogImage8Grey image = CogPixels.Grey(InputImage);
            Results = new CogPMAlignResults(PMAlignSearch.Find(Pattern, image, SearchRegion, RunParams));
        }

        /// <summary>
        /// The last run as a record: the input image (Image), the search region (PixelAlignedRegion) and per match
        /// (only the best with HighestScore) the pattern's outline and origin at the found pose.
        /// </summary>
        public ICogRecord CreateLastRunRecord()
        {
            var root = new CogRecord("LastRun", typeof(CogPMAlignTool), this);
            if ((LastRunRecordEnable & CogPMAlignLastRunRecordConstants.Image) != 0 && InputImage != null)
                root.AddSubRecord("InputImage", InputImage.GetType(), InputImage);
            if ((LastRunRecordEnable & CogPMAlignLastRunRecordConstants.PixelAlignedRegion) != 0 && SearchRegion != null)
                root.AddGraphic("SearchRegion", SearchRegion);
            if (Results != null && Pattern != null && Pattern.Trained)
            {
                int n = (LastRunRecordEnable & CogPMAlignLastRunRecordConstants.HighestScore) != 0 ? Math.Min(1, Results.Count) : Results.Count;
                var graphics = new CogGraphicCollection();
                for (int i = 0; i < n; i++)
                {
                    CogTransform2DLinear pose = Results[i].GetPose();
                    graphics.Add(Pattern.OutlineAt(pose));
                    double x, y;
                    pose.MapPoint(0, 0, out x, out y);
                    graphics.Add(new CogPointMarker { X = x, Y = y, Size = 10, Color = CogColorConstants.Green });
                }
                root.AddSubRecord("Results", typeof(CogGraphicCollection), graphics);
            }
            return root;
        }
    }
}

namespace Cognex.VisionPro.PMAlign
{
    /// <summary>The PMAlign tool's edit control, a plain stand-in (see CogToolEditControlV2).</summary>
    public class CogPMAlignEditV2 : Caliper.CogToolEditControlV2<CogPMAlignTool> { }
}
