/*
 * Holds the static mechanical corrections of the alignment recipe (scale defaults to 1.0, rotate
 * and offset to 0), two file names and two integer LED settings. OblelorAlignCfgFile reads and
 * writes all of them under keys of the same names.
 */
using System;
using Oblelor.McLibs;

namespace Oblelor.RecipeFile
{
    /// <summary>
    /// アライメントレシピの機構(静的)補正とファイル名。
    /// </summary>
    public class OblelorAlignCfgMecha
    {
        public OblelorXYD StaticScale = new OblelorXYD(1.0, 1.0);
        public OblelorXYD StaticRotate = new OblelorXYD(0.0, 0.0);
        public OblelorXYD StaticOffset = new OblelorXYD(0.0, 0.0);
        /// <summary>カメラスケールファイル名 ("none" = なし)</summary>
        public string CamScaleFile = "none";
        /// <summary>UVマークファイル名 ("none" = なし)</summary>
        public string LedMarkFile = "none";
        public int PosLedPower = 0;
        public int PosLedOnTime = 0;
    }
}
