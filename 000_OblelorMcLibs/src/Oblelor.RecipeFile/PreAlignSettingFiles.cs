/*
 * Keeps a list of pre-alignment settings. Load replaces the list and passes the file to the base
 * class. setParameter turns each PreAlign line into one PreAlignSettings entry, and
 * storeParameters writes the entries back in list order after an optional ColorLabel line.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Oblelor.McLibs;

namespace Oblelor.RecipeFile
{
    /// <summary>
    /// プリアライメント設定ファイル (*.txt)。
    /// Lines: PreAlign = name, markSize, light[4], setting[12][, dimmerFile]. The dimmer file is read
    /// and written only when EnvParamSet.PreAlignDimmerEnabled is set.
    /// </summary>
    public class PreAlignSettingFiles : ConfigFile
    {
        private List<PreAlignSettings> list = new List<PreAlignSettings>();

        public OblelorEnvParamEDi EnvParamSet = null;
        public string[] ColorLabel = null;

        public PreAlignSettingFiles()
        {
            initialize();
        }

        public int Count { get { return list.Count; } }

        public List<PreAlignSettings> GetList()
        {
            // Returns the live list, so changes made through it are saved. A later Load makes a
            // new list and leaves the returned one behind.
            return list;
        }

        public void Add(PreAlignSettings val)
        {
            list.Add(val);
        }

        private bool dimmerEnabled
        {
            // The check runs each time it is used, so EnvParamSet must be set before Load or
            // saving for the dimmer file name to be read or written.
            get { return EnvParamSet != null && EnvParamSet.PreAlignDimmerEnabled; }
        }

        protected override void initialize()
        {
            list = new List<PreAlignSettings>();
        }

        public override void Load(string fname)
        {
            initialize();
            base.Load(fname);
        }

        protected override void setParameter(List<string> a)
        {
            if (a == null || a.Count < 2) return;
            if (!CompareString.Lower(a[0], "PreAlign")) return;
            // 18 values follow the key: the name at 1, the mark size at 2, the lights at 3..6, the
            // settings at 7..18 and the optional dimmer file at 19. A line with fewer than 19
            // tokens throws and reports its value count.
            const int numVal = 2 + 4 + 12;
            if (a.Count < 1 + numVal) throw new InvalidValueException(a[0] + " : " + (a.Count - 1));
            PreAlignSettings p = new PreAlignSettings();
            p.PreSetName = getString(a, 1);
            p.PreMarkSize = getDouble(a, 2);
            for (int i = 0; i < 4; i++) p.PreLight[i] = getInteger(a, 3 + i);
            for (int i = 0; i < 12; i++) p.PreAlignSetting[i] = getDouble(a, 7 + i);
            if (dimmerEnabled && a.Count > 1 + numVal) p.PreDimmFileName = getString(a, 1 + numVal);
            list.Add(p);
        }

        protected override void storeParameters(StreamWriter w)
        {
            CultureInfo ci = CultureInfo.InvariantCulture;
            if (ColorLabel != null) {
                string[] s = new string[ColorLabel.Length];
                // Empty labels become "-" so that the joined list keeps one entry per slot.
                // setParameter ignores this line because it does not match the PreAlign key.
                for (int i = 0; i < s.Length; i++) s[i] = string.IsNullOrEmpty(ColorLabel[i]) ? "-" : ColorLabel[i];
                w.WriteLine("# ColorLabel = " + string.Join(", ", s));
            }
            foreach (PreAlignSettings p in list) {
                List<string> v = new List<string>();
                v.Add(p.PreSetName);
                v.Add(p.PreMarkSize.ToString("R", ci));
                foreach (int l in p.PreLight) v.Add(l.ToString());
                foreach (double d in p.PreAlignSetting) v.Add(d.ToString("R", ci));
                // When dimming is off, no file name is written, so names held in the list are not
                // saved. An empty name is written as "none".
                if (dimmerEnabled) v.Add(string.IsNullOrEmpty(p.PreDimmFileName) ? "none" : p.PreDimmFileName);
                w.WriteLine("PreAlign = " + string.Join(", ", v.ToArray()));
            }
        }
    }
}
