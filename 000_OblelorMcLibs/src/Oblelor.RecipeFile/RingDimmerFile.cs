/*
 * Reads and writes a list of ring-light level sets, one per "Dimmer" line, plus a retry count.
 * Load resets the list and RetryCount. setParameter then turns each Dimmer line into a RingDimmer,
 * and level checks every value against the range chosen by PercentageMode. storeParameters writes
 * the same token order back, so a saved file can be read in again. ColorLabel is only written and
 * is never parsed back.
 */
using System;
using Oblelor.McLibs.Values;
using System.Collections.Generic;
using System.IO;
using Oblelor.McLibs;

namespace Oblelor.RecipeFile
{
    /// <summary>
    /// リング調光ファイル (*.rdf)。
    /// Lines: RetryCount = n, ColorLabel = Y, G, R, -, ... (slot labels, written for reference),
    /// Dimmer = High|Low, Ring1[0..3], Ring2[0..3], Ring3[0..3], Coaxial[0..3], Trans[0..3].
    /// Levels are 0..15, or 0..100 in percentage mode; a level outside that range fails the load.
    /// </summary>
    public class RingDimmerFile : ConfigFile
    {
        public const int MaxLevel = 15;
        public const int MaxPercent = 100;

        private List<RingDimmer> list = new List<RingDimmer>();

        public OblelorEnvParamEDi EnvParamSet = null;
        public bool PercentageMode = false;
        public string[] ColorLabel = null;
        public int RetryCount = 1;

        public RingDimmerFile()
        {
            initialize();
        }

        public int Count { get { return list.Count; } }

        public List<RingDimmer> GetList()
        {
            return list;
        }

        public void Add(RingDimmer val)
        {
            list.Add(val);
        }

        protected override void initialize()
        {
            // A new list is made here, so a list obtained from GetList before Load does not show
            // the file afterwards. PercentageMode, ColorLabel and EnvParamSet keep the values they
            // had.
            list = new List<RingDimmer>();
            RetryCount = 1;
        }

        public override void Load(string fname)
        {
            initialize();
            base.Load(fname);
        }

        /// <summary>
        /// PercentageMode is read while the file is parsed, so it must be set before Load. For
        /// example, with it false a token of 16 throws "Dimmer : 16 (0 - 15)". With it true, 16
        /// passes and 101 fails.
        /// </summary>
        private int level(List<string> a, int idx)
        {
            int v = getInteger(a, idx);
            int max = PercentageMode ? MaxPercent : MaxLevel;
            if (v < 0 || v > max) throw new InvalidValueException(a[0] + " : " + v + " (0 - " + max + ")");
            return v;
        }

        protected override void setParameter(List<string> a)
        {
            if (a == null || a.Count < 2) return;
            // RetryCount gets no range check.
            if (CompareString.Lower(a[0], "RetryCount")) RetryCount = getInteger(a, 1);
            else if (CompareString.Lower(a[0], "Dimmer")) {
                // A Dimmer line needs 22 tokens: the key, the position and 5 × 4 levels.
                if (a.Count < 2 + 5 * RingDimmer.NumCam) throw new InvalidValueException(a[0] + " : " + (a.Count - 1));
                RingDimmer d = new RingDimmer();
                // Only "Low" selects Low; any other word gives High.
                d.LightPosition = CompareString.Lower(a[1], "Low") ? LightPosition.Low : LightPosition.High;
                int[][] dst = { d.Ring1, d.Ring2, d.Ring3, d.CoaxialLight, d.TransLight };
                // The levels start at token 2. Ring1 channels take tokens 2–5, Ring2 tokens 6–9,
                // Ring3 tokens 10–13, coaxial tokens 14–17 and transmitted tokens 18–21.
                int n = 2;
                for (int k = 0; k < dst.Length; k++)
                    for (int c = 0; c < RingDimmer.NumCam; c++) dst[k][c] = level(a, n++);
                // A line that fails in level is not added, and the exception ends the load.
                list.Add(d);
            }
        }

        protected override void storeParameters(StreamWriter w)
        {
            w.WriteLine("RetryCount = " + RetryCount);
            if (ColorLabel != null) {
                string[] s = new string[ColorLabel.Length];
                // Empty or null labels are written as "-" so that every slot still has a token.
                for (int i = 0; i < s.Length; i++) s[i] = string.IsNullOrEmpty(ColorLabel[i]) ? "-" : ColorLabel[i];
                w.WriteLine("ColorLabel = " + string.Join(", ", s));
            }
            foreach (RingDimmer d in list) {
                List<string> v = new List<string>();
                v.Add(d.LightPosition == LightPosition.Low ? "Low" : "High");
                foreach (int[] arr in new int[][] { d.Ring1, d.Ring2, d.Ring3, d.CoaxialLight, d.TransLight })
                    for (int c = 0; c < RingDimmer.NumCam; c++) v.Add(arr[c].ToString());
                w.WriteLine("Dimmer = " + string.Join(", ", v.ToArray()));
            }
        }
    }
}
