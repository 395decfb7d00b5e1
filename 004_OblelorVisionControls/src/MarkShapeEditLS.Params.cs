/*
 * Copies inspection settings between the editor's WinForms controls and the shared `measure`
 * object, in both directions. The camera method writes the exposure, brightness and contrast
 * controls into one capture entry. For the common and the alignment settings, one method loads
 * values into the controls with change events turned off, and its partner writes the control
 * values back. The order of filters is kept as the child order of `filterPanel`: loading adds the
 * sub-panels in configured order, and saving walks those children to rebuild the filter lists.
 * Zone angles are held in radians by the align tool and shown in degrees. Whether a zone is
 * nominal or low/high is kept only in the text of its toggle button.
 */
using System;
using System.Windows.Forms;
using Cognex.VisionPro;
using Cognex.VisionPro.Blob;
using Cognex.VisionPro.Caliper;
using Cognex.VisionPro.Display;
using Cognex.VisionPro.ImageFile;
using Cognex.VisionPro.ImageProcessing;
using Cognex.VisionPro.PMAlign;

namespace Oblelor.VisionControls
{
    public partial class MarkShapeEditLS : UserControl
    {
        /// <summary>
        /// Writes the camera controls into `measure.Capture` for the selected camera, after capping
        /// the exposure at that camera's maximum.
        /// </summary>
        private void copyDisplayToCamParams()
        {
            // With no measurement object there is nowhere to write, so nothing happens.
            if (measure == null) return;

            int camNo;
            // The first checked selector in order Ch1 to Ch6 picks the capture index. For example,
            // Ch3 checked gives camNo 2. If none is checked the method returns without writing
            // anything.
            if (camSelectCh1.Checked) camNo = 0;
            else if (camSelectCh2.Checked) camNo = 1;
            else if (camSelectCh3.Checked) camNo = 2;
            else if (camSelectCh4.Checked) camNo = 3;
            else if (camSelectCh5.Checked) camNo = 4;
            else if (camSelectCh6.Checked) camNo = 5;
            else return;

            // Only the upper bound is enforced, and the control itself is pulled down so the
            // display matches what is written. For example, a maximum of 20 and a control value of
            // 35 sets the control to 20, and 20 is then stored.
            if ((decimal)measure.Capture[camNo].CameraMaxExposure < exposure.Value) exposure.Value = (decimal)measure.Capture[camNo].CameraMaxExposure;
            measure.Capture[camNo].ExposureTime = (double)exposure.Value;
            measure.Capture[camNo].Brightness = (double)brightness.Value;
            measure.Capture[camNo].Contrast = (double)contrast.Value;
        }

        /// <summary>
        /// Loads the training settings, the gray-filter chain and the pixel-map settings from
        /// `measure.Config` into the controls. It also rebuilds `filterPanel` so the order of its
        /// children matches the configured filter order.
        /// </summary>
        private void copyCommonParamsToDisplay()
        {
            if (measure == null) return;

            // Change events are off while controls are set here so the common-params change
            // handlers do not run for each assignment. They are turned back on at the end.
            enableCommonParamsChangeEvent(false);
            // Maps the training algorithm to list index 0 to 3, and any other value to 4.
            // `copyDisplayToCommonParams` maps index 4 to PatMaxHighSensitivity.
            if (measure.Config.Train.Algorithm == CogPMAlignTrainAlgorithmConstants.PatQuick)
            {
                trainAlgorithm.SelectedIndex = 0;
            }
            else if (measure.Config.Train.Algorithm == CogPMAlignTrainAlgorithmConstants.PatMax)
            {
                trainAlgorithm.SelectedIndex = 1;
            }
            else if (measure.Config.Train.Algorithm == CogPMAlignTrainAlgorithmConstants.PatFlex)
            {
                trainAlgorithm.SelectedIndex = 2;
            }
            else if (measure.Config.Train.Algorithm == CogPMAlignTrainAlgorithmConstants.PatMaxAndPatQuick)
            {
                trainAlgorithm.SelectedIndex = 3;
            }
            else
            {
                trainAlgorithm.SelectedIndex = 4;
            }
            // These values are cast and assigned directly, with no clamping to the controls'
            // ranges, unlike the filter values below.
            trainElasticity.Value = (decimal)measure.Config.Train.Elasticity;
            if (measure.Config.Train.GrainLimitAutoSelect) trainGrainLimitAutoSelect.Checked = true;
            else trainGrainLimitAutoSelect.Checked = false;
            if (measure.Config.Train.TrainWithImage) trainWithImage.Checked = true;
            else trainWithImage.Checked = false;
            trainGrainLimitCoarse.Value = (decimal)measure.Config.Train.GrainLimitCoarse;
            trainGrainLimitFine.Value = (decimal)measure.Config.Train.GrainLimitFine;

            // Every bar and its text box is reset to the bar's minimum first. A filter missing
            // from the configuration then shows its minimum rather than a value left from an
            // earlier load.
            erodeBar.Value = erodeBar.Minimum;
            erodeText.Text = erodeBar.Minimum.ToString();
            dilateBar.Value = dilateBar.Minimum;
            dilateText.Text = dilateBar.Minimum.ToString();
            gaussSampleBar.Value = gaussSampleBar.Minimum;
            gaussSampleText.Text = gaussSampleBar.Minimum.ToString();
            addConstantBar.Value = addConstantBar.Minimum;
            addConstantText.Text = addConstantBar.Minimum.ToString();

            // The on/off filters start unchecked, and the loop checks them only when a non-zero
            // value is configured.
            equalizeEnable.Checked = false;
            medianFilterEnable.Checked = false;
            pixelMapEnable.Checked = false;
            // Emptying the panel lets the loop re-add the sub-panels in configured order.
            // `copyDisplayToCommonParams` later reads that child order back as the filter order.
            filterPanel.Controls.Clear();

            // Each flag records whether its sub-panel was already placed by the loop, so the
            // missing ones can be appended after it.
            bool erodePanelCopied = false;
            bool dilatePanelCopied = false;
            bool gaussPanelCopied = false;
            bool equalizePanelCopied = false;
            bool addConstantPanelCopied = false;
            bool medianFilterPanelCopied = false;
            bool pixelMapPanelCopied = false;
            // FilterType[i] is paired with FilterValue[i], so FilterValue must have at least as
            // many entries as FilterType. If a type appears twice, the later entry's value is the
            // one left on its bar.
            for (int i = 0; i < measure.Config.Common.FilterType.Count; ++i)
            {
                int val = measure.Config.Common.FilterValue[i];
                switch (measure.Config.Common.FilterType[i])
                {
                case MeasureConfig.CommonParams.GrayFilter.Eroding:

                    // The value is clamped into the bar's range before use. For example, with
                    // range 1 to 10, a configured 15 becomes 10 and 0 becomes 1. Text and bar show
                    // the same clamped number.
                    if (val < erodeBar.Minimum) val = erodeBar.Minimum;
                    else if (erodeBar.Maximum < val) val = erodeBar.Maximum;
                    erodeBar.Value = val;
                    erodeText.Text = val.ToString();
                    filterPanel.Controls.Add(erodePanel);
                    erodePanelCopied = true;
                    break;

                case MeasureConfig.CommonParams.GrayFilter.Dilating:

                    if (val < dilateBar.Minimum) val = dilateBar.Minimum;
                    else if (dilateBar.Maximum < val) val = dilateBar.Maximum;
                    dilateBar.Value = val;
                    dilateText.Text = val.ToString();
                    filterPanel.Controls.Add(dilatePanel);
                    dilatePanelCopied = true;
                    break;

                case MeasureConfig.CommonParams.GrayFilter.GaussSampler:

                    if (val < gaussSampleBar.Minimum) val = gaussSampleBar.Minimum;
                    else if (gaussSampleBar.Maximum < val) val = gaussSampleBar.Maximum;
                    gaussSampleBar.Value = val;
                    gaussSampleText.Text = val.ToString();
                    filterPanel.Controls.Add(gaussPanel);
                    gaussPanelCopied = true;
                    break;

                case MeasureConfig.CommonParams.GrayFilter.Equalizing:

                    // For on/off filters, any non-zero value means enabled, and zero leaves the
                    // box unchecked from the reset above.
                    if (0 != val) equalizeEnable.Checked = true;
                    filterPanel.Controls.Add(equalizePanel);
                    equalizePanelCopied = true;
                    break;

                case MeasureConfig.CommonParams.GrayFilter.AddConstant:

                    if (val < addConstantBar.Minimum) val = addConstantBar.Minimum;
                    else if (addConstantBar.Maximum < val) val = addConstantBar.Maximum;
                    addConstantBar.Value = val;
                    addConstantText.Text = val.ToString();
                    filterPanel.Controls.Add(addConstantPanel);
                    addConstantPanelCopied = true;
                    break;

                case MeasureConfig.CommonParams.GrayFilter.MedianFilter:

                    if (0 != val) medianFilterEnable.Checked = true;
                    filterPanel.Controls.Add(medianFilterPanel);
                    medianFilterPanelCopied = true;
                    break;

                case MeasureConfig.CommonParams.GrayFilter.PixelMap:

                    if (0 != val) pixelMapEnable.Checked = true;
                    filterPanel.Controls.Add(pixelMapPanel);
                    pixelMapPanelCopied = true;
                    break;
                }
            }
            // Filters not in the configuration are appended at the end in this fixed order. The
            // panel therefore ends up holding all seven sub-panels, so saving writes an entry for
            // every filter type.
            if (false == erodePanelCopied) filterPanel.Controls.Add(erodePanel);
            if (false == dilatePanelCopied) filterPanel.Controls.Add(dilatePanel);
            if (false == gaussPanelCopied) filterPanel.Controls.Add(gaussPanel);
            if (false == equalizePanelCopied) filterPanel.Controls.Add(equalizePanel);
            if (false == addConstantPanelCopied) filterPanel.Controls.Add(addConstantPanel);
            if (false == medianFilterPanelCopied) filterPanel.Controls.Add(medianFilterPanel);
            if (false == pixelMapPanelCopied) filterPanel.Controls.Add(pixelMapPanel);

            // Sort-by-score and the four pixel-map values are assigned as stored, with no
            // clamping.
            sortWithScore.Checked = measure.Config.Common.SortWithScore;

            pixelMapLow.Value = measure.Config.Common.PixelMapLow;
            pixelMapHigh.Value = measure.Config.Common.PixelMapHigh;
            pixelMapSlope.Value = measure.Config.Common.PixelMapSlope;
            pixelMapShift.Value = measure.Config.Common.PixelMapShift;
            // Called after all four pixel-map controls hold their new values.
            drawPixelMap();

            enableCommonParamsChangeEvent(true);
        }

        /// <summary>
        /// Writes the training settings, the filter chain and the pixel-map settings from the
        /// controls into `measure.Config`. Unlike the other methods here it has no null check, so
        /// `measure` must be set before it is called.
        /// </summary>
        private void copyDisplayToCommonParams()
        {
            // This reverses the load mapping. Index 4, and any index outside 0 to 3 such as -1
            // when nothing is selected, stores PatMaxHighSensitivity.
            switch (trainAlgorithm.SelectedIndex)
            {
            case 0:
                measure.Config.Train.Algorithm = CogPMAlignTrainAlgorithmConstants.PatQuick;
                break;

            case 1:
                measure.Config.Train.Algorithm = CogPMAlignTrainAlgorithmConstants.PatMax;
                break;

            case 2:
                measure.Config.Train.Algorithm = CogPMAlignTrainAlgorithmConstants.PatFlex;
                break;

            case 3:
                measure.Config.Train.Algorithm = CogPMAlignTrainAlgorithmConstants.PatMaxAndPatQuick;
                break;

            default:
                measure.Config.Train.Algorithm = CogPMAlignTrainAlgorithmConstants.PatMaxHighSensitivity;
                break;
            }
            measure.Config.Train.Elasticity = (double)trainElasticity.Value;
            if (trainWithImage.Checked) measure.Config.Train.TrainWithImage = true;
            else measure.Config.Train.TrainWithImage = false;
            if (trainGrainLimitAutoSelect.Checked) measure.Config.Train.GrainLimitAutoSelect = true;
            else measure.Config.Train.GrainLimitAutoSelect = false;
            measure.Config.Train.GrainLimitCoarse = (double)trainGrainLimitCoarse.Value;
            measure.Config.Train.GrainLimitFine = (double)trainGrainLimitFine.Value;

            // Both lists are cleared and rebuilt together, so their counts stay equal and index i
            // in one matches index i in the other.
            measure.Config.Common.FilterType.Clear();
            measure.Config.Common.FilterValue.Clear();
            // Walks the panel's children in their current order. For example, children ordered
            // gauss, erode, and then the rest give FilterType starting with GaussSampler, Eroding.
            // Children that are not one of the seven sub-panels are skipped.
            for (int i = 0; i < filterPanel.Controls.Count; ++i)
            {
                if (filterPanel.Controls[i].Equals(erodePanel))
                {
                    measure.Config.Common.FilterType.Add(MeasureConfig.CommonParams.GrayFilter.Eroding);
                    measure.Config.Common.FilterValue.Add(erodeBar.Value);
                }
                else if (filterPanel.Controls[i].Equals(dilatePanel))
                {
                    measure.Config.Common.FilterType.Add(MeasureConfig.CommonParams.GrayFilter.Dilating);
                    measure.Config.Common.FilterValue.Add(dilateBar.Value);
                }
                else if (filterPanel.Controls[i].Equals(gaussPanel))
                {
                    measure.Config.Common.FilterType.Add(MeasureConfig.CommonParams.GrayFilter.GaussSampler);
                    measure.Config.Common.FilterValue.Add(gaussSampleBar.Value);
                }
                else if (filterPanel.Controls[i].Equals(equalizePanel))
                {
                    measure.Config.Common.FilterType.Add(MeasureConfig.CommonParams.GrayFilter.Equalizing);
                    // On/off filters are stored as 1 or 0, which the load method reads back with
                    // its non-zero test.
                    measure.Config.Common.FilterValue.Add(equalizeEnable.Checked ? 1 : 0);
                }
                else if (filterPanel.Controls[i].Equals(addConstantPanel))
                {
                    measure.Config.Common.FilterType.Add(MeasureConfig.CommonParams.GrayFilter.AddConstant);
                    measure.Config.Common.FilterValue.Add(addConstantBar.Value);
                }
                else if (filterPanel.Controls[i].Equals(medianFilterPanel))
                {
                    measure.Config.Common.FilterType.Add(MeasureConfig.CommonParams.GrayFilter.MedianFilter);
                    measure.Config.Common.FilterValue.Add(medianFilterEnable.Checked ? 1 : 0);
                }
                else if (filterPanel.Controls[i].Equals(pixelMapPanel))
                {
                    measure.Config.Common.FilterType.Add(MeasureConfig.CommonParams.GrayFilter.PixelMap);
                    measure.Config.Common.FilterValue.Add(pixelMapEnable.Checked ? 1 : 0);
                }
            }

            // These values are copied across without range checks.
            measure.Config.Common.SortWithScore = sortWithScore.Checked;
            measure.Config.Common.PixelMapLow = pixelMapLow.Value;
            measure.Config.Common.PixelMapHigh = pixelMapHigh.Value;
            measure.Config.Common.PixelMapSlope = pixelMapSlope.Value;
            measure.Config.Common.PixelMapShift = pixelMapShift.Value;
        }

        /// <summary>
        /// Fills the alignment, blob, fitting, caliper and extractor controls from the tools and
        /// parameter sets of `measure.Measure[0, 0]` only. That is the first channel and first
        /// thread, while the save method writes to every channel and thread.
        /// </summary>
        private void copyAlignParamsToDisplay()
        {
            // Returns before touching any control if there is no measurement object or no entry at
            // [0, 0].
            if (measure == null || measure.Measure[0, 0] == null) return;

            CogPMAlignTool alignTool = measure.Measure[0, 0].AlignTool;
            CogFindCircleTool findCircleTool = measure.Measure[0, 0].FindCircleTool;
            // The find-circle tool and the blob tool's own settings are not read here. The blob
            // tool is only checked for null.
            CogBlobTool blobTool = measure.Measure[0, 0].BlobTool;

            MeasureConfig.AlignParams alignParams = measure.Measure[0, 0].AlignParams;
            MeasureConfig.BlobParams blobParams = measure.Measure[0, 0].BlobParams;
            MeasureConfig.FittingParams fittingParams = measure.Measure[0, 0].FittingParams;
            MeasureConfig.CaliperParams caliperParams = measure.Measure[0, 0].CaliperParams;
            MeasureConfig.ExtractorParams extractorParams = measure.Measure[0, 0].ExtractorParams;

            // Align-param change events stay off until the end so these assignments do not run the
            // change handlers.
            enableAlignParamChangeEvent(false);
            // If there is no align tool, the run-parameter controls and the center, margin,
            // timeout and enable controls keep their previous values.
            if (alignTool != null)
            {
                // Maps the run algorithm to index 0 to 2, and any other value to 3. The save
                // method writes index 3 back as PatFlex.
                if (alignTool.RunParams.RunAlgorithm == CogPMAlignRunAlgorithmConstants.PatMax)
                {
                    runAlgorithm.SelectedIndex = 0;
                }
                else if (alignTool.RunParams.RunAlgorithm == CogPMAlignRunAlgorithmConstants.BestTrained)
                {
                    runAlgorithm.SelectedIndex = 1;
                }
                else if (alignTool.RunParams.RunAlgorithm == CogPMAlignRunAlgorithmConstants.PatQuick)
                {
                    runAlgorithm.SelectedIndex = 2;
                }
                else
                {
                    runAlgorithm.SelectedIndex = 3;
                }
                acceptThreshold.Value = (decimal)alignTool.RunParams.AcceptThreshold;
                // A disabled coarse threshold is shown as 0. On save, a value of 0 or less
                // disables it again. This means an enabled threshold of exactly 0 comes back
                // disabled.
                if (alignTool.RunParams.CoarseAcceptThresholdEnabled)
                {
                    coarseAcceptThreshold.Value = (decimal)alignTool.RunParams.CoarseAcceptThreshold;
                }
                else
                {
                    coarseAcceptThreshold.Value = decimal.Zero;
                }
                contrastThreshold.Value = (decimal)alignTool.RunParams.ContrastThreshold;
                outsideRegionThreshold.Value = (decimal)alignTool.RunParams.OutsideRegionThreshold;
                // Radians are converted to degrees for display. For example, a nominal of pi/2
                // shows as 90.
                angleNominal.Value = (decimal)(alignTool.RunParams.ZoneAngle.Nominal * 180.0 / Math.PI);
                angleLow.Value = (decimal)(alignTool.RunParams.ZoneAngle.Low * 180.0 / Math.PI);
                angleHigh.Value = (decimal)(alignTool.RunParams.ZoneAngle.High * 180.0 / Math.PI);
                // For a Nominal zone only the nominal box is editable and the button reads ">>".
                // Any other configuration enables low/high and shows "<<".
                // `copyDisplayToAlignParams` reads this button text back to choose the
                // configuration.
                if (alignTool.RunParams.ZoneAngle.Configuration == CogPMAlignZoneConstants.Nominal)
                {
                    angleNominal.Enabled = true;
                    angleLow.Enabled = false;
                    angleHigh.Enabled = false;
                    angleButton.Text = ">>";
                }
                else
                {
                    angleNominal.Enabled = false;
                    angleLow.Enabled = true;
                    angleHigh.Enabled = true;
                    angleButton.Text = "<<";
                }
                // Scale, scale X and scale Y follow the same pattern: all three values are shown,
                // and the configuration sets which boxes are enabled and the button text.
                scaleNominal.Value = (decimal)alignTool.RunParams.ZoneScale.Nominal;
                scaleLow.Value = (decimal)alignTool.RunParams.ZoneScale.Low;
                scaleHigh.Value = (decimal)alignTool.RunParams.ZoneScale.High;
                if (alignTool.RunParams.ZoneScale.Configuration == CogPMAlignZoneConstants.Nominal)
                {
                    scaleNominal.Enabled = true;
                    scaleLow.Enabled = false;
                    scaleHigh.Enabled = false;
                    scaleButton.Text = ">>";
                }
                else
                {
                    scaleNominal.Enabled = false;
                    scaleLow.Enabled = true;
                    scaleHigh.Enabled = true;
                    scaleButton.Text = "<<";
                }
                scaleXNominal.Value = (decimal)alignTool.RunParams.ZoneScaleX.Nominal;
                scaleXLow.Value = (decimal)alignTool.RunParams.ZoneScaleX.Low;
                scaleXHigh.Value = (decimal)alignTool.RunParams.ZoneScaleX.High;
                if (alignTool.RunParams.ZoneScaleX.Configuration == CogPMAlignZoneConstants.Nominal)
                {
                    scaleXNominal.Enabled = true;
                    scaleXLow.Enabled = false;
                    scaleXHigh.Enabled = false;
                    scaleXButton.Text = ">>";
                }
                else
                {
                    scaleXNominal.Enabled = false;
                    scaleXLow.Enabled = true;
                    scaleXHigh.Enabled = true;
                    scaleXButton.Text = "<<";
                }
                scaleYNominal.Value = (decimal)alignTool.RunParams.ZoneScaleY.Nominal;
                scaleYLow.Value = (decimal)alignTool.RunParams.ZoneScaleY.Low;
                scaleYHigh.Value = (decimal)alignTool.RunParams.ZoneScaleY.High;
                if (alignTool.RunParams.ZoneScaleY.Configuration == CogPMAlignZoneConstants.Nominal)
                {
                    scaleYNominal.Enabled = true;
                    scaleYLow.Enabled = false;
                    scaleYHigh.Enabled = false;
                    scaleYButton.Text = ">>";
                }
                else
                {
                    scaleYNominal.Enabled = false;
                    scaleYLow.Enabled = true;
                    scaleYHigh.Enabled = true;
                    scaleYButton.Text = "<<";
                }
                if (alignTool.RunParams.ScoreUsingClutter) scoreUsingClutter.Checked = true;
                else scoreUsingClutter.Checked = false;
                // Center, margin, timeout and the enable flags come from the [0, 0] align
                // parameter set and are loaded only inside the align-tool branch.
                alignCenterX.Value = (decimal)alignParams.Center.X;
                alignCenterY.Value = (decimal)alignParams.Center.Y;
                alignMarginX.Value = (decimal)alignParams.Margin.X;
                alignMarginY.Value = (decimal)alignParams.Margin.Y;
                alignTimeout.Value = (decimal)alignParams.Timeout;
                blobEnable.Checked = alignParams.BlobEnable;
                blobDisplayEnable.Checked = alignParams.BlobDisplayEnable;
                caliperEnable.Checked = alignParams.CaliperEnable;
            }
            // Blob controls are loaded only when a blob tool exists, but their values come from
            // the blob parameter set, not the tool.
            if (blobTool != null)
            {
                blobAreaMin.Value = (decimal)blobParams.AreaRange.Min;
                blobAreaMax.Value = (decimal)blobParams.AreaRange.Max;
                blobPerimeterMin.Value = (decimal)blobParams.PerimeterRange.Min;
                blobPerimeterMax.Value = (decimal)blobParams.PerimeterRange.Max;
                blobThreshold.Value = (decimal)blobParams.ContrastThreshold;
                blobMorphologys.Value = (decimal)blobParams.Morphologys;
                // Only the exact text "dark-blobs" selects index 0. Any other polarity text
                // selects 1, which is saved back as "light-blobs".
                if (blobParams.Polarity == "dark-blobs") blobPalarity.SelectedIndex = 0;
                else blobPalarity.SelectedIndex = 1;
            }
            // Fitting, caliper and extractor values are loaded whether or not any tool exists, so
            // these parameter sets must not be null.
            fitErrorLimit.Value = (decimal)fittingParams.ErrorLimit;
            fitMinimumRate.Value = (decimal)fittingParams.MinimumRate;
            // Only "inward" selects index 0, and every other direction maps to 1 and is saved as
            // "outward".
            if (caliperParams.SearchDirection == "inward") caliperSearchDirection.SelectedIndex = 0;
            else caliperSearchDirection.SelectedIndex = 1;
            // Caliper length is clamped into the control's range. For example, with a range of 5
            // to 100, a stored 150 shows as 100. The caliper count, threshold and filter size
            // below are assigned without clamping.
            if ((decimal)caliperParams.CaliperLength < caliperLength.Minimum) caliperLength.Value = caliperLength.Minimum;
            else if (caliperLength.Maximum < (decimal)caliperParams.CaliperLength) caliperLength.Value = caliperLength.Maximum;
            else caliperLength.Value = (decimal)caliperParams.CaliperLength;
            caliperNum.Value = (decimal)caliperParams.CaliperNum;
            caliperThreshold.Value = (decimal)caliperParams.ContrastThreshold;
            caliperFilterSize.Value = (decimal)caliperParams.FilterSize;
            // Only "from-edge" selects index 0, and anything else maps to 1 and is saved as
            // "max-contrast".
            if (caliperParams.SearchMethod == "from-edge") caliperMetod.SelectedIndex = 0;
            else caliperMetod.SelectedIndex = 1;
            extractContrastThreshold.Value = (decimal)extractorParams.ContrastThreshold;
            // The connect tolerance and the three extractor values after it are clamped into their
            // controls' ranges in the same way as caliper length. The contrast threshold above is
            // not clamped.
            if ((decimal)extractorParams.ConnectTolerance < extractConnectTolerance.Minimum) extractConnectTolerance.Value = extractConnectTolerance.Minimum;
            else if (extractConnectTolerance.Maximum < (decimal)extractorParams.ConnectTolerance) extractConnectTolerance.Value = extractConnectTolerance.Maximum;
            else extractConnectTolerance.Value = (decimal)extractorParams.ConnectTolerance;
            if ((decimal)extractorParams.PerimeterMin < extractPerimeterMin.Minimum) extractPerimeterMin.Value = extractPerimeterMin.Minimum;
            else if (extractPerimeterMin.Maximum < (decimal)extractorParams.PerimeterMin) extractPerimeterMin.Value = extractPerimeterMin.Maximum;
            else extractPerimeterMin.Value = (decimal)extractorParams.PerimeterMin;
            if ((decimal)extractorParams.PerimeterMax < extractPerimeterMax.Minimum) extractPerimeterMax.Value = extractPerimeterMax.Minimum;
            else if (extractPerimeterMax.Maximum < (decimal)extractorParams.PerimeterMax) extractPerimeterMax.Value = extractPerimeterMax.Maximum;
            else extractPerimeterMax.Value = (decimal)extractorParams.PerimeterMax;
            if ((decimal)extractorParams.ApproximationTolerance < extractApproximateTolerance.Minimum) extractApproximateTolerance.Value = extractApproximateTolerance.Minimum;
            else if (extractApproximateTolerance.Maximum < (decimal)extractorParams.ApproximationTolerance) extractApproximateTolerance.Value = extractApproximateTolerance.Maximum;
            else extractApproximateTolerance.Value = (decimal)extractorParams.ApproximationTolerance;

            enableAlignParamChangeEvent(true);
        }

        /// <summary>
        /// Writes the alignment, blob, fitting, caliper and extractor controls into the tools and
        /// config of every channel and thread. If the channel count or thread count is 0, nothing
        /// is written, not even to `measure.Config`.
        /// </summary>
        private void copyDisplayToAlignParams()
        {
            if (measure == null) return;

            for (int channel = 0; channel < measure.Config.Common.ChannelCount; ++channel)
            {
                for (int thread = 0; thread < measure.ThreadCount; ++thread)
                {
                    CogPMAlignTool alignTool = measure.Measure[channel, thread].AlignTool;
                    CogBlobTool blobTool = measure.Measure[channel, thread].BlobTool;
                    CogFindCircleTool findCircleTool = measure.Measure[channel, thread].FindCircleTool;

                    // These are the same config objects on every pass, so the writes to them below
                    // repeat identical values for each channel and thread.
                    MeasureConfig.AlignParams alignParams = measure.Config.Align;
                    MeasureConfig.BlobParams blobParams = measure.Config.Blob;
                    MeasureConfig.FittingParams fittingParams = measure.Config.Fitting;
                    MeasureConfig.CaliperParams caliperParams = measure.Config.Caliper;
                    MeasureConfig.ExtractorParams extractorParams = measure.Config.Extractor;

                    // Run parameters are written to each align tool separately, so every non-null
                    // tool gets the same settings.
                    if (alignTool != null)
                    {
                        switch (runAlgorithm.SelectedIndex)
                        {
                        case 0:
                            alignTool.RunParams.RunAlgorithm = CogPMAlignRunAlgorithmConstants.PatMax;
                            break;
                        case 1:
                            alignTool.RunParams.RunAlgorithm = CogPMAlignRunAlgorithmConstants.BestTrained;
                            break;
                        case 2:
                            alignTool.RunParams.RunAlgorithm = CogPMAlignRunAlgorithmConstants.PatQuick;
                            break;
                        default:
                            alignTool.RunParams.RunAlgorithm = CogPMAlignRunAlgorithmConstants.PatFlex;
                            break;
                        }
                        alignTool.RunParams.AcceptThreshold = (double)acceptThreshold.Value;
                        // A coarse threshold above 0 enables it with that value. A value of 0 or
                        // less stores 0.0 and disables it.
                        if (decimal.Zero < coarseAcceptThreshold.Value)
                        {
                            alignTool.RunParams.CoarseAcceptThreshold = (double)coarseAcceptThreshold.Value;
                            alignTool.RunParams.CoarseAcceptThresholdEnabled = true;
                        }
                        else
                        {
                            alignTool.RunParams.CoarseAcceptThreshold = 0.0;
                            alignTool.RunParams.CoarseAcceptThresholdEnabled = false;
                        }
                        alignTool.RunParams.ContrastThreshold = (double)contrastThreshold.Value;
                        alignTool.RunParams.OutsideRegionThreshold = (double)outsideRegionThreshold.Value;
                        // The button text chooses the configuration: ">>" means Nominal, and any
                        // other text means LowHigh.
                        if (angleButton.Text == ">>") alignTool.RunParams.ZoneAngle.Configuration = CogPMAlignZoneConstants.Nominal;
                        else alignTool.RunParams.ZoneAngle.Configuration = CogPMAlignZoneConstants.LowHigh;
                        // Degrees are converted to radians, so 90 becomes pi/2. Nominal, low and
                        // high are all written whatever the configuration is.
                        alignTool.RunParams.ZoneAngle.Nominal = (double)angleNominal.Value * Math.PI / 180.0;
                        alignTool.RunParams.ZoneAngle.Low = (double)angleLow.Value * Math.PI / 180.0;
                        alignTool.RunParams.ZoneAngle.High = (double)angleHigh.Value * Math.PI / 180.0;
                        if (scaleButton.Text == ">>") alignTool.RunParams.ZoneScale.Configuration = CogPMAlignZoneConstants.Nominal;
                        else alignTool.RunParams.ZoneScale.Configuration = CogPMAlignZoneConstants.LowHigh;
                        alignTool.RunParams.ZoneScale.Nominal = (double)scaleNominal.Value;
                        alignTool.RunParams.ZoneScale.Low = (double)scaleLow.Value;
                        alignTool.RunParams.ZoneScale.High = (double)scaleHigh.Value;
                        if (scaleXButton.Text == ">>") alignTool.RunParams.ZoneScaleX.Configuration = CogPMAlignZoneConstants.Nominal;
                        else alignTool.RunParams.ZoneScaleX.Configuration = CogPMAlignZoneConstants.LowHigh;
                        alignTool.RunParams.ZoneScaleX.Nominal = (double)scaleXNominal.Value;
                        alignTool.RunParams.ZoneScaleX.Low = (double)scaleXLow.Value;
                        alignTool.RunParams.ZoneScaleX.High = (double)scaleXHigh.Value;
                        if (scaleYButton.Text == ">>") alignTool.RunParams.ZoneScaleY.Configuration = CogPMAlignZoneConstants.Nominal;
                        else alignTool.RunParams.ZoneScaleY.Configuration = CogPMAlignZoneConstants.LowHigh;
                        alignTool.RunParams.ZoneScaleY.Nominal = (double)scaleYNominal.Value;
                        alignTool.RunParams.ZoneScaleY.Low = (double)scaleYLow.Value;
                        alignTool.RunParams.ZoneScaleY.High = (double)scaleYHigh.Value;
                        alignTool.RunParams.ScoreUsingClutter = scoreUsingClutter.Checked;

                        // The shared align parameters are written only on passes whose align tool
                        // is non-null. One such tool anywhere is enough for them to be updated.
                        alignParams.Center.X = (double)alignCenterX.Value;
                        alignParams.Center.Y = (double)alignCenterY.Value;
                        alignParams.Margin.X = (double)alignMarginX.Value;
                        alignParams.Margin.Y = (double)alignMarginY.Value;
                        alignParams.Timeout = (double)alignTimeout.Value;
                        alignParams.BlobEnable = blobEnable.Checked;
                        alignParams.BlobDisplayEnable = blobDisplayEnable.Checked;
                        alignParams.CaliperEnable = caliperEnable.Checked;
                    }
                    // Blob parameters are updated only when this pass has a blob tool.
                    if (blobTool != null)
                    {
                        blobParams.AreaRange.Min = (double)blobAreaMin.Value;
                        blobParams.AreaRange.Max = (double)blobAreaMax.Value;
                        blobParams.PerimeterRange.Min = (double)blobPerimeterMin.Value;
                        blobParams.PerimeterRange.Max = (double)blobPerimeterMax.Value;
                        // The cast to int drops the fraction toward zero, so 12.7 is stored as 12.
                        // The same happens for morphology, caliper count and filter size.
                        blobParams.ContrastThreshold = (int)blobThreshold.Value;
                        blobParams.Morphologys = (int)blobMorphologys.Value;
                        // Index 0 stores "dark-blobs", and any other index, including -1 when
                        // nothing is selected, stores "light-blobs".
                        if (blobPalarity.SelectedIndex == 0) blobParams.Polarity = "dark-blobs";
                        else blobParams.Polarity = "light-blobs";
                    }

                    // Fitting, caliper and extractor settings are written on every pass, whether
                    // or not this pass has any tools.
                    fittingParams.ErrorLimit = (double)fitErrorLimit.Value;
                    fittingParams.MinimumRate = (double)fitMinimumRate.Value;
                    // Index 0 stores "inward", and any other index stores "outward".
                    if (caliperSearchDirection.SelectedIndex == 0) caliperParams.SearchDirection = "inward";
                    else caliperParams.SearchDirection = "outward";
                    caliperParams.CaliperLength = (double)caliperLength.Value;
                    caliperParams.CaliperNum = (int)caliperNum.Value;
                    caliperParams.ContrastThreshold = (double)caliperThreshold.Value;
                    caliperParams.FilterSize = (int)caliperFilterSize.Value;
                    // Index 0 stores "from-edge", and any other index stores "max-contrast".
                    if (caliperMetod.SelectedIndex == 0) caliperParams.SearchMethod = "from-edge";
                    else caliperParams.SearchMethod = "max-contrast";
                    // The extractor settings are copied straight from their controls, which the
                    // load method clamped into range.
                    extractorParams.ContrastThreshold = (double)extractContrastThreshold.Value;
                    extractorParams.ConnectTolerance = (double)extractConnectTolerance.Value;
                    extractorParams.PerimeterMin = (double)extractPerimeterMin.Value;
                    extractorParams.PerimeterMax = (double)extractPerimeterMax.Value;
                    extractorParams.ApproximationTolerance = (double)extractApproximateTolerance.Value;
                }
            }
        }
    }
}
