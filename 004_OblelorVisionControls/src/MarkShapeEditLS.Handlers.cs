/*
 * Event handlers for a user control that edits alignment and measurement mark shapes over camera
 * images. Selecting a mark radio button loads that mark's stored shape from marks[markNo] into the
 * matching parameter controls, with change events turned off while the values are written, and
 * then checks the shape-type and polarity radios. Edits to a shape's parameters redraw that shape
 * on each of the channelCount displays and then call updateMarkModel. Filter, camera and alignment
 * edits are copied back through the copyDisplayTo* methods, and some training settings clear the
 * measure's align models. Light, exposure and light-power changes are sent as events to
 * LightChangeRequiredLS, ExposureChangeRequiredLS and LightPowerChangeLS subscribers, and a timer
 * runs repeated measurement or focus checks.
 */
using System;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using Cognex.VisionPro;
using Oblelor.CommonControls;
using Oblelor.McLibs;

namespace Oblelor.VisionControls
{
    public partial class MarkShapeEditLS : UserControl
    {
        #region 表示形状設定に関する制御
        /// <summary>
        /// Shared by the sixteen mark radio buttons. It runs both for the button being cleared and
        /// for the one being checked, so the colour update happens for both, while the shape
        /// loading happens only for the newly checked button.
        /// </summary>
        private void alignMarkSelect_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton btn = (RadioButton)sender;

            if (btn.Checked)
            {
                btn.BackColor = Color.Blue;
                btn.ForeColor = Color.White;
            }
            else
            {
                btn.BackColor = Color.Transparent;
                btn.ForeColor = Color.Black;
            }
            if (btn.Checked)
            {
                // Align marks map to markNo 0–7 and measurement marks to 100–107, so marks[markNo]
                // must accept both ranges. A sender matching none of the buttons leaves markNo at
                // its previous value.
                if (sender.Equals(alignMark1Select))
                    markNo = 0;
                else if (sender.Equals(alignMark2Select))
                    markNo = 1;
                else if (sender.Equals(alignMark3Select))
                    markNo = 2;
                else if (sender.Equals(alignMark4Select))
                    markNo = 3;
                else if (sender.Equals(alignMark5Select))
                    markNo = 4;
                else if (sender.Equals(alignMark6Select))
                    markNo = 5;
                else if (sender.Equals(alignMark7Select))
                    markNo = 6;
                else if (sender.Equals(alignMark8Select))
                    markNo = 7;
                else if (sender.Equals(measMark1Select))
                    markNo = 100;
                else if (sender.Equals(measMark2Select))
                    markNo = 101;
                else if (sender.Equals(measMark3Select))
                    markNo = 102;
                else if (sender.Equals(measMark4Select))
                    markNo = 103;
                else if (sender.Equals(measMark5Select))
                    markNo = 104;
                else if (sender.Equals(measMark6Select))
                    markNo = 105;
                else if (sender.Equals(measMark7Select))
                    markNo = 106;
                else if (sender.Equals(measMark8Select))
                    markNo = 107;

                // The shape-type radios are cleared between enableMarkSelectChangeEvent(false) and
                // (true), so these writes happen with mark-select change events turned off.
                // Exactly one of them is checked again in the switch below, after its parameters
                // have been loaded.
                enableMarkSelectChangeEvent(false);
                circleMarkSelect.Checked = false;
                circularMarkSelect.Checked = false;
                matrixMarkSelect.Checked = false;
                crossMarkSelect.Checked = false;
                cornerSelect.Checked = false;
                edgeSelect.Checked = false;
                multiShapeSelect.Checked = false;
                enableMarkSelectChangeEvent(true);

                // Starts at 0, which selects edge polarity. Each shape branch overwrites it, and
                // the switch after the shape switch maps it onto the polarity radios.
                int polarity = 0;
                switch (marks[markNo].getShapeType())
                {
                    case MarkShapeConstant.CIRCLE:
                        // Parameter change events stay off while the numeric controls are filled
                        // one by one, so no handling runs on a partly loaded set of values. The
                        // shape radio is checked only after events are back on.
                        enableCircleParamsChangeEvent(false);
                        CircleMarkShape cir = (CircleMarkShape)marks[markNo];
                        // Value takes a decimal, so each double stored on the shape is cast before
                        // it is shown.
                        circleRadius.Value = (decimal)cir.Radius;
                        polarity = cir.Polarity;
                        enableCircleParamsChangeEvent(true);
                        circleMarkSelect.Checked = true;
                        break;
                    case MarkShapeConstant.RING:
                        enableCircularMarkParamsChangeEvent(false);
                        RingMarkShape ring = (RingMarkShape)marks[markNo];
                        circularMarkRadius.Value = (decimal)ring.MarkRadius;
                        circularMarkNum.Value = (decimal)ring.Count;
                        circularMarkCollectionsRadius.Value = (decimal)ring.RingRadius;
                        circularMarkStartDegree.Value = (decimal)ring.AngleStart;
                        polarity = ring.Polarity;
                        enableCircularMarkParamsChangeEvent(true);
                        circularMarkSelect.Checked = true;
                        break;
                    case MarkShapeConstant.BOX:
                        enableMatrixMarkParamsChangeEvent(false);
                        BoxMarkShape box = (BoxMarkShape)marks[markNo];
                        matrixMarkRadius.Value = (decimal)box.MarkRadius;
                        matrixMarkPitchX.Value = (decimal)box.PitchX;
                        matrixMarkPitchY.Value = (decimal)box.PitchY;
                        matrixMarkPitchNumX.Value = (decimal)box.NumX;
                        matrixMarkPitchNumY.Value = (decimal)box.NumY;
                        polarity = box.Polarity;
                        enableMatrixMarkParamsChangeEvent(true);
                        matrixMarkSelect.Checked = true;
                        break;
                    case MarkShapeConstant.CROSS:
                        enableCrossMarkParamsChangeEvent(false);
                        CrossMarkShape cross = (CrossMarkShape)marks[markNo];
                        // The cross size is shown as extents, not as corners. For example, Min.X =
                        // -10 and Max.X = 30 gives crossMarkSizeX = 40. Where Min lies is not
                        // carried into the controls.
                        crossMarkSizeX.Value = (decimal)(cross.Max.X - cross.Min.X);
                        crossMarkSizeY.Value = (decimal)(cross.Max.Y - cross.Min.Y);
                        crossMarkHeight.Value = (decimal)cross.Height;
                        crossMarkWidth.Value = (decimal)cross.Width;
                        polarity = cross.Polarity;
                        enableCrossMarkParamsChangeEvent(true);
                        crossMarkSelect.Checked = true;
                        break;
                    case MarkShapeConstant.CORNER:
                        enableCornerParamsChangeEvent(false);
                        CornerShape corner = (CornerShape)marks[markNo];
                        cornerStartX.Value = (decimal)corner.Start.X;
                        cornerStartY.Value = (decimal)corner.Start.Y;
                        cornerEndX.Value = (decimal)corner.End.X;
                        cornerEndY.Value = (decimal)corner.End.Y;
                        polarity = corner.Polarity;
                        enableCornerParamsChangeEvent(true);
                        cornerSelect.Checked = true;
                        break;
                    case MarkShapeConstant.EDGE:
                        enableEdgeParamsChangeEvent(false);
                        EdgeShape edge = (EdgeShape)marks[markNo];
                        edgeStartX.Value = (decimal)edge.Start.X;
                        edgeStartY.Value = (decimal)edge.Start.Y;
                        edgeEndX.Value = (decimal)edge.End.X;
                        edgeEndY.Value = (decimal)edge.End.Y;
                        polarity = edge.Polarity;
                        enableEdgeParamsChangeEvent(true);
                        edgeSelect.Checked = true;
                        break;
                    case MarkShapeConstant.MULTI:
                        enableMultiCircleParamsChangeEvent(false);
                        MultiShapes ms = (MultiShapes)marks[markNo];
                        // A multi-shape's polarity comes from its first circle, else from its
                        // first polygon, else 0 (edge) when it holds neither.
                        if (ms.Circles.Count > 0)
                            polarity = ms.Circles[0].Polarity;
                        else if (ms.Polygons.Count > 0)
                            polarity = ms.Polygons[0].Polarity;
                        else
                            polarity = 0;
                        multiShapeInsideMinX.Value = (decimal)ms.InsideRegion.Min.X;
                        multiShapeInsideMinY.Value = (decimal)ms.InsideRegion.Min.Y;
                        multiShapeInsideMaxX.Value = (decimal)ms.InsideRegion.Max.X;
                        multiShapeInsideMaxY.Value = (decimal)ms.InsideRegion.Max.Y;
                        multiShapeOutsideMinX.Value = (decimal)ms.OutsideRegion.Min.X;
                        multiShapeOutsideMinY.Value = (decimal)ms.OutsideRegion.Min.Y;
                        multiShapeOutsideMaxX.Value = (decimal)ms.OutsideRegion.Max.X;
                        multiShapeOutsideMaxY.Value = (decimal)ms.OutsideRegion.Max.Y;
                        multiCircleEnable.Checked = ms.CircleShapeEnable;
                        multiCircleRadiusOffset.Value = (decimal)ms.CircleRadiusOffset;
                        multiPolygonEnable.Checked = ms.PolygonShapeEnable;
                        // Maps the model file name to the combo index: multi-1.vpp gives 1 and
                        // multi-4.vpp gives 4. Any other name is rewritten to "none" on the stored
                        // shape itself, and index 0 is selected.
                        if (ms.ModelName == "multi-1.vpp") multiShapeModelSelect.SelectedIndex = 1;
                        else if (ms.ModelName == "multi-2.vpp") multiShapeModelSelect.SelectedIndex = 2;
                        else if (ms.ModelName == "multi-3.vpp") multiShapeModelSelect.SelectedIndex = 3;
                        else if (ms.ModelName == "multi-4.vpp") multiShapeModelSelect.SelectedIndex = 4;
                        else
                        {
                            ms.ModelName = "none";
                            multiShapeModelSelect.SelectedIndex = 0;
                        }
                        // multiShapes is built from ms after the ModelName correction, so it
                        // carries "none" when the name was not recognised.
                        multiShapes = new MultiShapes(ms);
                        enableMultiCircleParamsChangeEvent(true);
                        multiShapeSelect.Checked = true;
                        break;
                    default:
                        // Any other shape type stops the loading with an exception. By then markNo
                        // has already changed and all shape-type radios are still cleared.
                        throw (new Exception("Worng Mark Shape(" + marks[markNo].ToString() + ")"));
                }
                // -1 selects light and 0 selects edge. Any other value, for example 1 or 2,
                // selects dark.
                switch (polarity)
                {
                    case -1:
                        lightPolaritySelect.Checked = true;
                        break;
                    case 0:
                        edgePolaritySelect.Checked = true;
                        break;
                    default:
                        darkPolaritySelect.Checked = true;
                        break;
                }
            }
        }
        #endregion
        #region マーク形状に関する制御
        /// <summary>
        /// 表示装置への描画
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void circle_ValueChanged(object sender, EventArgs e)
        {
            // Redraws the circle on every channel from 0 to channelCount-1, then rebuilds the mark
            // model from the controls. The other shape handlers below keep the same
            // draw-then-update order for their own shapes.
            for (int ch = 0; ch < channelCount; ch++)
            {
                drawCircle(ch);
            }
            updateMarkModel();
        }
        private void circularMark_ValueChanged(object sender, EventArgs e)
        {
            for (int ch = 0; ch < channelCount; ch++)
            {
                drawRingCircles(ch);
            }
            updateMarkModel();
        }
        private void matrixMark_ValueChanged(object sender, EventArgs e)
        {
            for (int ch = 0; ch < channelCount; ch++)
            {
                drawMatrixCircles(ch);
            }
            updateMarkModel();
        }
        private void crossMark_ValueChanged(object sender, EventArgs e)
        {
            for (int ch = 0; ch < channelCount; ch++)
            {
                drawCrossMark(ch);
            }
            updateMarkModel();
        }
        private void corner_ValueChanged(object sender, EventArgs e)
        {
            for (int ch = 0; ch < channelCount; ch++)
            {
                drawCorner(ch);
            }
            updateMarkModel();
        }
        private void edge_ValueChanged(object sender, EventArgs e)
        {
            for (int ch = 0; ch < channelCount; ch++)
            {
                drawEdge(ch);
            }
            updateMarkModel();
        }
        private void multiShape_ValueChanged(object sender, EventArgs e)
        {
            // A change in the model combo box only updates the model. Changes from any other
            // multi-shape control also redraw the overlay on every channel.
            if (!sender.Equals(multiShapeModelSelect))
            {
                for (int ch = 0; ch < channelCount; ch++)
                {
                    drawMultiShapes(ch);
                }
            }
            updateMarkModel();
        }
        #endregion
        #region カメラ画像の表示に関する制御
        /// <summary>
        /// Checking a channel button highlights it, loads that channel's camera parameters into the
        /// display, and re-requests the lights and the exposure. Unchecking only resets the
        /// button's colours.
        /// </summary>
        private void camSelectCh_CheckedChanged(object sender, EventArgs e)
        {
            int ch;
            RadioButton colorBtn = (RadioButton)sender;

            if (colorBtn.Checked)
            {
                colorBtn.ForeColor = Color.White;
                colorBtn.BackColor = Color.Blue;

                // camSelectCh4 is not tested by name; it falls into the final branch, which yields
                // channel 3.
                if (sender.Equals(camSelectCh1)) ch = 0;
                else if (sender.Equals(camSelectCh2)) ch = 1;
                else if (sender.Equals(camSelectCh3)) ch = 2;
                else if (sender.Equals(camSelectCh5)) ch = 4;
                else if (sender.Equals(camSelectCh6)) ch = 5;
                else ch = 3;
                copyCamParamsToDisplay();

                // An "ALL" light request with value 0 is raised before the exposure request.
                // exposure.Value is read after copyCamParamsToDisplay has run. Each event is
                // raised only when it has subscribers.
                LightChangeEventLS lightEvent = new LightChangeEventLS("ALL", 0);
                if (LightChangeRequiredLS != null) LightChangeRequiredLS(this, lightEvent);
                ExposureChangeEvent exposureEvent = new ExposureChangeEvent(ch, exposure.Value);
                if (ExposureChangeRequiredLS != null) ExposureChangeRequiredLS(this, exposureEvent);
            }
            else
            {
                colorBtn.ForeColor = Color.Black;
                colorBtn.BackColor = Color.Transparent;
            }
        }
        #endregion
        #region パラメータ操作に関する動作
        /// <summary>
        /// Shared handler for the filter sliders, the filter order buttons, the pixel-map controls
        /// and the training options. It updates the sender's label or the filter order, enforces
        /// the pixel-map limits, copies all displayed common parameters back, and clears align
        /// models when a training setting changed.
        /// </summary>
        private void commonParams_ValueChanged(object sender, EventArgs e)
        {
            int j;
            if (sender.Equals(erodeBar))
            {
                erodeText.Text = erodeBar.Value.ToString();
            }
            else if (sender.Equals(dilateBar))
            {
                dilateText.Text = dilateBar.Value.ToString();
            }
            else if (sender.Equals(gaussSampleBar))
            {
                gaussSampleText.Text = gaussSampleBar.Value.ToString();
            }
            else if (sender.Equals(addConstantBar))
            {
                addConstantText.Text = addConstantBar.Value.ToString();
            }
            else if (sender.Equals(filterUpButton))
            {
                // Moves the single highlighted (Blue) filter panel one place earlier in
                // filterPanel's control order. The panel at index 0 cannot move up, and the loop
                // stops after the first match.
                for (j = 0; j < filterPanel.Controls.Count; j++)
                {
                    if (j != 0 && filterPanel.Controls[j].BackColor == Color.Blue)
                    {
                        filterPanel.Controls.SetChildIndex(filterPanel.Controls[j], j - 1);
                        break;
                    }
                }
            }
            else if (sender.Equals(filterDownButton))
            {
                // Moves the highlighted filter one place later. The last panel cannot move down,
                // and only the first Blue panel found is moved.
                for (j = 0; j < filterPanel.Controls.Count; j++)
                {
                    if (j != filterPanel.Controls.Count - 1 && filterPanel.Controls[j].BackColor == Color.Blue)
                    {
                        filterPanel.Controls.SetChildIndex(filterPanel.Controls[j], j + 1);
                        break;
                    }
                }
            }
            // Pixel-map rules kept below: High stays at least 50 above Low, Low + Shift stays at
            // or above 0, and High + Shift stays at or below 255.
            if (sender.Equals(pixelMapLow))
            {
                // If Low comes too close to High, Low is pushed back to High - 50. For example,
                // High = 120 with Low moved to 100 resets Low to 70. The handler then returns
                // early, skipping the label, the redraw and copyDisplayToCommonParams for this
                // call.
                if (pixelMapHigh.Value < pixelMapLow.Value + 50)
                {
                    pixelMapLow.Value = pixelMapHigh.Value - 50;
                    return;
                }
                else
                {
                    // Clamps Shift so the shifted range stays inside 0–255. For example, High =
                    // 230 with Shift = 40 gives Shift = 25, and Low = 10 with Shift = -20 gives
                    // Shift = -10.
                    if (pixelMapHigh.Value + pixelMapShift.Value > 255)
                    {
                        pixelMapShift.Value = 255 - pixelMapHigh.Value;
                    }
                    if (pixelMapLow.Value + pixelMapShift.Value < 0)
                    {
                        pixelMapShift.Value = -pixelMapLow.Value;
                    }
                    pixelMapLowLabel.Text = "Low = " + pixelMapLow.Value.ToString();
                    drawPixelMap();
                }
            }
            else if (sender.Equals(pixelMapHigh))
            {
                // A High that is too low is corrected, and the handler then goes on, so the label
                // shows the corrected value. For example, Low = 100 with High moved to 120 sets
                // High to 150.
                if (pixelMapHigh.Value - 50 < pixelMapLow.Value)
                {
                    pixelMapHigh.Value = pixelMapLow.Value + 50;
                }
                pixelMapHighLabel.Text = "High = " + pixelMapHigh.Value.ToString();
                drawPixelMap();
            }
            else if (sender.Equals(pixelMapSlope))
            {
                pixelMapSlopeLabel.Text = "Slope[deg] = " + pixelMapSlope.Value.ToString();
                drawPixelMap();
            }
            else if (sender.Equals(pixelMapShift))
            {
                // A negative shift is limited by Low and returns early when it is clamped. A
                // positive shift is limited by High and goes on; for example, High = 240 with
                // Shift = 30 becomes Shift = 15.
                if (pixelMapShift.Value < 0)
                {
                    if (pixelMapLow.Value + pixelMapShift.Value < 0)
                    {
                        pixelMapShift.Value = -pixelMapLow.Value;
                        return;
                    }
                }
                else
                {
                    if (pixelMapHigh.Value + pixelMapShift.Value > 255)
                    {
                        pixelMapShift.Value = 255 - pixelMapHigh.Value;
                    }
                }
                pixelMapShiftLabel.Text = "Shift = " + pixelMapShift.Value.ToString();
                drawPixelMap();
            }

            // Reached by every sender that did not return early above, including the plain slider
            // changes and the filter order buttons.
            copyDisplayToCommonParams();
            if (measure != null)
            {
                // A change to the grain limits, algorithm, elasticity or train-with-image setting
                // clears the trained align models. Other common parameters leave the models as
                // they are. Nothing is cleared before measure is set.
                if (sender.Equals(trainGrainLimitAutoSelect) ||
                    sender.Equals(trainGrainLimitCoarse) ||
                    sender.Equals(trainGrainLimitFine) ||
                    sender.Equals(trainAlgorithm) ||
                    sender.Equals(trainElasticity) ||
                    sender.Equals(trainWithImage))
                {
                    measure.ClearAlignModels();
                }
            }
        }
        private void camParams_ValueChanged(object sender, EventArgs e)
        {
            copyDisplayToCamParams();
        }
        private void alignParams_ValueChanged(object sender, EventArgs e)
        {
            copyDisplayToAlignParams();
        }
        /// <summary>
        /// The button text serves as the mode flag. "&gt;&gt;" means nominal-angle mode and
        /// switches to Low/High range entry showing "&lt;&lt;"; any other text switches back. The
        /// alignment parameters are copied again after the toggle.
        /// </summary>
        private void angleButton_Click(object sender, EventArgs e)
        {
            if (angleButton.Text == ">>")
            {
                angleNominal.Enabled = false;
                angleLow.Enabled = true;
                angleHigh.Enabled = true;
                angleButton.Text = "<<";
            }
            else
            {
                angleNominal.Enabled = true;
                angleLow.Enabled = false;
                angleHigh.Enabled = false;
                angleButton.Text = ">>";
            }
            copyDisplayToAlignParams();
        }
        /// <summary>
        /// The same nominal/range toggle as angleButton, for uniform, X and Y scale. Any sender
        /// other than scaleButton or scaleXButton is handled as scaleYButton.
        /// </summary>
        private void scaleButton_Click(object sender, EventArgs e)
        {
            if (sender.Equals(scaleButton))
            {
                if (scaleButton.Text == ">>")
                {
                    scaleNominal.Enabled = false;
                    scaleLow.Enabled = true;
                    scaleHigh.Enabled = true;
                    scaleButton.Text = "<<";
                }
                else
                {
                    scaleNominal.Enabled = true;
                    scaleLow.Enabled = false;
                    scaleHigh.Enabled = false;
                    scaleButton.Text = ">>";
                }
            }
            else if (sender.Equals(scaleXButton))
            {
                if (scaleXButton.Text == ">>")
                {
                    scaleXNominal.Enabled = false;
                    scaleXLow.Enabled = true;
                    scaleXHigh.Enabled = true;
                    scaleXButton.Text = "<<";
                }
                else
                {
                    scaleXNominal.Enabled = true;
                    scaleXLow.Enabled = false;
                    scaleXHigh.Enabled = false;
                    scaleXButton.Text = ">>";
                }
            }
            else
            {
                if (scaleYButton.Text == ">>")
                {
                    scaleYNominal.Enabled = false;
                    scaleYLow.Enabled = true;
                    scaleYHigh.Enabled = true;
                    scaleYButton.Text = "<<";
                }
                else
                {
                    scaleYNominal.Enabled = true;
                    scaleYLow.Enabled = false;
                    scaleYHigh.Enabled = false;
                    scaleYButton.Text = ">>";
                }
            }
            copyDisplayToAlignParams();
        }
        /// <summary>
        /// Auto grain limits disable manual coarse and fine entry. Either way the trained align
        /// models are cleared once measure exists, since the grain setting changed.
        /// </summary>
        private void trainGrainLimitAutoSelect_CheckedChanged(object sender, EventArgs e)
        {
            if (trainGrainLimitAutoSelect.Checked)
            {
                trainGrainLimitCoarse.Enabled = false;
                trainGrainLimitFine.Enabled = false;
            }
            else
            {
                trainGrainLimitCoarse.Enabled = true;
                trainGrainLimitFine.Enabled = true;
            }
            if (measure != null)
            {
                measure.ClearAlignModels();
            }
        }
        /// <summary>
        /// Changes only the background highlight of the polarity radio; no parameters are copied
        /// here.
        /// </summary>
        private void polaritySelect_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton polarityRadio = (RadioButton)sender;
            if (polarityRadio.Checked)
            {
                polarityRadio.BackColor = Color.Blue;
            }
            else
            {
                polarityRadio.BackColor = Color.Transparent;
            }
        }
        #endregion
        #region タイマ割り込みを利用したタクト計測
        /// <summary>
        /// Each tick runs one step of the current timerMode: 0 measures runningMarkNo, 1 checks
        /// focus, and any other value does nothing. GC.Collect runs on every 20th tick (timerCount
        /// 20, 40, and so on).
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            try
            {
                if (++timerCount % 20 == 0)
                {
                    GC.Collect();
                }
                switch (timerMode)
                {
                    case 0:
                        MeasureMarks(runningMarkNo);
                        break;
                    case 1:
                        CheckFocus();
                        break;
                }
            }
            catch (Exception ex)
            {
                // The timer is stopped before the message box opens, so later ticks cannot raise
                // more boxes while it is shown.
                timer.Stop();
                MessageBox.Show(ex.Message);
            }
        }
        #endregion
        #region 表示装置に関わる事象
        private void Display_Resize(object sender, EventArgs e)
        {
            // On resize, only channels whose capture is free running redraw their live status.
            // Nothing happens before measure is set.
            for (int ch = 0; ch < channelCount; ch++)
            {
                if (measure != null && measure.Capture[ch].FreeRunning)
                {
                    display[ch].DisplayLiveStatus();
                }
            }
        }
        #endregion
        #region lightPosSw：照明の移動指示
        private void lightPosSw_Click(object sender, EventArgs e)
        {
            // Builds a request for the opposite position from the switch text: "DOWN" gives an
            // "UP" request, and any other text gives "DOWN".
            LightChangeEventLS evObj = null;
            if (lightPosSw.Text == "DOWN")
            {
                evObj = new LightChangeEventLS("UP", 0);
            }
            else
            {
                evObj = new LightChangeEventLS("DOWN", 0);
            }
            if (LightChangeRequiredLS != null)
            {
            }
        }
        #endregion
        #region フィルタ機能の設定・のぞき窓：設定内容の退避・復元
        /// <summary>
        /// Each filter's panel and its image panel toggle that filter's highlight. Clicking a grey
        /// filter turns it Blue and every other filter grey; clicking a filter that is already Blue
        /// turns it grey, leaving none selected. The up and down buttons move whichever single
        /// panel is Blue.
        /// </summary>
        private void filterPanel_Click(object sender, EventArgs e)
        {
            //erodePanelの操作。
            if ((sender.Equals(erodePanel) || sender.Equals(erodeImagePanel)) && erodePanel.BackColor == Color.LightGray)
            {
                erodePanel.BackColor = Color.Blue;
            }
            else
            {
                erodePanel.BackColor = Color.LightGray;
            }
            //dilatePanelの操作。
            if ((sender.Equals(dilatePanel) || sender.Equals(dilateImagePanel)) && dilatePanel.BackColor == Color.LightGray)
            {
                dilatePanel.BackColor = Color.Blue;
            }
            else
            {
                dilatePanel.BackColor = Color.LightGray;
            }
            //gaussPanelの操作。
            if ((sender.Equals(gaussPanel) || sender.Equals(gaussImagePanel)) && gaussPanel.BackColor == Color.LightGray)
            {
                gaussPanel.BackColor = Color.Blue;
            }
            else
            {
                gaussPanel.BackColor = Color.LightGray;
            }
            //equalizePanelの操作。
            if ((sender.Equals(equalizePanel) || sender.Equals(equalizeImagePanel)) && equalizePanel.BackColor == Color.LightGray)
            {
                equalizePanel.BackColor = Color.Blue;
            }
            else
            {
                equalizePanel.BackColor = Color.LightGray;
            }
            //addConstantPanelの操作。
            if ((sender.Equals(addConstantPanel) || sender.Equals(addConstantImagePanel)) && addConstantPanel.BackColor == Color.LightGray)
            {
                addConstantPanel.BackColor = Color.Blue;
            }
            else
            {
                addConstantPanel.BackColor = Color.LightGray;
            }
            //medianFilterPanelの操作。
            if ((sender.Equals(medianFilterPanel) || sender.Equals(medianFilterImagePanel)) && medianFilterPanel.BackColor == Color.LightGray)
            {
                medianFilterPanel.BackColor = Color.Blue;
            }
            else
            {
                medianFilterPanel.BackColor = Color.LightGray;
            }
            //pixelMapPanelの操作。
            if ((sender.Equals(pixelMapPanel) || sender.Equals(pixelMapImagePanel)) && pixelMapPanel.BackColor == Color.LightGray)
            {
                pixelMapPanel.BackColor = Color.Blue;
            }
            else
            {
                pixelMapPanel.BackColor = Color.LightGray;
            }
        }
        #endregion
        #region カメラの電子シャッタ
        private void exposure_ValueChanged(object sender, EventArgs e)
        {
            // Sends the exposure for the first checked channel button, starting from channel 1.
            // With no button checked, no event is raised.
            ExposureChangeEvent evObj = null;
            int ch = 0;
            if (camSelectCh1.Checked) ch = 0;
            else if (camSelectCh2.Checked) ch = 1;
            else if (camSelectCh3.Checked) ch = 2;
            else if (camSelectCh4.Checked) ch = 3;
            else if (camSelectCh5.Checked) ch = 4;
            else if (camSelectCh6.Checked) ch = 5;
            else
            {
                return;
            }
            evObj = new ExposureChangeEvent(ch, exposure.Value);
            if (ExposureChangeRequiredLS != null)
            {
                ExposureChangeRequiredLS(this, evObj);
            }
        }
        #endregion
        #region 照明の明るさ調整
        /// <summary>
        /// 照明の明るさ調整
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lightBar_Scroll(object sender, ScrollEventArgs e)
        {
            LightChangeEventLS evObj = null;
            HScrollBar lightBar;
            TextBox lightValue;
            Label lightName;
            // Picks the value text box, scroll bar and name label of the light that was scrolled.
            // Any other sender is ignored.
            if (sender.Equals(lightBar1))
            {
                lightValue = lightValue1;
                lightBar = lightBar1;
                lightName = lightName1;
            }
            else if (sender.Equals(lightBar2))
            {
                lightValue = lightValue2;
                lightBar = lightBar2;
                lightName = lightName2;
            }
            else if (sender.Equals(lightBar3))
            {
                lightValue = lightValue3;
                lightBar = lightBar3;
                lightName = lightName3;
            }
            else if (sender.Equals(lightBar4))
            {
                lightValue = lightValue4;
                lightBar = lightBar4;
                lightName = lightName4;
            }
            else if (sender.Equals(lightBar5))
            {
                lightValue = lightValue5;
                lightBar = lightBar5;
                lightName = lightName5;
            }
            else if (sender.Equals(lightBar6))
            {
                lightValue = lightValue6;
                lightBar = lightBar6;
                lightName = lightName6;
            }
            else
            {
                return;
            }
            // Without subscribers the value text box is not updated either.
            if (LightChangeRequiredLS == null)
                return;
            lock (LightChangeRequiredLS)
            {
                // Acts only when OldValue equals NewValue and NewValue differs from the number in
                // the text box. For example, text "50" with NewValue 50 returns, while Old = New =
                // 60 sets the text to 60 and sends the light's name with 60. int.Parse throws if
                // the text box does not hold an integer.
                if (e.OldValue != e.NewValue || e.NewValue == int.Parse(lightValue.Text))
                    return;
                lightValue.Text = lightBar.Value.ToString();
                evObj = new LightChangeEventLS(lightName.Text, lightBar.Value);
                LightChangeRequiredLS(this, evObj);
                return;
            }

        }
        #endregion
        #region 形状計測
        /// <summary>
        /// 形状認識：データ登録
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void trainShapeButton_Click(object sender, EventArgs e)
        {
            // Training needs a model chosen in multiShapeModelSelect. The selected text is also
            // the file name appended to the channel's InfoPath.
            if (multiShapeModelSelect.SelectedItem.ToString() == "none")
            {
                MessageBox.Show("Model is not Selected");
            }
            else
            {
                // The training region is taken only from the outside-region controls.
                OblelorRegionD region = new OblelorRegionD();
                region.Min.X = (double)multiShapeOutsideMinX.Value;
                region.Min.Y = (double)multiShapeOutsideMinY.Value;
                region.Max.X = (double)multiShapeOutsideMaxX.Value;
                region.Max.Y = (double)multiShapeOutsideMaxY.Value;
                shapeTrainEdit.TrainRegion = region;
                // The channel 1–3 buttons use displays 0–2 and measure.Measure[n, 0]. Any other
                // sender uses display 3 and measure.Measure[3, 0].
                if (sender.Equals(trainShapeCh1Button))
                {
                    shapeTrainEdit.Image = display[0].Image;
                    shapeTrainEdit.SetResults(0, display[0].Shapes, display[0].Results);
                    shapeTrainEdit.ModelName = measure.Measure[0, 0].InfoPath + "\\" + multiShapeModelSelect.SelectedItem.ToString();
                }
                else if (sender.Equals(trainShapeCh2Button))
                {
                    shapeTrainEdit.Image = display[1].Image;
                    shapeTrainEdit.SetResults(1, display[1].Shapes, display[1].Results);
                    shapeTrainEdit.ModelName = measure.Measure[1, 0].InfoPath + "\\" + multiShapeModelSelect.SelectedItem.ToString();
                }
                else if (sender.Equals(trainShapeCh3Button))
                {
                    shapeTrainEdit.Image = display[2].Image;
                    shapeTrainEdit.SetResults(2, display[2].Shapes, display[2].Results);
                    shapeTrainEdit.ModelName = measure.Measure[2, 0].InfoPath + "\\" + multiShapeModelSelect.SelectedItem.ToString();
                }
                else
                {
                    shapeTrainEdit.Image = display[3].Image;
                    shapeTrainEdit.SetResults(3, display[3].Shapes, display[3].Results);
                    shapeTrainEdit.ModelName = measure.Measure[3, 0].InfoPath + "\\" + multiShapeModelSelect.SelectedItem.ToString();
                }
                // The editor is shown without blocking. Its closing is handled by
                // shapeTrainEdit_Closing.
                shapeTrainEdit.Show();
                shapeTrainEdit.BringToFront();
            }
        }

        /// <summary>
        /// 形状認識：データ登録画面がクローズされた際の動作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void shapeTrainEdit_Closing(object sender, EventArgs e)
        {
            // Align models are cleared when the training editor closes, so models built before
            // this training are discarded.
            measure.ClearAlignModels();
        }
        #endregion

        #region Picture Box 更新
        /// <summary>
        /// Picture Box 更新
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pixelMap_Paint(object sender, PaintEventArgs e)
        {
            // Repaints the pixel map whenever the picture box is painted, as well as after each
            // pixel-map parameter change.
            drawPixelMap();
        }
        #endregion
        #region 表示ウィンドウへのイメージ表示
        public void ShotImage(int ch, ICogImage image)
        {
            // Clears the channel's display before the new image is assigned. ch indexes display
            // directly.
            display[ch].ClearImage();
            display[ch].Image = image;
        }

        /// <summary>
        /// For each enabled channel, this shows the live status, resets the scan number and the
        /// capture error lock, and then starts triggered capture with that channel's count. cnt
        /// must hold an entry for every enabled channel index. Nothing runs before measure is set.
        /// </summary>
        public void DisplayLive(int[] cnt)
        {
            if (measure == null)
                return;
            for (int ch = 0; ch < channelCount; ch++)
            {
                if (!effectiveChannels[ch])
                    continue;
                display[ch].DisplayLiveStatus();
                measure.Capture[ch].ScanNo = 0;
                measure.CaptureErrorLock = false;
                measure.Capture[ch].StartCaptureWithTrigger(cnt[ch]);
            }
        }
        #endregion

        private void lightPower1_CheckedChanged(object sender, EventArgs e)
        {
            // Both power buttons are disabled while the request is raised, so neither can be
            // toggled again until the subscribers return. Checked sends GREEN ON and relabels the
            // button "OFF"; unchecked sends GREEN OFF.
            lightPower1.Enabled = false;
            lightPower2.Enabled = false;
            LightPowerChangeEventLS evObj = null;
            if (lightPower1.Checked)
            {
                lightPower1.Text = "OFF";
                evObj = new LightPowerChangeEventLS("GREEN", "ON");
            }
            else
            {
                lightPower1.Text = "ON";
                evObj = new LightPowerChangeEventLS("GREEN", "OFF");
            }
            if (LightPowerChangeLS != null)
            {
                LightPowerChangeLS(this, evObj);
            }
            lightPower1.Enabled = true;
            lightPower2.Enabled = true;
        }

        private void lightPower2_CheckedChanged(object sender, EventArgs e)
        {
            // Same sequence as lightPower1 for the RED light: both buttons are locked, the request
            // is raised, and then both buttons are enabled again.
            lightPower1.Enabled = false;
            lightPower2.Enabled = false;
            LightPowerChangeEventLS evObj = null;
            if (lightPower2.Checked)
            {
                lightPower2.Text = "OFF";
                evObj = new LightPowerChangeEventLS("RED", "ON");
            }
            else
            {
                lightPower2.Text = "ON";
                evObj = new LightPowerChangeEventLS("RED", "OFF");
            }
            if (LightPowerChangeLS != null)
            {
                LightPowerChangeLS(this, evObj);
            }
            lightPower1.Enabled = true;
            lightPower2.Enabled = true;
        }

        #region 明示的な後始末
        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on explicit disposal, while base disposal runs in both
            // cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
