/*
 * Loads a fix-scale file into one FixScale, builds a shifted copy in a second FixScale, writes
 * that copy out, and reports both side by side. The expected order is Load, then Offset, then
 * SaveAs. Offset rebuilds modScale from srcScale and adds (factor − 1) to every region bound, to
 * the LX/LY/HX/HY/FX/FY lists and to the limit region. The two report methods read modScale at the
 * same indices as srcScale, so Offset must have run for the lists to line up. The ConfigFile
 * overrides for storing and reading parameters do nothing here.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Oblelor.McLibs;
using Oblelor.ControlTools;
using Oblelor.Alignment;
using System.IO;

namespace Oblelor.RecipeEditorWinLib
{
    public class FixScaleFileOffset : ConfigFile
    {
        private string srcName = string.Empty;
        private string dstName = string.Empty;
        /// <summary>
        /// Factors from the last Offset call. It starts at 1.0, 1.0, which means no shift, and
        /// initialize does not reset it.
        /// </summary>
        private OblelorXYD offset = new OblelorXYD(1.0, 1.0);

        /// <summary>
        /// When true, Offset converts its arguments with ScaleUnit.P2M before using them; otherwise
        /// they are used as given.
        /// </summary>
        public bool PercentMode = false;
        /// <summary>
        /// Holds the loaded data. Nothing in this class writes to it after Load.
        /// </summary>
        private Oblelor.Alignment.FixScale srcScale = null;
        /// <summary>
        /// Holds the shifted copy. Each Offset call overwrites it completely.
        /// </summary>
        private Oblelor.Alignment.FixScale modScale = null;
        public FixScaleFileOffset()
        {
            initialize();
        }
        /// <summary>
        /// Resets both names and the mode, and replaces both scales with fresh instances.
        /// </summary>
        protected override void initialize()
        {
            srcName = string.Empty;
            dstName = string.Empty;
            PercentMode = false;

            srcScale = new Oblelor.Alignment.FixScale();
            modScale = new Oblelor.Alignment.FixScale();
        }

        protected override void storeParameters(System.IO.StreamWriter writer)
        {
        }
        protected override void setParameter(List<string> args)
        {

        }

        public void Load(string fname)
        {
            try
            {                
                // The name is cleared first, so a failed load leaves srcName empty instead of
                // still naming the previous file.
                srcName = string.Empty;
                srcScale.Load(fname);
                srcName = fname;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// The arguments are factors centred on 1.0. For example, xOffs = 1.002 is stored as 1.002
        /// in offset, and then 0.002 is added to each X value. Because copyScale runs first,
        /// repeated calls do not accumulate: each shift starts from the loaded data.
        /// </summary>
        public void Offset(double xOffs, double yOffs)
        {
            copyScale();

            double xOffset = 1.0; double yOffset = 1.0;
            if (PercentMode)
            {
                xOffset = ScaleUnit.P2M(xOffs);
                yOffset = ScaleUnit.P2M(yOffs);
            }
            else
            {
                xOffset = xOffs;
                yOffset = yOffs;
            }
            offset.SetXY(xOffset, yOffset);

            // Turns the factor into the additive delta that is applied below.
            xOffset -= 1.0;
            yOffset -= 1.0;
            
            int i;
            for (i = 0; i < modScale.Region.Count; i++)
            {
                modScale.Region[i].Min.X += xOffset;
                modScale.Region[i].Min.Y += yOffset;
                modScale.Region[i].Max.X += xOffset;
                modScale.Region[i].Max.Y += yOffset;
            }
            // The L, H and F lists take the same delta as the region bounds on their axis. The
            // reports print FX/FY as SC.
            for (i = 0; i < modScale.LX.Count; i++) modScale.LX[i] += xOffset;
            for (i = 0; i < modScale.LY.Count; i++) modScale.LY[i] += yOffset;
            for (i = 0; i < modScale.HX.Count; i++) modScale.HX[i] += xOffset;
            for (i = 0; i < modScale.HY.Count; i++) modScale.HY[i] += yOffset;
            for (i = 0; i < modScale.FX.Count; i++) modScale.FX[i] += xOffset;
            for (i = 0; i < modScale.FY.Count; i++) modScale.FY[i] += yOffset;

            if (modScale.LimitRegion != null)
            {
                modScale.LimitRegion.Min.X += xOffset;
                modScale.LimitRegion.Max.X += xOffset;
                modScale.LimitRegion.Min.Y += yOffset;
                modScale.LimitRegion.Max.Y += yOffset;
            }
        }
        public void SaveAs(string fname)
        {
            try
            {
                // As in Load, dstName names the file only after a successful save.
                dstName = string.Empty;
                modScale.Save(fname);
                dstName = fname;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Clears modScale and refills it from srcScale. Regions and the limit region are built as
        /// new OblelorRegionD objects, so shifting modScale never moves srcScale's regions. ADDX
        /// and ADDY are copied here, and Offset leaves them unshifted.
        /// </summary>
        private void copyScale()
        {
            modScale.Clear();

            int i;
            for (i = 0; i < srcScale.GroupNo.Count; i++) modScale.GroupNo.Add(srcScale.GroupNo[i]);            
            for (i = 0; i < srcScale.Region.Count; i++)
            {
                modScale.Region.Add(new OblelorRegionD(srcScale.Region[i].Min.X, srcScale.Region[i].Min.Y,
                    srcScale.Region[i].Max.X, srcScale.Region[i].Max.Y));
            }
            modScale.FX.AddRange(srcScale.FX);
            modScale.FY.AddRange(srcScale.FY);
            modScale.HX.AddRange(srcScale.HX);
            modScale.HY.AddRange(srcScale.HY);
            modScale.LX.AddRange(srcScale.LX);
            modScale.LY.AddRange(srcScale.LY);

            modScale.LimitRegion = new OblelorRegionD(srcScale.LimitRegion);
            modScale.ADDX = srcScale.ADDX; modScale.ADDY = srcScale.ADDY;

        }

        /// <summary>
        /// Writes a header, then one plain line and one starred line per region index, for the
        /// source and the modified scale. It ends with the two limit lines. GroupNo, FX and FY are
        /// indexed by the region index, so each needs at least as many entries as Region.
        /// </summary>
        public string CompareResult()
        {
            StringBuilder sb = new StringBuilder(1024);

            sb.AppendLine("===== FixScaleFile compare =====>");
            sb.AppendLine(" Original : " + srcName); sb.AppendLine(" Modified : " + dstName);
            sb.AppendLine(" Offset   : " + offset.ToString() + ", (" + offset.ToPercentString() + "%)");
            for (int i = 0; i < srcScale.Region.Count; i++)
            {
                sb.AppendLine(" GroupNo  : " + srcScale.GroupNo[i] + ", X=" + srcScale.Region[i].Min.X.ToString() + ", " +
                    srcScale.Region[i].Max.X.ToString() + ", Y=" + srcScale.Region[i].Min.Y.ToString() + ", " +
                    srcScale.Region[i].Max.Y.ToString() + ", SC=" + srcScale.FX[i].ToString() + ", " +
                    srcScale.FY[i].ToString());
                sb.AppendLine(" *GroupNo : " + modScale.GroupNo[i] + ", X=" + modScale.Region[i].Min.X.ToString() + ", " +
                    modScale.Region[i].Max.X.ToString() + ", Y=" + modScale.Region[i].Min.Y.ToString() + ", " +
                    modScale.Region[i].Max.Y.ToString() + ", SC=" + modScale.FX[i].ToString() + ", " +
                    modScale.FY[i].ToString());
            }
            sb.AppendLine(" Limit    : X=" + srcScale.LimitRegion.Min.X.ToString() + ", " + srcScale.LimitRegion.Max.X.ToString() +
                ", Y=" + srcScale.LimitRegion.Min.Y.ToString() + ", " + srcScale.LimitRegion.Max.Y.ToString() +
                ", ADDX=" + srcScale.ADDX.ToString() + ", ADDY=" + srcScale.ADDY.ToString());
            sb.AppendLine(" *Limit   : X=" + modScale.LimitRegion.Min.X.ToString() + ", " + modScale.LimitRegion.Max.X.ToString() +
                ", Y=" + modScale.LimitRegion.Min.Y.ToString() + ", " + modScale.LimitRegion.Max.Y.ToString() +
                ", ADDX=" + modScale.ADDX.ToString() + ", ADDY=" + modScale.ADDY.ToString());
            sb.AppendLine("<===== FixScaleFile compare =====");
            return sb.ToString();
        }

        public string CompareResultPercent(int digits)
        {
            StringBuilder sb = new StringBuilder(1024);
            // Builds the numeric format string: digits = 3 gives "f3", i.e. three decimal places.
            string fm = "f" + digits;

            sb.AppendLine("===== FixScaleFile compare =====>");
            sb.AppendLine(" Original : " + srcName); sb.AppendLine(" Modified : " + dstName);
            sb.AppendLine(" Offset   : " + offset.ToString() + ", (" + offset.ToPercentString() + "%)");

            for (int i = 0; i < srcScale.Region.Count; i++)
            {
                // Coordinates use the points' own percent formatters. The SC values are first
                // converted with ScaleUnit.M2P and then formatted with fm.
                sb.AppendLine(" GroupNo  : " + srcScale.GroupNo[i] + ", X=" + srcScale.Region[i].Min.XToPercentString(digits)
                    + ", " + srcScale.Region[i].Max.XToPercentString(digits) + 
                    ", Y=" + srcScale.Region[i].Min.YToPercentString(digits) + ", " +
                    srcScale.Region[i].Max.YToPercentString(digits) + ", SC=" + 
                    ScaleUnit.M2P(srcScale.FX[i]).ToString(fm) + ", " + ScaleUnit.M2P(srcScale.FY[i]).ToString(fm));
                sb.AppendLine(" *GroupNo : " + modScale.GroupNo[i] + ", X=" + modScale.Region[i].Min.XToPercentString(digits)
                    + ", " + modScale.Region[i].Max.XToPercentString(digits) +
                    ", Y=" + modScale.Region[i].Min.YToPercentString(digits) + ", " +
                    modScale.Region[i].Max.YToPercentString(digits) + ", SC=" +
                    ScaleUnit.M2P(modScale.FX[i]).ToString(fm) + ", " + ScaleUnit.M2P(modScale.FY[i]).ToString(fm));
            }
            // ADDX and ADDY go through the same M2P conversion as the SC values.
            sb.AppendLine(" Limit    : X=" + srcScale.LimitRegion.Min.XToPercentString(digits) + ", " + srcScale.LimitRegion.Max.XToPercentString(digits) +
                ", Y=" + srcScale.LimitRegion.Min.YToPercentString(digits) + ", " + srcScale.LimitRegion.Max.YToPercentString(digits) +
                ", ADDX=" + ScaleUnit.M2P(srcScale.ADDX).ToString(fm) + ", ADDY=" + ScaleUnit.M2P(srcScale.ADDY).ToString(fm));
            sb.AppendLine(" *Limit   : X=" + modScale.LimitRegion.Min.XToPercentString(digits) + ", " + 
                modScale.LimitRegion.Max.XToPercentString(digits) + ", Y=" + modScale.LimitRegion.Min.YToPercentString(digits) + 
                ", " + modScale.LimitRegion.Max.YToPercentString(digits) +
                ", ADDX=" + ScaleUnit.M2P(modScale.ADDX).ToString(fm) + ", ADDY=" + ScaleUnit.M2P(modScale.ADDY).ToString(fm));
            sb.AppendLine("<===== FixScaleFile compare =====");
            return sb.ToString();

        }
    }
}
