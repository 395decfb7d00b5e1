using Oblelor.McLibs.Values;

namespace Oblelor.RecipeFile
{
    /// <summary>
    /// Holder of the align type (None, Camera, FrontBackMark) in OblelorAlignCfgMode.
    /// </summary>
    public class AlignTypeParam
    {
        public AlignType Value = AlignType.None;
    }
}
