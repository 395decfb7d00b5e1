/*
 * Reads and writes the plot recipe: image mode, plot direction, a data transform flag, and the
 * pitch, speed and on-length values. Read resets to defaults through initialize and then calls the
 * base Load, which hands each line to setParameter. storeParameters writes every key back in the
 * form that setParameter reads. CopyFrom copies values into this object's own fields.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Oblelor.McLibs;

namespace Oblelor.RecipeFile
{
    /// <summary>
    /// 描画補正レシピファイル (*.cfg)。
    /// Lines: ImageMode = normal|outvec, PlotDirection = RoundTrip|Forward|Backward|Spiral,
    /// DataTransform = 1|0, PlotPitch (mm), PlotSpeed (mm/s), OnLength (mm).
    /// </summary>
    public class OblelorPlotCfgFile : ConfigFile
    {
        public string ImageMode = "normal";
        /// <summary>
        /// The direction is kept in a holder object; initialize replaces the holder, while CopyFrom
        /// only sets its Value.
        /// </summary>
        public PlotDirectionParam PlotDirection = new PlotDirectionParam();
        public bool DataTransform = true;
        public double PlotPitch = 0.0;
        public double PlotSpeed = 0.0;
        public double OnLength = 0.0;

        public OblelorPlotCfgFile()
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

        public void CopyFrom(OblelorPlotCfgFile src)
        {
            ImageMode = src.ImageMode;
            // Copies the direction into this object's own holder rather than sharing the holder of
            // src, so a later change to one does not show in the other.
            PlotDirection.Value = src.PlotDirection.Value;
            DataTransform = src.DataTransform;
            PlotPitch = src.PlotPitch;
            PlotSpeed = src.PlotSpeed;
            OnLength = src.OnLength;
        }

        protected override void initialize()
        {
            ImageMode = "normal";
            PlotDirection = new PlotDirectionParam();
            DataTransform = true;
            PlotPitch = 0.0;
            PlotSpeed = 0.0;
            OnLength = 0.0;
        }

        protected override void setParameter(List<string> a)
        {
            // Lines without a value are skipped and unknown keys are ignored. PlotDirection is
            // parsed by name ignoring case, so "spiral" and "Spiral" both work, and Enum.Parse
            // throws on a name the enum lacks.
            if (a == null || a.Count < 2) return;
            string key = a[0];
            if (CompareString.Lower(key, "ImageMode")) ImageMode = getString(a, 1);
            else if (CompareString.Lower(key, "PlotDirection"))
                PlotDirection.Value = (PlotDirection)Enum.Parse(typeof(PlotDirection), a[1], true);
            else if (CompareString.Lower(key, "DataTransform")) DataTransform = getBoolean(a, 1);
            else if (CompareString.Lower(key, "PlotPitch")) PlotPitch = getDouble(a, 1);
            else if (CompareString.Lower(key, "PlotSpeed")) PlotSpeed = getDouble(a, 1);
            else if (CompareString.Lower(key, "OnLength")) OnLength = getDouble(a, 1);
        }

        protected override void storeParameters(StreamWriter w)
        {
            CultureInfo ci = CultureInfo.InvariantCulture;
            w.WriteLine("# Plot");
            w.WriteLine("ImageMode = " + ImageMode);
            // The direction is written by enum name, such as "RoundTrip", and the flag as 1 or 0.
            w.WriteLine("PlotDirection = " + PlotDirection.Value);
            w.WriteLine("DataTransform = " + (DataTransform ? "1" : "0"));
            w.WriteLine("PlotPitch = " + PlotPitch.ToString("R", ci));
            w.WriteLine("PlotSpeed = " + PlotSpeed.ToString("R", ci));
            w.WriteLine("OnLength = " + OnLength.ToString("R", ci));
        }
    }
}
