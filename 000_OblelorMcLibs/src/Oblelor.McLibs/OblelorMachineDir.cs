using System;
using System.IO;

namespace Oblelor.McLibs
{
    /// <summary>
    /// 装置別のディレクトリ情報。
    /// With a machine settings folder M (e.g. ...\Settings\left): recipes in M\Recipe, categories in
    /// M\Position, M\Beam, M\Alignment, M\Plot, the boot and machine files in M\Init, and the pair
    /// recipes in ...\Settings\Common\Recipe.
    /// </summary>
    public class OblelorMachineDir
    {
        public string RecipeDir = string.Empty;
        public string PositionDir = string.Empty;
        public string BeamDir = string.Empty;
        public string AlignDir = string.Empty;
        public string PlotDir = string.Empty;
        public string FsConfig = string.Empty;
        public string CommonRecipeDir = string.Empty;
        /// <summary>装置名</summary>
        public string DiName = string.Empty;

        public OblelorMachineDir()
        { }

        public OblelorMachineDir(string machineDir)
        {
            RecipeDir = Path.Combine(machineDir, "Recipe");
            PositionDir = Path.Combine(machineDir, "Position");
            BeamDir = Path.Combine(machineDir, "Beam");
            AlignDir = Path.Combine(machineDir, "Alignment");
            PlotDir = Path.Combine(machineDir, "Plot");
            FsConfig = Path.Combine(machineDir, "Init");
            string settings = Path.GetDirectoryName(machineDir.TrimEnd('\\', '/'));
            CommonRecipeDir = Path.Combine(Path.Combine(settings ?? string.Empty, "Common"), "Recipe");
            DiName = Path.GetFileName(machineDir.TrimEnd('\\', '/'));
        }
    }
}
