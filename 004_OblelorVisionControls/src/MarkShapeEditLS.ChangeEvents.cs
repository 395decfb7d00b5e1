/*
 * Draws the pixel-map transfer curve and pushes it to every capture channel, attaches and detaches
 * the handlers of the parameter controls, and reacts to mark-type selection and to clicks on the
 * per-channel displays. Each enable method takes a switch: true subscribes its controls to one
 * shared handler and false unsubscribes the same set. Calls must stay paired, because each extra
 * subscription makes the handler run once more per change. markSelect_CheckedChanged enables the
 * editing group of the chosen mark and redraws that mark on every channel. display_MouseDown turns
 * a left click into a mark centre in image coordinates scaled by the resolution, stores it in
 * dispMarkCenter for that channel and redraws only that channel.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using System.Windows.Forms;

using System.Drawing.Drawing2D;

using Cognex.VisionPro;
using Cognex.VisionPro.Blob;
using Cognex.VisionPro.Blob.Implementation;
using Cognex.VisionPro.Caliper;
using Cognex.VisionPro.CalibFix;
using Cognex.VisionPro.Display;
using Cognex.VisionPro.ImageFile;
using Cognex.VisionPro.ImageProcessing;
using Cognex.VisionPro.PMAlign;


using Oblelor.CommonControls;
using Oblelor.McLibs;


namespace Oblelor.VisionControls
{
    public partial class MarkShapeEditLS : UserControl
    {

        /// <summary>
        /// Builds a linear gray-level map from the slope (in degrees), low, high and shift
        /// controls, plots it on pixelMapDisplay, and sends the same point list to every capture
        /// channel. The line always passes through (128,128); low and high cap the output, and ax
        /// and bx are the inputs where the line reaches them.
        /// </summary>
        private void drawPixelMap()
        {
            // The slope control holds an angle in degrees, converted to radians for Math.Tan; 45
            // degrees gives a gain of 1, and larger angles give a steeper ramp.
            float slope = (float)Math.Tan(pixelMapSlope.Value / 180.0 * Math.PI);
            float shift = pixelMapShift.Value;
            // e is the output at input 0 for a line through (128,128): output = slope * input + e.
            // With slope 1, e is 0; with 30 degrees (about 0.577), e is about 54.1.
            float e = 128.0f - slope * 128.0f;
            float low = pixelMapLow.Value;
            // ax solves slope * ax + e = low, so it is the input where the ramp leaves the low
            // plateau. With 45 degrees and low 20, ax is 20.
            float ax = (low - e) / slope;
            float high = pixelMapHigh.Value;
            // bx solves slope * bx + e = high, so it is the input where the ramp meets the high
            // plateau. With 45 degrees and high 200, bx is 200.
            float bx = (high - e) / slope;
            // If the ramp is still above low at input 0, there is no low plateau. ax is pinned to
            // 0 and low becomes the ramp's output there. Example: 30 degrees with low 20 gives ax
            // of about -59, so ax becomes 0 and low becomes about 54.1.
            if (ax < 0.0) {
                ax = 0.0f;
                low = e;
            }
            // If the ramp has not reached high by input 255, there is no high plateau. bx is
            // pinned to 255 and high becomes the ramp's output at 255, so the curve stays inside
            // the 0-255 input range.
            if (255 < bx) {
                bx = 255;
                high = slope * bx + e;
            }

            // The graphics object comes from CreateGraphics, so the plot is drawn directly on the
            // control rather than from its Paint handler.
            Graphics g = pixelMapDisplay.CreateGraphics();
            g.Clear(Color.Black);
            // This matrix flips the y axis and moves the origin to the bottom edge, so larger
            // output values are drawn higher, as on a normal chart.
            g.Transform = new Matrix(1, 0, 0, -1, 0, pixelMapDisplay.Height);
            // marginLine is the offset, in pixels, from the left and bottom edges to the plot
            // area. The labels below use part of it.
            float marginLine = 30;
            // scale maps 0..255 gray levels onto the control width minus 40 pixels. With a width
            // of 295, one gray level is one pixel.
            float scale = (pixelMapDisplay.Width - 40) / 255f;
            Pen pn = new Pen(Color.Green, 1);
            pn.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            // Dashed green guides: vertical lines at ax and bx, horizontal lines at low and high,
            // then the 255 by 255 frame. The gray levels are scaled and offset the same way as the
            // curve.
            g.DrawLine(pn, ax * scale + marginLine, marginLine, ax * scale + marginLine, 255*scale + marginLine);
            g.DrawLine(pn, bx * scale + marginLine, marginLine, bx * scale + marginLine, 255 * scale + marginLine);
            g.DrawLine(pn, marginLine, low * scale + marginLine, 255 * scale + marginLine, low * scale + marginLine);
            g.DrawLine(pn, marginLine, high * scale + marginLine, 255 * scale + marginLine, high * scale + marginLine);
            g.DrawRectangle(pn, marginLine, marginLine, 255 * scale, 255 * scale);
            // The pen is reused, changed to a solid 2-pixel line for the curve itself.
            pn.Width = 2;
            pn.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            
            // The left plateau is drawn only when ax is not 0. When ax was pinned to 0, there is
            // no flat part before the ramp.
            if (ax != 0) g.DrawLine(pn, marginLine, low * scale + marginLine, ax * scale + marginLine, low * scale + marginLine);
            // The ramp runs from (ax, low) to (bx, high), using the possibly clamped values, so it
            // meets both plateaus.
            g.DrawLine(pn, ax * scale + marginLine, low * scale + marginLine, bx * scale + marginLine, high * scale + marginLine);
            // The right plateau is drawn only when bx is below 255. When bx was pinned to 255, the
            // ramp runs to the right edge of the frame.
            if (bx != 255) g.DrawLine(pn, bx * scale + marginLine, high * scale + marginLine, 255 * scale + marginLine, high * scale + marginLine);
            
            //文字
            g.Transform = new Matrix(1, 0, 0, 1, 0, 0);
            // The transform is back to identity here, so text positions count down from the
            // top-left. (255 - value) * scale puts larger gray levels nearer the top.
            SolidBrush drawBrush = new SolidBrush(Color.Cyan);
            Font drawFont = new Font("MS UI Gothic", 10, FontStyle.Regular);
            // The ax and bx labels sit just above the bottom edge of the frame, at their x
            // positions and shifted half a margin left. The "000" format pads to three digits, so
            // ax 20 is shown as "020".
            float textPos = ax * scale;
            g.DrawString(ax.ToString("000"), drawFont, drawBrush, textPos + marginLine / 2, 255 * scale + marginLine - 12);
            textPos = bx * scale;
            g.DrawString(bx.ToString("000"), drawFont, drawBrush, textPos + marginLine / 2, 255 * scale + marginLine - 12);
            // The low and high labels sit at the left edge, next to the output level they mark.
            // The clamped values are shown, so a pinned low of about 54.1 reads "054".
            textPos = (255 - low) * scale;
            g.DrawString(low.ToString("000"), drawFont, drawBrush, 2, textPos + 3);
            textPos = (255 - high) * scale;
            g.DrawString(high.ToString("000"), drawFont, drawBrush, 2, textPos + 3);

            // The map handed to the cameras has two to four points. The plateau points at input 0
            // and 255 are added only when that plateau exists. Unlike the plot, every output is
            // raised by shift. Example: 45 degrees, low 20, high 200 and shift 10 give (0,30),
            // (20,30), (200,210), (255,210).
            List<OblelorPointD> pixelmapPoints = new List<OblelorPointD>();
            if (0 < ax) pixelmapPoints.Add(new OblelorPointD(0, low + shift));
            pixelmapPoints.Add(new OblelorPointD(ax, low + shift));
            pixelmapPoints.Add(new OblelorPointD(bx, high + shift));
            if (bx < 255) pixelmapPoints.Add(new OblelorPointD(255, high + shift));

            // The loop count comes from the configuration's ChannelCount, not from the
            // channelCount field used by the drawing code. Every channel gets the same list
            // instance.
            for (int n = 0; n < measure.Config.Common.ChannelCount; n++)
            {
                measure.Capture[n].CreatePixelMap(pixelmapPoints);
            }

        }

        #region Enable/Disable Event
        /// <summary>
        /// Attaches or detaches circle_ValueChanged on the circle radius control. Removal works
        /// with a new delegate because delegates that point to the same method on the same instance
        /// compare equal.
        /// </summary>
        private void enableCircleParamsChangeEvent(bool sw)
        {
            if (sw) {
                circleRadius.ValueChanged += new EventHandler(circle_ValueChanged);
            }
            else {
                circleRadius.ValueChanged -= new EventHandler(circle_ValueChanged);
            }
        }

        /// <summary>
        /// Routes all four circular-mark inputs (mark radius, mark count, collection radius and
        /// start angle) to the single circularMark_ValueChanged handler, or removes them all when
        /// sw is false.
        /// </summary>
        private void enableCircularMarkParamsChangeEvent(bool sw)
        {
            if (sw) {
                circularMarkRadius.ValueChanged += new EventHandler(circularMark_ValueChanged);
                circularMarkNum.ValueChanged += new EventHandler(circularMark_ValueChanged);
                circularMarkCollectionsRadius.ValueChanged += new EventHandler(circularMark_ValueChanged);
                circularMarkStartDegree.ValueChanged += new EventHandler(circularMark_ValueChanged);
            }
            else {
                circularMarkRadius.ValueChanged -= new EventHandler(circularMark_ValueChanged);
                circularMarkNum.ValueChanged -= new EventHandler(circularMark_ValueChanged);
                circularMarkCollectionsRadius.ValueChanged -= new EventHandler(circularMark_ValueChanged);
                circularMarkStartDegree.ValueChanged -= new EventHandler(circularMark_ValueChanged);
            }
        }

        /// <summary>
        /// Routes the matrix-mark radius, the X/Y pitch and the X/Y pitch counts to
        /// matrixMark_ValueChanged. The unsubscribe branch lists the same five controls, so one
        /// pair of calls leaves no handler behind.
        /// </summary>
        private void enableMatrixMarkParamsChangeEvent(bool sw)
        {
            if (sw) {
                matrixMarkRadius.ValueChanged += new EventHandler(matrixMark_ValueChanged);
                matrixMarkPitchX.ValueChanged += new EventHandler(matrixMark_ValueChanged);
                matrixMarkPitchY.ValueChanged += new EventHandler(matrixMark_ValueChanged);
                matrixMarkPitchNumX.ValueChanged += new EventHandler(matrixMark_ValueChanged);
                matrixMarkPitchNumY.ValueChanged += new EventHandler(matrixMark_ValueChanged);
            }
            else {
                matrixMarkRadius.ValueChanged -= new EventHandler(matrixMark_ValueChanged);
                matrixMarkPitchX.ValueChanged -= new EventHandler(matrixMark_ValueChanged);
                matrixMarkPitchY.ValueChanged -= new EventHandler(matrixMark_ValueChanged);
                matrixMarkPitchNumX.ValueChanged -= new EventHandler(matrixMark_ValueChanged);
                matrixMarkPitchNumY.ValueChanged -= new EventHandler(matrixMark_ValueChanged);
            }
        }

        /// <summary>
        /// Routes the four cross-mark size, width and height controls to crossMark_ValueChanged, or
        /// removes them when sw is false.
        /// </summary>
        private void enableCrossMarkParamsChangeEvent(bool sw)
        {
            if (sw) {
                crossMarkSizeX.ValueChanged += new EventHandler(crossMark_ValueChanged);
                crossMarkSizeY.ValueChanged += new EventHandler(crossMark_ValueChanged);
                crossMarkWidth.ValueChanged += new EventHandler(crossMark_ValueChanged);
                crossMarkHeight.ValueChanged += new EventHandler(crossMark_ValueChanged);
            }
            else {
                crossMarkSizeX.ValueChanged -= new EventHandler(crossMark_ValueChanged);
                crossMarkSizeY.ValueChanged -= new EventHandler(crossMark_ValueChanged);
                crossMarkWidth.ValueChanged -= new EventHandler(crossMark_ValueChanged);
                crossMarkHeight.ValueChanged -= new EventHandler(crossMark_ValueChanged);
            }
        }

        /// <summary>
        /// Routes the corner start and end X/Y controls to corner_ValueChanged. Add and remove use
        /// the same list of controls.
        /// </summary>
        private void enableCornerParamsChangeEvent(bool sw)
        {
            if (sw) {
                cornerStartX.ValueChanged += new EventHandler(corner_ValueChanged);
                cornerStartY.ValueChanged += new EventHandler(corner_ValueChanged);
                cornerEndX.ValueChanged += new EventHandler(corner_ValueChanged);
                cornerEndY.ValueChanged += new EventHandler(corner_ValueChanged);
            }
            else {
                cornerStartX.ValueChanged -= new EventHandler(corner_ValueChanged);
                cornerStartY.ValueChanged -= new EventHandler(corner_ValueChanged);
                cornerEndX.ValueChanged -= new EventHandler(corner_ValueChanged);
                cornerEndY.ValueChanged -= new EventHandler(corner_ValueChanged);
            }
        }

        /// <summary>
        /// Routes the edge start and end X/Y controls to edge_ValueChanged. Add and remove use the
        /// same list of controls.
        /// </summary>
        private void enableEdgeParamsChangeEvent(bool sw)
        {
            if (sw) {
                edgeStartX.ValueChanged += new EventHandler(edge_ValueChanged);
                edgeStartY.ValueChanged += new EventHandler(edge_ValueChanged);
                edgeEndX.ValueChanged += new EventHandler(edge_ValueChanged);
                edgeEndY.ValueChanged += new EventHandler(edge_ValueChanged);
            }
            else {
                edgeStartX.ValueChanged -= new EventHandler(edge_ValueChanged);
                edgeStartY.ValueChanged -= new EventHandler(edge_ValueChanged);
                edgeEndX.ValueChanged -= new EventHandler(edge_ValueChanged);
                edgeEndY.ValueChanged -= new EventHandler(edge_ValueChanged);
            }
        }

        /// <summary>
        /// Puts checkbox, numeric and combo-box events on the one multiShape_ValueChanged handler:
        /// the two enable checkboxes, the radius offset, the inside and outside min/max bounds and
        /// the model selector. Any of them raises that handler.
        /// </summary>
        private void enableMultiCircleParamsChangeEvent(bool sw)
        {
            if (sw) {
                multiCircleEnable.CheckedChanged += new EventHandler(multiShape_ValueChanged);
                multiPolygonEnable.CheckedChanged += new EventHandler(multiShape_ValueChanged);
                multiCircleRadiusOffset.ValueChanged += new EventHandler(multiShape_ValueChanged);
                multiShapeInsideMinX.ValueChanged += new EventHandler(multiShape_ValueChanged);
                multiShapeInsideMinY.ValueChanged += new EventHandler(multiShape_ValueChanged);
                multiShapeInsideMaxX.ValueChanged += new EventHandler(multiShape_ValueChanged);
                multiShapeInsideMaxY.ValueChanged += new EventHandler(multiShape_ValueChanged);
                multiShapeOutsideMinX.ValueChanged += new EventHandler(multiShape_ValueChanged);
                multiShapeOutsideMinY.ValueChanged += new EventHandler(multiShape_ValueChanged);
                multiShapeOutsideMaxX.ValueChanged += new EventHandler(multiShape_ValueChanged);
                multiShapeOutsideMaxY.ValueChanged += new EventHandler(multiShape_ValueChanged);
                multiShapeModelSelect.SelectedIndexChanged += new EventHandler(multiShape_ValueChanged);
            }
            else {
                multiCircleEnable.CheckedChanged -= new EventHandler(multiShape_ValueChanged);
                multiPolygonEnable.CheckedChanged -= new EventHandler(multiShape_ValueChanged);
                multiCircleRadiusOffset.ValueChanged -= new EventHandler(multiShape_ValueChanged);
                multiShapeInsideMinX.ValueChanged -= new EventHandler(multiShape_ValueChanged);
                multiShapeInsideMinY.ValueChanged -= new EventHandler(multiShape_ValueChanged);
                multiShapeInsideMaxX.ValueChanged -= new EventHandler(multiShape_ValueChanged);
                multiShapeInsideMaxY.ValueChanged -= new EventHandler(multiShape_ValueChanged);
                multiShapeOutsideMinX.ValueChanged -= new EventHandler(multiShape_ValueChanged);
                multiShapeOutsideMinY.ValueChanged -= new EventHandler(multiShape_ValueChanged);
                multiShapeOutsideMaxX.ValueChanged -= new EventHandler(multiShape_ValueChanged);
                multiShapeOutsideMaxY.ValueChanged -= new EventHandler(multiShape_ValueChanged);
                multiShapeModelSelect.SelectedIndexChanged -= new EventHandler(multiShape_ValueChanged);
            }
        }

        /// <summary>
        /// Connects all seven mark-type radio buttons to markSelect_CheckedChanged. Detaching them
        /// lets code change the selection without redrawing or toggling groups.
        /// </summary>
        private void enableMarkSelectChangeEvent(bool sw)
        {
            if (sw) {
                circleMarkSelect.CheckedChanged += new EventHandler(markSelect_CheckedChanged);
                circularMarkSelect.CheckedChanged += new EventHandler(markSelect_CheckedChanged);
                matrixMarkSelect.CheckedChanged += new EventHandler(markSelect_CheckedChanged);
                crossMarkSelect.CheckedChanged += new EventHandler(markSelect_CheckedChanged);
                cornerSelect.CheckedChanged += new EventHandler(markSelect_CheckedChanged);
                edgeSelect.CheckedChanged += new EventHandler(markSelect_CheckedChanged);
                multiShapeSelect.CheckedChanged += new EventHandler(markSelect_CheckedChanged);
            }
            else {
                circleMarkSelect.CheckedChanged -= new EventHandler(markSelect_CheckedChanged);
                circularMarkSelect.CheckedChanged -= new EventHandler(markSelect_CheckedChanged);
                matrixMarkSelect.CheckedChanged -= new EventHandler(markSelect_CheckedChanged);
                crossMarkSelect.CheckedChanged -= new EventHandler(markSelect_CheckedChanged);
                cornerSelect.CheckedChanged -= new EventHandler(markSelect_CheckedChanged);
                edgeSelect.CheckedChanged -= new EventHandler(markSelect_CheckedChanged);
                multiShapeSelect.CheckedChanged -= new EventHandler(markSelect_CheckedChanged);
            }
        }

        /// <summary>
        /// Connects the six channel radio buttons to camSelectCh_CheckedChanged, and exposure,
        /// brightness and contrast to camParams_ValueChanged. Both parts are always added and
        /// removed together.
        /// </summary>
        private void enableCamParamChangeEvent(bool sw)
        {
            if (sw) {
                camSelectCh1.CheckedChanged += new EventHandler(camSelectCh_CheckedChanged);
                camSelectCh2.CheckedChanged += new EventHandler(camSelectCh_CheckedChanged);
                camSelectCh3.CheckedChanged += new EventHandler(camSelectCh_CheckedChanged);
                camSelectCh4.CheckedChanged += new EventHandler(camSelectCh_CheckedChanged);
                camSelectCh5.CheckedChanged += new EventHandler(camSelectCh_CheckedChanged);
                camSelectCh6.CheckedChanged += new EventHandler(camSelectCh_CheckedChanged);

                exposure.ValueChanged += new EventHandler(camParams_ValueChanged);
                brightness.ValueChanged += new EventHandler(camParams_ValueChanged);
                contrast.ValueChanged += new EventHandler(camParams_ValueChanged);
            }
            else {
                camSelectCh1.CheckedChanged -= new EventHandler(camSelectCh_CheckedChanged);
                camSelectCh2.CheckedChanged -= new EventHandler(camSelectCh_CheckedChanged);
                camSelectCh3.CheckedChanged -= new EventHandler(camSelectCh_CheckedChanged);
                camSelectCh4.CheckedChanged -= new EventHandler(camSelectCh_CheckedChanged);
                camSelectCh5.CheckedChanged -= new EventHandler(camSelectCh_CheckedChanged);
                camSelectCh6.CheckedChanged -= new EventHandler(camSelectCh_CheckedChanged);

                exposure.ValueChanged -= new EventHandler(camParams_ValueChanged);
                brightness.ValueChanged -= new EventHandler(camParams_ValueChanged);
                contrast.ValueChanged -= new EventHandler(camParams_ValueChanged);
            }
        }

        /// <summary>
        /// Puts training, filter and pixel-map controls on commonParams_ValueChanged. The filter
        /// up/down buttons send their Click events to the same handler, so a button press is
        /// handled like a value change.
        /// </summary>
        private void enableCommonParamsChangeEvent(bool sw)
        {
            if (sw) {
                trainAlgorithm.SelectedIndexChanged += new EventHandler(commonParams_ValueChanged);
                trainElasticity.ValueChanged += new EventHandler(commonParams_ValueChanged);
                trainWithImage.CheckedChanged += new EventHandler(commonParams_ValueChanged);
                trainGrainLimitAutoSelect.CheckedChanged += new EventHandler(commonParams_ValueChanged);
                trainGrainLimitCoarse.ValueChanged += new EventHandler(commonParams_ValueChanged);
                trainGrainLimitFine.ValueChanged += new EventHandler(commonParams_ValueChanged);

                erodeBar.ValueChanged += new EventHandler(commonParams_ValueChanged);
                dilateBar.ValueChanged += new EventHandler(commonParams_ValueChanged);
                gaussSampleBar.ValueChanged += new EventHandler(commonParams_ValueChanged);
                equalizeEnable.CheckedChanged += new EventHandler(commonParams_ValueChanged);

                addConstantBar.ValueChanged += new EventHandler(commonParams_ValueChanged);
                medianFilterEnable.CheckedChanged += new EventHandler(commonParams_ValueChanged);
                pixelMapEnable.CheckedChanged += new EventHandler(commonParams_ValueChanged);
                filterUpButton.Click += new EventHandler(commonParams_ValueChanged);
                filterDownButton.Click += new EventHandler(commonParams_ValueChanged);
                sortWithScore.CheckedChanged += new EventHandler(commonParams_ValueChanged);

                // The four pixel-map controls here are the ones drawPixelMap reads (low, high,
                // slope and shift). Their changes also arrive at commonParams_ValueChanged.
                pixelMapLow.ValueChanged += new EventHandler(commonParams_ValueChanged);
                pixelMapHigh.ValueChanged += new EventHandler(commonParams_ValueChanged);
                pixelMapSlope.ValueChanged += new EventHandler(commonParams_ValueChanged);
                pixelMapShift.ValueChanged += new EventHandler(commonParams_ValueChanged);

            }
            else {
                trainAlgorithm.SelectedIndexChanged -= new EventHandler(commonParams_ValueChanged);
                trainElasticity.ValueChanged -= new EventHandler(commonParams_ValueChanged);
                trainWithImage.CheckedChanged -= new EventHandler(commonParams_ValueChanged);
                trainGrainLimitAutoSelect.CheckedChanged -= new EventHandler(commonParams_ValueChanged);
                trainGrainLimitCoarse.ValueChanged -= new EventHandler(commonParams_ValueChanged);
                trainGrainLimitFine.ValueChanged -= new EventHandler(commonParams_ValueChanged);

                erodeBar.ValueChanged -= new EventHandler(commonParams_ValueChanged);
                dilateBar.ValueChanged -= new EventHandler(commonParams_ValueChanged);
                gaussSampleBar.ValueChanged -= new EventHandler(commonParams_ValueChanged);
                equalizeEnable.CheckedChanged -= new EventHandler(commonParams_ValueChanged);

                addConstantBar.ValueChanged -= new EventHandler(commonParams_ValueChanged);
                medianFilterEnable.CheckedChanged -= new EventHandler(commonParams_ValueChanged);
                pixelMapEnable.CheckedChanged -= new EventHandler(commonParams_ValueChanged);
                filterUpButton.Click -= new EventHandler(commonParams_ValueChanged);
                filterDownButton.Click -= new EventHandler(commonParams_ValueChanged);
                sortWithScore.CheckedChanged -= new EventHandler(commonParams_ValueChanged);

                pixelMapLow.ValueChanged -= new EventHandler(commonParams_ValueChanged);
                pixelMapHigh.ValueChanged -= new EventHandler(commonParams_ValueChanged);
                pixelMapSlope.ValueChanged -= new EventHandler(commonParams_ValueChanged);
                pixelMapShift.ValueChanged -= new EventHandler(commonParams_ValueChanged);
            }
        }

        /// <summary>
        /// Routes alignment, search-range, blob, caliper, fit and extraction parameters to
        /// alignParams_ValueChanged. The remove branch repeats the add branch line for line, so the
        /// number of subscriptions per control returns to its earlier value after a true/false
        /// pair.
        /// </summary>
        private void enableAlignParamChangeEvent(bool sw)
        {
            if (sw) {
                scoreUsingClutter.CheckedChanged += new EventHandler(alignParams_ValueChanged);
                runAlgorithm.SelectedIndexChanged += new EventHandler(alignParams_ValueChanged);
                acceptThreshold.ValueChanged += new EventHandler(alignParams_ValueChanged);
                coarseAcceptThreshold.ValueChanged += new EventHandler(alignParams_ValueChanged);
                contrastThreshold.ValueChanged += new EventHandler(alignParams_ValueChanged);
                outsideRegionThreshold.ValueChanged += new EventHandler(alignParams_ValueChanged);

                angleNominal.ValueChanged += new EventHandler(alignParams_ValueChanged);
                angleLow.ValueChanged += new EventHandler(alignParams_ValueChanged);
                angleHigh.ValueChanged += new EventHandler(alignParams_ValueChanged);
                scaleNominal.ValueChanged += new EventHandler(alignParams_ValueChanged);
                scaleLow.ValueChanged += new EventHandler(alignParams_ValueChanged);
                scaleHigh.ValueChanged += new EventHandler(alignParams_ValueChanged);
                scaleXNominal.ValueChanged += new EventHandler(alignParams_ValueChanged);
                scaleXLow.ValueChanged += new EventHandler(alignParams_ValueChanged);
                scaleXHigh.ValueChanged += new EventHandler(alignParams_ValueChanged);
                scaleYNominal.ValueChanged += new EventHandler(alignParams_ValueChanged);
                scaleYLow.ValueChanged += new EventHandler(alignParams_ValueChanged);
                scaleYHigh.ValueChanged += new EventHandler(alignParams_ValueChanged);

                alignCenterX.ValueChanged += new EventHandler(alignParams_ValueChanged);
                alignCenterY.ValueChanged += new EventHandler(alignParams_ValueChanged);
                alignMarginX.ValueChanged += new EventHandler(alignParams_ValueChanged);
                alignMarginY.ValueChanged += new EventHandler(alignParams_ValueChanged);
                alignTimeout.ValueChanged += new EventHandler(alignParams_ValueChanged);

                blobEnable.CheckedChanged += new EventHandler(alignParams_ValueChanged);
                blobDisplayEnable.CheckedChanged += new EventHandler(alignParams_ValueChanged);
                caliperEnable.CheckedChanged += new EventHandler(alignParams_ValueChanged);
                blobAreaMin.ValueChanged += new EventHandler(alignParams_ValueChanged);
                blobAreaMax.ValueChanged += new EventHandler(alignParams_ValueChanged);
                blobPerimeterMin.ValueChanged += new EventHandler(alignParams_ValueChanged);
                blobPerimeterMax.ValueChanged += new EventHandler(alignParams_ValueChanged);
                blobThreshold.ValueChanged += new EventHandler(alignParams_ValueChanged);
                blobMorphologys.ValueChanged += new EventHandler(alignParams_ValueChanged);
                blobPalarity.SelectedIndexChanged += new EventHandler(alignParams_ValueChanged);

                fitErrorLimit.ValueChanged += new EventHandler(alignParams_ValueChanged);
                fitMinimumRate.ValueChanged += new EventHandler(alignParams_ValueChanged);
                caliperEnable.CheckedChanged += new EventHandler(alignParams_ValueChanged);
                caliperSearchDirection.SelectedIndexChanged += new EventHandler(alignParams_ValueChanged);
                caliperLength.ValueChanged += new EventHandler(alignParams_ValueChanged);
                caliperNum.ValueChanged += new EventHandler(alignParams_ValueChanged);
                caliperThreshold.ValueChanged += new EventHandler(alignParams_ValueChanged);
                caliperFilterSize.ValueChanged += new EventHandler(alignParams_ValueChanged);
                caliperMetod.SelectedIndexChanged += new EventHandler(alignParams_ValueChanged);

                extractContrastThreshold.ValueChanged += new EventHandler(alignParams_ValueChanged);
                extractConnectTolerance.ValueChanged += new EventHandler(alignParams_ValueChanged);
                extractPerimeterMin.ValueChanged += new EventHandler(alignParams_ValueChanged);
                extractPerimeterMax.ValueChanged += new EventHandler(alignParams_ValueChanged);
                extractApproximateTolerance.ValueChanged += new EventHandler(alignParams_ValueChanged);
            }
            else {
                scoreUsingClutter.CheckedChanged -= new EventHandler(alignParams_ValueChanged);
                runAlgorithm.SelectedIndexChanged -= new EventHandler(alignParams_ValueChanged);
                acceptThreshold.ValueChanged -= new EventHandler(alignParams_ValueChanged);
                coarseAcceptThreshold.ValueChanged -= new EventHandler(alignParams_ValueChanged);
                contrastThreshold.ValueChanged -= new EventHandler(alignParams_ValueChanged);
                outsideRegionThreshold.ValueChanged -= new EventHandler(alignParams_ValueChanged);

                angleNominal.ValueChanged -= new EventHandler(alignParams_ValueChanged);
                angleLow.ValueChanged -= new EventHandler(alignParams_ValueChanged);
                angleHigh.ValueChanged -= new EventHandler(alignParams_ValueChanged);
                scaleNominal.ValueChanged -= new EventHandler(alignParams_ValueChanged);
                scaleLow.ValueChanged -= new EventHandler(alignParams_ValueChanged);
                scaleHigh.ValueChanged -= new EventHandler(alignParams_ValueChanged);
                scaleXNominal.ValueChanged -= new EventHandler(alignParams_ValueChanged);
                scaleXLow.ValueChanged -= new EventHandler(alignParams_ValueChanged);
                scaleXHigh.ValueChanged -= new EventHandler(alignParams_ValueChanged);
                scaleYNominal.ValueChanged -= new EventHandler(alignParams_ValueChanged);
                scaleYLow.ValueChanged -= new EventHandler(alignParams_ValueChanged);
                scaleYHigh.ValueChanged -= new EventHandler(alignParams_ValueChanged);

                alignCenterX.ValueChanged -= new EventHandler(alignParams_ValueChanged);
                alignCenterY.ValueChanged -= new EventHandler(alignParams_ValueChanged);
                alignMarginX.ValueChanged -= new EventHandler(alignParams_ValueChanged);
                alignMarginY.ValueChanged -= new EventHandler(alignParams_ValueChanged);
                alignTimeout.ValueChanged -= new EventHandler(alignParams_ValueChanged);

                blobEnable.CheckedChanged -= new EventHandler(alignParams_ValueChanged);
                blobDisplayEnable.CheckedChanged -= new EventHandler(alignParams_ValueChanged);
                caliperEnable.CheckedChanged -= new EventHandler(alignParams_ValueChanged);
                blobAreaMin.ValueChanged -= new EventHandler(alignParams_ValueChanged);
                blobAreaMax.ValueChanged -= new EventHandler(alignParams_ValueChanged);
                blobPerimeterMin.ValueChanged -= new EventHandler(alignParams_ValueChanged);
                blobPerimeterMax.ValueChanged -= new EventHandler(alignParams_ValueChanged);
                blobThreshold.ValueChanged -= new EventHandler(alignParams_ValueChanged);
                blobMorphologys.ValueChanged -= new EventHandler(alignParams_ValueChanged);
                blobPalarity.SelectedIndexChanged -= new EventHandler(alignParams_ValueChanged);

                fitErrorLimit.ValueChanged -= new EventHandler(alignParams_ValueChanged);
                fitMinimumRate.ValueChanged -= new EventHandler(alignParams_ValueChanged);
                caliperEnable.CheckedChanged -= new EventHandler(alignParams_ValueChanged);
                caliperSearchDirection.SelectedIndexChanged -= new EventHandler(alignParams_ValueChanged);
                caliperLength.ValueChanged -= new EventHandler(alignParams_ValueChanged);
                caliperNum.ValueChanged -= new EventHandler(alignParams_ValueChanged);
                caliperThreshold.ValueChanged -= new EventHandler(alignParams_ValueChanged);
                caliperFilterSize.ValueChanged -= new EventHandler(alignParams_ValueChanged);
                caliperMetod.SelectedIndexChanged -= new EventHandler(alignParams_ValueChanged);

                extractContrastThreshold.ValueChanged -= new EventHandler(alignParams_ValueChanged);
                extractConnectTolerance.ValueChanged -= new EventHandler(alignParams_ValueChanged);
                extractPerimeterMin.ValueChanged -= new EventHandler(alignParams_ValueChanged);
                extractPerimeterMax.ValueChanged -= new EventHandler(alignParams_ValueChanged);
                extractApproximateTolerance.ValueChanged -= new EventHandler(alignParams_ValueChanged);
            }
        }
        #endregion

        #region markSelect_CheckedChanged
        /// <summary>
        /// Runs when a mark-type radio button changes. It calls updateMarkModel, then, for each
        /// mark type, either redraws it on every channel and enables its group, or disables its
        /// group.
        /// </summary>
        private void markSelect_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rad = (RadioButton)sender;
            // Changing the selection raises CheckedChanged on the button that turns off as well as
            // on the one that turns on. Returning on the unchecked one makes the work run once per
            // change.
            if (!rad.Checked) return;
            updateMarkModel();

            // Each block below is independent. Only the checked types redraw and enable their
            // group, and every other group is disabled, so with one radio button checked only one
            // group stays editable.
            if (circleMarkSelect.Checked) {
                // The circle is redrawn on channels 0 to channelCount-1, so all displays show the
                // new mark type at once.
                for (int ch = 0; ch < channelCount; ch++) {
                    drawCircle(ch);
                }
                freeMarkGroup.Enabled = true;
            }
            else {
                freeMarkGroup.Enabled = false;
            }

            // Circular marks are drawn as a ring of circles by drawRingCircles on each channel,
            // and the circular-mark group becomes editable.
            if (circularMarkSelect.Checked) {
                for (int ch = 0; ch < channelCount; ch++) {
                    drawRingCircles(ch);
                }
                circularMarkGroup.Enabled = true;
            }
            else {
                circularMarkGroup.Enabled = false;
            }

            // Matrix marks are drawn by drawMatrixCircles on each channel, and the matrix group
            // becomes editable.
            if (matrixMarkSelect.Checked) {
                for (int ch = 0; ch < channelCount; ch++) {
                    drawMatrixCircles(ch);
                }
                matrixGroup.Enabled = true;
            }
            else {
                matrixGroup.Enabled = false;
            }

            // Cross marks are drawn by drawCrossMark on each channel, and the cross-mark group
            // becomes editable.
            if (crossMarkSelect.Checked)
            {
                for (int ch = 0; ch < channelCount; ch++)
                {
                    drawCrossMark(ch);
                }
                crossMarkGroup.Enabled = true;
            }
            else
            {
                crossMarkGroup.Enabled = false;
            }

            // Corner marks are drawn by drawCorner on each channel, and the corner group becomes
            // editable.
            if (cornerSelect.Checked) {
                for (int ch = 0; ch < channelCount; ch++) {
                    drawCorner(ch);
                }
                cornerGroup.Enabled = true;
            }
            else {
                cornerGroup.Enabled = false;
            }

            // Edge marks are drawn by drawEdge on each channel, and the edge group becomes
            // editable.
            if (edgeSelect.Checked) {
                for (int ch = 0; ch < channelCount; ch++) {
                    drawEdge(ch);
                }
                edgeGroup.Enabled = true;
            }
            else {
                edgeGroup.Enabled = false;
            }

            // Multi-shape is the only type that also turns on trainGroup, and the only one that
            // turns it off again when another type is chosen.
            if (multiShapeSelect.Checked) {
                for (int ch = 0; ch < channelCount; ch++) {
                    drawMultiShapes(ch);
                }
                multiCircleGroup.Enabled = true;
                trainGroup.Enabled = true;
            }
            else {
                multiCircleGroup.Enabled = false;
                trainGroup.Enabled = false;
            }


        }
        #endregion


        /// <summary>
        /// Moves the mark centre of the clicked channel to the click point and redraws the current
        /// mark on that channel only.
        /// </summary>
        private void display_MouseDown(object sender, MouseEventArgs e)
        {
            int index;
            // The channel index is found by comparing the sender with display[0] to display[4];
            // any other sender is treated as channel 5.
            if (sender.Equals(display[0])) index = 0;
            else if (sender.Equals(display[1])) index = 1;
            else if (sender.Equals(display[2])) index = 2;
            else if (sender.Equals(display[3])) index = 3;
            else if (sender.Equals(display[4])) index = 4;
            else index = 5;

            // Clicks are handled only in Pointer mouse mode and only with the left button, so pan
            // or zoom modes and other buttons leave the mark where it is.
            if (display[index].MouseMode != CogDisplayMouseModeConstants.Pointer) return;
            if (e.Button != System.Windows.Forms.MouseButtons.Left) return;

            // The click is stored in image coordinates multiplied by the configured resolution.
            // Example: a click that maps to image point (320, 240) with a resolution of 0.01
            // stores (3.2, 2.4).
            double res = measure.Config.Common.Resolution;
            // The transform goes from the display's root space "*" to the selected space "."; the
            // cast assumes it is a linear 2D transform.
            CogTransform2DLinear tr = (CogTransform2DLinear)display[index].GetTransform(".", "*");

            double tempX, tempY;
            // The mouse position in display pixels is mapped into image coordinates through that
            // transform.
            tr.MapPoint(e.X, e.Y, out tempX, out tempY);

            // dispMarkCenter holds one centre per display, and the draw methods called next take
            // the channel index.
            dispMarkCenter[index].SetXY(tempX * res, tempY * res);

            // The else-if chain redraws at most one mark type, the first checked one in this
            // order, and only for the clicked channel.
            if (circleMarkSelect.Checked) {
                drawCircle(index);
            }
            else if (circularMarkSelect.Checked) {
                drawRingCircles(index);
            }
            else if (matrixMarkSelect.Checked) {
                drawMatrixCircles(index);
            }
            else if (crossMarkSelect.Checked)
            {
                drawCrossMark(index);
            }
            else if (cornerSelect.Checked) {
                drawCorner(index);
            }
            else if (edgeSelect.Checked) {
                drawEdge(index);
            }
            else if (multiShapeSelect.Checked) {
                drawMultiShapes(index);
            }
        }
            
        /// <summary>
        /// Finds the channel and applies the same Pointer-mode and left-button checks as
        /// display_MouseDown, then returns without changing any state.
        /// </summary>
        private void display_MouseUp(object sender, MouseEventArgs e)
        {
            int index;
            // The same sender lookup as in display_MouseDown: display[0] to display[4] by
            // comparison, and any other sender becomes 5.
            if (sender.Equals(display[0])) index = 0;
            else if (sender.Equals(display[1])) index = 1;
            else if (sender.Equals(display[2])) index = 2;
            else if (sender.Equals(display[3])) index = 3;
            else if (sender.Equals(display[4])) index = 4;
            else index = 5;

            // Mouse-up events outside Pointer mode, or from a button other than the left one, end
            // here as well.
            if (display[index].MouseMode != CogDisplayMouseModeConstants.Pointer) return;
            if (e.Button != System.Windows.Forms.MouseButtons.Left) return;

        }

    }
}
