/*
 * Reads and writes the positioning recipe: the number of heads used, the first band and the plot
 * offset. Read resets to defaults (1 head, band 0, zero offset) and then calls the base Load,
 * which hands each line to setParameter. storeParameters writes the three keys back in the form
 * that is read.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Oblelor.McLibs;

namespace Oblelor.RecipeFile
{
    /// <summary>
    /// 位置決めレシピファイル (*.cfg)。
    /// Lines: UseHead = n (heads used), StartBand = n (first band), PlotOffset = x, y (mm).
    /// </summary>
    public class OblelorPositionCfgFile : ConfigFile
    {
        /// <summary>使用ヘッド数</summary>
        public int UseHead = 1;
        /// <summary>描画開始バンド</summary>
        public int StartBand = 0;
        /// <summary>描画位置オフセット (mm)</summary>
        public OblelorXYD PlotOffset = new OblelorXYD(0.0, 0.0);

        public OblelorPositionCfgFile()
        {
            initialize();
        }

        /// <summary>
        /// Reads the file; throws when it cannot be read.
        /// </summary>
        public void Read(string fname)
        {
            initialize();
            Load(fname);
        }

        public void CopyFrom(OblelorPositionCfgFile src)
        {
            UseHead = src.UseHead;
            StartBand = src.StartBand;
            // A new OblelorXYD is built so that this object and src never share the offset.
            PlotOffset = new OblelorXYD(src.PlotOffset.X, src.PlotOffset.Y);
        }

        protected override void initialize()
        {
            UseHead = 1;
            StartBand = 0;
            PlotOffset = new OblelorXYD(0.0, 0.0);
        }

        protected override void setParameter(List<string> a)
        {
            // A PlotOffset line with only one value fails the count check and is skipped, leaving
            // the offset unchanged. "PlotOffset = 1.5, -2" sets X to 1.5 and Y to -2.
            if (a == null || a.Count < 2) return;
            if (CompareString.Lower(a[0], "UseHead")) UseHead = getInteger(a, 1);
            else if (CompareString.Lower(a[0], "StartBand")) StartBand = getInteger(a, 1);
            else if (CompareString.Lower(a[0], "PlotOffset") && a.Count >= 3)
                PlotOffset = new OblelorXYD(getDouble(a, 1), getDouble(a, 2));
        }

        protected override void storeParameters(StreamWriter w)
        {
            CultureInfo ci = CultureInfo.InvariantCulture;
            w.WriteLine("# Position");
            w.WriteLine("UseHead = " + UseHead);
            w.WriteLine("StartBand = " + StartBand);
            // The R format with the invariant culture writes each coordinate with a period and
            // with all the digits needed to read it back unchanged.
            w.WriteLine("PlotOffset = " + PlotOffset.X.ToString("R", ci) + ", " + PlotOffset.Y.ToString("R", ci));
        }
    }
}
