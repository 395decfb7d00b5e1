/*
 * Moves pattern-search, blob, fitting, caliper and contour-extraction settings between the
 * editor's controls and the measurement objects, and also draws and applies a grey-level pixel
 * map. copyAlignParamsToDisplay fills the controls from channel 0's tools and parameter blocks
 * while the align change events are switched off, so filling them runs no handlers.
 * copyDisplayToAlignParams writes the controls back into each channel's pattern and blob tools,
 * where those exist, and into the shared config blocks. drawPixelMap turns the pixel-map controls
 * into a clipped straight-line transfer curve, plots it on pixelMapDisplay and hands its
 * breakpoints to every channel's capture. The two copy methods must keep the same combo-box index
 * mappings and the same ">>"/"<<" button-text convention, because the write side reads each zone
 * mode back from that button text.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using System.Threading;
using Oblelor.McLibs;

using Cognex.VisionPro;
using Cognex.VisionPro.Caliper;
using Cognex.VisionPro.PMAlign;
using Cognex.VisionPro.Blob;

using Oblelor.AppData;

using CS = OBLELOR.CommonControls;

namespace Oblelor.VisionControls
{
    public partial class PreAlignMarkEdit : UserControl
    {
        /// <summary>
        /// Loads the editor from channel 0 only, so the controls show one channel's values even
        /// when several channels exist. Pattern and blob fields are filled only when the matching
        /// tool exists. Fitting, caliper and extractor fields are filled in every case.
        /// </summary>
        private void copyAlignParamsToDisplay()
        {
            // These returns happen before events are switched off, so leaving early never leaves
            // the align handlers detached.
            if (measure == null) return;
            if (measure.Measure[0] == null) return;

            CogPMAlignTool       align;
            CogFindCircleTool    circle;
            CogBlobTool          blob;
            MeasureConfig.AlignParams     alignParams;
            MeasureConfig.BlobParams      blobParams;
            MeasureConfig.FittingParams   fittingParams;
            MeasureConfig.CaliperParams   caliperParams;
            MeasureConfig.ExtractorParams extractParams;

            // The circle tool is fetched alongside the other two, but nothing below reads it.
            align  = measure.Measure[0].AlignTool;
            circle = measure.Measure[0].FindCircleTool;
            blob   = measure.Measure[0].BlobTool;

            // The displayed parameter blocks come from channel 0's own measure object, while
            // copyDisplayToAlignParams writes to the blocks under measure.Config.
            alignParams   = measure.Measure[0].AlignParams;
            blobParams    = measure.Measure[0].BlobParams;
            fittingParams = measure.Measure[0].FittingParams;
            caliperParams = measure.Measure[0].CaliperParams;
            extractParams = measure.Measure[0].ExtractorParams;

            // Each Value, Checked and SelectedIndex assignment below would otherwise raise its
            // change event and run the align handlers once per field while the form is only being
            // loaded.
            enableAlignParamChangeEvent(false);

            if(align != null)
            {
                // Maps the run algorithm to combo indexes 0 to 2. Any other algorithm shows as
                // index 3, which copyDisplayToAlignParams writes back as PatFlex.
                if(align.RunParams.RunAlgorithm == CogPMAlignRunAlgorithmConstants.BestTrained)
                    runAlgorithm.SelectedIndex = 0;
                else if(align.RunParams.RunAlgorithm == CogPMAlignRunAlgorithmConstants.PatMax)
                    runAlgorithm.SelectedIndex = 1;
                else if(align.RunParams.RunAlgorithm == CogPMAlignRunAlgorithmConstants.PatQuick)
                    runAlgorithm.SelectedIndex = 2;
                else
                    runAlgorithm.SelectedIndex = 3;

                acceptThreshold.Value = (decimal)(align.RunParams.AcceptThreshold);
                // A coarse threshold of 0 on screen stands for "coarse threshold disabled".
                // copyDisplayToAlignParams uses the same convention in reverse.
                if(align.RunParams.CoarseAcceptThresholdEnabled)
                    coarseAcceptThreshold.Value = (decimal)(align.RunParams.CoarseAcceptThreshold);
                else                
                    coarseAcceptThreshold.Value = 0;
                contrastThreshold.Value = (decimal)(align.RunParams.ContrastThreshold);
                outsideRegionThreshold.Value = (decimal)(align.RunParams.OutsideRegionThreshold);

                // The tool keeps angles in radians, and the controls show degrees. For example, a
                // Low of -π/2 (about -1.5708) is shown as -90.
                angleNominal.Value = (decimal)(align.RunParams.ZoneAngle.Nominal*180.0/Math.PI);
                angleLow.Value     = (decimal)(align.RunParams.ZoneAngle.Low    *180.0/Math.PI);
                angleHigh.Value    = (decimal)(align.RunParams.ZoneAngle.High   *180.0/Math.PI);
                // In Nominal mode only the nominal field can be edited, and the button reads ">>".
                // In low/high mode only the range fields can be edited, and the button reads "<<".
                // This text is later read back to choose the zone configuration.
                if(align.RunParams.ZoneAngle.Configuration == CogPMAlignZoneConstants.Nominal)
                {
                    angleNominal.Enabled = true;
                    angleLow.Enabled     = false;
                    angleHigh.Enabled    = false;
                    angleButton.Text     = ">>";
                }
                else
                {
                    angleNominal.Enabled = false;
                    angleLow.Enabled     = true;
                    angleHigh.Enabled    = true;
                    angleButton.Text     = "<<";
                }

                // Scale zones use the same Nominal versus low/high pattern as the angle zone,
                // without any unit conversion.
                scaleNominal.Value = (decimal)(align.RunParams.ZoneScale.Nominal);
                scaleLow.Value     = (decimal)(align.RunParams.ZoneScale.Low);
                scaleHigh.Value    = (decimal)(align.RunParams.ZoneScale.High);
                if(align.RunParams.ZoneScale.Configuration == CogPMAlignZoneConstants.Nominal)
                {
                    scaleNominal.Enabled = true;
                    scaleLow.Enabled     = false;
                    scaleHigh.Enabled    = false;
                    scaleButton.Text     = ">>";
                }
                else
                {
                    scaleNominal.Enabled = false;
                    scaleLow.Enabled     = true;
                    scaleHigh.Enabled    = true;
                    scaleButton.Text     = "<<";
                }
			
                scaleXNominal.Value = (decimal)(align.RunParams.ZoneScaleX.Nominal);
                scaleXLow.Value     = (decimal)(align.RunParams.ZoneScaleX.Low);
                scaleXHigh.Value    = (decimal)(align.RunParams.ZoneScaleX.High);
                if(align.RunParams.ZoneScaleX.Configuration == CogPMAlignZoneConstants.Nominal)
                {
                    scaleXNominal.Enabled = true;
                    scaleXLow.Enabled     = false;
                    scaleXHigh.Enabled    = false;
                    scaleXButton.Text     = ">>";
                }
                else
                {
                    scaleXNominal.Enabled = false;
                    scaleXLow.Enabled     = true;
                    scaleXHigh.Enabled    = true;
                    scaleXButton.Text     = "<<";
                }

                scaleYNominal.Value = (decimal)(align.RunParams.ZoneScaleY.Nominal);
                scaleYLow.Value     = (decimal)(align.RunParams.ZoneScaleY.Low);
                scaleYHigh.Value    = (decimal)(align.RunParams.ZoneScaleY.High);
                if(align.RunParams.ZoneScaleY.Configuration == CogPMAlignZoneConstants.Nominal)
                {
                    scaleYNominal.Enabled = true;
                    scaleYLow.Enabled     = false;
                    scaleYHigh.Enabled    = false;
                    scaleYButton.Text     = ">>";
                }
                else
                {
                    scaleYNominal.Enabled = false;
                    scaleYLow.Enabled     = true;
                    scaleYHigh.Enabled    = true;
                    scaleYButton.Text     = "<<";
                }
			
                // Mirrors the tool's clutter-scoring flag into the check box.
                if(align.RunParams.ScoreUsingClutter == true)
                    scoreUsingClutter.Checked = true;
                else
                    scoreUsingClutter.Checked = false;

                //align parameters
                alignCenterX.Value  = (decimal)(alignParams.Center.X);
                alignCenterY.Value  = (decimal)(alignParams.Center.Y);

                alignMarginX.Value  = (decimal)(alignParams.Margin.X);
                alignMarginY.Value  = (decimal)(alignParams.Margin.Y);
                alignTimeout.Value  = (decimal)(alignParams.Timeout);
                blobEnable.Checked       = alignParams.BlobEnable;
                blobDisplayEnable.Checked= alignParams.BlobDisplayEnable;
                caliperEnable.Checked    = alignParams.CaliperEnable;
            }

            // The blob fields come from blobParams, but they are filled only when channel 0 has a
            // blob tool. Without one, the fields keep whatever they showed before.
            if(blob != null)
            {
                blobAreaMin.Value = (decimal)(blobParams.AreaRange.Min);
                blobAreaMax.Value = (decimal)(blobParams.AreaRange.Max);
                blobPerimeterMin.Value = (decimal)(blobParams.PerimeterRange.Min);
                blobPerimeterMax.Value = (decimal)(blobParams.PerimeterRange.Max);
                blobThreshold.Value = (decimal)(blobParams.ContrastThreshold);
                blobMorphologys.Value = (decimal)(blobParams.Morphologys);
                // Only the exact string "dark-blobs" selects index 0. Every other polarity string,
                // including an empty or unknown one, shows as index 1.
                if(blobParams.Polarity == "dark-blobs")
                    blobPalarity.SelectedIndex = 0;
                else
                    blobPalarity.SelectedIndex = 1;
            }

            // Fitting, caliper and extractor values are shown whether or not any tool exists.
            fitErrorLimit.Value  = (decimal)(fittingParams.ErrorLimit);
            fitMinimumRate.Value = (decimal)(fittingParams.MinimumRate);

            // "inward" selects index 0. Any other direction selects index 1, which is written back
            // as "outward".
            if(caliperParams.SearchDirection == "inward")
                caliperSearchDirection.SelectedIndex = 0;
            else
                caliperSearchDirection.SelectedIndex = 1;
            // NumericUpDown.Value throws if given a value outside Minimum to Maximum, so a stored
            // length beyond the control's range is pinned to the nearest bound instead. For
            // example, with a range of 10 to 200, a stored 250 shows as 200.
            if((decimal)caliperParams.CaliperLength < caliperLength.Minimum)
                caliperLength.Value = caliperLength.Minimum;
            else if(caliperLength.Maximum < (decimal)caliperParams.CaliperLength)
                caliperLength.Value = caliperLength.Maximum;
            else
                caliperLength.Value = (decimal)(caliperParams.CaliperLength);

            // These assignments are not clamped, so their stored values must already lie inside
            // each control's range.
            caliperNum.Value       = (decimal)(caliperParams.CaliperNum);
            caliperThreshold.Value = (decimal)(caliperParams.ContrastThreshold);
            caliperFilterSize.Value= (decimal)(caliperParams.FilterSize);
            // "from-edge" selects index 0. Any other method shows as index 1, which is written
            // back as "max-contrast".
            if(caliperParams.SearchMethod == "from-edge")
                caliperMetod.SelectedIndex = 0;
            else
                caliperMetod.SelectedIndex = 1;

            //extract parameters
            extractContrastThreshold.Value = (decimal)(extractParams.ContrastThreshold);

            // The same pin-to-bounds step used for the caliper length, applied to each of the four
            // extractor values that can fall outside their controls' ranges.
            if((decimal)extractParams.ConnectTolerance < extractConnectTolerance.Minimum)
                extractConnectTolerance.Value = extractConnectTolerance.Minimum;
            else if(extractConnectTolerance.Maximum < (decimal)extractParams.ConnectTolerance)
                extractConnectTolerance.Value = extractConnectTolerance.Maximum;
            else
                extractConnectTolerance.Value = (decimal)(extractParams.ConnectTolerance);

            if((decimal)extractParams.PerimeterMin < extractPerimeterMin.Minimum)
                extractPerimeterMin.Value = extractPerimeterMin.Minimum;
            else if(extractPerimeterMin.Maximum < (decimal)extractParams.PerimeterMin)
                extractPerimeterMin.Value = extractPerimeterMin.Maximum;
            else
                extractPerimeterMin.Value = (decimal)(extractParams.PerimeterMin);

            if((decimal)extractParams.PerimeterMax < extractPerimeterMax.Minimum)
                extractPerimeterMax.Value = extractPerimeterMax.Minimum;
            else if(extractPerimeterMax.Maximum < (decimal)extractParams.PerimeterMax)
                extractPerimeterMax.Value = extractPerimeterMax.Maximum;
            else
                extractPerimeterMax.Value = (decimal)(extractParams.PerimeterMax);

            if((decimal)extractParams.ApproximationTolerance < extractApproximateTolerance.Minimum)
                extractApproximateTolerance.Value = extractApproximateTolerance.Minimum;
            else if(extractApproximateTolerance.Maximum < (decimal)extractParams.ApproximationTolerance)
                extractApproximateTolerance.Value = extractApproximateTolerance.Maximum;
            else
                extractApproximateTolerance.Value = (decimal)(extractParams.ApproximationTolerance);

            // Reattaches the align handlers only after every field holds its loaded value.
            enableAlignParamChangeEvent(true);
        }

        /// <summary>
        /// Pushes the current control values into every channel. Tool run parameters are set per
        /// channel, while the parameter blocks are the shared objects in measure.Config.
        /// Pattern-tool and blob settings are skipped for a channel whose tool is missing.
        /// </summary>
        private void copyDisplayToAlignParams()
        {
            if (measure == null) return;

            // Loops over ChannelCount channels, so measure.Measure must hold at least that many
            // entries.
            for(int ch=0; ch<measure.Config.Common.ChannelCount; ch++)
            {
                CogPMAlignTool       align;
                CogBlobTool          blob;
                CogFindCircleTool    circle;
                MeasureConfig.AlignParams     alignParams;
                MeasureConfig.BlobParams      blobParams;
                MeasureConfig.FittingParams   fittingParams;
                MeasureConfig.CaliperParams   caliperParams;
                MeasureConfig.ExtractorParams extractParams;

                align  = measure.Measure[ch].AlignTool;
                blob   = measure.Measure[ch].BlobTool;
                circle = measure.Measure[ch].FindCircleTool;

                // These blocks are the same objects on every pass, so each pass writes the same
                // control values into them again. Only the tool assignments differ between
                // channels.
                alignParams   = measure.Config.Align;
                blobParams    = measure.Config.Blob;
                fittingParams = measure.Config.Fitting;
                caliperParams = measure.Config.Caliper;
                extractParams = measure.Config.Extractor;

                if(align != null)
                {
                    // The reverse of the index mapping in copyAlignParamsToDisplay. Index 3 and
                    // any other index fall to PatFlex.
                    switch(runAlgorithm.SelectedIndex)
                    {
                    case 0:
                        align.RunParams.RunAlgorithm = CogPMAlignRunAlgorithmConstants.BestTrained;
                        break;
                    case 1:
                        align.RunParams.RunAlgorithm = CogPMAlignRunAlgorithmConstants.PatMax;
                        break;
                    case 2:
                        align.RunParams.RunAlgorithm = CogPMAlignRunAlgorithmConstants.PatQuick;
                        break;
                    default:
                        align.RunParams.RunAlgorithm = CogPMAlignRunAlgorithmConstants.PatFlex;
                        break;
                    }

                    align.RunParams.AcceptThreshold = (double)(acceptThreshold.Value);
                    // Any positive coarse value turns the coarse stage on with that value. Zero or
                    // less turns it off and stores 0.0, matching how the display shows a disabled
                    // coarse threshold.
                    if((decimal)0 < coarseAcceptThreshold.Value)
                    {
                        align.RunParams.CoarseAcceptThreshold = (double)(coarseAcceptThreshold.Value);
                        align.RunParams.CoarseAcceptThresholdEnabled = true;
                    }
                    else
                    {
                        align.RunParams.CoarseAcceptThreshold = 0.0;
                        align.RunParams.CoarseAcceptThresholdEnabled = false;
                    }
                    align.RunParams.ContrastThreshold = (double)(contrastThreshold.Value);
                    align.RunParams.OutsideRegionThreshold = (double)(outsideRegionThreshold.Value);

                    // The zone mode is read from the button text, not from the enabled state of
                    // the fields. Text other than ">>" selects LowHigh.
                    if(angleButton.Text == ">>")
                        align.RunParams.ZoneAngle.Configuration = CogPMAlignZoneConstants.Nominal;
                    else
                        align.RunParams.ZoneAngle.Configuration = CogPMAlignZoneConstants.LowHigh;
                    // Degrees are converted back to radians. For example, 45 becomes about 0.7854.
                    align.RunParams.ZoneAngle.Nominal = (double)(angleNominal.Value)*Math.PI/180.0;
                    align.RunParams.ZoneAngle.Low     = (double)(angleLow.Value    )*Math.PI/180.0;
                    align.RunParams.ZoneAngle.High    = (double)(angleHigh.Value   )*Math.PI/180.0;

                    if(scaleButton.Text == ">>")
                        align.RunParams.ZoneScale.Configuration = CogPMAlignZoneConstants.Nominal;
                    else
                        align.RunParams.ZoneScale.Configuration = CogPMAlignZoneConstants.LowHigh;
                    align.RunParams.ZoneScale.Nominal = (double)(scaleNominal.Value);
                    align.RunParams.ZoneScale.Low     = (double)(scaleLow.Value    );
                    align.RunParams.ZoneScale.High    = (double)(scaleHigh.Value   );

                    if(scaleXButton.Text == ">>")
                        align.RunParams.ZoneScaleX.Configuration = CogPMAlignZoneConstants.Nominal;
                    else
                        align.RunParams.ZoneScaleX.Configuration = CogPMAlignZoneConstants.LowHigh;
                    align.RunParams.ZoneScaleX.Nominal = (double)(scaleXNominal.Value);
                    align.RunParams.ZoneScaleX.Low     = (double)(scaleXLow.Value    );
                    align.RunParams.ZoneScaleX.High    = (double)(scaleXHigh.Value   );

                    if(scaleYButton.Text == ">>")
                        align.RunParams.ZoneScaleY.Configuration = CogPMAlignZoneConstants.Nominal;
                    else
                        align.RunParams.ZoneScaleY.Configuration = CogPMAlignZoneConstants.LowHigh;
                    align.RunParams.ZoneScaleY.Nominal = (double)(scaleYNominal.Value);
                    align.RunParams.ZoneScaleY.Low     = (double)(scaleYLow.Value    );
                    align.RunParams.ZoneScaleY.High    = (double)(scaleYHigh.Value   );

                    align.RunParams.ScoreUsingClutter = scoreUsingClutter.Checked;

                    //align parameters
                    alignParams.Center.X	= (double)(alignCenterX.Value);
                    alignParams.Center.Y	= (double)(alignCenterY.Value);

                    alignParams.Margin.X	= (double)(alignMarginX.Value);
                    alignParams.Margin.Y	= (double)(alignMarginY.Value);
                    alignParams.Timeout		= (double)(alignTimeout.Value);
                    alignParams.BlobEnable		        = blobEnable.Checked;
                    alignParams.BlobDisplayEnable		= blobDisplayEnable.Checked;
                    alignParams.CaliperEnable		    = caliperEnable.Checked;
                }

                // Blob settings go into the shared blobParams only while the current channel has a
                // blob tool.
                if(blob != null)
                {
                    blobParams.AreaRange.Min = (double)(blobAreaMin.Value);
                    blobParams.AreaRange.Max = (double)(blobAreaMax.Value);
                    blobParams.PerimeterRange.Min = (double)(blobPerimeterMin.Value);
                    blobParams.PerimeterRange.Max = (double)(blobPerimeterMax.Value);
                    // Casting a decimal to int truncates toward zero, so 12.7 is stored as 12.
                    blobParams.ContrastThreshold = (int)(blobThreshold.Value);
                    blobParams.Morphologys = (int)(blobMorphologys.Value);
                    // Index 0 writes "dark-blobs", and every other index writes "light-blobs",
                    // matching the strings the display side recognises.
                    if(blobPalarity.SelectedIndex == 0)
                        blobParams.Polarity = "dark-blobs";
                    else
                        blobParams.Polarity = "light-blobs";
                }

                // Fitting, caliper and extractor settings are written on every pass, whether or
                // not any tool exists.
                fittingParams.ErrorLimit  = (double)(fitErrorLimit.Value);
                fittingParams.MinimumRate = (double)(fitMinimumRate.Value);

                // These strings must match the ones copyAlignParamsToDisplay compares against, or
                // the combo boxes will not reload to the same index.
                if(caliperSearchDirection.SelectedIndex == 0)
                    caliperParams.SearchDirection = "inward";
                else
                    caliperParams.SearchDirection = "outward";
                caliperParams.CaliperLength    = (double)(caliperLength.Value);
                caliperParams.CaliperNum       = (int)(caliperNum.Value);
                caliperParams.ContrastThreshold= (double)(caliperThreshold.Value);
                caliperParams.FilterSize       = (int)(caliperFilterSize.Value);
                if(caliperMetod.SelectedIndex == 0)
                    caliperParams.SearchMethod = "from-edge";
                else
                    caliperParams.SearchMethod = "max-contrast";
			
                extractParams.ContrastThreshold  = (double)(extractContrastThreshold.Value);
                extractParams.ConnectTolerance   = (double)(extractConnectTolerance.Value);
                extractParams.PerimeterMin       = (double)(extractPerimeterMin.Value);
                extractParams.PerimeterMax       = (double)(extractPerimeterMax.Value);
                extractParams.ApproximationTolerance = (double)(extractApproximateTolerance.Value);
            }
        }

        /// <summary>
        /// Builds a three-part grey-level transfer curve: flat at the low output level, a straight
        /// line through (128, 128) with the chosen slope, then flat at the high output level. It
        /// draws the curve and applies its breakpoints to each channel's capture.
        /// </summary>
        private void drawPixelMap()
        {
            //Pixel Map--------------------
            float slope= (float)Math.Tan(pixelMapSlope.Value/180.0*Math.PI);
            // The shift is added only to the output levels sent to the captures. The plotted curve
            // does not include it.
            float shift= (float)pixelMapShift.Value;

            // lowCut is where the line crosses input 0, chosen so the line passes through (128,
            // 128). For example, an angle of 63.43° gives a slope of about 2, so lowCut is 128 -
            // 256 = -128.
            float lowCut = 128.0f - slope*128.0f;
            float lowMax = (float)pixelMapLow.Value;
            // lowMin is the input at which the line reaches the low output level. With slope 2 and
            // lowCut -128, a low level of 0 gives lowMin = 64.
            float lowMin = (lowMax - lowCut)/slope;

            float hghMax = (float)pixelMapHigh.Value;
            // This is the input at which the line reaches the high output level. With slope 2, a
            // high level of 255 gives (255 + 128) / 2 = 191.5.
            float hghMim = (hghMax - lowCut)/slope;

            // If the line reaches the low level before input 0, the flat low segment disappears.
            // The curve then starts at input 0 with the line's own value there.
            if(lowMin < 0)
            {
                lowMin = 0.0f;
                lowMax = lowCut;
            }
            // Likewise, if the line reaches the high level past input 255, the curve ends at 255
            // with the line's value at that point.
            if(255.0f < hghMim)
            {
                hghMim = 255.0f;
                hghMax = slope*hghMim + lowCut;
            }

            // Drawing goes straight onto the control's surface rather than through a Paint
            // handler, so the plot stays only until the control next repaints.
            Graphics g1 = pixelMapDisplay.CreateGraphics();
            g1.Clear(Color.Black);
            // Flips the y axis so larger output values are drawn higher, with the origin at the
            // bottom-left.
            g1.Transform = new Matrix(1, 0, 0, -1, 0, pixelMapDisplay.Height);

            // The plot is inset by 30 pixels and scaled so 0 to 255 fits the width less 40. For
            // example, a width of 295 gives a scale of 1, so the plot spans x from 30 to 285.
            float off = 30;
            float scale = (float)(pixelMapDisplay.Width - 40)/255;

            // Dashed guides mark the two input cut points, the two output levels and the full 0 to
            // 255 frame.
            Pen pen = new Pen(Color.Green, 1);
            pen.DashStyle = DashStyle.Dash;
            g1.DrawLine(pen, lowMin*scale + off, off, lowMin*scale + off, 255*scale + off);
            g1.DrawLine(pen, hghMim*scale + off, off, hghMim*scale + off, 255*scale + off);
            g1.DrawLine(pen, off, lowMax*scale + off, 255*scale + off, lowMax*scale + off);
            g1.DrawLine(pen, off, hghMax*scale + off, 255*scale + off, hghMax*scale + off);
            g1.DrawRectangle(pen, off, off, 255*scale, 255*scale);

            // The solid curve follows; each flat segment is drawn only when its cut point is not
            // at the edge of the range.
            pen.Width = 2;
            pen.DashStyle = DashStyle.Solid;
            if(lowMin != 0)
                g1.DrawLine(pen, off, lowMax*scale + off, lowMin*scale + off, lowMax*scale + off);
            g1.DrawLine(pen, lowMin*scale + off, lowMax*scale + off, hghMim*scale + off, hghMax*scale + off);
            if(hghMim != 255)
                g1.DrawLine(pen, hghMim*scale + off, hghMax*scale + off, 255*scale + off, hghMax*scale + off);

            // The transform is reset before drawing text, so label positions are in unflipped
            // pixels and strings are not drawn upside down. The y labels are placed using (255 -
            // value) * scale for this reason.
            g1.Transform = new Matrix(1, 0, 0, 1, 0, 0);
            SolidBrush brush1 = new SolidBrush(Color.Cyan);
            Font       font1  = new Font("MS UI Gothic", 10, FontStyle.Regular);

            float pos = lowMin*scale;
            // "000" rounds to a whole number padded to three digits, so 64 prints as "064".
            g1.DrawString (lowMin.ToString("000"),  font1, brush1, pos+15, 255*scale+18);
            pos = hghMim*scale;
            g1.DrawString (hghMim.ToString("000"),  font1, brush1, pos+15, 255*scale+18);
            pos = (255-lowMax)*scale;
            g1.DrawString (lowMax.ToString("000"),  font1, brush1, 2,pos+3);
            pos = (255-hghMax)*scale;
            g1.DrawString (hghMax.ToString("000"),  font1, brush1, 2,pos+3);

            // The breakpoints run in increasing input order. A point at 0 or 255 is added only
            // when a flat segment reaches that end. With slope 2, levels 0 and 255 and a shift of
            // 10, the list is (0,10), (64,10), (191.5,265), (255,265).
            List<OblelorPointD> posLimit = new List<OblelorPointD>();
            if(0 < lowMin)
            {
                posLimit.Add(new OblelorPointD(0,lowMax+shift));
            }
            posLimit.Add(new OblelorPointD(lowMin,lowMax+shift));
            posLimit.Add(new OblelorPointD(hghMim,hghMax+shift));

            if(hghMim < 255)
            {
                posLimit.Add(new OblelorPointD(255,hghMax+shift));
            }

            // Every channel gets the same breakpoint list.
            for (int ch=0; ch<measure.Config.Common.ChannelCount; ch++)
            {
                measure.Capture[ch].CreatePixelMap(posLimit);
            }
        }
    }
}
