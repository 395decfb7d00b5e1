using System;
using System.IO;
using Oblelor.McLibs;
using Oblelor.RecipeFile;

namespace Oblelor.Tests.RecipeEditor
{
    /// <summary>
    /// A temporary settings tree: Common\Recipe\PAIR.xcf naming FRONT.xcf (left) and BACK.xcf
    /// (right), each with its four category files, written through the recipe file classes.
    /// </summary>
    internal class RecipeTree : IDisposable
    {
        public readonly string Root;
        public readonly OblelorMachineDir[] Mdir = new OblelorMachineDir[2];
        public string PairDir { get { return Mdir[0].CommonRecipeDir; } }

        public RecipeTree()
        {
            Root = Path.Combine(Path.GetTempPath(), "p003_" + Guid.NewGuid().ToString("N"));
            string[] side = { "left", "right" };
            string[] rcp = { "FRONT.xcf", "BACK.xcf" };
            for (int i = 0; i < 2; i++) {
                OblelorMachineDir m = new OblelorMachineDir(Path.Combine(Path.Combine(Root, "Settings"), side[i]));
                Mdir[i] = m;
                foreach (string d in new[] { m.RecipeDir, m.PositionDir, m.BeamDir, m.AlignDir, m.PlotDir, m.FsConfig, m.CommonRecipeDir })
                    Directory.CreateDirectory(d);
                RecipeFile.RecipeFile r = new RecipeFile.RecipeFile();
                r.PosName = "POS" + i + ".cfg";
                r.BeamName = "BEAM" + i + ".cfg";
                r.AlignName = "ALIGN" + i + ".cfg";
                r.PlotName = "PLOT" + i + ".cfg";
                r.Save(Path.Combine(m.RecipeDir, rcp[i]));
                new OblelorPositionCfgFile().Save(Path.Combine(m.PositionDir, r.PosName));
                new OblelorBeamCfgFile().Save(Path.Combine(m.BeamDir, r.BeamName));
                new OblelorAlignCfgFile().Save(Path.Combine(m.AlignDir, r.AlignName));
                OblelorPlotCfgFile plot = new OblelorPlotCfgFile();
                plot.PlotPitch = 10 + i;
                plot.Save(Path.Combine(m.PlotDir, r.PlotName));
                plot.PlotPitch = 20 + i;
                plot.Save(Path.Combine(m.PlotDir, "PLOTB" + i + ".cfg"));
                new OblelorBootFile().Save(Path.Combine(m.FsConfig, "boot.txt"));
            }
            PairRecipeFile pair = new PairRecipeFile();
            pair.TopName = rcp[0];
            pair.BottomName = rcp[1];
            pair.Save(Path.Combine(PairDir, "PAIR.xcf"));
        }

        public string File(params string[] parts)
        {
            string p = Root;
            foreach (string s in parts) p = Path.Combine(p, s);
            return p;
        }

        public void Dispose()
        {
            try { Directory.Delete(Root, true); } catch { }
        }
    }
}
