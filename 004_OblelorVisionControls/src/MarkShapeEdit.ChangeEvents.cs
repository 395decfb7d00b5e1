/*
 * Connects the inputs of the MarkShapeEdit control to their change handlers, and handles mark-type
 * selection and mouse clicks on the per-channel displays. Each enable…ChangeEvent method takes a
 * switch: true attaches one shared handler to every control in its group, and false detaches it
 * again. While a group is detached, changes made to its controls from code reach no handler.
 * markSelect_CheckedChanged refreshes the mark model, redraws each checked mark type on every
 * channel and enables only the group boxes of checked types. display_MouseDown turns a left click
 * in pointer mode into a new mark center for the clicked channel, scaled by the configured
 * resolution, and redraws the selected mark on that channel only.
 */
using System.Windows.Forms;
using Cognex.VisionPro;

using Cognex.VisionPro.ImageProcessing;
using Cognex.VisionPro.PMAlign;
using Cognex.VisionPro.Blob;
using Cognex.VisionPro.Caliper;
using Cognex.VisionPro.CalibFix;
using System;
using Cognex.VisionPro.Display;

namespace Oblelor.VisionControls
{
    public partial class MarkShapeEdit : UserControl
    {
        /// <summary>
        /// Attaches circularMark_ValueChanged to the four ring-mark inputs when sw is true and
        /// detaches it when sw is false. Detaching works because a new EventHandler built from the
        /// same instance method compares equal to the one that was added. Removing a handler that
        /// is not attached leaves the event unchanged, so a false call with nothing attached does
        /// nothing. Each true call adds another copy, so two true calls in a row make one value
        /// change run the handler twice.
        /// </summary>
        private void enableCircularMarkParamsChangeEvent(bool sw)
        {
            if (sw)
            {
                // The ring radius, the mark count, the radius of the ring the marks sit on and the
                // start angle all feed one handler, which gets no hint of which value moved apart
                // from sender.
                circularMarkRadius.ValueChanged += new System.EventHandler(circularMark_ValueChanged);
                circularMarkNum.ValueChanged += new System.EventHandler(circularMark_ValueChanged);
                circularMarkCollectionsRadius.ValueChanged += new System.EventHandler(circularMark_ValueChanged);
                circularMarkStartDegree.ValueChanged += new System.EventHandler(circularMark_ValueChanged);
            }
            else
            {
                circularMarkRadius.ValueChanged -= new System.EventHandler(circularMark_ValueChanged);
                circularMarkNum.ValueChanged -= new System.EventHandler(circularMark_ValueChanged);
                circularMarkCollectionsRadius.ValueChanged -= new System.EventHandler(circularMark_ValueChanged);
                circularMarkStartDegree.ValueChanged -= new System.EventHandler(circularMark_ValueChanged);
            }
        }
        /// <summary>
        /// Attaches or detaches matrixMark_ValueChanged on the five matrix inputs, with the same
        /// pairing rule as the circular group: true adds one subscription per control and false
        /// removes one.
        /// </summary>
        private void enableMatrixMarkParamsChangeEvent(bool sw)
        {
            if (sw)
            {
                // The circle radius, the X and Y pitch and the X and Y counts all report to one
                // handler, so a change to any single field reaches the same code path.
                matrixMarkRadius.ValueChanged += new System.EventHandler(matrixMark_ValueChanged);
                matrixMarkPitchX.ValueChanged += new System.EventHandler(matrixMark_ValueChanged);
                matrixMarkPitchY.ValueChanged += new System.EventHandler(matrixMark_ValueChanged);
                matrixMarkPitchNumX.ValueChanged += new System.EventHandler(matrixMark_ValueChanged);
                matrixMarkPitchNumY.ValueChanged += new System.EventHandler(matrixMark_ValueChanged);
            }
            else
            {
                matrixMarkRadius.ValueChanged -= new System.EventHandler(matrixMark_ValueChanged);
                matrixMarkPitchX.ValueChanged -= new System.EventHandler(matrixMark_ValueChanged);
                matrixMarkPitchY.ValueChanged -= new System.EventHandler(matrixMark_ValueChanged);
                matrixMarkPitchNumX.ValueChanged -= new System.EventHandler(matrixMark_ValueChanged);
                matrixMarkPitchNumY.ValueChanged -= new System.EventHandler(matrixMark_ValueChanged);
            }
        }
        /// <summary>
        /// Attaches or detaches crossMark_ValueChanged on the four cross-mark size inputs, with the
        /// same add-one or remove-one behaviour per call as the other groups.
        /// </summary>
        private void enableCrossMarkParamsChangeEvent(bool sw)
        {
            if (sw)
            {
                crossMarkSizeX.ValueChanged += new System.EventHandler(crossMark_ValueChanged);
                crossMarkSizeY.ValueChanged += new System.EventHandler(crossMark_ValueChanged);
                crossMarkWidth.ValueChanged += new System.EventHandler(crossMark_ValueChanged);
                crossMarkHeight.ValueChanged += new System.EventHandler(crossMark_ValueChanged);
            }
            else
            {
                crossMarkSizeX.ValueChanged -= new System.EventHandler(crossMark_ValueChanged);
                crossMarkSizeY.ValueChanged -= new System.EventHandler(crossMark_ValueChanged);
                crossMarkWidth.ValueChanged -= new System.EventHandler(crossMark_ValueChanged);
                crossMarkHeight.ValueChanged -= new System.EventHandler(crossMark_ValueChanged);
            }
        }

        /// <summary>
        /// Attaches or detaches corner_ValueChanged on the start and end coordinate inputs of the
        /// corner mark. X and Y of both points share one handler.
        /// </summary>
        private void enableCornerParamsChangeEvent(bool sw)
        {
            if (sw)
            {
                cornerStartX.ValueChanged += new System.EventHandler(corner_ValueChanged);
                cornerStartY.ValueChanged += new System.EventHandler(corner_ValueChanged);
                cornerEndX.ValueChanged += new System.EventHandler(corner_ValueChanged);
                cornerEndY.ValueChanged += new System.EventHandler(corner_ValueChanged);
            }
            else
            {
                cornerStartX.ValueChanged -= new System.EventHandler(corner_ValueChanged);
                cornerStartY.ValueChanged -= new System.EventHandler(corner_ValueChanged);
                cornerEndX.ValueChanged -= new System.EventHandler(corner_ValueChanged);
                cornerEndY.ValueChanged -= new System.EventHandler(corner_ValueChanged);
            }
        }

        /// <summary>
        /// Attaches or detaches edge_ValueChanged on the start and end coordinate inputs of the
        /// edge mark. The pattern is the same as for the corner group but with a separate handler.
        /// </summary>
        private void enableEdgeParamsChangeEvent(bool sw)
        {
            if (sw)
            {
                edgeStartX.ValueChanged += new System.EventHandler(edge_ValueChanged);
                edgeStartY.ValueChanged += new System.EventHandler(edge_ValueChanged);
                edgeEndX.ValueChanged += new System.EventHandler(edge_ValueChanged);
                edgeEndY.ValueChanged += new System.EventHandler(edge_ValueChanged);
            }
            else
            {
                edgeStartX.ValueChanged -= new System.EventHandler(edge_ValueChanged);
                edgeStartY.ValueChanged -= new System.EventHandler(edge_ValueChanged);
                edgeEndX.ValueChanged -= new System.EventHandler(edge_ValueChanged);
                edgeEndY.ValueChanged -= new System.EventHandler(edge_ValueChanged);
            }
        }

        /// <summary>
        /// Attaches or detaches multiShape_ValueChanged on the multi-shape inputs. These are two
        /// checkboxes, a radius offset, eight inside and outside bound values and a model selector.
        /// CheckedChanged, ValueChanged and SelectedIndexChanged all use the EventHandler
        /// signature, so the handler receives plain EventArgs whichever kind of control raised it.
        /// </summary>
        private void enableMultiCircleParamsChangeEvent(bool sw)
        {
            if (sw)
            {
                // The circle and polygon enable checkboxes report through CheckedChanged, so
                // ticking or unticking either one counts as a parameter change.
                multiCircleEnable.CheckedChanged += new System.EventHandler(multiShape_ValueChanged);
                multiPolygonEnable.CheckedChanged += new System.EventHandler(multiShape_ValueChanged);
                // The inside and outside rectangles are each given as Min and Max in X and Y.
                // Every bound is subscribed on its own, so editing a single bound raises one call.
                multiCircleRadiusOffset.ValueChanged += new System.EventHandler(multiShape_ValueChanged);
                multiShapeInsideMinX.ValueChanged += new System.EventHandler(multiShape_ValueChanged);
                multiShapeInsideMinY.ValueChanged += new System.EventHandler(multiShape_ValueChanged);
                multiShapeInsideMaxX.ValueChanged += new System.EventHandler(multiShape_ValueChanged);
                multiShapeInsideMaxY.ValueChanged += new System.EventHandler(multiShape_ValueChanged);
                multiShapeOutsideMinX.ValueChanged += new System.EventHandler(multiShape_ValueChanged);
                multiShapeOutsideMinY.ValueChanged += new System.EventHandler(multiShape_ValueChanged);
                multiShapeOutsideMaxX.ValueChanged += new System.EventHandler(multiShape_ValueChanged);
                multiShapeOutsideMaxY.ValueChanged += new System.EventHandler(multiShape_ValueChanged);
                // A new selection in the model combo box is routed to the same handler as the
                // numeric fields.
                multiShapeModelSelect.SelectedIndexChanged += new System.EventHandler(multiShape_ValueChanged);
            }
            else
            {
                multiCircleEnable.CheckedChanged -= new System.EventHandler(multiShape_ValueChanged);
                multiPolygonEnable.CheckedChanged -= new System.EventHandler(multiShape_ValueChanged);
                multiCircleRadiusOffset.ValueChanged -= new System.EventHandler(multiShape_ValueChanged);
                multiShapeInsideMinX.ValueChanged -= new System.EventHandler(multiShape_ValueChanged);
                multiShapeInsideMinX.ValueChanged -= new System.EventHandler(multiShape_ValueChanged);
                multiShapeInsideMinY.ValueChanged -= new System.EventHandler(multiShape_ValueChanged);
                multiShapeInsideMaxX.ValueChanged -= new System.EventHandler(multiShape_ValueChanged);
                multiShapeInsideMaxY.ValueChanged -= new System.EventHandler(multiShape_ValueChanged);
                multiShapeOutsideMinX.ValueChanged -= new System.EventHandler(multiShape_ValueChanged);
                multiShapeOutsideMinY.ValueChanged -= new System.EventHandler(multiShape_ValueChanged);
                multiShapeOutsideMaxX.ValueChanged -= new System.EventHandler(multiShape_ValueChanged);
                multiShapeOutsideMaxY.ValueChanged -= new System.EventHandler(multiShape_ValueChanged);
                multiShapeModelSelect.SelectedIndexChanged -= new System.EventHandler(multiShape_ValueChanged);
            }
        }


        /// <summary>
        /// Attaches or detaches markSelect_CheckedChanged on the seven mark-type selectors. While
        /// detached, checking one of them from code neither redraws any display nor enables or
        /// disables the parameter groups.
        /// </summary>
        private void enableMarkSelectChangeEvent(bool sw)
        {
            if (sw)
            {
                // That handler casts sender to RadioButton, so any control added to this list must
                // be a RadioButton.
                circleMarkSelect.CheckedChanged += new System.EventHandler(markSelect_CheckedChanged);
                circularMarkSelect.CheckedChanged += new System.EventHandler(markSelect_CheckedChanged);
                matrixMarkSelect.CheckedChanged += new System.EventHandler(markSelect_CheckedChanged);
                crossMarkSelect.CheckedChanged += new System.EventHandler(markSelect_CheckedChanged);
                cornerSelect.CheckedChanged += new System.EventHandler(markSelect_CheckedChanged);
                edgeSelect.CheckedChanged += new System.EventHandler(markSelect_CheckedChanged);
                multiShapeSelect.CheckedChanged += new System.EventHandler(markSelect_CheckedChanged);
            }
            else
            {
                circleMarkSelect.CheckedChanged -= new System.EventHandler(markSelect_CheckedChanged);
                circularMarkSelect.CheckedChanged -= new System.EventHandler(markSelect_CheckedChanged);
                matrixMarkSelect.CheckedChanged -= new System.EventHandler(markSelect_CheckedChanged);
                crossMarkSelect.CheckedChanged -= new System.EventHandler(markSelect_CheckedChanged);
                cornerSelect.CheckedChanged -= new System.EventHandler(markSelect_CheckedChanged);
                edgeSelect.CheckedChanged -= new System.EventHandler(markSelect_CheckedChanged);
                multiShapeSelect.CheckedChanged -= new System.EventHandler(markSelect_CheckedChanged);
            }
        }
        /// <summary>
        /// Attaches or detaches the camera handlers. The four channel selectors go to
        /// camSelectCh_CheckedChanged, and the exposure, image-adjustment and input-region values
        /// go to camParams_ValueChanged.
        /// </summary>
        private void enableCamParamChangeEvent(bool sw)
        {
            if (sw)
            {
                // Each channel selector raises CheckedChanged both when it becomes checked and
                // when it becomes unchecked.
                camSelectCh1.CheckedChanged += new System.EventHandler(camSelectCh_CheckedChanged);
                camSelectCh2.CheckedChanged += new System.EventHandler(camSelectCh_CheckedChanged);
                camSelectCh3.CheckedChanged += new System.EventHandler(camSelectCh_CheckedChanged);
                camSelectCh4.CheckedChanged += new System.EventHandler(camSelectCh_CheckedChanged);

                // Exposure, brightness and contrast share one handler with the input-region fields
                // below.
                exposure.ValueChanged += new System.EventHandler(camParams_ValueChanged);
                brightness.ValueChanged += new System.EventHandler(camParams_ValueChanged);
                contrast.ValueChanged += new System.EventHandler(camParams_ValueChanged);

                // Origin, width and height of the input region are subscribed one by one, so
                // resizing the region with two edits raises two calls.
                inputOriginX.ValueChanged += new System.EventHandler(camParams_ValueChanged);
                inputOriginY.ValueChanged += new System.EventHandler(camParams_ValueChanged);
                inputWidth.ValueChanged += new System.EventHandler(camParams_ValueChanged);
                inputHeight.ValueChanged += new System.EventHandler(camParams_ValueChanged);
            }
            else
            {
                camSelectCh1.CheckedChanged -= new System.EventHandler(camSelectCh_CheckedChanged);
                camSelectCh2.CheckedChanged -= new System.EventHandler(camSelectCh_CheckedChanged);
                camSelectCh3.CheckedChanged -= new System.EventHandler(camSelectCh_CheckedChanged);
                camSelectCh4.CheckedChanged -= new System.EventHandler(camSelectCh_CheckedChanged);

                exposure.ValueChanged -= new System.EventHandler(camParams_ValueChanged);
                brightness.ValueChanged -= new System.EventHandler(camParams_ValueChanged);
                contrast.ValueChanged -= new System.EventHandler(camParams_ValueChanged);

                inputOriginX.ValueChanged -= new System.EventHandler(camParams_ValueChanged);
                inputOriginY.ValueChanged -= new System.EventHandler(camParams_ValueChanged);
                inputWidth.ValueChanged -= new System.EventHandler(camParams_ValueChanged);
                inputHeight.ValueChanged -= new System.EventHandler(camParams_ValueChanged);
            }
        }

        /// <summary>
        /// Attaches or detaches commonParams_ValueChanged on the training and image-filter inputs.
        /// These include the training algorithm, elasticity, grain limits, erode, dilate, Gauss
        /// sampling, equalize, add constant, median, pixel map and the score sorting switch.
        /// </summary>
        private void enableCommonParamsChangeEvent(bool sw)
        {
            if (sw)
            {
                // The algorithm choice comes from SelectedIndexChanged, which a combo box also
                // raises when its index is set from code while attached.
                trainAlgorithm.SelectedIndexChanged += new System.EventHandler(commonParams_ValueChanged);
                trainElasticity.ValueChanged += new System.EventHandler(commonParams_ValueChanged);
                trainWithImage.CheckedChanged += new System.EventHandler(commonParams_ValueChanged);
                // The auto-select checkbox and the coarse and fine grain limits each raise the
                // handler independently.
                trainGrainLimitAutoSelect.CheckedChanged += new System.EventHandler(commonParams_ValueChanged);
                trainGrainLimitCoarse.ValueChanged += new System.EventHandler(commonParams_ValueChanged);
                trainGrainLimitFine.ValueChanged += new System.EventHandler(commonParams_ValueChanged);
                // Erode, dilate, Gauss sample and add-constant values come from ValueChanged on
                // controls named as bars.
                erodeBar.ValueChanged += new System.EventHandler(commonParams_ValueChanged);
                dilateBar.ValueChanged += new System.EventHandler(commonParams_ValueChanged);
                gaussSampleBar.ValueChanged += new System.EventHandler(commonParams_ValueChanged);
                equalizeEnable.CheckedChanged += new System.EventHandler(commonParams_ValueChanged);
                addConstantBar.ValueChanged += new System.EventHandler(commonParams_ValueChanged);
                medianFilterEnable.CheckedChanged += new System.EventHandler(commonParams_ValueChanged);
                pixelMapEnable.CheckedChanged += new System.EventHandler(commonParams_ValueChanged);
                // The up and down filter buttons are routed through Click to the same handler as
                // the value controls, so each press is handled like a parameter change.
                filterUpButton.Click += new System.EventHandler(commonParams_ValueChanged);
                filterDownButton.Click += new System.EventHandler(commonParams_ValueChanged);
                sortWithScore.CheckedChanged += new System.EventHandler(commonParams_ValueChanged);
                // The four pixel-map values (low, high, slope, shift) are subscribed separately
                // from the pixelMapEnable checkbox above.
                pixelMapLow.ValueChanged += new System.EventHandler(commonParams_ValueChanged);
                pixelMapHigh.ValueChanged += new System.EventHandler(commonParams_ValueChanged);
                pixelMapSlope.ValueChanged += new System.EventHandler(commonParams_ValueChanged);
                pixelMapShift.ValueChanged += new System.EventHandler(commonParams_ValueChanged);
            }
            else
            {
                // The detach list mirrors the attach list entry for entry, so one false call
                // undoes one true call for this group.
                trainAlgorithm.SelectedIndexChanged -= new System.EventHandler(commonParams_ValueChanged);
                trainElasticity.ValueChanged -= new System.EventHandler(commonParams_ValueChanged);
                trainWithImage.CheckedChanged -= new System.EventHandler(commonParams_ValueChanged);
                trainGrainLimitAutoSelect.CheckedChanged -= new System.EventHandler(commonParams_ValueChanged);
                trainGrainLimitCoarse.ValueChanged -= new System.EventHandler(commonParams_ValueChanged);
                trainGrainLimitFine.ValueChanged -= new System.EventHandler(commonParams_ValueChanged);
                erodeBar.ValueChanged -= new System.EventHandler(commonParams_ValueChanged);
                dilateBar.ValueChanged -= new System.EventHandler(commonParams_ValueChanged);
                gaussSampleBar.ValueChanged -= new System.EventHandler(commonParams_ValueChanged);
                equalizeEnable.CheckedChanged -= new System.EventHandler(commonParams_ValueChanged);
                addConstantBar.ValueChanged -= new System.EventHandler(commonParams_ValueChanged);
                medianFilterEnable.CheckedChanged -= new System.EventHandler(commonParams_ValueChanged);
                pixelMapEnable.CheckedChanged -= new System.EventHandler(commonParams_ValueChanged);
                filterUpButton.Click -= new System.EventHandler(commonParams_ValueChanged);
                filterDownButton.Click -= new System.EventHandler(commonParams_ValueChanged);
                sortWithScore.CheckedChanged -= new System.EventHandler(commonParams_ValueChanged);
                pixelMapLow.ValueChanged -= new System.EventHandler(commonParams_ValueChanged);
                pixelMapHigh.ValueChanged -= new System.EventHandler(commonParams_ValueChanged);
                pixelMapSlope.ValueChanged -= new System.EventHandler(commonParams_ValueChanged);
                pixelMapShift.ValueChanged -= new System.EventHandler(commonParams_ValueChanged);
            }
        }
        /// <summary>
        /// Attaches or detaches alignParams_ValueChanged on the search and alignment inputs. These
        /// cover score and algorithm choice, thresholds, angle and scale ranges, the search center,
        /// margin and timeout, and the blob, fit, caliper and contour-extraction settings.
        /// </summary>
        private void enableAlignParamChangeEvent(bool sw)
        {
            if (sw)
            {
                // Each range is given as nominal, low and high, and every one of the three is its
                // own subscription.
                scoreUsingClutter.CheckedChanged += new System.EventHandler(alignParams_ValueChanged);
                runAlgorithm.SelectedIndexChanged += new System.EventHandler(alignParams_ValueChanged);
                acceptThreshold.ValueChanged += new System.EventHandler(alignParams_ValueChanged);
                coarseAcceptThreshold.ValueChanged += new System.EventHandler(alignParams_ValueChanged);
                contrastThreshold.ValueChanged += new System.EventHandler(alignParams_ValueChanged);
                outsideRegionThreshold.ValueChanged += new System.EventHandler(alignParams_ValueChanged);
                angleNominal.ValueChanged += new System.EventHandler(alignParams_ValueChanged);
                angleLow.ValueChanged += new System.EventHandler(alignParams_ValueChanged);
                angleHigh.ValueChanged += new System.EventHandler(alignParams_ValueChanged);
                scaleNominal.ValueChanged += new System.EventHandler(alignParams_ValueChanged);
                scaleLow.ValueChanged += new System.EventHandler(alignParams_ValueChanged);
                scaleHigh.ValueChanged += new System.EventHandler(alignParams_ValueChanged);

                // The separate X and Y scale ranges are subscribed in addition to the uniform
                // scale range above.
                scaleXNominal.ValueChanged += new System.EventHandler(alignParams_ValueChanged);
                scaleXLow.ValueChanged += new System.EventHandler(alignParams_ValueChanged);
                scaleXHigh.ValueChanged += new System.EventHandler(alignParams_ValueChanged);
                scaleYNominal.ValueChanged += new System.EventHandler(alignParams_ValueChanged);
                scaleYLow.ValueChanged += new System.EventHandler(alignParams_ValueChanged);
                scaleYHigh.ValueChanged += new System.EventHandler(alignParams_ValueChanged);

                // Search center, margin and timeout share the same handler as the score and range
                // inputs.
                alignCenterX.ValueChanged += new System.EventHandler(alignParams_ValueChanged);
                alignCenterY.ValueChanged += new System.EventHandler(alignParams_ValueChanged);
                alignMarginX.ValueChanged += new System.EventHandler(alignParams_ValueChanged);
                alignMarginY.ValueChanged += new System.EventHandler(alignParams_ValueChanged);
                alignTimeout.ValueChanged += new System.EventHandler(alignParams_ValueChanged);

                // The blob switches, area and perimeter limits, threshold, morphology count and
                // polarity selector all feed the same handler as the alignment ranges.
                blobEnable.CheckedChanged += new System.EventHandler(alignParams_ValueChanged);
                blobDisplayEnable.CheckedChanged += new System.EventHandler(alignParams_ValueChanged);
                caliperEnable.CheckedChanged += new System.EventHandler(alignParams_ValueChanged);
                blobAreaMin.ValueChanged += new System.EventHandler(alignParams_ValueChanged);
                blobAreaMax.ValueChanged += new System.EventHandler(alignParams_ValueChanged);
                blobPerimeterMin.ValueChanged += new System.EventHandler(alignParams_ValueChanged);
                blobPerimeterMax.ValueChanged += new System.EventHandler(alignParams_ValueChanged);
                blobThreshold.ValueChanged += new System.EventHandler(alignParams_ValueChanged);
                blobMorphologys.ValueChanged += new System.EventHandler(alignParams_ValueChanged);
                blobPalarity.SelectedIndexChanged += new System.EventHandler(alignParams_ValueChanged);
                // The fit error limit and the minimum fit rate also go to the alignment handler.
                fitErrorLimit.ValueChanged += new System.EventHandler(alignParams_ValueChanged);
                fitMinimumRate.ValueChanged += new System.EventHandler(alignParams_ValueChanged);
                caliperEnable.CheckedChanged += new System.EventHandler(alignParams_ValueChanged);
                // The caliper direction and method selectors raise SelectedIndexChanged, while
                // length, count, threshold and filter size raise ValueChanged.
                caliperSearchDirection.SelectedIndexChanged += new System.EventHandler(alignParams_ValueChanged);
                caliperLength.ValueChanged += new System.EventHandler(alignParams_ValueChanged);
                caliperNum.ValueChanged += new System.EventHandler(alignParams_ValueChanged);
                caliperThreshold.ValueChanged += new System.EventHandler(alignParams_ValueChanged);
                caliperFilterSize.ValueChanged += new System.EventHandler(alignParams_ValueChanged);
                caliperMetod.SelectedIndexChanged += new System.EventHandler(alignParams_ValueChanged);
                // The contour-extraction contrast, connect tolerance, perimeter bounds and
                // approximation tolerance complete the list.
                extractContrastThreshold.ValueChanged += new System.EventHandler(alignParams_ValueChanged);
                extractConnectTolerance.ValueChanged += new System.EventHandler(alignParams_ValueChanged);
                extractPerimeterMin.ValueChanged += new System.EventHandler(alignParams_ValueChanged);
                extractPerimeterMax.ValueChanged += new System.EventHandler(alignParams_ValueChanged);
                extractApproximateTolerance.ValueChanged += new System.EventHandler(alignParams_ValueChanged);
            }
            else
            {
                // The detach branch lists the same controls in the same order as the attach
                // branch.
                scoreUsingClutter.CheckedChanged -= new System.EventHandler(alignParams_ValueChanged);
                runAlgorithm.SelectedIndexChanged -= new System.EventHandler(alignParams_ValueChanged);
                acceptThreshold.ValueChanged -= new System.EventHandler(alignParams_ValueChanged);
                coarseAcceptThreshold.ValueChanged -= new System.EventHandler(alignParams_ValueChanged);
                contrastThreshold.ValueChanged -= new System.EventHandler(alignParams_ValueChanged);
                outsideRegionThreshold.ValueChanged -= new System.EventHandler(alignParams_ValueChanged);
                angleNominal.ValueChanged -= new System.EventHandler(alignParams_ValueChanged);
                angleLow.ValueChanged -= new System.EventHandler(alignParams_ValueChanged);
                angleHigh.ValueChanged -= new System.EventHandler(alignParams_ValueChanged);
                scaleNominal.ValueChanged -= new System.EventHandler(alignParams_ValueChanged);
                scaleLow.ValueChanged -= new System.EventHandler(alignParams_ValueChanged);
                scaleHigh.ValueChanged -= new System.EventHandler(alignParams_ValueChanged);

                scaleXNominal.ValueChanged -= new System.EventHandler(alignParams_ValueChanged);
                scaleXLow.ValueChanged -= new System.EventHandler(alignParams_ValueChanged);
                scaleXHigh.ValueChanged -= new System.EventHandler(alignParams_ValueChanged);
                scaleYNominal.ValueChanged -= new System.EventHandler(alignParams_ValueChanged);
                scaleYLow.ValueChanged -= new System.EventHandler(alignParams_ValueChanged);
                scaleYHigh.ValueChanged -= new System.EventHandler(alignParams_ValueChanged);

                alignCenterX.ValueChanged -= new System.EventHandler(alignParams_ValueChanged);
                alignCenterY.ValueChanged -= new System.EventHandler(alignParams_ValueChanged);
                alignMarginX.ValueChanged -= new System.EventHandler(alignParams_ValueChanged);
                alignMarginY.ValueChanged -= new System.EventHandler(alignParams_ValueChanged);
                alignTimeout.ValueChanged -= new System.EventHandler(alignParams_ValueChanged);

                blobEnable.CheckedChanged -= new System.EventHandler(alignParams_ValueChanged);
                blobDisplayEnable.CheckedChanged -= new System.EventHandler(alignParams_ValueChanged);
                caliperEnable.CheckedChanged -= new System.EventHandler(alignParams_ValueChanged);
                blobAreaMin.ValueChanged -= new System.EventHandler(alignParams_ValueChanged);
                blobAreaMax.ValueChanged -= new System.EventHandler(alignParams_ValueChanged);
                blobPerimeterMin.ValueChanged -= new System.EventHandler(alignParams_ValueChanged);
                blobPerimeterMax.ValueChanged -= new System.EventHandler(alignParams_ValueChanged);
                blobThreshold.ValueChanged -= new System.EventHandler(alignParams_ValueChanged);
                blobMorphologys.ValueChanged -= new System.EventHandler(alignParams_ValueChanged);
                blobPalarity.SelectedIndexChanged -= new System.EventHandler(alignParams_ValueChanged);
                fitErrorLimit.ValueChanged -= new System.EventHandler(alignParams_ValueChanged);
                fitMinimumRate.ValueChanged -= new System.EventHandler(alignParams_ValueChanged);
                caliperEnable.CheckedChanged -= new System.EventHandler(alignParams_ValueChanged);
                caliperSearchDirection.SelectedIndexChanged -= new System.EventHandler(alignParams_ValueChanged);
                caliperLength.ValueChanged -= new System.EventHandler(alignParams_ValueChanged);
                caliperNum.ValueChanged -= new System.EventHandler(alignParams_ValueChanged);
                caliperThreshold.ValueChanged -= new System.EventHandler(alignParams_ValueChanged);
                caliperFilterSize.ValueChanged -= new System.EventHandler(alignParams_ValueChanged);
                caliperMetod.SelectedIndexChanged -= new System.EventHandler(alignParams_ValueChanged);
                extractContrastThreshold.ValueChanged -= new System.EventHandler(alignParams_ValueChanged);
                extractConnectTolerance.ValueChanged -= new System.EventHandler(alignParams_ValueChanged);
                extractPerimeterMin.ValueChanged -= new System.EventHandler(alignParams_ValueChanged);
                extractPerimeterMax.ValueChanged -= new System.EventHandler(alignParams_ValueChanged);
                extractApproximateTolerance.ValueChanged -= new System.EventHandler(alignParams_ValueChanged);
            }
        }

        /// <summary>
        /// Handles a switch of mark type. It refreshes the mark model, redraws the chosen mark on
        /// all channels and enables the matching parameter group while disabling the others.
        /// </summary>
        private void markSelect_CheckedChanged(object sender, System.EventArgs e)
        {
            // The cast throws InvalidCastException if the event comes from anything other than a
            // RadioButton.
            System.Windows.Forms.RadioButton sw = (System.Windows.Forms.RadioButton)sender;

            // Switching between radio buttons raises CheckedChanged on the button being cleared as
            // well as on the one being set. Returning on the cleared one means the redraw below
            // runs once per switch instead of twice.
            if (!sw.Checked)
                return;

            // The mark model is refreshed before any drawing or group toggling in this method.
            updateMarkModel();

            // The loop counter is shared by all seven blocks below.
            int i;
            // Each of the seven blocks is checked independently. A checked type is drawn on
            // channels 0 to channelCount-1 and its group box is enabled, while an unchecked type
            // only has its group disabled. With channelCount 0 nothing is drawn but the groups are
            // still toggled.
            if (circleMarkSelect.Checked)
            {
                for (i = 0; i < channelCount; i++)
                {
                    // Every channel is redrawn, not only the one shown, so each display reflects
                    // the new mark type.
                    drawCircle(i);
                }
                freeMarkGroup.Enabled = true;
            }
            else
            {
                freeMarkGroup.Enabled = false;
            }

            // Ring-of-circles marks are drawn with drawRingCircles and edited in
            // circularMarkGroup.
            if (circularMarkSelect.Checked)
            {
                for (i = 0; i < channelCount; i++)
                {
                    drawRingCircles(i);
                }
                circularMarkGroup.Enabled = true;
            }
            else
            {
                circularMarkGroup.Enabled = false;
            }

            // Matrix marks are drawn with drawMatrixCircles and edited in matrixGroup.
            if (matrixMarkSelect.Checked)
            {
                for (i = 0; i < channelCount; i++)
                {
                    drawMatrixCircles(i);
                }
                matrixGroup.Enabled = true;
            }
            else
            {
                matrixGroup.Enabled = false;
            }

            // Cross marks are drawn with drawCrossMark and edited in crossMarkGroup.
            if (crossMarkSelect.Checked)
            {
                for (i = 0; i < channelCount; i++)
                {
                    drawCrossMark(i);
                }
                crossMarkGroup.Enabled = true;
            }
            else
            {
                crossMarkGroup.Enabled = false;
            }

            // Corner marks are drawn with drawCorner and edited in cornerGroup.
            if (cornerSelect.Checked)
            {
                for (i = 0; i < channelCount; i++)
                {
                    drawCorner(i);
                }
                cornerGroup.Enabled = true;
            }
            else
            {
                cornerGroup.Enabled = false;
            }

            // Edge marks are drawn with drawEdge and edited in edgeGroup.
            if (edgeSelect.Checked)
            {
                for (i = 0; i < channelCount; i++)
                {
                    drawEdge(i);
                }
                edgeGroup.Enabled = true;
            }
            else
            {
                edgeGroup.Enabled = false;
            }

            // Multi-shape is the only type that gates a second group: trainGroup becomes editable
            // only while multi-shape is checked and is disabled for every other type.
            if (multiShapeSelect.Checked)
            {
                for (i = 0; i < channelCount; i++)
                {
                    drawMultiShapes(i);
                }
                multiCircleGroup.Enabled = true;
                trainGroup.Enabled = true;
            }
            else
            {
                multiCircleGroup.Enabled = false;
                trainGroup.Enabled = false;
            }
        }

        /// <summary>
        /// Moves the mark center of the clicked channel to the click position and redraws that
        /// channel's selected mark.
        /// </summary>
        private void display_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            int chnIndex;
            // The channel is found by comparing sender with display[0], display[1] and display[2].
            // Any other sender, display[3] included, resolves to channel 3.
            if (sender.Equals(display[0]))
            {
                chnIndex = 0;
            }
            else if (sender.Equals(display[1]))
            {
                chnIndex = 1;
            }
            else if (sender.Equals(display[2]))
            {
                chnIndex = 2;
            }
            else
            {
                chnIndex = 3;
            }

            // Only a left click in Pointer mode moves the mark, so clicks in other mouse modes and
            // with other buttons leave the center as it is.
            if (display[chnIndex].MouseMode != CogDisplayMouseModeConstants.Pointer ||
                e.Button != System.Windows.Forms.MouseButtons.Left)
                return;

            // The resolution factor turns display coordinates into the units in which
            // dispMarkCenter is stored.
            double res = measure.Config.Common.Resolution;
            // The cast requires the display's transform between its "." and "*" spaces to be
            // linear, and throws InvalidCastException otherwise.
            CogTransform2DLinear transform = (CogTransform2DLinear)display[chnIndex].GetTransform(".", "*");
            double dsp_X, dsp_Y;
            // The window position e.X, e.Y is mapped through that transform to dsp_X, dsp_Y.
            transform.MapPoint(e.X, e.Y, out dsp_X, out dsp_Y);
            // Both axes are scaled by the same factor. For example, with res 0.01 and a mapped
            // point of (320, 240), the stored center becomes (3.2, 2.4).
            dispMarkCenter[chnIndex].SetXY(dsp_X * res, dsp_Y * res);
            // Only the first checked type in this order is redrawn, and only on this channel. If
            // no type is checked, the new center is stored but nothing is drawn.
            if (circleMarkSelect.Checked)
            {
                drawCircle(chnIndex);
            }
            else if (circularMarkSelect.Checked)
            {
                drawRingCircles(chnIndex);
            }
            else if (matrixMarkSelect.Checked)
            {
                drawMatrixCircles(chnIndex);
            }
            else if (crossMarkSelect.Checked)
            {
                drawCrossMark(chnIndex);
            }
            else if (cornerSelect.Checked)
            {
                drawCorner(chnIndex);
            }
            else if (edgeSelect.Checked)
            {
                drawEdge(chnIndex);
            }
            else if (multiShapeSelect.Checked)
            {
                drawMultiShapes(chnIndex);
            }

        }

        /// <summary>
        /// Resolves the channel for a mouse-up on a display and applies the same pointer-mode and
        /// left-button test as display_MouseDown.
        /// </summary>
        private void display_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            int chnIndex;

            // Only display[0] and display[1] are matched explicitly, so any other sender resolves
            // to channel 2.
            if (sender.Equals(display[0]))
            {
                chnIndex = 0;
            }
            else if (sender.Equals(display[1]))
            {
                chnIndex = 1;
            }
            else
            {
                chnIndex = 2;
            }

            // This is the same gate that display_MouseDown uses before it moves the mark center.
            if (display[chnIndex].MouseMode == CogDisplayMouseModeConstants.Pointer &&
                e.Button == System.Windows.Forms.MouseButtons.Left)
            {
            }
        }
    }
}
