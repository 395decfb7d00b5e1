/*
 * Moves editor settings in both directions between the `measure` object and this control's
 * widgets, and draws a pixel-map transfer curve. The two `*ToDisplay` methods fill widgets from
 * the stored configuration and tools while the matching change events are switched off, so filling
 * does not trigger handlers. The two `*ToParams` methods write the widgets back. Common settings
 * live in `measure.Config`. Align settings are read from channel 0's tools and params and written
 * to every channel's tools and to the shared `Config` objects. The filter sequence is held in the
 * child order of `filterPanel`. `drawPixelMap` turns the slope, low, high and shift values into a
 * curve and pushes its points to every channel's `Capture`.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Cognex.VisionPro;
using Cognex.VisionPro.Caliper;
using Cognex.VisionPro.ImageProcessing;
using Cognex.VisionPro.ImageFile;
using Cognex.VisionPro.Blob;
using Cognex.VisionPro.PMAlign;
using Cognex.VisionPro.Display;
using Oblelor.McLibs;

namespace Oblelor.VisionControls
{
		public partial class MarkShapeEdit : UserControl
		{
			/// <summary>
			/// Loads the training algorithm, grain limits, gray filter chain, sort flag and
			/// pixel-map values from `measure.Config` into the widgets. With no `measure` loaded it
			/// changes nothing.
			/// </summary>
			private void copyCommonParamsToDisplay()
			{
				if (measure == null) return;

				// Events are off until the closing `enableCommonParamsChangeEvent(true)`, so each
				// `Value` and `Checked` assignment below stays a plain fill and does not feed back
				// into the configuration.
				enableCommonParamsChangeEvent(false);

				// The combo index order (0 PatQuick, 1 PatMax, 2 PatFlex, 3 PatMaxAndPatQuick, 4
				// anything else) must match the switch in `copyDisplayToCommonParams`. A value
				// outside the first four shows as index 4 and is written back as
				// PatMaxHighSensitivity.
				if (measure.Config.Train.Algorithm == CogPMAlignTrainAlgorithmConstants.PatQuick) trainAlgorithm.SelectedIndex = 0;
				else if (measure.Config.Train.Algorithm == CogPMAlignTrainAlgorithmConstants.PatMax) trainAlgorithm.SelectedIndex = 1;
				else if (measure.Config.Train.Algorithm == CogPMAlignTrainAlgorithmConstants.PatFlex) trainAlgorithm.SelectedIndex = 2;
				else if (measure.Config.Train.Algorithm == CogPMAlignTrainAlgorithmConstants.PatMaxAndPatQuick) trainAlgorithm.SelectedIndex = 3;
				else trainAlgorithm.SelectedIndex = 4;

				trainElasticity.Value = (decimal)measure.Config.Train.Elasticity;

				if (measure.Config.Train.GrainLimitAutoSelect) trainGrainLimitAutoSelect.Checked = true;
				else trainGrainLimitAutoSelect.Checked = false;

				if (measure.Config.Train.TrainWithImage) trainWithImage.Checked = true;
				else trainWithImage.Checked = false;

				trainGrainLimitCoarse.Value = (decimal)measure.Config.Train.GrainLimitCoarse;
				trainGrainLimitFine.Value = (decimal)measure.Config.Train.GrainLimitFine;

				// Every filter widget is reset to its minimum or unchecked state first, so a
				// filter missing from this configuration does not keep a value left over from an
				// earlier load.
				erodeBar.Value = erodeBar.Minimum;
				erodeText.Text = erodeBar.Minimum.ToString();

				dilateBar.Value = dilateBar.Minimum;
				dilateText.Text = dilateBar.Minimum.ToString();

				gaussSampleBar.Value = gaussSampleBar.Minimum;
				gaussSampleText.Text = gaussSampleBar.Minimum.ToString();

				addConstantBar.Value = addConstantBar.Minimum;
				addConstantText.Text = addConstantBar.Minimum.ToString();

				equalizeEnable.Checked = false;
				medianFilterEnable.Checked = false;
				pixelMapEnable.Checked = false;

				// The panel's child order is the filter sequence: configured filters are added
				// first in stored order, then the rest. `copyDisplayToCommonParams` reads this
				// order back.
				filterPanel.Controls.Clear();
				// One flag per filter panel (E erode, D dilate, S gauss, Q equalize, A add
				// constant, F median, M pixel map) records whether the configuration placed it, so
				// the panels not placed can be appended afterwards.
				bool flgE = false;
				bool flgD = false;
				bool flgS = false;
				bool flgQ = false;
				bool flgA = false;
				bool flgF = false;
				bool flgM = false;
				// The loop counts `FilterType` but indexes `FilterValue` with the same `i`, so the
				// two lists must be parallel and `FilterValue` must be at least as long.
				for(int i=0; i<measure.Config.Common.FilterType.Count; i++)
				{
					int val = measure.Config.Common.FilterValue[i];
					switch(measure.Config.Common.FilterType[i])
					{
						case MeasureConfig.CommonParams.GrayFilter.Eroding:
							// The value is clamped into the slider's range because
							// `TrackBar.Value` throws outside `Minimum..Maximum`. With a
							// hypothetical range of 0..10, a stored 15 shows as 10 and is saved
							// back as 10.
							if( val < erodeBar.Minimum) val = erodeBar.Minimum;
							else if(erodeBar.Maximum< val) val = erodeBar.Maximum;
							erodeBar.Value = val;
							erodeText.Text = val.ToString();
							filterPanel.Controls.Add(erodePanel);
							flgE = true;
							break;

						case MeasureConfig.CommonParams.GrayFilter.Dilating:
							if( val < dilateBar.Minimum) val = dilateBar.Minimum;
							else if(dilateBar.Maximum< val) val = dilateBar.Maximum;
							dilateBar.Value = val;
							dilateText.Text = val.ToString();
							filterPanel.Controls.Add(dilatePanel);
							flgD = true;
							break;
		
						case MeasureConfig.CommonParams.GrayFilter.GaussSampler:
							if( val < gaussSampleBar.Minimum) val = gaussSampleBar.Minimum;
							else if(gaussSampleBar.Maximum< val) val = gaussSampleBar.Maximum;
							gaussSampleBar.Value = val;
							gaussSampleText.Text = val.ToString();
							filterPanel.Controls.Add(gaussPanel);
							flgS = true;
							break;

						case MeasureConfig.CommonParams.GrayFilter.Equalizing:
							// For the on/off filters (equalize, median, pixel map) the stored
							// value is a flag. Any non-zero value checks the box, and it is
							// written back as 1 or 0.
							if(val != 0) equalizeEnable.Checked = true;
							filterPanel.Controls.Add(equalizePanel);
							flgQ = true;
							break;

						case MeasureConfig.CommonParams.GrayFilter.AddConstant:
							if( val < addConstantBar.Minimum) val = addConstantBar.Minimum;
							else if(addConstantBar.Maximum< val) val = addConstantBar.Maximum;
							addConstantBar.Value = val;
							addConstantText.Text = val.ToString();
							filterPanel.Controls.Add(addConstantPanel);
							flgA = true;
							break;

						case MeasureConfig.CommonParams.GrayFilter.MedianFilter:
							if(val != 0) medianFilterEnable.Checked = true;
							filterPanel.Controls.Add(medianFilterPanel);
							flgF = true;
							break;

						case MeasureConfig.CommonParams.GrayFilter.PixelMap:
							if(val != 0) pixelMapEnable.Checked = true;
							filterPanel.Controls.Add(pixelMapPanel);
							flgM = true;
							break;					
					}
				}
				// Panels not named in the configuration go after the configured ones, so all seven
				// always show. Because the write-back saves every panel, these are then stored at
				// their reset minimum or 0 values.
				if(flgE == false) filterPanel.Controls.Add(erodePanel);
				if(flgD == false) filterPanel.Controls.Add(dilatePanel);
				if(flgS == false) filterPanel.Controls.Add(gaussPanel);
				if(flgQ == false) filterPanel.Controls.Add(equalizePanel);
				if(flgA == false) filterPanel.Controls.Add(addConstantPanel);
				if(flgF == false) filterPanel.Controls.Add(medianFilterPanel);
				if(flgM == false) filterPanel.Controls.Add(pixelMapPanel);

				sortWithScore.Checked = measure.Config.Common.SortWithScore;

				// These are set before `drawPixelMap`, which reads them to build the curve.
				pixelMapLow.Value = measure.Config.Common.PixelMapLow;
				pixelMapHigh.Value = measure.Config.Common.PixelMapHigh;
				pixelMapSlope.Value = measure.Config.Common.PixelMapSlope;
				pixelMapShift.Value = measure.Config.Common.PixelMapShift;
				drawPixelMap();

				enableCommonParamsChangeEvent(true);
			}

			/// <summary>
			/// Rebuilds `Config.Train` and `Config.Common` from the widgets. This is the inverse of
			/// `copyCommonParamsToDisplay`, using the same index and flag encodings.
			/// </summary>
			private void copyDisplayToCommonParams()
			{
				switch(trainAlgorithm.SelectedIndex)
				{
					case 0: measure.Config.Train.Algorithm = CogPMAlignTrainAlgorithmConstants.PatQuick; break;
					case 1: measure.Config.Train.Algorithm = CogPMAlignTrainAlgorithmConstants.PatMax; break;
					case 2: measure.Config.Train.Algorithm = CogPMAlignTrainAlgorithmConstants.PatFlex; break;
					case 3: measure.Config.Train.Algorithm = CogPMAlignTrainAlgorithmConstants.PatMaxAndPatQuick; break;
					default: measure.Config.Train.Algorithm = CogPMAlignTrainAlgorithmConstants.PatMaxHighSensitivity; break;
				}

				measure.Config.Train.Elasticity = (double)trainElasticity.Value;

				if (trainWithImage.Checked) measure.Config.Train.TrainWithImage = true;
				else measure.Config.Train.TrainWithImage = false;
				
				if (trainGrainLimitAutoSelect.Checked) measure.Config.Train.GrainLimitAutoSelect = true;
				else measure.Config.Train.GrainLimitAutoSelect = false;

				measure.Config.Train.GrainLimitCoarse = (double)trainGrainLimitCoarse.Value;
				measure.Config.Train.GrainLimitFine = (double)trainGrainLimitFine.Value;

				// Both lists are cleared together and appended in step below, so they stay
				// parallel.
				measure.Config.Common.FilterType.Clear();
				measure.Config.Common.FilterValue.Clear();
				// The stored filter order follows the panel's child order. For example, panels
				// ordered gauss, erode give `FilterType` [GaussSampler, Eroding] with the two
				// slider values in `FilterValue`.
				for(int i=0; i<filterPanel.Controls.Count; i++)
				{
					if( filterPanel.Controls[i].Equals(erodePanel))
					{
						measure.Config.Common.FilterType.Add(MeasureConfig.CommonParams.GrayFilter.Eroding);
						measure.Config.Common.FilterValue.Add(erodeBar.Value);
					}
					else if( filterPanel.Controls[i].Equals(dilatePanel))
					{
						measure.Config.Common.FilterType.Add(MeasureConfig.CommonParams.GrayFilter.Dilating);
						measure.Config.Common.FilterValue.Add(dilateBar.Value);
					}
					else if( filterPanel.Controls[i].Equals(gaussPanel))
					{
						measure.Config.Common.FilterType.Add(MeasureConfig.CommonParams.GrayFilter.GaussSampler);
						measure.Config.Common.FilterValue.Add(gaussSampleBar.Value);
					}
					else if( filterPanel.Controls[i].Equals(equalizePanel))
					{
						measure.Config.Common.FilterType.Add(MeasureConfig.CommonParams.GrayFilter.Equalizing);
						// The check box is stored as 1 or 0 to fit the integer `FilterValue` list.
						// The load side treats any non-zero value as on.
						measure.Config.Common.FilterValue.Add(equalizeEnable.Checked?1:0);
					}
					else if( filterPanel.Controls[i].Equals(addConstantPanel))
					{
						measure.Config.Common.FilterType.Add(MeasureConfig.CommonParams.GrayFilter.AddConstant);
						measure.Config.Common.FilterValue.Add(addConstantBar.Value);
					}
					else if( filterPanel.Controls[i].Equals(medianFilterPanel))
					{
						measure.Config.Common.FilterType.Add(MeasureConfig.CommonParams.GrayFilter.MedianFilter);
						measure.Config.Common.FilterValue.Add(medianFilterEnable.Checked?1:0);
					}
					else if( filterPanel.Controls[i].Equals(pixelMapPanel))
					{
						measure.Config.Common.FilterType.Add(MeasureConfig.CommonParams.GrayFilter.PixelMap);
						measure.Config.Common.FilterValue.Add(pixelMapEnable.Checked?1:0);
					}
				}

				measure.Config.Common.SortWithScore = sortWithScore.Checked;
				measure.Config.Common.PixelMapLow = pixelMapLow.Value;
				measure.Config.Common.PixelMapHigh = pixelMapHigh.Value;
				measure.Config.Common.PixelMapSlope = pixelMapSlope.Value;
				measure.Config.Common.PixelMapShift = pixelMapShift.Value;
			}

			/// <summary>
			/// Fills the run, zone, align, blob, fitting, caliper and extractor widgets from
			/// channel 0 only. The tools are checked for null one by one, so a channel without a
			/// PatMax or blob tool leaves those widgets as they were.
			/// </summary>
			private void copyAlignParamsToDisplay()
			{
				if( (measure == null) || (measure.Measure[0]==null) ) return;

				CogPMAlignTool alignTool = measure.Measure[0].AlignTool;
				CogFindCircleTool runCircleTool = measure.Measure[0].FindCircleTool;
				CogBlobTool blobTool = measure.Measure[0].BlobTool;
				// These params objects come from `Measure[0]`, while `copyDisplayToAlignParams`
				// writes to the ones in `measure.Config`.
				MeasureConfig.AlignParams align = measure.Measure[0].AlignParams;
				MeasureConfig.BlobParams blob = measure.Measure[0].BlobParams;
				MeasureConfig.FittingParams fit = measure.Measure[0].FittingParams;
				MeasureConfig.CaliperParams caliper = measure.Measure[0].CaliperParams;
				MeasureConfig.ExtractorParams extractor = measure.Measure[0].ExtractorParams;

				enableAlignParamChangeEvent(false);

				if(alignTool != null)
				{
					// The index order (0 BestTrained, 1 PatQuick, 2 PatMax, 3 other) must match
					// the switch in `copyDisplayToAlignParams`, which maps index 3 to PatFlex.
					if(alignTool.RunParams.RunAlgorithm == CogPMAlignRunAlgorithmConstants.BestTrained) runAlgorithm.SelectedIndex = 0;
					else if(alignTool.RunParams.RunAlgorithm == CogPMAlignRunAlgorithmConstants.PatQuick) runAlgorithm.SelectedIndex = 1;
					else if(alignTool.RunParams.RunAlgorithm == CogPMAlignRunAlgorithmConstants.PatMax) runAlgorithm.SelectedIndex = 2;
					else runAlgorithm.SelectedIndex = 3;

					acceptThreshold.Value = (decimal)alignTool.RunParams.AcceptThreshold;
					// A disabled coarse threshold is shown as 0. On write-back, 0 means disabled,
					// so this round-trips.
					if(alignTool.RunParams.CoarseAcceptThresholdEnabled) coarseAcceptThreshold.Value = (decimal)alignTool.RunParams.CoarseAcceptThreshold;
					else coarseAcceptThreshold.Value = 0;
					contrastThreshold.Value = (decimal)alignTool.RunParams.ContrastThreshold;
					outsideRegionThreshold.Value = (decimal)alignTool.RunParams.OutsideRegionThreshold;

					// The tool holds angles in radians and the widgets show degrees. For example,
					// π/2 rad shows as 90.
					angleNominal.Value = (decimal)(alignTool.RunParams.ZoneAngle.Nominal * 180.0 / Math.PI);
					angleLow.Value = (decimal)(alignTool.RunParams.ZoneAngle.Low * 180.0 / Math.PI);
					angleHigh.Value = (decimal)(alignTool.RunParams.ZoneAngle.High * 180.0 / Math.PI);
					// The button text holds the zone mode: ">>" means nominal only, "<<" means a
					// low/high range. `copyDisplayToAlignParams` reads the text back to pick the
					// configuration, so it must stay one of these two strings.
					if(alignTool.RunParams.ZoneAngle.Configuration == CogPMAlignZoneConstants.Nominal)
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

					scaleNominal.Value = (decimal)alignTool.RunParams.ZoneScale.Nominal;
					scaleLow.Value = (decimal)alignTool.RunParams.ZoneScale.Low;
					scaleHigh.Value = (decimal)alignTool.RunParams.ZoneScale.High;
					if(alignTool.RunParams.ZoneScale.Configuration == CogPMAlignZoneConstants.Nominal)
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
					if(alignTool.RunParams.ZoneScaleX.Configuration == CogPMAlignZoneConstants.Nominal)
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
					if(alignTool.RunParams.ZoneScaleY.Configuration == CogPMAlignZoneConstants.Nominal)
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
					if(alignTool.RunParams.ScoreUsingClutter) scoreUsingClutter.Checked = true;
					else scoreUsingClutter.Checked = false;

					// The center, margin, timeout and enable widgets are filled only when an align
					// tool exists, even though their values come from the params object and not
					// from the tool.
					alignCenterX.Value = (decimal)align.Center.X;
					alignCenterY.Value = (decimal)align.Center.Y;
					alignMarginX.Value = (decimal)align.Margin.X;
					alignMarginY.Value = (decimal)align.Margin.Y;
					alignTimeout.Value = (decimal)align.Timeout;
					blobEnable.Checked = align.BlobEnable;
					blobDisplayEnable.Checked = align.BlobDisplayEnable;
					caliperEnable.Checked = align.CaliperEnable;
				}

				if(blobTool != null)
				{
					blobAreaMin.Value = (decimal)blob.AreaRange.Min;
					blobAreaMax.Value = (decimal)blob.AreaRange.Max;
					blobPerimeterMin.Value = (decimal)blob.PerimeterRange.Min;
					blobPerimeterMax.Value = (decimal)blob.PerimeterRange.Max;
					blobThreshold.Value = blob.ContrastThreshold;
					blobMorphologys.Value = blob.Morphologys;
					// Only "dark-blobs" maps to index 0; any other string shows as index 1 and is
					// written back as "light-blobs".
					if(blob.Polarity == "dark-blobs") blobPalarity.SelectedIndex = 0;
					else blobPalarity.SelectedIndex = 1;
				}
				
				fitErrorLimit.Value = (decimal)fit.ErrorLimit;
				fitMinimumRate.Value = (decimal)fit.MinimumRate;
				// Any direction other than "inward" shows as index 1 and is saved as "outward".
				// Likewise, any method other than "from-edge" is saved as "max-contrast".
				if(caliper.SearchDirection == "inward") caliperSearchDirection.SelectedIndex = 0;
				else caliperSearchDirection.SelectedIndex = 1;
				// The value is clamped because `NumericUpDown.Value` throws outside
				// `Minimum..Maximum`. An out-of-range stored length therefore shows, and later
				// saves, as the nearest bound.
				if((decimal)caliper.CaliperLength < caliperLength.Minimum) caliperLength.Value = caliperLength.Minimum;
				else if(caliperLength.Maximum < (decimal)caliper.CaliperLength) caliperLength.Value = caliperLength.Maximum;
				else caliperLength.Value = (decimal)caliper.CaliperLength;
				caliperNum.Value = (decimal)caliper.CaliperNum;
				caliperThreshold.Value = (decimal)caliper.ContrastThreshold;
				caliperFilterSize.Value = (decimal)caliper.FilterSize;
				if(caliper.SearchMethod == "from-edge") caliperMetod.SelectedIndex = 0;
				else caliperMetod.SelectedIndex = 1;
				extractContrastThreshold.Value = (decimal)extractor.ContrastThreshold;
				if((decimal)extractor.ConnectTolerance < extractConnectTolerance.Minimum) extractConnectTolerance.Value = extractConnectTolerance.Minimum;
				else if(extractConnectTolerance.Maximum < (decimal)extractor.ConnectTolerance) extractConnectTolerance.Value = extractConnectTolerance.Maximum;
				else extractConnectTolerance.Value = (decimal)extractor.ConnectTolerance;
				if((decimal)extractor.PerimeterMin < extractPerimeterMin.Minimum) extractPerimeterMin.Value = extractPerimeterMin.Minimum;
				else if(extractPerimeterMin.Maximum < (decimal)extractor.PerimeterMin) extractPerimeterMin.Value = extractPerimeterMin.Maximum;
				else extractPerimeterMin.Value = (decimal)extractor.PerimeterMin;
				if((decimal)extractor.PerimeterMax < extractPerimeterMax.Minimum) extractPerimeterMax.Value = extractPerimeterMax.Minimum;
				else if(extractPerimeterMax.Maximum < (decimal)extractor.PerimeterMax) extractPerimeterMax.Value = extractPerimeterMax.Maximum;
				else extractPerimeterMax.Value = (decimal)extractor.PerimeterMax;
				if((decimal)extractor.ApproximationTolerance < extractApproximateTolerance.Minimum) extractApproximateTolerance.Value = extractApproximateTolerance.Minimum;
				else if(extractApproximateTolerance.Maximum < (decimal)extractor.ApproximationTolerance) extractApproximateTolerance.Value = extractApproximateTolerance.Maximum;
				else extractApproximateTolerance.Value = (decimal)extractor.ApproximationTolerance;

				enableAlignParamChangeEvent(true);
			}

			/// <summary>
			/// Applies the widget values to every channel's tools and to the shared params in
			/// `measure.Config`.
			/// </summary>
			private void copyDisplayToAlignParams()
			{
				if(measure==null) return;

				// With a `ChannelCount` of 0, nothing is written, not even the shared `Config`
				// params. With several channels, the same values are written to those shared
				// objects once per channel.
				for(int ch=0; ch<measure.Config.Common.ChannelCount; ch++)
				{
					CogPMAlignTool alignTool = measure.Measure[ch].AlignTool;
					CogBlobTool blobTool = measure.Measure[ch].BlobTool;
					CogFindCircleTool circleTool = measure.Measure[ch].FindCircleTool;
					// These references point to the same `Config` objects on every pass, unlike
					// the per-channel tools above.
					MeasureConfig.AlignParams align = measure.Config.Align;
					MeasureConfig.BlobParams blob = measure.Config.Blob;
					MeasureConfig.FittingParams fit = measure.Config.Fitting;
					MeasureConfig.CaliperParams caliper = measure.Config.Caliper;
					MeasureConfig.ExtractorParams extractor = measure.Config.Extractor;

					if(alignTool != null)
					{
						switch(runAlgorithm.SelectedIndex)
						{
							case 0: alignTool.RunParams.RunAlgorithm = CogPMAlignRunAlgorithmConstants.BestTrained; break;
							case 1: alignTool.RunParams.RunAlgorithm = CogPMAlignRunAlgorithmConstants.PatQuick; break;
							case 2: alignTool.RunParams.RunAlgorithm = CogPMAlignRunAlgorithmConstants.PatMax; break;
							default: alignTool.RunParams.RunAlgorithm = CogPMAlignRunAlgorithmConstants.PatFlex; break;
						}

						alignTool.RunParams.AcceptThreshold = (double)acceptThreshold.Value;
						// Only a positive value turns on the coarse threshold. Zero both clears it
						// and disables it.
						if(0 < coarseAcceptThreshold.Value)
						{
							alignTool.RunParams.CoarseAcceptThreshold = (double)coarseAcceptThreshold.Value;
							alignTool.RunParams.CoarseAcceptThresholdEnabled = true;
						}
						else
						{
							alignTool.RunParams.CoarseAcceptThreshold = 0;
							alignTool.RunParams.CoarseAcceptThresholdEnabled = false;
						}
						alignTool.RunParams.ContrastThreshold = (double)contrastThreshold.Value;
						alignTool.RunParams.OutsideRegionThreshold = (double)outsideRegionThreshold.Value;

						// The zone mode comes from the button text set by
						// `copyAlignParamsToDisplay` or the toggle buttons. Nominal, low and high
						// are all written either way.
						if(angleButton.Text == ">>") alignTool.RunParams.ZoneAngle.Configuration = CogPMAlignZoneConstants.Nominal;
						else alignTool.RunParams.ZoneAngle.Configuration = CogPMAlignZoneConstants.LowHigh; 						
						// Degrees to radians: 45 becomes about 0.785.
						alignTool.RunParams.ZoneAngle.Nominal = (double)angleNominal.Value * Math.PI / 180.0;
						alignTool.RunParams.ZoneAngle.Low = (double)angleLow.Value * Math.PI / 180.0;
						alignTool.RunParams.ZoneAngle.High = (double)angleHigh.Value * Math.PI / 180.0;

						if(scaleButton.Text == ">>") alignTool.RunParams.ZoneScale.Configuration = CogPMAlignZoneConstants.Nominal;
						else alignTool.RunParams.ZoneScale.Configuration = CogPMAlignZoneConstants.LowHigh; 						
						alignTool.RunParams.ZoneScale.Nominal = (double)scaleNominal.Value;
						alignTool.RunParams.ZoneScale.Low = (double)scaleLow.Value;
						alignTool.RunParams.ZoneScale.High = (double)scaleHigh.Value;

						if(scaleXButton.Text == ">>") alignTool.RunParams.ZoneScaleX.Configuration = CogPMAlignZoneConstants.Nominal;
						else alignTool.RunParams.ZoneScaleX.Configuration = CogPMAlignZoneConstants.LowHigh; 						
						alignTool.RunParams.ZoneScaleX.Nominal = (double)scaleXNominal.Value;
						alignTool.RunParams.ZoneScaleX.Low = (double)scaleXLow.Value;
						alignTool.RunParams.ZoneScaleX.High = (double)scaleXHigh.Value;

						if(scaleYButton.Text == ">>") alignTool.RunParams.ZoneScaleY.Configuration = CogPMAlignZoneConstants.Nominal;
						else alignTool.RunParams.ZoneScaleY.Configuration = CogPMAlignZoneConstants.LowHigh; 						
						alignTool.RunParams.ZoneScaleY.Nominal = (double)scaleYNominal.Value;
						alignTool.RunParams.ZoneScaleY.Low = (double)scaleYLow.Value;
						alignTool.RunParams.ZoneScaleY.High = (double)scaleYHigh.Value;

						alignTool.RunParams.ScoreUsingClutter = scoreUsingClutter.Checked;

						// The align params are saved only when this channel has an align tool,
						// mirroring the condition used on load.
						align.Center.X = (double)alignCenterX.Value;
						align.Center.Y = (double)alignCenterY.Value;
						align.Margin.X = (double)alignMarginX.Value;
						align.Margin.Y = (double)alignMarginY.Value;
						align.Timeout = (double)alignTimeout.Value;
						align.BlobEnable = blobEnable.Checked;
						align.BlobDisplayEnable = blobDisplayEnable.Checked;
						align.CaliperEnable = caliperEnable.Checked;
					}

					if(blobTool != null)
					{
						blob.AreaRange.Min = (double)blobAreaMin.Value;
						blob.AreaRange.Max = (double)blobAreaMax.Value;
						blob.PerimeterRange.Min = (double)blobPerimeterMin.Value;
						blob.PerimeterRange.Max = (double)blobPerimeterMax.Value;
						// The blob params are saved only when this channel has a blob tool.
						blob.ContrastThreshold = (int)blobThreshold.Value;
						blob.Morphologys = (int)blobMorphologys.Value;
						if(blobPalarity.SelectedIndex == 0) blob.Polarity = "dark-blobs";
						else blob.Polarity = "light-blobs";
					}

					fit.ErrorLimit = (double)fitErrorLimit.Value;
					fit.MinimumRate = (double)fitMinimumRate.Value;
					if(caliperSearchDirection.SelectedIndex == 0) caliper.SearchDirection = "inward";
					else caliper.SearchDirection = "outward";
					caliper.CaliperLength = (double)caliperLength.Value;
					caliper.CaliperNum = (int)caliperNum.Value;
					caliper.ContrastThreshold = (double)caliperThreshold.Value;
					caliper.FilterSize = (int)caliperFilterSize.Value;
					if(caliperMetod.SelectedIndex == 0) caliper.SearchMethod = "from-edge";
					else caliper.SearchMethod = "max-contrast";
					extractor.ContrastThreshold = (double)extractContrastThreshold.Value;
					extractor.ConnectTolerance = (double)extractConnectTolerance.Value;
					extractor.PerimeterMin = (double)extractPerimeterMin.Value;
					extractor.PerimeterMax = (double)extractPerimeterMax.Value;
					extractor.ApproximationTolerance = (double)extractApproximateTolerance.Value;
				}

			}

			/// <summary>
			/// Builds a piecewise-linear gray-level map and draws it on `pixelMapDisplay`. The
			/// middle segment passes through (128,128) at the slider slope and runs between output
			/// levels low and high, with flat segments beyond. The resulting points go to every
			/// channel.
			/// </summary>
			private void drawPixelMap()
			{
				// Gradient `a` is the tangent of the slope in degrees. `b` makes the line pass
				// through (128,128). For example, 60° gives a≈1.732 and b≈-93.7, so low 0 maps to
				// input xl≈54.1 and high 255 maps to xh≈201.3.
				float a = (float)Math.Tan(pixelMapSlope.Value/180.0*Math.PI);
				float s = (float)pixelMapShift.Value;
				float b = 128.0F-a*128.0F;
				float yl = (float)pixelMapLow.Value;
				float xl = (yl-b)/a;
				float yh = (float)pixelMapHigh.Value;
				float xh = (yh-b)/a;
				// When the line reaches the low or high level outside 0..255, the end is clipped
				// to the border. For example, at 30° (a≈0.577, b≈54.1), low 0 gives xl≈-93.7, so
				// it becomes xl=0 with yl≈54.1. High 255 gives xh≈348, which becomes 255 with
				// yh≈201.3.
				if(xl < 0) {xl = 0; yl = b;}
				if(255.0F < xh) {xh = 255; yh = a*xh+b;}

				Graphics g = pixelMapDisplay.CreateGraphics();
				g.Clear(Color.Black);
				// The matrix flips Y and moves the origin to the bottom edge, so larger gray
				// levels plot higher.
				g.Transform = new System.Drawing.Drawing2D.Matrix(1.0F, 0.0F, 0.0F, -1.0F, 0.0F, pixelMapDisplay.Height);
				float m = 30.0F;
				// `m` is a 30-pixel margin and `l` is pixels per gray level. A 295-pixel-wide
				// display gives l = 255/255 = 1.
				float l = (pixelMapDisplay.Width-40)/255.0F;
				Pen p = new Pen(Color.Green, 1.0F);
				p.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
				// Dashed guides mark the input and output ends of the middle segment.
				g.DrawLine(p, xl*l+m, m, xl*l+m, 255*l+m);
				g.DrawLine(p, xh*l+m, m, xh*l+m, 255*l+m);			
				g.DrawLine(p, m, yl*l+m, 255*l+m, yl*l+m);			
				g.DrawLine(p, m, yh*l+m, 255*l+m, yh*l+m);			
				g.DrawRectangle(p, m, m, 255.0F*l, 255.0F*l);						//枠
				p.Width = 2;
				p.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
				// The flat left and right segments are drawn only when the middle segment does not
				// reach the border.
				if(xl != 0)g.DrawLine(p, m, yl*l+m, xl*l+m, yl*l+m);			//対応線(左)
				g.DrawLine(p, xl*l+m, yl*l+m, xh*l+m, yh*l+m);						//対応線(中)
				if(xh != 255)g.DrawLine(p, xh*l+m, yh*l+m, 255*l+m, yh*l+m);	//対応線(右)
				// The transform is reset to identity before drawing text so the labels are not
				// mirrored. Their Y positions are then computed from the top as (255 - level) * l.
				g.Transform = new System.Drawing.Drawing2D.Matrix(1.0F, 0.0F, 0.0F, 1.0F, 0.0F, 0.0F);
				SolidBrush brush = new SolidBrush(Color.Cyan);
				Font f = new Font("MS UI Gothic", 10);
				// Labels use three-digit formatting, so 54.1 prints as "054".
				float x = xl*l; g.DrawString(xl.ToString("000"), f, brush, x+15.0F, (255*l+18)); 
				x = xh*l; g.DrawString(xh.ToString("000"), f, brush, x+15.0F, (255*l+18)); 
				float y = (255.0F-yl)*l; g.DrawString(yl.ToString("000"), f, brush, 2.0F, y+3); 
				y = (255.0F-yh)*l; g.DrawString(yh.ToString("000"), f, brush, 2.0F, y+3); 

				// The shift is added to the output levels only in these points and not in the
				// drawing. For example, 45°, low 20, high 200 and shift 10 give (0,30), (20,30),
				// (200,210), (255,210).
				List<OblelorPointD> pixelmapPoints = new List<OblelorPointD>();
				if(0.0F < xl) pixelmapPoints.Add(new OblelorPointD(0.0, yl+s));
				pixelmapPoints.Add(new OblelorPointD(xl, yl+s));
				pixelmapPoints.Add(new OblelorPointD(xh, yh+s));
				if(xh < 255) pixelmapPoints.Add(new OblelorPointD(255.0, yh+s));
				// Each channel's `Capture` is handed the same point list instance.
				for(int ch=0; ch<measure.Config.Common.ChannelCount; ch++)
				{
					measure.Capture[ch].CreatePixelMap(pixelmapPoints);
				}
			}

			/// <summary>
			/// Attaches or detaches `circle_ValueChanged` on `circleRadius`. Removal with a new
			/// delegate works because delegates compare equal by target and method. Two calls with
			/// true attach the handler twice.
			/// </summary>
			private void enableCircleParamsChangeEvent(bool sw)
			{
				if(sw)
				{
					circleRadius.ValueChanged += new EventHandler(this.circle_ValueChanged);
				}
				else
				{
					circleRadius.ValueChanged -= new EventHandler(this.circle_ValueChanged);
				}
			}
		}
}
