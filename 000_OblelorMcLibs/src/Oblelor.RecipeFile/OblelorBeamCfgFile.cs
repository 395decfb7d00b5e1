/*
 * Reads and writes the beam recipe, which has one correction value for each of up to MaxBand
 * bands. setParameter takes a "HeadCorrect = band, value" line, checks the band index and stores
 * the value. storeParameters writes every band back, including bands that are still 0.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Oblelor.McLibs;

namespace Oblelor.RecipeFile
{
    /// <summary>
    /// ビーム制御レシピファイル (*.cfg)。ヘッド(バンド)毎の補正値を持つ。
    /// Lines: "HeadCorrect = band, value". Bands the file does not name stay 0.
    /// </summary>
    public class OblelorBeamCfgFile : ConfigFile
    {
        /// <summary>最大バンド数</summary>
        public const int MaxBand = 64;

        /// <summary>バンド毎の補正値</summary>
        public double[] HeadCorrect = new double[MaxBand];

        public OblelorBeamCfgFile()
        {
            initialize();
        }

        /// <summary>
        /// Reads the file; throws when it cannot be read.
        /// </summary>
        public virtual void Read(string fname)
        {
            // Read clears every band first, so bands from a previous file don't carry over.
            HeadCorrect = new double[MaxBand];
            initialize();
            Load(fname);
        }

        protected override void initialize()
        {
            HeadCorrect = new double[MaxBand];
        }

        protected override void setParameter(List<string> args)
        {
            // Lines that do not have both a band and a value are skipped.
            if (args == null || args.Count < 3) return;
            if (CompareString.Lower(args[0], "HeadCorrect")) {
                int band = getInteger(args, 1);
                // A band outside 0..63 throws. "HeadCorrect = 5, 0.25" sets HeadCorrect[5] to
                // 0.25.
                if (band < 0 || band >= MaxBand) throw new InvalidValueException(args[0] + " " + band);
                HeadCorrect[band] = getDouble(args, 2);
            }
        }

        protected override void storeParameters(StreamWriter writer)
        {
            writer.WriteLine("# Beam");
            for (int i = 0; i < HeadCorrect.Length; i++) {
                writer.WriteLine("HeadCorrect = " + i + ", "
                    + HeadCorrect[i].ToString("R", System.Globalization.CultureInfo.InvariantCulture));
            }
        }
    }
}
