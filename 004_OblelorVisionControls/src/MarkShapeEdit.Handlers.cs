/*
 * Event handlers for the mark-shape editor control turn clicks, slider moves and numeric edits
 * into changes of the state the control shares, chiefly markNo, the stored marks, the camera,
 * common and align parameter sets and the measure object. Choosing a mark slot loads that mark's
 * stored shape and polarity into the matching parameter fields. Later field edits redraw that
 * shape on every channel's display and push the result back through updateMarkModel.
 * Camera-channel, exposure and light controls raise ExposureChangeRequired or LightChangeRequired
 * for the selected channel, leaving the work to subscribers. Filter and pixel-map controls are
 * range-checked before they are copied into the common parameters, and several training settings
 * clear the align models held by measure. A timer drives either repeated measuring of
 * runningMarkNo or focus checking, chosen by timerMode.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Collections.Generic;

using Oblelor.McLibs;
using Oblelor.CommonControls;

namespace Oblelor.VisionControls
{
    public partial class MarkShapeEdit: System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Compares the sender against sixteen mark-slot radio buttons. When checking one radio
        /// unchecks another, this handler runs for both. The colour branch repaints each of them:
        /// checked is white on blue, unchecked is black on transparent. Only the newly checked
        /// button goes on to load a mark.
        /// </summary>
        private void alignMarkSelect_CheckedChanged(object sender, System.EventArgs e)
        {
            RadioButton control = (RadioButton)sender;
            if (control.Checked == false)
            {
                control.BackColor = System.Drawing.Color.Transparent;
                control.ForeColor = System.Drawing.Color.Black;
            }
            else
            {
                control.BackColor = System.Drawing.Color.Blue;
                control.ForeColor = System.Drawing.Color.White;
            }
            if (control.Checked == true)
            {
                // Align slots map to markNo 0 to 7 and measurement slots to 100 to 107, so marks
                // is indexed with values from both ranges. A sender matching none of the sixteen
                // leaves markNo at its previous value.
                if (sender.Equals(alignMark1Select) == true)
                {
                    markNo = 0;
                }
                else if (sender.Equals(alignMark2Select) == true)
                {
                    markNo = 1;
                }
                else if (sender.Equals(alignMark3Select) == true)
                {
                    markNo = 2;
                }
                else if (sender.Equals(alignMark4Select) == true)
                {
                    markNo = 3;
                }
                else if (sender.Equals(alignMark5Select) == true)
                {
                    markNo = 4;
                }
                else if (sender.Equals(alignMark6Select) == true)
                {
                    markNo = 5;
                }
                else if (sender.Equals(alignMark7Select) == true)
                {
                    markNo = 6;
                }
                else if (sender.Equals(alignMark8Select) == true)
                {
                    markNo = 7;
                }
                else if (sender.Equals(measMark1Select) == true)
                {
                    markNo = 100;
                }
                else if (sender.Equals(measMark2Select) == true)
                {
                    markNo = 101;
                }
                else if (sender.Equals(measMark3Select) == true)
                {
                    markNo = 102;
                }
                else if (sender.Equals(measMark4Select) == true)
                {
                    markNo = 103;
                }
                else if (sender.Equals(measMark5Select) == true)
                {
                    markNo = 104;
                }
                else if (sender.Equals(measMark6Select) == true)
                {
                    markNo = 105;
                }
                else if (sender.Equals(measMark7Select) == true)
                {
                    markNo = 106;
                }
                else if (sender.Equals(measMark8Select) == true)
                {
                    markNo = 107;
                }
                // markNo前準備
                enableMarkSelectChangeEvent(false);
                // With the selector change events switched off, every shape selector is cleared,
                // so only the one checked in the switch below ends up selected. That final check
                // happens after the selector events are switched back on.
                circleMarkSelect.Checked = false;
                circularMarkSelect.Checked = false;
                matrixMarkSelect.Checked = false;
                crossMarkSelect.Checked = false;
                cornerSelect.Checked = false;
                edgeSelect.Checked = false;
                multiShapeSelect.Checked = false;
                enableMarkSelectChangeEvent(true);

                // 値のセット
                int polarity = 0;
                // Each case writes the stored values into that shape's fields between its
                // enable...ChangeEvent(false) and (true) calls, then checks the shape's selector.
                // Polarity is only collected here and is applied to the polarity radios after the
                // switch. Stored values are cast to decimal for the numeric fields.
                switch (marks[markNo].getShapeType())
                {
                    case MarkShapeConstant.Circle:
                        {
                            enableCircleParamsChangeEvent(false);
                            CircleMarkShape tmp = (CircleMarkShape)marks[markNo];
                            circleRadius.Value		= (decimal)tmp.Radius;
                            polarity				= tmp.Polarity;
                            enableCircleParamsChangeEvent(true);
                            circleMarkSelect.Checked = true;
                        }
                        break;
                    case MarkShapeConstant.Ring:
                        {
                            enableCircularMarkParamsChangeEvent(false);
                            RingMarkShape tmp = (RingMarkShape)marks[markNo];
                            circularMarkRadius.Value				= (decimal)tmp.MarkRadius;
                            circularMarkNum.Value					= tmp.Count;
                            circularMarkCollectionsRadius.Value		= (decimal)tmp.RingRadius;
                            circularMarkStartDegree.Value			= (decimal)tmp.AngleStart;
                            polarity								= tmp.Polarity;
                            enableCircularMarkParamsChangeEvent(true);
                            circularMarkSelect.Checked = true;
                        }
                        break;
                    case MarkShapeConstant.Box:
                        {
                            enableMatrixMarkParamsChangeEvent(false);
                            BoxMarkShape tmp = (BoxMarkShape)marks[markNo];
                            matrixMarkRadius.Value			= (decimal)tmp.MarkRadius;
                            matrixMarkPitchX.Value			= (decimal)tmp.PitchX;
                            matrixMarkPitchY.Value			= (decimal)tmp.PitchY;
                            matrixMarkPitchNumX.Value		= tmp.NumX;
                            matrixMarkPitchNumY.Value		= tmp.NumY;
                            polarity						= tmp.Polarity;
                            enableMatrixMarkParamsChangeEvent(true);
                            matrixMarkSelect.Checked = true;
                        }
                        break;
                    case MarkShapeConstant.Cross:
                        {
                            enableCrossMarkParamsChangeEvent(false);
                            CrossMarkShape tmp = (CrossMarkShape)marks[markNo];
                            // The cross fields hold extents, not corners: each size is Max minus
                            // Min on its axis. For example, Min (10, 20) and Max (70, 50) give
                            // sizeX 60 and sizeY 30, while Height and Width are copied as they
                            // are.
                            crossMarkSizeX.Value			= (decimal)(tmp.Max.X - tmp.Min.X);
                            crossMarkSizeY.Value			= (decimal)(tmp.Max.Y - tmp.Min.Y);
                            crossMarkHeight.Value			= (decimal)(tmp.Height);
                            crossMarkWidth.Value			= (decimal)(tmp.Width);
                            polarity                        = tmp.Polarity;
                            enableCrossMarkParamsChangeEvent(true);
                            crossMarkSelect.Checked = true;
                        }
                        break;
                    case MarkShapeConstant.Corner:
                        {
                            enableCornerParamsChangeEvent(false);
                            CornerShape tmp = (CornerShape)marks[markNo];
                            cornerStartX.Value				= (decimal)tmp.Start.X;
                            cornerStartY.Value				= (decimal)tmp.Start.Y;
                            cornerEndX.Value				= (decimal)tmp.End.X;
                            cornerEndY.Value				= (decimal)tmp.End.Y;
                            polarity						= tmp.Polarity;
                            enableCornerParamsChangeEvent(true);
                            cornerSelect.Checked = true;
                        }
                        break;
                    case MarkShapeConstant.Edge:
                        {
                            enableEdgeParamsChangeEvent(false);
                            EdgeShape tmp = (EdgeShape)marks[markNo];
                            edgeStartX.Value				= (decimal)tmp.Start.X;
                            edgeStartY.Value				= (decimal)tmp.Start.Y;
                            edgeEndX.Value					= (decimal)tmp.End.X;
                            edgeEndY.Value					= (decimal)tmp.End.Y;
                            polarity						= tmp.Polarity;
                            enableEdgeParamsChangeEvent(true);
                            edgeSelect.Checked = true;
                        }
                        break;
                    case MarkShapeConstant.MultiShape:
                        {
                            enableMultiCircleParamsChangeEvent(false);
                            // The polarity radio for a multi-shape is taken from the first circle.
                            // If there are no circles, the first polygon is used, and if there is
                            // neither, the value is 0, which checks the edge polarity radio below.
                            MultiShapes tmp					= (MultiShapes)marks[markNo];
                            // Polarityを先頭のCircle & Polgonから拾う
                            if (0 < tmp.Circles.Count)
                            {
                                polarity					= tmp.Circles[0].Polarity;
                            }
                            else if (0 < tmp.Polygons.Count)
                            {
                                polarity					= tmp.Polygons[0].Polarity;
                            }
                            else
                            {
                                polarity					= 0;
                            }
                            // Both regions are loaded from their Min and Max corners.
                            // trainShapeButton_Click later reads the outside fields back to build
                            // the training region.
                            multiShapeInsideMinX.Value		= (decimal)tmp.InsideRegion.Min.X;
                            multiShapeInsideMinY.Value		= (decimal)tmp.InsideRegion.Min.Y;
                            multiShapeInsideMaxX.Value		= (decimal)tmp.InsideRegion.Max.X;
                            multiShapeInsideMaxY.Value		= (decimal)tmp.InsideRegion.Max.Y;
                            multiShapeOutsideMinX.Value		= (decimal)tmp.OutsideRegion.Min.X;
                            multiShapeOutsideMinY.Value		= (decimal)tmp.OutsideRegion.Min.Y;
                            multiShapeOutsideMaxX.Value		= (decimal)tmp.OutsideRegion.Max.X;
                            multiShapeOutsideMaxY.Value		= (decimal)tmp.OutsideRegion.Max.Y;
                            multiCircleEnable.Checked		= tmp.CircleShapeEnable;
                            multiCircleRadiusOffset.Value	= (decimal)tmp.CircleRadiusOffset;
                            multiPolygonEnable.Checked		= tmp.PolygonShapeEnable;
                            // Only the four names listed here map to a selector index, 1 to 4 in
                            // the same order. Any other name is rewritten to "none" on tmp and
                            // selects index 0.
                            if (tmp.ModelName == "multi-1.vpp")
                            {
                                multiShapeModelSelect.SelectedIndex		= 1;
                            }
                            else if (tmp.ModelName == "multi-2.vpp")
                            {
                                multiShapeModelSelect.SelectedIndex		= 2;
                            }
                            else if (tmp.ModelName == "multi-3.vpp")
                            {
                                multiShapeModelSelect.SelectedIndex		= 3;
                            }
                            else if (tmp.ModelName == "multi-4.vpp")
                            {
                                multiShapeModelSelect.SelectedIndex		= 4;
                            }
                            else
                            {
                                tmp.ModelName = "none";
                                multiShapeModelSelect.SelectedIndex		= 0;
                            }
                            // this.multiShapes is built from tmp after the model name has been
                            // normalised, so it sees "none" wherever tmp was rewritten.
                            this.multiShapes		= new MultiShapes(tmp);
                            enableMultiCircleParamsChangeEvent(true);
                            multiShapeSelect.Checked = true;
                        }
                        break;
                    default:
                        // A shape type not handled above aborts the load with an exception that
                        // carries the mark's ToString text. The shape selectors are then left all
                        // cleared and the polarity radios are not changed.
                        throw (new Exception("Worng Mark Shape(" + marks[markNo].ToString() + ")"));
                }
                // Polarity -1 checks the light radio and 0 checks the edge radio. Every other
                // value, such as 1, checks the dark radio.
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
        // Circle
        private void circle_ValueChanged(object sender, System.EventArgs e)
        {
            // Each shape field handler follows one pattern: redraw that shape's overlay on every
            // channel from 0 to channelCount - 1, then call updateMarkModel. With channelCount 0,
            // only the model update runs.
            for (int ch = 0; ch < this.channelCount; ch++)
            {
                drawCircle(ch);
            }
            updateMarkModel();
        }
        // CircularMark
        private void circularMark_ValueChanged(object sender, System.EventArgs e)
        {
            for (int ch = 0; ch < this.channelCount; ch++)
            {
                drawRingCircles(ch);
            }
            updateMarkModel();
        }
        // MatrixMark
        private void matrixMark_ValueChanged(object sender, System.EventArgs e)
        {
            for (int ch = 0; ch < this.channelCount; ch++)
            {
                drawMatrixCircles(ch);
            }
            updateMarkModel();
        }
        // CrossMark
        private void crossMark_ValueChanged(object sender, System.EventArgs e)
        {
            for (int ch = 0; ch < this.channelCount; ch++)
            {
                drawCrossMark(ch);
            }
            updateMarkModel();
        }
        private void corner_ValueChanged(object sender, System.EventArgs e)
        {
            for (int ch = 0; ch < this.channelCount; ch++)
            {
                drawCorner(ch);
            }
            updateMarkModel();
        }
        private void edge_ValueChanged(object sender, System.EventArgs e)
        {
            for (int ch = 0; ch < this.channelCount; ch++)
            {
                drawEdge(ch);
            }
            updateMarkModel();
        }
        private void multiShape_ValueChanged(object sender, System.EventArgs e)
        {
            // A change coming from the model selector skips the overlay redraw. The model is still
            // updated, as it is for every other multi-shape field.
            if (sender.Equals(multiShapeModelSelect) == false)
            {
                for (int ch = 0; ch < this.channelCount; ch++)
                {
                    drawMultiShapes(ch);
                }
            }
            updateMarkModel();
        }
        private void camSelectCh_CheckedChanged(object sender, System.EventArgs e)
        {
            // Same colour scheme as the mark-slot radios, so both the newly checked channel and
            // the one being unchecked are repainted.
            RadioButton ctrl = (RadioButton)sender;
            if (ctrl.Checked == false)
            {
                ctrl.ForeColor = System.Drawing.Color.Black;
                ctrl.BackColor = System.Drawing.Color.Transparent;
            }
            else
            {
                ctrl.ForeColor = System.Drawing.Color.White;
                ctrl.BackColor = System.Drawing.Color.Blue;
            }
            if (ctrl.Checked == true)
            {
                int ch;
                // Channel buttons 1 to 3 give 0 to 2, and any other sender falls through to
                // channel 3.
                if (sender.Equals(camSelectCh1) == true)
                {
                    ch = 0;
                }
                else if (sender.Equals(camSelectCh2) == true)
                {
                    ch = 1;
                }
                else if (sender.Equals(camSelectCh3) == true)
                {
                    ch = 2;
                }
                else
                {
                    ch = 3;
                }
                // 表示の切換わり処理含む
                copyCamParamsToDisplay();

                // ここから下は、再取込みしながら切替え
                // 色調
                BrightnessChangeEvent bce = new BrightnessChangeEvent(ch, "ALL", 0);
                // After copyCamParamsToDisplay has run, two requests are raised for the new
                // channel. The first is a brightness request with light name "ALL" and value 0.
                // The second is an exposure request carrying exposure.Value as it reads after that
                // copy. Each request is skipped when nothing subscribes.
                if (LightChangeRequired != null)
                {
                    LightChangeRequired(this, bce);
                }
                // 露光時間
                ExposureChangeEvent ece = new ExposureChangeEvent(ch, exposure.Value);
                if (ExposureChangeRequired != null)
                {
                    ExposureChangeRequired(this, ece);
                }
            }
        }
        // 共通
        private void commonParams_ValueChanged(object sender, System.EventArgs e)
        {
            // Serves many shared parameter controls and works in a fixed order. It mirrors a
            // slider into its text box, reorders the highlighted filter, range-checks the
            // pixel-map controls, and copies everything into the common parameters. For training
            // settings it also clears the align models.
            int i;
            // 数値コピー
            if (sender.Equals(erodeBar) == true)
            {
                erodeText.Text = erodeBar.Value.ToString();
            }
            else if (sender.Equals(dilateBar) == true)
            {
                dilateText.Text = dilateBar.Value.ToString();
            }
            else if (sender.Equals(gaussSampleBar) == true)
            {
                gaussSampleText.Text = gaussSampleBar.Value.ToString();
            }
            else if (sender.Equals(addConstantBar) == true)
            {
                addConstantText.Text = addConstantBar.Value.ToString();
            }
            // 前後入替え
            else if (sender.Equals(filterUpButton) == true)
            {
                // Moves the first blue filter panel one index towards 0 in filterPanel.Controls.
                // Index 0 is skipped because it cannot move up, and break stops after one move.
                // Example: blue at index 2 moves to index 1.
                for (i = 0; i < filterPanel.Controls.Count; i++)
                {
                    if (i != 0)
                    {
                        if (filterPanel.Controls[i].BackColor == Color.Blue)
                        {
                            filterPanel.Controls.SetChildIndex(filterPanel.Controls[i], i - 1);
                            break;
                        }
                    }
                }
            }
            else if (sender.Equals(filterDownButton) == true)
            {
                // Moves the blue panel one index further, skipping the last index. The break
                // matters here: without it, the loop would meet the same panel again at i + 1 and
                // keep pushing it to the end. Example: blue at index 1 of 4 moves to index 2 and
                // the loop ends.
                for (i = 0; i < filterPanel.Controls.Count; i++)
                {
                    if (i != filterPanel.Controls.Count - 1)
                    {
                        if (filterPanel.Controls[i].BackColor == Color.Blue)
                        {
                            filterPanel.Controls.SetChildIndex(filterPanel.Controls[i], i + 1);
                            break;
                        }
                    }
                }
            }

            // 値チェック&テキスト更新
            if (sender.Equals(pixelMapLow) == true)
            {
                // Low must stay at least 50 below High. Example: with High 120, raising Low to 100
                // gives 150 > 120, so Low is forced to 70. This call then returns without updating
                // the label, redrawing, copying parameters or clearing models.
                if (pixelMapHigh.Value < pixelMapLow.Value + 50)
                {
                    pixelMapLow.Value = pixelMapHigh.Value - 50;
                    return;
                }
                // シフト量チェック
                if (255 < pixelMapHigh.Value + pixelMapShift.Value)
                {
                    // Shift is then kept so the shifted range stays inside 0..255: High + Shift
                    // may not exceed 255 and Low + Shift may not go below 0. Example: High 230 and
                    // Shift 40 give 270, so Shift becomes 25.
                    pixelMapShift.Value = 255 - pixelMapHigh.Value;
                }
                if (pixelMapLow.Value + pixelMapShift.Value < 0)
                {
                    pixelMapShift.Value = -pixelMapLow.Value;
                }
                pixelMapLowLabel.Text = "Low = " + pixelMapLow.Value.ToString();
                drawPixelMap();
            }
            else if (sender.Equals(pixelMapHigh) == true)
            {
                // The same 50-step gap is enforced from the other side. Example: with Low 100,
                // lowering High to 120 gives 70 < 100, so High is raised to 150. There is no
                // return here, so the label shows the corrected 150.
                if (pixelMapHigh.Value - 50 < pixelMapLow.Value)
                {
                    pixelMapHigh.Value = pixelMapLow.Value + 50;
                }
                pixelMapHighLabel.Text = "High = " + pixelMapHigh.Value.ToString();
                drawPixelMap();
            }
            else if (sender.Equals(pixelMapSlope) == true)
            {
                pixelMapSlopeLabel.Text = "Slope[deg] = " + pixelMapSlope.Value.ToString();
                drawPixelMap();
            }
            else if (sender.Equals(pixelMapShift) == true)
            {
                // シフト値チェック
                if (pixelMapShift.Value < 0)
                {
                    // A negative shift is limited by Low. Example: Low 30 with Shift -50 gives
                    // -20, so Shift becomes -30 and this call returns early. A positive shift is
                    // limited by High against 255 and, with no return, the label and map update
                    // straight away.
                    if (pixelMapLow.Value + pixelMapShift.Value < 0)
                    {
                        pixelMapShift.Value = -pixelMapLow.Value;
                        return;
                    }
                }
                else
                {
                    if (255 < pixelMapHigh.Value + pixelMapShift.Value)
                    {
                        pixelMapShift.Value = 255 - pixelMapHigh.Value;
                    }
                }
                // The label reads the value after any clamping above, so it shows the shift
                // actually kept.
                pixelMapShiftLabel.Text = "Shift = " + pixelMapShift.Value.ToString();
                drawPixelMap();
            }

            // 更新
            copyDisplayToCommonParams();
            // 位置決めクリア
            if (measure != null)
            {
                // Only the training settings listed here clear measure's align models; other
                // common parameters keep them. The early returns in the pixel-map checks skip both
                // this step and the copy to the common parameters above it.
                if (sender.Equals(trainGrainLimitAutoSelect) == true
                    || sender.Equals(trainGrainLimitCoarse) == true
                    || sender.Equals(trainGrainLimitFine) == true
                    || sender.Equals(trainAlgorithm) == true
                    || sender.Equals(trainElasticity) == true
                    || sender.Equals(trainWithImage) == true)
                {
                    measure.ClearAlignModels();
                }
            }
        }
        // カメラ
        private void camParams_ValueChanged(object sender, System.EventArgs e)
        {
            copyDisplayToCamParams();
        }
        // 位置決め
        private void alignParams_ValueChanged(object sender, System.EventArgs e)
        {
            copyDisplayToAlignParams();
        }
        // 回転スライドボタン処理
        private void angleButton_Click(object sender, System.EventArgs e)
        {
            // The button text doubles as the mode flag. ">>" means only the nominal angle is
            // editable, and a press switches to the Low/High range and shows "<<". A press on "<<"
            // switches back. The align parameters are copied after either change.
            if (angleButton.Text == ">>")
            {
                angleNominal.Enabled	= false;
                angleLow.Enabled		= true;
                angleHigh.Enabled		= true;
                angleButton.Text		= "<<";
            }
            else
            {
                angleNominal.Enabled	= true;
                angleLow.Enabled		= false;
                angleHigh.Enabled		= false;
                angleButton.Text		= ">>";
            }
            copyDisplayToAlignParams();
        }
        // スケールスライドボタン処理
        private void scaleButton_Click(object sender, System.EventArgs e)
        {
            // Serves three toggle buttons with the same ">>"/"<<" text flag as angleButton_Click.
            // scaleButton and scaleXButton are matched explicitly, and any other sender toggles
            // the Y scale fields.
            if (sender.Equals(scaleButton) == true)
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
            else if (sender.Equals(scaleXButton) == true)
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
        // 位置合わせの学習時 粗さゲイン指定チェックボックス処理
        private void trainGrainLimitAutoSelect_CheckedChanged(object sender, System.EventArgs e)
        {
            // Auto mode disables the coarse and fine grain fields, and turning it off enables them
            // again. Either way the align models are cleared.
            if (trainGrainLimitAutoSelect.Checked == true)
            {
                trainGrainLimitCoarse.Enabled = false;
                trainGrainLimitFine.Enabled = false;
            }
            else
            {
                trainGrainLimitCoarse.Enabled = true;
                trainGrainLimitFine.Enabled = true;
            }
            // 位置決めクリア
            if (measure != null)
            {
                measure.ClearAlignModels();
            }
        }
        // ラジオボタン処理
        private void polaritySelect_CheckedChanged(object sender, System.EventArgs e)
        {
            // Only the background is repainted here; unlike the mark-slot radios, the text colour
            // is left as it is.
            RadioButton control = (RadioButton)sender;
            if (control.Checked == false)
            {
                control.BackColor = System.Drawing.Color.Transparent;
            }
            else
            {
                control.BackColor = System.Drawing.Color.Blue;
            }
        }
        private void timer_Tick(object sender, System.EventArgs e) 
        {
			try 
			{
				//--------------------------------
				// Garbage Collection
				//--------------------------------
				GC.Collect();

				// timerMode 0 measures runningMarkNo and 1 runs a focus check. Any other value
				// makes the tick do nothing beyond the forced collection above.
				switch (this.timerMode)
				{
					case 0:
						MeasureMarks(this.runningMarkNo);
						break;
					case 1:
						CheckFocus();
						break;
				}
			}
			catch (Exception ex)
			{
				// Any failure during a tick stops the timer, so a repeated error does not fire on
				// every tick, and the error is shown.
				timer.Stop();			
				MessageBox.Show(ex.Message);
			}
		}
        // 画像リサイズ
        private void Display_Resize(object sender, System.EventArgs e)
        {
            // ライヴ状態の場合では、ライヴ状態を再開する
            for (int ch = 0; ch < channelCount; ch++)
            {
                // 計測動作中には使用できない設計とした為、ここでのTimerチェック処理は不要
                if (measure != null && this.measure.Capture[ch].FreeRunning == true)
                {
                    // Only channels whose capture is free-running get their live display
                    // restarted. While measure is null, no channel is touched.
                    display[ch].DisplayLiveStatus();
                }
            }
        }
        private void inputOrigin_Click(object sender, System.EventArgs e)
        {
            decimal originX = 0;
            decimal originY = 0;
            // The arrow buttons step the origin by 20: Up and Left are negative, Down and Right
            // positive. Any other sender uses the negated current values as its step, so adding
            // the current value back below brings that axis to 0.
            if (sender.Equals(this.inputOriginUp) == true)
            {
                originY = -20;
            }
            else if (sender.Equals(this.inputOriginDown) == true)
            {
                originY = 20;
            }
            else if (sender.Equals(this.inputOriginLeft) == true)
            {
                originX = -20;
            }
            else if (sender.Equals(this.inputOriginRight) == true)
            {
                originX = 20;
            }
            else
            {
                originX = -this.inputOriginX.Value;
                originY = -this.inputOriginY.Value;
            }

            // A zero step leaves the axis alone, which also covers a reset when the axis already
            // reads 0. The sum is clamped into the field's range. Example: X 10 with a Left press
            // gives -10, which becomes Minimum if Minimum is above -10.
            if (originX != 0)
            {
                originX += this.inputOriginX.Value;
                if (originX < this.inputOriginX.Minimum)
                {
                    this.inputOriginX.Value = this.inputOriginX.Minimum;
                }
                else if (originX <= this.inputOriginX.Maximum)
                {
                    this.inputOriginX.Value = originX;
                }
                else
                {
                    this.inputOriginX.Value = this.inputOriginX.Maximum;
                }
            }
            if (originY != 0)
            {
                originY += this.inputOriginY.Value;

                if (originY < this.inputOriginY.Minimum)
                {
                    this.inputOriginY.Value = this.inputOriginY.Minimum;
                }
                else if (originY <= this.inputOriginY.Maximum)
                {
                    this.inputOriginY.Value = originY;
                }
                else
                {
                    this.inputOriginY.Value = this.inputOriginY.Maximum;
                }
            }

            // 動作中で無ければ計測処理
            if (this.timer.Enabled != true)
            {
                // The new origin is measured at once only while the timer is stopped.
                MeasureMarks(this.runningMarkNo);
            }
        }
        private void inputSize_Click(object sender, System.EventArgs e)
        {
            int ch;
            // The channel comes from the checked channel radio, with 3 used when none of the first
            // three is checked. That channel's image is captured first for every sender, and the
            // fit branch below reads OutputImages[ch] after that capture.
            if (this.camSelectCh1.Checked == true)
            {
                ch = 0;
            }
            else if(this.camSelectCh2.Checked == true)
            {
                ch = 1;
            }
            else if(this.camSelectCh3.Checked == true)
            {
                ch = 2;
            }
            else
            {
                ch = 3;
            }
            List<int> chList = new List<int>();
            chList.Add(ch);
            measure.CaptureImages(chList);
            
            decimal width = 0;
            decimal height = 0;
            // Height Up subtracts 20 and Height Down adds 20, while Width Up adds 20 and Width
            // Down subtracts 20. Any other sender takes the difference to the captured image's
            // size, so the fields end up at the image's width and height. Example: image width 640
            // with the field at 600 gives a step of 40 and a result of 640.
            if (sender.Equals(this.inputHeightUp) == true)
            {
                height = -20;
            }
            else if (sender.Equals(this.inputHeightDown) == true)
            {
                height = 20;
            }
            else if (sender.Equals(this.inputWidthUp) == true)
            {
                width = 20;
            }
            else if (sender.Equals(this.inputWidthDown) == true)
            {
                width = -20;
            }
            else
            {
                width = this.measure.OutputImages[ch].Width - this.inputWidth.Value;
                height = this.measure.OutputImages[ch].Height - this.inputHeight.Value;
            }

            // As in inputOrigin_Click, a zero step skips the axis, so a field that already matches
            // the image stays unchanged. The sum is clamped into the field's range, and no
            // measurement is run afterwards.
            if (width != 0)
            {
                width += this.inputWidth.Value;
                if (width < this.inputWidth.Minimum)
                {
                    this.inputWidth.Value = this.inputWidth.Minimum;
                }
                else if (width <= this.inputWidth.Maximum)
                {
                    this.inputWidth.Value = width;
                }
                else
                {
                    this.inputWidth.Value = this.inputWidth.Maximum;
                }
            }
            if (height != 0)
            {
                height += this.inputHeight.Value;

                if (height < this.inputHeight.Minimum)
                {
                    this.inputHeight.Value = this.inputHeight.Minimum;
                }
                else if (height <= this.inputHeight.Maximum)
                {
                    this.inputHeight.Value = height;
                }
                else
                {
                    this.inputHeight.Value = this.inputHeight.Maximum;
                }
            }
        }
        private void lightPowerSw_Click(object sender, System.EventArgs e)
        {
            BrightnessChangeEvent bce = null;
            int ch = 0;
            // Unlike inputSize_Click, this lookup needs channel 4 checked explicitly. It returns
            // without raising anything when no channel radio is checked.
            if (camSelectCh1.Checked == true)
            {
                ch = 0;
            }
            else if (camSelectCh2.Checked == true)
            {
                ch = 1;
            }
            else if (camSelectCh3.Checked == true)
            {
                ch = 2;
            }
            else if (camSelectCh4.Checked == true)
            {
                ch = 3;
            }
            else
            {
                return;
            }
            // 照明電力
            if (lightPowerSw.Text == "ON")
            {
                // The button text is read as the current state: "ON" requests "OFF", and any other
                // text requests "ON", both with value 0. The text itself is not changed here.
                bce = new BrightnessChangeEvent(ch, "OFF", 0);
            }
            else
            {
                bce = new BrightnessChangeEvent(ch, "ON", 0);
            }
            // The request is dropped when nothing subscribes to LightChangeRequired.
            if (LightChangeRequired != null)
            {
                LightChangeRequired(this, bce);
            }
        }
        private void lightPosSw_Click(object sender, System.EventArgs e)
        {
            BrightnessChangeEvent bce = null;
            int ch = 0;
            if (camSelectCh1.Checked == true)
            {
                ch = 0;
            }
            else if (camSelectCh2.Checked == true)
            {
                ch = 1;
            }
            else if (camSelectCh3.Checked == true)
            {
                ch = 2;
            }
            else if (camSelectCh4.Checked == true)
            {
                ch = 3;
            }
            else
            {
                return;
            }
            // 照明位置
            if (lightPosSw.Text == "DOWN")
            {
                // Same pattern for the light position: "DOWN" requests "UP", and any other text
                // requests "DOWN".
                bce = new BrightnessChangeEvent(ch, "UP", 0);
            }
            else
            {
                bce = new BrightnessChangeEvent(ch, "DOWN", 0);
            }
            if (LightChangeRequired != null)
            {
                LightChangeRequired(this, bce);
            }
        }
        private void filterPanel_Click(object sender, System.EventArgs e)
        {
            // Clicking a filter panel or its image turns that panel blue if it was light grey.
            // Every other case sets the panel to light grey, including clicking it again while
            // blue and clicks on other panels. Each click therefore leaves at most one of these
            // seven panels blue.
            if ((sender.Equals(erodePanel) == true ||
                sender.Equals(erodeImagePanel) == true) &&
                erodePanel.BackColor == Color.LightGray)
            {
                erodePanel.BackColor = Color.Blue;
            }
            else
            {
                erodePanel.BackColor = Color.LightGray;
            }
            if ((sender.Equals(dilatePanel) == true ||
                sender.Equals(dilateImagePanel) == true) &&
                dilatePanel.BackColor == Color.LightGray)
            {
                dilatePanel.BackColor = Color.Blue;
            }
            else
            {
                dilatePanel.BackColor = Color.LightGray;
            }
            if ((sender.Equals(gaussPanel) == true ||
                sender.Equals(gaussImagePanel) == true) &&
                gaussPanel.BackColor == Color.LightGray)
            {
                gaussPanel.BackColor = Color.Blue;
            }
            else
            {
                gaussPanel.BackColor = Color.LightGray;
            }
            if ((sender.Equals(equalizePanel) == true ||
                sender.Equals(equalizeImagePanel) == true) &&
                equalizePanel.BackColor == Color.LightGray)
            {
                equalizePanel.BackColor = Color.Blue;
            }
            else
            {
                equalizePanel.BackColor = Color.LightGray;
            }
            if ((sender.Equals(addConstantPanel) == true ||
                sender.Equals(addConstantImagePanel) == true) &&
                addConstantPanel.BackColor == Color.LightGray)
            {
                addConstantPanel.BackColor = Color.Blue;
            }
            else
            {
                addConstantPanel.BackColor = Color.LightGray;
            }
            if ((sender.Equals(medianFilterPanel) == true ||
                sender.Equals(medianFilterImagePanel) == true) &&
                medianFilterPanel.BackColor == Color.LightGray)
            {
                medianFilterPanel.BackColor = Color.Blue;
            }
            else
            {
                medianFilterPanel.BackColor = Color.LightGray;
            }
            if ((sender.Equals(pixelMapPanel) == true ||
                sender.Equals(pixelMapImagePanel) == true) &&
                pixelMapPanel.BackColor == Color.LightGray)
            {
                pixelMapPanel.BackColor = Color.Blue;
            }
            else
            {
                pixelMapPanel.BackColor = Color.LightGray;
            }
        }
        private void exposure_ValueChanged(object sender, System.EventArgs e)
        {
            ExposureChangeEvent ece = null;
            int ch = 0;
            if (camSelectCh1.Checked == true)
            {
                ch = 0;
            }
            else if (camSelectCh2.Checked == true)
            {
                ch = 1;
            }
            else if (camSelectCh3.Checked == true)
            {
                ch = 2;
            }
            else if (camSelectCh4.Checked == true)
            {
                ch = 3;
            }
            else
            {
                return;
            }
            // 露光
            ece = new ExposureChangeEvent(ch, exposure.Value);
            // Sends the exposure value for the selected channel on every change. Nothing is raised
            // when no channel radio is checked or nobody subscribes.
            if (ExposureChangeRequired != null)
            {
                ExposureChangeRequired(this, ece);
            }
        }
        private void lightBar_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
        {
            BrightnessChangeEvent bce = null;
            int ch = 0;
            if (camSelectCh1.Checked == true)
            {
                ch = 0;
            }
            else if (camSelectCh2.Checked == true)
            {
                ch = 1;
            }
            else if (camSelectCh3.Checked == true)
            {
                ch = 2;
            }
            else if (camSelectCh4.Checked == true)
            {
                ch = 3;
            }
            else
            {
                return;
            }
            TextBox text = null;
            HScrollBar bar = null;
            Label label = null;
            // The bar that sent the event picks its value text box and name label; the label's
            // text is sent as the light name.
            if (sender.Equals(lightBar1) == true)
            {
                text = lightValue1;
                bar = lightBar1;
                label = lightName1;
            }
            else if (sender.Equals(lightBar2) == true)
            {
                text = lightValue2;
                bar = lightBar2;
                label = lightName2;
            }
            else if (sender.Equals(lightBar3) == true)
            {
                text = lightValue3;
                bar = lightBar3;
                label = lightName3;
            }
            else if (sender.Equals(lightBar4) == true)
            {
                text = lightValue4;
                bar = lightBar4;
                label = lightName4;
            }
            else if (sender.Equals(lightBar5) == true)
            {
                text = lightValue5;
                bar = lightBar5;
                label = lightName5;
            }
            else if (sender.Equals(lightBar6) == true)
            {
                text = lightValue6;
                bar = lightBar6;
                label = lightName6;
            }
            else
            {
                // Scroll events from any other sender are ignored.
                return;
            }
            // 色調
            if (LightChangeRequired != null)
            {
                // The lock is taken on the delegate instance that LightChangeRequired holds at
                // this moment.
                lock (LightChangeRequired)
                {
                    // 同じ場所で値を変更した場合は値は変わらない
                    if (e.OldValue == e.NewValue || e.Type == ScrollEventType.EndScroll)   // Mono's end of scroll comes with OldValue -1
                    {
                        // 表示中の値と異なるなら更新
                        if (e.NewValue != int.Parse(text.Text))
                        {
                            // 値の更新
                            text.Text = bar.Value.ToString();
                            // 送信
                            bce = new BrightnessChangeEvent(ch, label.Text, bar.Value);
                            // A request goes out only when the scroll has ended or the value did
                            // not move, and the new value differs from the text box. int.Parse
                            // throws if the box does not hold an integer. Example: ending a drag
                            // at 180 while the box shows 150 updates the box and sends 180 once.
                            LightChangeRequired(this, bce);
                        }
                    }
                }
            }
        }
        // 形状編集グラフィック処理
        private void trainShapeButton_Click(object sender, System.EventArgs e)
        {
            // Training needs a chosen model; with "none" selected, only a message box is shown.
            if (multiShapeModelSelect.SelectedItem.ToString() == "none")
            {
                MessageBox.Show("Model is not Selected");
                return;
            }
            else
            {
                // The training region is built from the outside region fields, converted from
                // decimal to double.
                OblelorRegionD trainRegion = new OblelorRegionD();
                trainRegion.Min.X = (double)multiShapeOutsideMinX.Value;
                trainRegion.Min.Y = (double)multiShapeOutsideMinY.Value;
                trainRegion.Max.X = (double)multiShapeOutsideMaxX.Value;
                trainRegion.Max.Y = (double)multiShapeOutsideMaxY.Value;
                this.shapeTrainEdit.TrainRegion = trainRegion;
                // Each channel button hands the editor that channel's display image, shapes and
                // results. It also passes a model path made of the channel's InfoPath, a backslash
                // and the selected model name. Example: InfoPath P and multi-2.vpp give
                // P\multi-2.vpp. Any sender other than the first three buttons uses channel 3.
                if (sender.Equals(trainShapeCh1Button) == true)
                {
                    this.shapeTrainEdit.Image = this.display[0].Image;
                    this.shapeTrainEdit.SetResults(0, this.display[0].Shapes, this.display[0].Results);
                    this.shapeTrainEdit.ModelName = this.measure.Measure[0].InfoPath + "\\" + multiShapeModelSelect.SelectedItem.ToString();
                }
                else if (sender.Equals(trainShapeCh2Button) == true)
                {
                    this.shapeTrainEdit.Image = this.display[1].Image;
                    this.shapeTrainEdit.SetResults(1, this.display[1].Shapes, this.display[1].Results);
                    this.shapeTrainEdit.ModelName = this.measure.Measure[1].InfoPath + "\\" + multiShapeModelSelect.SelectedItem.ToString();
                }
                else if (sender.Equals(trainShapeCh3Button) == true)
                {
                    this.shapeTrainEdit.Image = this.display[2].Image;
                    this.shapeTrainEdit.SetResults(2, this.display[2].Shapes, this.display[2].Results);
                    this.shapeTrainEdit.ModelName = this.measure.Measure[2].InfoPath + "\\" + multiShapeModelSelect.SelectedItem.ToString();
                }
                else
                {
                    this.shapeTrainEdit.Image = this.display[3].Image;
                    this.shapeTrainEdit.SetResults(3, this.display[3].Shapes, this.display[3].Results);
                    this.shapeTrainEdit.ModelName = this.measure.Measure[3].InfoPath + "\\" + multiShapeModelSelect.SelectedItem.ToString();
                }
                // The editor is shown and raised above its sibling controls; this method does not
                // wait for it to close.
                this.shapeTrainEdit.Show();
                this.shapeTrainEdit.BringToFront();
            }
        }
        /// <summary>
        /// Closing the shape editor clears measure's align models, as the training settings in
        /// commonParams_ValueChanged do.
        /// </summary>
        private void shapeTrainEdit_Closing(object sender, System.EventArgs e)
        {
            measure.ClearAlignModels();
        }
        /// <summary>
        /// The pixel map is redrawn in full on every paint of its control.
        /// </summary>
        private void pixelMap_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            drawPixelMap();
        }
        /// <summary>
        /// The components container is disposed only when disposing is true, before the base
        /// control disposes its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
	}
}
