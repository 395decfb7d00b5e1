/*
 * Holds the alignment light settings: six level arrays that OblelorAlignCfgFile fills from the
 * first entry and that keep any entries a line does not list, a dimmer file name, and the light
 * position, which the reader sets to High for any value other than Low.
 */
using System;
using Oblelor.McLibs.Values;

namespace Oblelor.RecipeFile
{
    /// <summary>
    /// アライメントレシピの照明設定。Each array holds one level per camera channel (4).
    /// </summary>
    public class OblelorAlignCfgLight
    {
        public const int NumCh = 4;

        public int[] AlignRingLight = new int[NumCh];
        public int[] AlignVertLight = new int[NumCh];
        public int[] ScaleRingLight = new int[NumCh];
        public int[] ScaleVertLight = new int[NumCh];
        public int[] AlignRingLight2 = new int[NumCh];
        public int[] ScaleRingLight2 = new int[NumCh];
        /// <summary>リング調光ファイル名 ("none" = なし)</summary>
        public string RingDimmerFile = "none";
        public LightPosition LightPosition = LightPosition.High;
    }
}
