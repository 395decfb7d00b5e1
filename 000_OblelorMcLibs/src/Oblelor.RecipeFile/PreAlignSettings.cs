using System;

namespace Oblelor.RecipeFile
{
    /// <summary>
    /// プリアライメント設定の1行分。
    /// PreLight: cam1 spot, cam2 spot, cam1 ring, cam2 ring. PreAlignSetting: cam1/cam2 offset XY,
    /// cam1/cam2 centre XY, cam1/cam2 margin XY.
    /// </summary>
    public class PreAlignSettings
    {
        public string PreSetName = string.Empty;
        public double PreMarkSize = 0.0;
        public int[] PreLight = new int[4];
        public double[] PreAlignSetting = new double[12];
        /// <summary>調光ファイル名 (only with OblelorEnvParamEDi.PreAlignDimmerEnabled)</summary>
        public string PreDimmFileName = string.Empty;
    }
}
