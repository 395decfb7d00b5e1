/*
 * Attaches or detaches the change handlers for groups of editor controls, one method per group;
 * true subscribes and false unsubscribes. Code that sets control values itself turns the relevant
 * group off first and back on afterwards, as copyAlignParamsToDisplay does with its align group,
 * so its own changes do not run the handlers. Calls for a group must alternate: two true calls in
 * a row attach the handler twice, and it then runs twice for each change. A false call on a group
 * that is not attached does nothing. The per-channel groups touch only indexes 0 and 1 of their
 * control arrays, so each array needs at least two entries.
 */
using System;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using Oblelor.McLibs;

using Oblelor.AppData;

using CS = OBLELOR.CommonControls;

namespace Oblelor.VisionControls
{
    public partial class PreAlignMarkEdit : UserControl
    {
        /// <summary>
        /// Both channels' radius controls share circle_ValueChanged, so sender is the only argument
        /// that tells the handler which channel changed.
        /// </summary>
        private void enableCircleParamsChangeEvent(bool sw)
        {
            if(sw == true)
            {
                circleRadius[0].ValueChanged += new System.EventHandler(this.circle_ValueChanged);
                circleRadius[1].ValueChanged += new System.EventHandler(this.circle_ValueChanged);
            }
            else
            {
                // Removal works with a newly created delegate because delegates for the same
                // method on the same instance compare equal, so this removes one of the earlier
                // subscriptions.
                circleRadius[0].ValueChanged -= new System.EventHandler(this.circle_ValueChanged);
                circleRadius[1].ValueChanged -= new System.EventHandler(this.circle_ValueChanged);
            }
        }

        /// <summary>
        /// Covers the start and end coordinates of the corner region for both channels: eight
        /// controls, all sharing corner_ValueChanged.
        /// </summary>
        private void enableCornerParamsChangeEvent(bool sw)
        {
            if(sw == true)
            {
                for(int ch=0; ch<2; ch++)
                {
                    cornerStartX[ch].ValueChanged += new System.EventHandler(this.corner_ValueChanged);
                    cornerStartY[ch].ValueChanged += new System.EventHandler(this.corner_ValueChanged);
                    cornerEndX[ch].ValueChanged   += new System.EventHandler(this.corner_ValueChanged);
                    cornerEndY[ch].ValueChanged   += new System.EventHandler(this.corner_ValueChanged);
                }
            }
            else
            {
                // This loop must list the same controls as the subscribe branch. A control missing
                // here would stay attached while the group is meant to be off.
                for(int ch=0; ch<2; ch++)
                {
                    cornerStartX[ch].ValueChanged -= new System.EventHandler(this.corner_ValueChanged);
                    cornerStartY[ch].ValueChanged -= new System.EventHandler(this.corner_ValueChanged);
                    cornerEndX[ch].ValueChanged   -= new System.EventHandler(this.corner_ValueChanged);
                    cornerEndY[ch].ValueChanged   -= new System.EventHandler(this.corner_ValueChanged);
                }
            }
        }

        /// <summary>
        /// Covers the start and end coordinates of the edge region for both channels, with the same
        /// shape as the corner group and its own handler, edge_ValueChanged.
        /// </summary>
        private void enableEdgeParamsChangeEvent(bool sw)
        {
            if(sw == true)
            {
                for(int ch=0; ch<2; ch++)
                {
                    edgeStartX[ch].ValueChanged += new System.EventHandler(this.edge_ValueChanged);
                    edgeStartY[ch].ValueChanged += new System.EventHandler(this.edge_ValueChanged);
                    edgeEndX[ch].ValueChanged   += new System.EventHandler(this.edge_ValueChanged);
                    edgeEndY[ch].ValueChanged   += new System.EventHandler(this.edge_ValueChanged);
                }
            }
            else
            {
                // Mirrors the subscribe list control for control, so that turning the edge group
                // off really silences all eight controls.
                for(int ch=0; ch<2; ch++)
                {
                    edgeStartX[ch].ValueChanged -= new System.EventHandler(this.edge_ValueChanged);
                    edgeStartY[ch].ValueChanged -= new System.EventHandler(this.edge_ValueChanged);
                    edgeEndX[ch].ValueChanged   -= new System.EventHandler(this.edge_ValueChanged);
                    edgeEndY[ch].ValueChanged   -= new System.EventHandler(this.edge_ValueChanged);
                }
            }
        }

        /// <summary>
        /// Covers the inside and outside min/max X/Y bounds for both channels: sixteen
        /// subscriptions to multiShape_ValueChanged. Any bound control added to the form must be
        /// added to both branches.
        /// </summary>
        private void enableMultiCircleParamsChangeEvent(bool sw)
        {
            if(sw == true)
            {
                for(int ch=0; ch<2; ch++)
                {
                    multiShapeInsideMinX[ch].ValueChanged  += new System.EventHandler(this.multiShape_ValueChanged);
                    multiShapeInsideMinY[ch].ValueChanged  += new System.EventHandler(this.multiShape_ValueChanged);
                    multiShapeInsideMaxX[ch].ValueChanged  += new System.EventHandler(this.multiShape_ValueChanged);
                    multiShapeInsideMaxY[ch].ValueChanged  += new System.EventHandler(this.multiShape_ValueChanged);
                    multiShapeOutsideMinX[ch].ValueChanged += new System.EventHandler(this.multiShape_ValueChanged);
                    multiShapeOutsideMinY[ch].ValueChanged += new System.EventHandler(this.multiShape_ValueChanged);
                    multiShapeOutsideMaxX[ch].ValueChanged += new System.EventHandler(this.multiShape_ValueChanged);
                    multiShapeOutsideMaxY[ch].ValueChanged += new System.EventHandler(this.multiShape_ValueChanged);
                }
            }
            else
            {
                // The same sixteen controls are detached, in the same order as the attach branch.
                for(int ch=0; ch<2; ch++)
                {
                    multiShapeInsideMinX[ch].ValueChanged  -= new System.EventHandler(this.multiShape_ValueChanged);
                    multiShapeInsideMinY[ch].ValueChanged  -= new System.EventHandler(this.multiShape_ValueChanged);
                    multiShapeInsideMaxX[ch].ValueChanged  -= new System.EventHandler(this.multiShape_ValueChanged);
                    multiShapeInsideMaxY[ch].ValueChanged  -= new System.EventHandler(this.multiShape_ValueChanged);
                    multiShapeOutsideMinX[ch].ValueChanged -= new System.EventHandler(this.multiShape_ValueChanged);
                    multiShapeOutsideMinY[ch].ValueChanged -= new System.EventHandler(this.multiShape_ValueChanged);
                    multiShapeOutsideMaxX[ch].ValueChanged -= new System.EventHandler(this.multiShape_ValueChanged);
                    multiShapeOutsideMaxY[ch].ValueChanged -= new System.EventHandler(this.multiShape_ValueChanged);
                }
            }
        }

        /// <summary>
        /// Covers the circle, corner, edge and multi-shape selectors for both channels, all routed
        /// to markSelect_CheckedChanged. Setting one of these Checked properties from code while
        /// the group is on will run that handler.
        /// </summary>
        private void enableMarkSelectChangeEvent(bool sw)
        {
            if(sw == true)
            {
                for(int ch=0; ch<2; ch++)
                {
                    circleSelect[ch].CheckedChanged     += new System.EventHandler(this.markSelect_CheckedChanged);
                    cornerSelect[ch].CheckedChanged     += new System.EventHandler(this.markSelect_CheckedChanged);
                    edgeSelect[ch].CheckedChanged       += new System.EventHandler(this.markSelect_CheckedChanged);
                    multiShapeSelect[ch].CheckedChanged += new System.EventHandler(this.markSelect_CheckedChanged);
                }
            }
            else
            {
                // Detaching must cover all four selectors of both channels, or a programmatic
                // selection change would still reach the handler.
                for(int ch=0; ch<2; ch++)
                {
                    circleSelect[ch].CheckedChanged     -= new System.EventHandler(this.markSelect_CheckedChanged);
                    cornerSelect[ch].CheckedChanged     -= new System.EventHandler(this.markSelect_CheckedChanged);
                    edgeSelect[ch].CheckedChanged       -= new System.EventHandler(this.markSelect_CheckedChanged);
                    multiShapeSelect[ch].CheckedChanged -= new System.EventHandler(this.markSelect_CheckedChanged);
                }
            }
        }

        /// <summary>
        /// Covers exposure, brightness and contrast for both channels. All six controls share
        /// camParams_ValueChanged.
        /// </summary>
        private void enableCamParamChangeEvent(bool sw)
        {
            if(sw == true)
            {
                for(int ch=0; ch<2; ch++)
                {
                    exposure[ch].ValueChanged += new System.EventHandler(this.camParams_ValueChanged);
                    brightness[ch].ValueChanged += new System.EventHandler(this.camParams_ValueChanged);
                    contrast[ch].ValueChanged += new System.EventHandler(this.camParams_ValueChanged);
                }
            }
            else
            {
                // The same six camera controls are detached.
                for(int ch=0; ch<2; ch++)
                {
                    exposure[ch].ValueChanged -= new System.EventHandler(this.camParams_ValueChanged);
                    brightness[ch].ValueChanged -= new System.EventHandler(this.camParams_ValueChanged);
                    contrast[ch].ValueChanged -= new System.EventHandler(this.camParams_ValueChanged);
                }
            }
        }

        /// <summary>
        /// One handler serves twenty controls of mixed kinds, so each is hooked through the event
        /// its type raises: SelectedIndexChanged, ValueChanged, CheckedChanged or Click. While the
        /// group is off, clicks on the filter up and down buttons also go unhandled. The four
        /// pixel-map controls in this list feed the inputs that drawPixelMap reads.
        /// </summary>
        private void enableCommonParamsChangeEvent(bool sw)
        {
            if(sw == true)
            {
                this.trainAlgorithm.SelectedIndexChanged       += new System.EventHandler(this.commonParams_ValueChanged);
                this.trainElasticity.ValueChanged              += new System.EventHandler(this.commonParams_ValueChanged);
                this.trainWithImage.CheckedChanged             += new System.EventHandler(this.commonParams_ValueChanged);
                this.trainGrainLimitAutoSelect.CheckedChanged  += new System.EventHandler(this.commonParams_ValueChanged);
                this.trainGrainLimitCoarse.ValueChanged        += new System.EventHandler(this.commonParams_ValueChanged);
                this.trainGrainLimitFine.ValueChanged          += new System.EventHandler(this.commonParams_ValueChanged);
                this.erodeBar.ValueChanged                     += new System.EventHandler(this.commonParams_ValueChanged);
                this.dilateBar.ValueChanged                    += new System.EventHandler(this.commonParams_ValueChanged);
                this.gaussSampleBar.ValueChanged               += new System.EventHandler(this.commonParams_ValueChanged);
                this.equalizeEnable.CheckedChanged             += new System.EventHandler(this.commonParams_ValueChanged);
                this.addConstantBar.ValueChanged               += new System.EventHandler(this.commonParams_ValueChanged);
                this.medianFilterEnable.CheckedChanged         += new System.EventHandler(this.commonParams_ValueChanged);
                this.pixelMapEnable.CheckedChanged             += new System.EventHandler(this.commonParams_ValueChanged);
                this.filterUpButton.Click                      += new System.EventHandler(this.commonParams_ValueChanged);
                this.filterDownButton.Click                    += new System.EventHandler(this.commonParams_ValueChanged);
                this.sortWithScore.CheckedChanged              += new System.EventHandler(this.commonParams_ValueChanged);
                this.pixelMapLow.ValueChanged                  += new System.EventHandler(this.commonParams_ValueChanged);
                this.pixelMapHigh.ValueChanged                 += new System.EventHandler(this.commonParams_ValueChanged);
                this.pixelMapSlope.ValueChanged                += new System.EventHandler(this.commonParams_ValueChanged);
                this.pixelMapShift.ValueChanged                += new System.EventHandler(this.commonParams_ValueChanged);
            }
            else
            {
                // This list has to match the attach list entry for entry, including the two Click
                // subscriptions, or turning the group off would leave some controls attached.
                this.trainAlgorithm.SelectedIndexChanged       -= new System.EventHandler(this.commonParams_ValueChanged);
                this.trainElasticity.ValueChanged              -= new System.EventHandler(this.commonParams_ValueChanged);
                this.trainWithImage.CheckedChanged             -= new System.EventHandler(this.commonParams_ValueChanged);
                this.trainGrainLimitAutoSelect.CheckedChanged  -= new System.EventHandler(this.commonParams_ValueChanged);
                this.trainGrainLimitCoarse.ValueChanged        -= new System.EventHandler(this.commonParams_ValueChanged);
                this.trainGrainLimitFine.ValueChanged          -= new System.EventHandler(this.commonParams_ValueChanged);
                this.erodeBar.ValueChanged                     -= new System.EventHandler(this.commonParams_ValueChanged);
                this.dilateBar.ValueChanged                    -= new System.EventHandler(this.commonParams_ValueChanged);
                this.gaussSampleBar.ValueChanged               -= new System.EventHandler(this.commonParams_ValueChanged);
                this.equalizeEnable.CheckedChanged             -= new System.EventHandler(this.commonParams_ValueChanged);
                this.addConstantBar.ValueChanged               -= new System.EventHandler(this.commonParams_ValueChanged);
                this.medianFilterEnable.CheckedChanged         -= new System.EventHandler(this.commonParams_ValueChanged);
                this.pixelMapEnable.CheckedChanged             -= new System.EventHandler(this.commonParams_ValueChanged);
                this.filterUpButton.Click                      -= new System.EventHandler(this.commonParams_ValueChanged);
                this.filterDownButton.Click                    -= new System.EventHandler(this.commonParams_ValueChanged);
                this.sortWithScore.CheckedChanged              -= new System.EventHandler(this.commonParams_ValueChanged);
                this.pixelMapLow.ValueChanged                  -= new System.EventHandler(this.commonParams_ValueChanged);
                this.pixelMapHigh.ValueChanged                 -= new System.EventHandler(this.commonParams_ValueChanged);
                this.pixelMapSlope.ValueChanged                -= new System.EventHandler(this.commonParams_ValueChanged);
                this.pixelMapShift.ValueChanged                -= new System.EventHandler(this.commonParams_ValueChanged);
            }
        }
    }
}
