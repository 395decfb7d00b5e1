/*
 * Holds the alignment mode: the align type in an AlignTypeParam holder, which defaults to None,
 * and six flags that are all off by default and that OblelorAlignCfgFile sets from keys of the
 * same names.
 */
using System;

namespace Oblelor.RecipeFile
{
    /// <summary>
    /// アライメント動作モード。
    /// </summary>
    public class OblelorAlignCfgMode
    {
        public AlignTypeParam AlignType = new AlignTypeParam();
        public bool AlignEnable = false;
        public bool ManualAlign = false;
        public bool AutoScale = false;
        public bool ReverseCheck = false;
        public bool SaveHoleImage = false;
        /// <summary>3点アライメント</summary>
        public bool P3AlignEnable = false;
    }
}
