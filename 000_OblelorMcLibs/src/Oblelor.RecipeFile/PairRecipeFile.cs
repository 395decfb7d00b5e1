/*
 * Reads and writes a pair file that names a top and a bottom recipe. Read resets both names and
 * loads the file through the base class. It catches any exception from loading and returns false
 * with ErrMsg set. A file that loads but leaves either name empty also fails.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Oblelor.McLibs;

namespace Oblelor.RecipeFile
{
    /// <summary>
    /// ペアレシピファイル (.xcf)。表面(上流)と裏面(下流)のレシピファイル名を持つ。
    /// Lines: "Top = name" and "Bottom = name".
    /// </summary>
    public class PairRecipeFile : ConfigFile
    {
        private const string KeyTop = "Top";
        private const string KeyBottom = "Bottom";

        private string topName = string.Empty;
        private string bottomName = string.Empty;

        /// <summary>Reason of the last failed Read.</summary>
        public string ErrMsg = string.Empty;

        public PairRecipeFile()
        {
            initialize();
        }

        public string TopName
        {
            get { return topName; }
            // Null becomes empty, so after a null set the Length checks in Read see an empty
            // string.
            set { topName = value ?? string.Empty; }
        }

        public string BottomName
        {
            get { return bottomName; }
            set { bottomName = value ?? string.Empty; }
        }

        /// <summary>
        /// Reads the pair file. Returns false, with ErrMsg set, when the file cannot be read or
        /// names no top or bottom recipe.
        /// </summary>
        public bool Read(string fname)
        {
            ErrMsg = string.Empty;
            try {
                initialize();
                Load(fname);
            }
            catch (Exception e) {
                // The message is the file name, a line break and the exception text.
                ErrMsg = fname + Environment.NewLine + e.Message;
                return false;
            }
            // Only the first empty name is reported, so when both are missing ErrMsg names Top.
            if (topName.Length <= 0 || bottomName.Length <= 0) {
                ErrMsg = fname + Environment.NewLine
                    + (topName.Length <= 0 ? KeyTop : KeyBottom) + " : " + Alarm.DIM.InvalidConfigValue;
                return false;
            }
            return true;
        }

        protected override void initialize()
        {
            topName = string.Empty;
            bottomName = string.Empty;
        }

        protected override void setParameter(List<string> args)
        {
            // Keys are matched through CompareString.Lower; a second Top line overwrites the
            // first.
            if (args == null || args.Count < 2) return;
            if (CompareString.Lower(args[0], KeyTop)) topName = getString(args, 1);
            else if (CompareString.Lower(args[0], KeyBottom)) bottomName = getString(args, 1);
        }

        protected override void storeParameters(StreamWriter writer)
        {
            writer.WriteLine("# Pair recipe");
            writer.WriteLine(KeyTop + " = " + topName);
            writer.WriteLine(KeyBottom + " = " + bottomName);
        }
    }
}
