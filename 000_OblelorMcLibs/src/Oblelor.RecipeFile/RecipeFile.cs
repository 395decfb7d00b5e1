/*
 * Holds the four category file names of a recipe and reads and writes them as "key = value" lines
 * through ConfigFile. ReadRecipe clears the names and lets Load hand the parsed lines to
 * setParameter. It then checks that each category got a non-empty name and collects every missing
 * key in errMsg. storeParameters writes the names back in the fixed order Position, Beam, Align,
 * Plot, under a "# Recipe" header line.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Oblelor.McLibs;

namespace Oblelor.RecipeFile
{
    /// <summary>
    /// 片面のレシピファイル (.xcf)。位置決め・ビーム制御・アライメント・描画補正の
    /// カテゴリファイル名 (*.cfg) を持つ。各名前はOblelorMachineDirのカテゴリフォルダの下で解決する。
    /// Lines: "Position = a.cfg", "Beam = b.cfg", "Align = c.cfg", "Plot = d.cfg".
    /// </summary>
    public class RecipeFile : ConfigFile
    {
        private const string KeyPos = "Position";
        private const string KeyBeam = "Beam";
        private const string KeyAlign = "Align";
        private const string KeyPlot = "Plot";

        private string posName = string.Empty;
        private string beamName = string.Empty;
        private string alignName = string.Empty;
        private string plotName = string.Empty;

        /// <summary>Reason of the last failed ReadRecipe.</summary>
        public string errMsg = string.Empty;

        public RecipeFile()
        {
            initialize();
        }

        /// <summary>
        /// The setters turn null into an empty string, so the Length checks in ReadRecipe never see
        /// null.
        /// </summary>
        public string PosName { get { return posName; } set { posName = value ?? string.Empty; } }
        public string BeamName { get { return beamName; } set { beamName = value ?? string.Empty; } }
        public string AlignName { get { return alignName; } set { alignName = value ?? string.Empty; } }
        public string PlotName { get { return plotName; } set { plotName = value ?? string.Empty; } }

        /// <summary>
        /// Reads the recipe. Returns false, with errMsg naming the file and each missing category,
        /// when the file cannot be read or a category name is absent.
        /// </summary>
        public bool ReadRecipe(string fname)
        {
            errMsg = string.Empty;
            try {
                // The names are reset before Load so that a key absent from this file is reported
                // as missing instead of keeping the value from a previous read.
                initialize();
                Load(fname);
            }
            catch (Exception e) {
                // A read failure ends here, before the category check, so errMsg then holds only
                // the file name and the exception message.
                errMsg = fname + Environment.NewLine + e.Message;
                return false;
            }
            string[] keys = { KeyPos, KeyBeam, KeyAlign, KeyPlot };
            // This array is built after Load, so it holds the parsed names.
            string[] vals = { posName, beamName, alignName, plotName };
            for (int i = 0; i < keys.Length; i++) {
                if (vals[i].Length <= 0) {
                    // The file name is put in front only once, before the first missing key. For
                    // example, with Beam and Plot empty, errMsg becomes fname, "Beam : ..." and
                    // "Plot : ..." on three lines.
                    errMsg += (errMsg.Length > 0 ? Environment.NewLine : fname + Environment.NewLine)
                        + keys[i] + " : " + Alarm.DIM.InvalidConfigValue;
                }
            }
            return errMsg.Length == 0;
        }

        protected override void initialize()
        {
            posName = beamName = alignName = plotName = string.Empty;
        }

        protected override void setParameter(List<string> args)
        {
            // Lines with fewer than two tokens are ignored, and so are unknown keys. A repeated
            // key overwrites the earlier value.
            if (args == null || args.Count < 2) return;
            string key = args[0];
            if (CompareString.Lower(key, KeyPos)) posName = getString(args, 1);
            else if (CompareString.Lower(key, KeyBeam)) beamName = getString(args, 1);
            else if (CompareString.Lower(key, KeyAlign)) alignName = getString(args, 1);
            else if (CompareString.Lower(key, KeyPlot)) plotName = getString(args, 1);
        }

        protected override void storeParameters(StreamWriter writer)
        {
            writer.WriteLine("# Recipe");
            writer.WriteLine(KeyPos + " = " + posName);
            writer.WriteLine(KeyBeam + " = " + beamName);
            writer.WriteLine(KeyAlign + " = " + alignName);
            writer.WriteLine(KeyPlot + " = " + plotName);
        }
    }
}
