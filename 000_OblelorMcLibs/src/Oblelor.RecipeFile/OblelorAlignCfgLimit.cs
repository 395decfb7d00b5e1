/*
 * Holds the alignment limits as min/max ranges with defaults: per-channel mark ranges, X and Y
 * pitch error ranges per channel, overall X and Y scale ranges and a thickness limit.
 * OblelorAlignCfgFile overwrites single entries by channel, or by axis and channel.
 */
using System;
using Oblelor.McLibs;

namespace Oblelor.RecipeFile
{
    /// <summary>
    /// アライメント関連上下限。Per-channel arrays hold 4 channels; PitchErrorLimit is [axis(X,Y), channel].
    /// </summary>
    public class OblelorAlignCfgLimit
    {
        public const int NumCh = 4;
        public const int NumAxis = 2;

        public OblelorRangeD[] MarkScoreLimit = new OblelorRangeD[NumCh];
        public OblelorRangeD[] MarkScaleLimit = new OblelorRangeD[NumCh];
        public OblelorRangeD[] MarkPositionLimit = new OblelorRangeD[NumCh];
        public OblelorRangeD[,] PitchErrorLimit = new OblelorRangeD[NumAxis, NumCh];
        public OblelorRangeD ScaleXLimit = new OblelorRangeD(0.999, 1.001);
        public OblelorRangeD ScaleYLimit = new OblelorRangeD(0.999, 1.001);
        /// <summary>板厚測定上限 (um)</summary>
        public double ThickMeasLimit = 0.0;

        public OblelorAlignCfgLimit()
        {
            // Every channel, and both axes of each channel, gets a default range: score 0.5..1.0,
            // scale 0.9..1.1, position -1..1 and pitch -0.1..0.1.
            for (int i = 0; i < NumCh; i++) {
                MarkScoreLimit[i] = new OblelorRangeD(0.5, 1.0);
                MarkScaleLimit[i] = new OblelorRangeD(0.9, 1.1);
                MarkPositionLimit[i] = new OblelorRangeD(-1.0, 1.0);
                for (int a = 0; a < NumAxis; a++) {
                    PitchErrorLimit[a, i] = new OblelorRangeD(-0.1, 0.1);
                }
            }
        }
    }
}
