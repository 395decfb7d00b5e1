/*
 * Holds the alignment correction values that OblelorAlignCfgFile reads and writes under keys of
 * the same names; scale defaults to 1.0, the other pairs to zero, and the fixed scale file to
 * "none".
 */
using System;
using Oblelor.McLibs;

namespace Oblelor.RecipeFile
{
    /// <summary>
    /// アライメント補正値。
    /// </summary>
    public class OblelorAlignCfgCorrect
    {
        public OblelorXYD AlignScale = new OblelorXYD(1.0, 1.0);
        public OblelorXYD AlignRotate = new OblelorXYD(0.0, 0.0);
        public OblelorXYD AlignOffset = new OblelorXYD(0.0, 0.0);
        /// <summary>台形収縮</summary>
        public OblelorXYD AlignShrink = new OblelorXYD(0.0, 0.0);
        public OblelorXYD PosAlignOffset = new OblelorXYD(0.0, 0.0);
        /// <summary>固定スケールファイル名 ("none" = なし)</summary>
        public string FixScaleFile = "none";
    }
}
