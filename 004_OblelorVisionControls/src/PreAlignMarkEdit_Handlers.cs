/*
 * Event handlers for a two-channel mark-editing control. Most state is held in arrays indexed by
 * channel 0 or 1. In most handlers any sender that is not the channel-0 control is treated as
 * channel 1. Value changes on the form's inputs are copied into parameter structures, the mark
 * being edited is redrawn, and `updateMarkModel` is called. Light and exposure changes are not
 * applied here; they are raised through the `LightChangeRequired` and `ExposureChangeRequired`
 * events. When the form is filled from code, the matching change events are detached first so the
 * handlers do not run on half-written values, then attached again.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;
using Oblelor.VisionControls;
using Cognex.VisionPro;
using Cognex.VisionPro.Display;
using Cognex.VisionPro.PMAlign;
using Cognex.VisionPro.CalibFix;
using Cognex.VisionPro.ImageProcessing;
using Cognex.VisionPro.Caliper;
using Cognex.VisionPro.Blob;
using Oblelor.CommonControls;
using Oblelor.McLibs;

namespace Oblelor.VisionControls
{
    public partial class PreAlignMarkEdit : UserControl
    {
        //
        // AlignParamsのイベント許可/禁止設定
        //
        private void enableAlignParamChangeEvent(bool sw)
        {
            // Subscribing and unsubscribing must be called in pairs. Two calls with true in a row
            // attach the handler twice per control, so it would then run twice for each change.
            // Removal with a newly built delegate still works because delegates compare equal by
            // target and method. Removing a handler that is not attached does nothing.
            if (sw)
            {
                this.scoreUsingClutter.CheckedChanged += new EventHandler(this.alignParams_ValueChanged);
                this.runAlgorithm.SelectedIndexChanged += new EventHandler(this.alignParams_ValueChanged);
                this.acceptThreshold.ValueChanged += new EventHandler(this.alignParams_ValueChanged);
                this.coarseAcceptThreshold.ValueChanged += new EventHandler(this.alignParams_ValueChanged);
                this.contrastThreshold.ValueChanged += new EventHandler(this.alignParams_ValueChanged);
                this.outsideRegionThreshold.ValueChanged += new EventHandler(this.alignParams_ValueChanged);
                this.angleNominal.ValueChanged += new EventHandler(this.alignParams_ValueChanged);
                this.angleLow.ValueChanged += new EventHandler(this.alignParams_ValueChanged);
                this.angleHigh.ValueChanged += new EventHandler(this.alignParams_ValueChanged);
                this.scaleNominal.ValueChanged += new EventHandler(this.alignParams_ValueChanged);
                this.scaleLow.ValueChanged += new EventHandler(this.alignParams_ValueChanged);
                this.scaleHigh.ValueChanged += new EventHandler(this.alignParams_ValueChanged);
                this.scaleXNominal.ValueChanged += new EventHandler(this.alignParams_ValueChanged);
                this.scaleXLow.ValueChanged += new EventHandler(this.alignParams_ValueChanged);
                this.scaleXHigh.ValueChanged += new EventHandler(this.alignParams_ValueChanged);
                this.scaleYNominal.ValueChanged += new EventHandler(this.alignParams_ValueChanged);
                this.scaleYLow.ValueChanged += new EventHandler(this.alignParams_ValueChanged);
                this.scaleYHigh.ValueChanged += new EventHandler(this.alignParams_ValueChanged);
                this.alignCenterX.ValueChanged += new EventHandler(this.alignParams_ValueChanged);
                this.alignCenterY.ValueChanged += new EventHandler(this.alignParams_ValueChanged);
                this.alignMarginX.ValueChanged += new EventHandler(this.alignParams_ValueChanged);
                this.alignMarginY.ValueChanged += new EventHandler(this.alignParams_ValueChanged);
                this.alignTimeout.ValueChanged += new EventHandler(this.alignParams_ValueChanged);
                this.blobEnable.CheckedChanged += new EventHandler(this.alignParams_ValueChanged);
                this.blobDisplayEnable.CheckedChanged += new EventHandler(this.alignParams_ValueChanged);
                this.caliperEnable.CheckedChanged += new EventHandler(this.alignParams_ValueChanged);
                this.blobAreaMin.ValueChanged += new EventHandler(this.alignParams_ValueChanged);
                this.blobAreaMax.ValueChanged += new EventHandler(this.alignParams_ValueChanged);
                this.blobPerimeterMin.ValueChanged += new EventHandler(this.alignParams_ValueChanged);
                this.blobPerimeterMax.ValueChanged += new EventHandler(this.alignParams_ValueChanged);
                this.blobThreshold.ValueChanged += new EventHandler(this.alignParams_ValueChanged);
                this.blobMorphologys.ValueChanged += new EventHandler(this.alignParams_ValueChanged);
                this.blobPalarity.SelectedIndexChanged += new EventHandler(this.alignParams_ValueChanged);
                this.fitErrorLimit.ValueChanged += new EventHandler(this.alignParams_ValueChanged);
                this.fitMinimumRate.ValueChanged += new EventHandler(this.alignParams_ValueChanged);
                this.caliperEnable.CheckedChanged += new EventHandler(this.alignParams_ValueChanged);
                this.caliperSearchDirection.SelectedIndexChanged += new EventHandler(this.alignParams_ValueChanged);
                this.caliperLength.ValueChanged += new EventHandler(this.alignParams_ValueChanged);
                this.caliperNum.ValueChanged += new EventHandler(this.alignParams_ValueChanged);
                this.caliperThreshold.ValueChanged += new EventHandler(this.alignParams_ValueChanged);
                this.caliperFilterSize.ValueChanged += new EventHandler(this.alignParams_ValueChanged);
                this.caliperMetod.SelectedIndexChanged += new EventHandler(this.alignParams_ValueChanged);
                this.extractContrastThreshold.ValueChanged += new EventHandler(this.alignParams_ValueChanged);
                this.extractConnectTolerance.ValueChanged += new EventHandler(this.alignParams_ValueChanged);
                this.extractPerimeterMin.ValueChanged += new EventHandler(this.alignParams_ValueChanged);
                this.extractPerimeterMax.ValueChanged += new EventHandler(this.alignParams_ValueChanged);
                this.extractApproximateTolerance.ValueChanged += new EventHandler(this.alignParams_ValueChanged);
            }
            else
            {
                // Each removal here mirrors the subscription above. A control added to one list
                // and not the other would keep firing, or stay silent, after a toggle.
                this.scoreUsingClutter.CheckedChanged -= new EventHandler(this.alignParams_ValueChanged);
                this.runAlgorithm.SelectedIndexChanged -= new EventHandler(this.alignParams_ValueChanged);
                this.acceptThreshold.ValueChanged -= new EventHandler(this.alignParams_ValueChanged);
                this.coarseAcceptThreshold.ValueChanged -= new EventHandler(this.alignParams_ValueChanged);
                this.contrastThreshold.ValueChanged -= new EventHandler(this.alignParams_ValueChanged);
                this.outsideRegionThreshold.ValueChanged -= new EventHandler(this.alignParams_ValueChanged);
                this.angleNominal.ValueChanged -= new EventHandler(this.alignParams_ValueChanged);
                this.angleLow.ValueChanged -= new EventHandler(this.alignParams_ValueChanged);
                this.angleHigh.ValueChanged -= new EventHandler(this.alignParams_ValueChanged);
                this.scaleNominal.ValueChanged -= new EventHandler(this.alignParams_ValueChanged);
                this.scaleLow.ValueChanged -= new EventHandler(this.alignParams_ValueChanged);
                this.scaleHigh.ValueChanged -= new EventHandler(this.alignParams_ValueChanged);
                this.scaleXNominal.ValueChanged -= new EventHandler(this.alignParams_ValueChanged);
                this.scaleXLow.ValueChanged -= new EventHandler(this.alignParams_ValueChanged);
                this.scaleXHigh.ValueChanged -= new EventHandler(this.alignParams_ValueChanged);
                this.scaleYNominal.ValueChanged -= new EventHandler(this.alignParams_ValueChanged);
                this.scaleYLow.ValueChanged -= new EventHandler(this.alignParams_ValueChanged);
                this.scaleYHigh.ValueChanged -= new EventHandler(this.alignParams_ValueChanged);
                this.alignCenterX.ValueChanged -= new EventHandler(this.alignParams_ValueChanged);
                this.alignCenterY.ValueChanged -= new EventHandler(this.alignParams_ValueChanged);
                this.alignMarginX.ValueChanged -= new EventHandler(this.alignParams_ValueChanged);
                this.alignMarginY.ValueChanged -= new EventHandler(this.alignParams_ValueChanged);
                this.alignTimeout.ValueChanged -= new EventHandler(this.alignParams_ValueChanged);
                this.blobEnable.CheckedChanged -= new EventHandler(this.alignParams_ValueChanged);
                this.blobDisplayEnable.CheckedChanged -= new EventHandler(this.alignParams_ValueChanged);
                this.caliperEnable.CheckedChanged -= new EventHandler(this.alignParams_ValueChanged);
                this.blobAreaMin.ValueChanged -= new EventHandler(this.alignParams_ValueChanged);
                this.blobAreaMax.ValueChanged -= new EventHandler(this.alignParams_ValueChanged);
                this.blobPerimeterMin.ValueChanged -= new EventHandler(this.alignParams_ValueChanged);
                this.blobPerimeterMax.ValueChanged -= new EventHandler(this.alignParams_ValueChanged);
                this.blobThreshold.ValueChanged -= new EventHandler(this.alignParams_ValueChanged);
                this.blobMorphologys.ValueChanged -= new EventHandler(this.alignParams_ValueChanged);
                this.blobPalarity.SelectedIndexChanged -= new EventHandler(this.alignParams_ValueChanged);
                this.fitErrorLimit.ValueChanged -= new EventHandler(this.alignParams_ValueChanged);
                this.fitMinimumRate.ValueChanged -= new EventHandler(this.alignParams_ValueChanged);
                this.caliperEnable.CheckedChanged -= new EventHandler(this.alignParams_ValueChanged);
                this.caliperSearchDirection.SelectedIndexChanged -= new EventHandler(this.alignParams_ValueChanged);
                this.caliperLength.ValueChanged -= new EventHandler(this.alignParams_ValueChanged);
                this.caliperNum.ValueChanged -= new EventHandler(this.alignParams_ValueChanged);
                this.caliperThreshold.ValueChanged -= new EventHandler(this.alignParams_ValueChanged);
                this.caliperFilterSize.ValueChanged -= new EventHandler(this.alignParams_ValueChanged);
                this.caliperMetod.SelectedIndexChanged -= new EventHandler(this.alignParams_ValueChanged);
                this.extractContrastThreshold.ValueChanged -= new EventHandler(this.alignParams_ValueChanged);
                this.extractConnectTolerance.ValueChanged -= new EventHandler(this.alignParams_ValueChanged);
                this.extractPerimeterMin.ValueChanged -= new EventHandler(this.alignParams_ValueChanged);
                this.extractPerimeterMax.ValueChanged -= new EventHandler(this.alignParams_ValueChanged);
                this.extractApproximateTolerance.ValueChanged -= new EventHandler(this.alignParams_ValueChanged);
            }
        }

        //
        // マーク形状選択処理
        //
        private void markSelect_CheckedChanged(object sender, EventArgs e)
        {
            // Radio buttons raise CheckedChanged both on the button being unchecked and on the one
            // being checked. Returning on the unchecked one makes the body run once per switch.
            RadioButton radioButton = (RadioButton)sender;
            if (!radioButton.Checked)
            {
                return;
            }

            // The model is rebuilt before the loop so the redraws below follow the newly selected
            // shape.
            updateMarkModel();
            // Both channels are processed, not only the sender's, so each channel's parameter
            // group ends up enabled only when its own shape button is checked. Only the checked
            // shape is drawn.
            for (int ch = 0; ch < 2; ch++)
            {
                if (this.circleSelect[ch].Checked)
                {
                    this.drawCircle(ch);
                    this.freeMarkGroup[ch].Enabled = true;
                }
                else
                {
                    this.freeMarkGroup[ch].Enabled = false;
                }
                if (this.cornerSelect[ch].Checked)
                {
                    this.drawCorner(ch);
                    this.cornerGroup[ch].Enabled = true;
                }
                else
                {
                    this.cornerGroup[ch].Enabled = false;
                }
                if (this.edgeSelect[ch].Checked)
                {
                    this.drawEdge(ch);
                    this.edgeGroup[ch].Enabled = true;
                }
                else
                {
                    this.edgeGroup[ch].Enabled = false;
                }
                if (this.multiShapeSelect[ch].Checked)
                {
                    this.drawMultiShapes(ch);
                    this.multiShapeGroup[ch].Enabled = true;
                }
                else
                {
                    this.multiShapeGroup[ch].Enabled = false;
                }
            }
        }

        //
        // マーク中心設定処理（ディスプレイクリック時）
        //
        private void display_MouseDown(object sender, MouseEventArgs e)
        {
            int ch;
            // Any display other than `display[0]` counts as channel 1.
            if (sender.Equals(this.display[0]))
            {
                ch = 0;
            }
            else
            {
                ch = 1;
            }
            // Clicks only set the center in Pointer mode and with the left button. This keeps pan
            // or zoom modes and other buttons from moving the mark.
            if (display[ch].MouseMode != CogDisplayMouseModeConstants.Pointer ||
                e.Button != MouseButtons.Left)
            {
                return;
            }

            // The click position is mapped through the display's linear transform into image
            // coordinates, then scaled by the configured resolution. For example, a click mapped
            // to (100, 50) with Resolution 0.005 stores (0.5, 0.25) as the mark center.
            double res = this.measure.Config.Common.Resolution;
            CogTransform2DLinear trans = (CogTransform2DLinear)display[ch].GetTransform(".", "*");
            double x, y;
            trans.MapPoint(e.X, e.Y, out x, out y);
            dispMarkCenter[ch].SetXY(x * res, y * res);

            // Only the first checked shape, in the order circle, corner, edge, multi-shape, is
            // redrawn around the new center. If none is checked, the center is stored but nothing
            // is drawn.
            if (this.circleSelect[ch].Checked)
            {
                drawCircle(ch);
            }
            else if (this.cornerSelect[ch].Checked)
            {
                drawCorner(ch);
            }
            else if (this.edgeSelect[ch].Checked)
            {
                drawEdge(ch);
            }
            else if (this.multiShapeSelect[ch].Checked)
            {
                drawMultiShapes(ch);
            }
        }

        private void display_MouseUp(object sender, MouseEventArgs e)
        {
            int ch;
            if (sender.Equals(this.display[0]))
            {
                ch = 0;
            }
            else
            {
                ch = 1;
            }

            if (display[ch].MouseMode != CogDisplayMouseModeConstants.Pointer ||
                e.Button != MouseButtons.Left)
            {
                return;
            }
        }

        private void alignMarkSelect_CheckedChanged(object sender, EventArgs e)
        {

        }

        //
        // マークモデルのパラメータ表示
        //
        private void updateModelParams(int ch)
        {
            // Mark-select events are detached so that clearing and setting the radio buttons does
            // not trigger `markSelect_CheckedChanged` mid-update.
            enableMarkSelectChangeEvent(false);

            // All four buttons are cleared first so that the final `Checked = true` below is
            // always a real state change. That change is what raises the select event.
            this.circleSelect[ch].Checked = false;
            this.cornerSelect[ch].Checked = false;
            this.edgeSelect[ch].Checked = false;
            this.multiShapeSelect[ch].Checked = false;
            RadioButton selectButton = null;

            // Each case detaches that shape's value events while writing the numeric inputs.
            // Otherwise every single assignment would redraw and rebuild the model from a partly
            // updated set of values.
            switch (this.marks[ch].getShapeType())
            {
                case MarkShapeConstant.Circle:

                    //Circleマークに書き換える
                    enableCircleParamsChangeEvent(false);

                    CircleMarkShape circle = (CircleMarkShape)this.marks[ch];
                    // Assigning a NumericUpDown Value outside its Minimum–Maximum range throws
                    // ArgumentOutOfRangeException, so stored shape values must fit the control
                    // limits.
                    this.circleRadius[ch].Value = (decimal)circle.Radius;

                    // Polarity
                    if (circle.Polarity == TwoDMarkPolarity.Light)
                    {
                        this.lightPolaritySelect[ch].Checked = true;
                    }
                    else if (circle.Polarity == TwoDMarkPolarity.Dark)
                    {
                        this.darkPolaritySelect[ch].Checked = true;
                    }
                    else
                    {
                        // Any polarity other than Light or Dark selects the edge polarity button.
                        this.edgePolaritySelect[ch].Checked = true;
                    }

                    selectButton = circleSelect[ch];

                    enableCircleParamsChangeEvent(true);
                    break;

                case MarkShapeConstant.Corner:
                    //Cornerマークに書き換える
                    enableCornerParamsChangeEvent(false);

                    CornerShape corner = (CornerShape)this.marks[ch];
                    this.cornerStartX[ch].Value = (decimal)corner.Start.X;
                    this.cornerStartY[ch].Value = (decimal)corner.Start.Y;
                    this.cornerEndX[ch].Value = (decimal)corner.End.X;
                    this.cornerEndY[ch].Value = (decimal)corner.End.Y;

                    // Polarity
                    if (corner.Polarity == TwoDMarkPolarity.Light)
                    {
                        this.lightPolaritySelect[ch].Checked = true;
                    }
                    else if (corner.Polarity == TwoDMarkPolarity.Dark)
                    {
                        this.darkPolaritySelect[ch].Checked = true;
                    }
                    else
                    {
                        this.edgePolaritySelect[ch].Checked = true;
                    }

                    selectButton = cornerSelect[ch];

                    enableCornerParamsChangeEvent(true);
                    break;

                case MarkShapeConstant.Edge:

                    //Edgeマークに書き換える
                    enableEdgeParamsChangeEvent(false);

                    EdgeShape edge = (EdgeShape)this.marks[ch];
                    this.edgeStartX[ch].Value = (decimal)edge.Start.X;
                    this.edgeStartY[ch].Value = (decimal)edge.Start.Y;
                    this.edgeEndX[ch].Value = (decimal)edge.End.X;
                    this.edgeEndY[ch].Value = (decimal)edge.End.Y;

                    // Polarity
                    if (edge.Polarity == TwoDMarkPolarity.Light)
                    {
                        this.lightPolaritySelect[ch].Checked = true;
                    }
                    else if (edge.Polarity == TwoDMarkPolarity.Dark)
                    {
                        this.darkPolaritySelect[ch].Checked = true;
                    }
                    else
                    {
                        this.edgePolaritySelect[ch].Checked = true;
                    }

                    selectButton = edgeSelect[ch];

                    enableEdgeParamsChangeEvent(true);
                    break;

                case MarkShapeConstant.MultiShape:

                    //MultiCircleマークに書き換える
                    enableMultiCircleParamsChangeEvent(false);
                    MultiShapes multiShapes = (MultiShapes)this.marks[ch];

                    // Polarity
                    if ((0 < multiShapes.Circles.Count && multiShapes.Circles[0].Polarity == TwoDMarkPolarity.Light) ||
                        (0 < multiShapes.Polygons.Count && multiShapes.Polygons[0].Polarity == TwoDMarkPolarity.Light))
                    {
                        // Polarity is read from the first circle or the first polygon. Light wins
                        // if either of them is Light, even when the other is Dark.
                        this.lightPolaritySelect[ch].Checked = true;
                    }
                    else if ((0 < multiShapes.Circles.Count && multiShapes.Circles[0].Polarity == TwoDMarkPolarity.Dark) ||
                        (0 < multiShapes.Polygons.Count && multiShapes.Polygons[0].Polarity == TwoDMarkPolarity.Dark))
                    {
                        this.darkPolaritySelect[ch].Checked = true;
                    }
                    else
                    {
                        // With no circles and no polygons, neither test above can pass, so edge
                        // polarity is selected.
                        this.edgePolaritySelect[ch].Checked = true;
                    }

                    // Region bounds are read through the `MarkShape` base type and copied into the
                    // eight min/max inputs for this channel.
                    this.multiShapeInsideMinX[ch].Value = (decimal)((MarkShape)multiShapes).InsideRegion.Min.X;
                    this.multiShapeInsideMinY[ch].Value = (decimal)((MarkShape)multiShapes).InsideRegion.Min.Y;
                    this.multiShapeInsideMaxX[ch].Value = (decimal)((MarkShape)multiShapes).InsideRegion.Max.X;
                    this.multiShapeInsideMaxY[ch].Value = (decimal)((MarkShape)multiShapes).InsideRegion.Max.Y;
                    this.multiShapeOutsideMinX[ch].Value = (decimal)((MarkShape)multiShapes).OutsideRegion.Min.X;
                    this.multiShapeOutsideMinY[ch].Value = (decimal)((MarkShape)multiShapes).OutsideRegion.Min.Y;
                    this.multiShapeOutsideMaxX[ch].Value = (decimal)((MarkShape)multiShapes).OutsideRegion.Max.X;
                    this.multiShapeOutsideMaxY[ch].Value = (decimal)((MarkShape)multiShapes).OutsideRegion.Max.Y;
                    this.multiCircleEnable[ch].Checked = multiShapes.CircleShapeEnable;
                    this.multiPolygonEnable[ch].Checked = multiShapes.PolygonShapeEnable;
                    // The shared `multiShapes` field is replaced with a new instance built from
                    // this channel's mark. It is a single field, not per channel, so it holds
                    // whichever channel was loaded last.
                    this.multiShapes = new MultiShapes(multiShapes);

                    selectButton = multiShapeSelect[ch];

                    enableMultiCircleParamsChangeEvent(true);
                    break;
            }

            // Events are reattached before checking the button so that the check raises
            // `markSelect_CheckedChanged`, which rebuilds the model and redraws. An unknown shape
            // type leaves `selectButton` null and all four buttons unchecked.
            enableMarkSelectChangeEvent(true);
            if (selectButton != null)
            {
                selectButton.Checked = true;
            }
        }
        private void circle_ValueChanged(object sender, EventArgs e)
        {
            // Only `circleRadius[0]` maps to channel 0. Every other sender, including polarity or
            // other controls if they share this handler, redraws channel 1.
            if (sender.Equals(this.circleRadius[0]))
            {
                drawCircle(0);
            }
            else
            {
                drawCircle(1);
            }
            updateMarkModel();
        }

        private void corner_ValueChanged(object sender, EventArgs e)
        {
            // The four channel-0 corner inputs select channel 0, and any other sender redraws
            // channel 1. The redraw happens before `updateMarkModel`, matching the other shape
            // handlers.
            if (sender.Equals(this.cornerStartX[0]) || sender.Equals(this.cornerStartY[0]) ||
                sender.Equals(this.cornerEndX[0]) || sender.Equals(this.cornerEndY[0]))
            {
                drawCorner(0);
            }
            else
            {
                drawCorner(1);
            }
            updateMarkModel();
        }

        private void edge_ValueChanged(object sender, EventArgs e)
        {
            if (sender.Equals(this.edgeStartX[0]) || sender.Equals(this.edgeStartY[0]) ||
                sender.Equals(this.edgeEndX[0]) || sender.Equals(this.edgeEndY[0]))
            {
                drawEdge(0);
            }
            else
            {
                drawEdge(1);
            }
            updateMarkModel();
        }

        private void multiShape_ValueChanged(object sender, EventArgs e)
        {
            // Each of the eight channel-0 region inputs maps to channel 0, and any other sender is
            // handled as channel 1.
            if (sender.Equals(this.multiShapeInsideMinX[0]) || sender.Equals(this.multiShapeInsideMinY[0]) ||
                sender.Equals(this.multiShapeInsideMaxX[0]) || sender.Equals(this.multiShapeInsideMaxY[0]) ||
                sender.Equals(this.multiShapeOutsideMinX[0]) || sender.Equals(this.multiShapeOutsideMinY[0]) ||
                sender.Equals(this.multiShapeOutsideMaxX[0]) || sender.Equals(this.multiShapeOutsideMaxY[0]))
            {
                drawMultiShapes(0);
            }
            else
            {
                drawMultiShapes(1);
            }
            updateMarkModel();
        }

        //
        // SETUPウインドウのカメラ選択処理
        //
        private void camSelectCh_CheckedChanged(object sender, EventArgs e)
        {
            // Both the button being unchecked and the one being checked arrive here. The unchecked
            // one is restored to black on transparent, and only the checked one reloads parameters
            // and sends requests.
            RadioButton radioButton = (RadioButton)sender;
            if (!radioButton.Checked)
            {
                radioButton.ForeColor = Color.Black;
                radioButton.BackColor = Color.Transparent;
            }
            else
            {
                radioButton.ForeColor = Color.White;
                radioButton.BackColor = Color.Blue;

                // 現在のカメラパラメータを表示
                this.copyCamParamsToDisplay();

                // 照明パラメータ変更処理
                if (this.LightChangeRequired != null)
                {
                    // After a camera switch, both channels get a request with the name "ALL" and
                    // value 0.
                    this.LightChangeRequired(this, new BrightnessChangeEvent(0, "ALL", 0));
                    this.LightChangeRequired(this, new BrightnessChangeEvent(1, "ALL", 0));
                }

                if (this.ExposureChangeRequired != null)
                {
                    // The current exposure slider values are re-sent for both channels, so the
                    // devices match the displayed settings after the switch.
                    this.ExposureChangeRequired(this, new ExposureChangeEvent(0, exposure[0].Value));
                    this.ExposureChangeRequired(this, new ExposureChangeEvent(1, exposure[1].Value));
                }
            }
        }

        //
        // 共通パラメータタブのパラメータ変更処理
        //
        private void commonParams_ValueChanged(object sender, EventArgs e)
        {
            // スライダーバー連動処理
            if (sender.Equals(this.erodeBar))
            {
                // Each slider writes its value into the paired text box. The filter buttons below
                // reorder the panels inside `filterPanel`.
                this.erodeText.Text = this.erodeBar.Value.ToString();
            }
            else if (sender.Equals(this.dilateBar))
            {
                this.dilateText.Text = this.dilateBar.Value.ToString();
            }
            else if (sender.Equals(this.gaussSampleBar))
            {
                this.gaussSampleText.Text = this.gaussSampleBar.Value.ToString();
            }
            else if (sender.Equals(this.addConstantBar))
            {
                this.addConstantText.Text = this.addConstantBar.Value.ToString();
            }
            else if (sender.Equals(this.filterUpButton))
            {
                // Finds the first panel marked Blue (selected by `filterPanel_Click`) and moves it
                // one position lower in the child order. Index 0 is skipped because it cannot move
                // further. For example, a selected panel at index 2 moves to index 1.
                for (int i = 0; i < this.filterPanel.Controls.Count; i++)
                {
                    if (i == 0)
                    {
                        continue;
                    }
                    if (this.filterPanel.Controls[i].BackColor == Color.Blue)
                    {
                        this.filterPanel.Controls.SetChildIndex(this.filterPanel.Controls[i], i - 1);
                        break;
                    }
                }
            }
            else if (sender.Equals(this.filterDownButton))
            {
                // The mirror of the up button. The last index is skipped, and a selected panel at
                // index 1 of 4 moves to index 2.
                for (int i = 0; i < this.filterPanel.Controls.Count; i++)
                {
                    if (i == this.filterPanel.Controls.Count - 1)
                    {
                        continue;
                    }
                    if (this.filterPanel.Controls[i].BackColor == Color.Blue)
                    {
                        this.filterPanel.Controls.SetChildIndex(this.filterPanel.Controls[i], i + 1);
                        break;
                    }
                }
            }
            // The pixel-map rules kept here are High − Low ≥ 50, Low + Shift ≥ 0 and High + Shift
            // ≤ 255.
            if (sender.Equals(this.pixelMapLow))
            {
                // Low is pushed down to keep the 50 gap. For example, with High 120 and Low moved
                // to 100, Low becomes 70. This pass then returns before the label, the redraw and
                // the common-parameter copy.
                if (this.pixelMapHigh.Value < this.pixelMapLow.Value + 50)
                {
                    this.pixelMapLow.Value = this.pixelMapHigh.Value - 50;
                    return;
                }
                // Shift is clamped so the shifted range stays within 0–255. For example, with Low
                // 20 and Shift −30, Shift becomes −20.
                if (255 < this.pixelMapHigh.Value + pixelMapShift.Value)
                {
                    this.pixelMapShift.Value = 255 - this.pixelMapHigh.Value;
                }
                if (this.pixelMapLow.Value + pixelMapShift.Value < 0)
                {
                    this.pixelMapShift.Value = -this.pixelMapLow.Value;
                }
                this.pixelMapLowLabel.Text = "Low = " + this.pixelMapLow.Value.ToString();
                drawPixelMap();
            }
            else if (sender.Equals(this.pixelMapHigh))
            {
                // High is pushed up instead of Low being lowered. For example, with Low 100 and
                // High moved to 130, High becomes 150, and processing continues without returning.
                if (this.pixelMapHigh.Value - 50 < this.pixelMapLow.Value)
                {
                    this.pixelMapHigh.Value = this.pixelMapLow.Value + 50;
                }
                this.pixelMapHighLabel.Text = "High = " + this.pixelMapHigh.Value.ToString();
                drawPixelMap();
            }
            else if (sender.Equals(this.pixelMapSlope))
            {
                this.pixelMapSlopeLabel.Text = "Slope[deg] = " + this.pixelMapSlope.Value.ToString();
                drawPixelMap();
            }
            else if (sender.Equals(this.pixelMapShift))
            {
                // A negative shift is bounded by Low, and a positive one by 255 − High. For
                // example, with Low 30 and Shift −40, Shift becomes −30 and this pass returns
                // early. With High 240 and Shift 30, Shift becomes 15 and processing continues.
                if (this.pixelMapShift.Value < 0)
                {
                    if (this.pixelMapLow.Value + pixelMapShift.Value < 0)
                    {
                        this.pixelMapShift.Value = -this.pixelMapLow.Value;
                        return;
                    }
                }
                else
                {
                    if (255 < this.pixelMapHigh.Value + pixelMapShift.Value)
                    {
                        this.pixelMapShift.Value = 255 - this.pixelMapHigh.Value;
                    }
                }
                this.pixelMapShiftLabel.Text = "Shift = " + this.pixelMapShift.Value.ToString();
                drawPixelMap();
            }

            // 共通パラメータ処理
            this.copyDisplayToCommonParams();

            // アライメントモデルのクリア処理
            if (measure != null)
            {
                // Changing any training setting discards the trained alignment models so they are
                // not used with stale settings. Other common parameters keep the models. This is
                // skipped while `measure` is null.
                if (sender.Equals(this.trainGrainLimitAutoSelect) || sender.Equals(this.trainGrainLimitCoarse) ||
                    sender.Equals(this.trainGrainLimitFine) || sender.Equals(this.trainAlgorithm) ||
                    sender.Equals(this.trainElasticity) || sender.Equals(this.trainWithImage))
                {
                    measure.ClearAlignModels();
                }
            }
        }

        //
        // カメラタブのパラメータ変更処理
        //
        private void camParams_ValueChanged(object sender, EventArgs e)
        {
            // カメラタブのパラメータをStructureに表示
            this.copyDisplayToCamParams();
        }

        //
        // アライメントパラメータのパラメータ変更処理
        //
        private void alignParams_ValueChanged(object sender, EventArgs e)
        {
            // アライメントパラメータをStructureに表示
            this.copyDisplayToAlignParams();
        }

        //
        // アライメントパラメータの回転可/不可変更処理
        //
        private void angleButton_Click(object sender, System.EventArgs e)
        {
            // The button text holds the state. ">>" means the angle range is currently off, so
            // clicking enables the Low/High inputs and disables Nominal. The copy below stores the
            // new enable state along with the values.
            if (angleButton.Text == ">>")
            {
                //角度可
                this.angleNominal.Enabled = false;
                this.angleLow.Enabled = true;
                this.angleHigh.Enabled = true;
                this.angleButton.Text = "<<";
            }
            else
            {
                //角度不可
                this.angleNominal.Enabled = true;
                this.angleLow.Enabled = false;
                this.angleHigh.Enabled = false;
                this.angleButton.Text = ">>";
            }
            // アライメントパラメータをStructureに表示
            this.copyDisplayToAlignParams();
        }

        //
        // アライメントパラメータのスケール可/不可変更処理
        //
        private void scaleButton_Click(object sender, System.EventArgs e)
        {
            // Three buttons share this handler. Plain scale, scale X and scale Y each toggle their
            // own Nominal versus Low/High inputs using the same ">>"/"<<" text convention.
            if (sender.Equals(this.scaleButton))
            {
                if (scaleButton.Text == ">>")
                {
                    //スケール可
                    this.scaleNominal.Enabled = false;
                    this.scaleLow.Enabled = true;
                    this.scaleHigh.Enabled = true;
                    this.scaleButton.Text = "<<";
                }
                else
                {
                    //スケール不可
                    this.scaleNominal.Enabled = true;
                    this.scaleLow.Enabled = false;
                    this.scaleHigh.Enabled = false;
                    this.scaleButton.Text = ">>";
                }
            }
            else if (sender.Equals(this.scaleXButton))
            {
                if (scaleXButton.Text == ">>")
                {
                    //スケール可
                    this.scaleXNominal.Enabled = false;
                    this.scaleXLow.Enabled = true;
                    this.scaleXHigh.Enabled = true;
                    this.scaleXButton.Text = "<<";
                }
                else
                {
                    //スケール不可
                    this.scaleXNominal.Enabled = true;
                    this.scaleXLow.Enabled = false;
                    this.scaleXHigh.Enabled = false;
                    this.scaleXButton.Text = ">>";
                }
            }
            else
            {
                // Any sender other than `scaleButton` and `scaleXButton` is treated as the Y
                // button.
                if (scaleYButton.Text == ">>")
                {
                    //スケール可
                    this.scaleYNominal.Enabled = false;
                    this.scaleYLow.Enabled = true;
                    this.scaleYHigh.Enabled = true;
                    this.scaleYButton.Text = "<<";
                }
                else
                {
                    //スケール不可
                    this.scaleYNominal.Enabled = true;
                    this.scaleYLow.Enabled = false;
                    this.scaleYHigh.Enabled = false;
                    this.scaleYButton.Text = ">>";
                }
            }
            // アライメントパラメータをStructureに表示
            this.copyDisplayToAlignParams();
        }

        //
        // モデル学習タブの粒度選択処理
        //
        private void trainGrainLimitAutoSelect_CheckedChanged(object sender, System.EventArgs e)
        {
            // With automatic granularity on, the manual coarse and fine inputs are disabled.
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

            // アライメントモデルのクリア処理
            if (this.measure != null)
            {
                // The models are cleared on both check and uncheck, since either one changes how a
                // model would be trained.
                this.measure.ClearAlignModels();
            }
        }

        //
        // 共通パラメータ ラジオボタン処理
        //
        private void polaritySelect_CheckedChanged(object sender, EventArgs e)
        {
            // This only shows the selection color. The polarity value itself is read elsewhere
            // when parameters are copied.
            RadioButton radioButton = (RadioButton)sender;
            if (!radioButton.Checked)
            {
                radioButton.BackColor = Color.Transparent;
            }
            else
            {
                radioButton.BackColor = Color.Blue;
            }
        }

        //
        // タイマー処理
        //
        private void timer_Tick(object sender, EventArgs e)
        {
            // `timerCount` is incremented before the modulo, so `GC.Collect` runs on ticks 20, 40,
            // 60 and so on. Mark measurement runs on every tick while `timerMode` is 0.
            try
            {
                //定期的にガベージコレクション実行
                if ((this.timerCount += 1) % 20 == 0)
                {
                    GC.Collect();
                }

                // マーク認識処理
                if (this.timerMode == 0)
                {
                    MeasureMarks();
                }
            }
            catch (Exception ex)
            {
                // Any exception stops the timer before the message box is shown. This keeps
                // further ticks from repeating the failure, but no further measurements run until
                // the timer is started again.
                timer.Stop();
                MessageBox.Show(ex.Message);
            }
        }

        //
        // ディスプレイウインドウ変更時の処理
        //
        private void Display_Resize(object sender, System.EventArgs e)
        {
            // Channels without a measure object or capture are skipped. Only free-running cameras
            // have their display refreshed after a resize.
            for (int ch = 0; ch < 2; ch++)
            {
                if (measure == null || measure.Capture[ch] == null)
                {
                    continue;
                }
                if (measure.Capture[ch].FreeRunning)
                {
                    // カメラ連続動作時はイメージを再表示
                    display[ch].DisplayLiveStatus();
                }
            }
        }

        //
        // 照明ON/OFFボタン処理
        //
        private void lightPowerSw_Click(object sender, System.EventArgs e)
        {
            //直接操作での照明パラメータ変更処理
            if (this.LightChangeRequired == null)
            {
                return;
            }
            // The button text is read as the current state. "ON" sends OFF to both channels, and
            // anything else sends ON. The text itself is not changed here.
            if (this.lightPowerSwitch.Text == "ON")
            {
                this.LightChangeRequired(this, new BrightnessChangeEvent(0, "OFF", 0));
                this.LightChangeRequired(this, new BrightnessChangeEvent(1, "OFF", 0));
            }
            else
            {
                this.LightChangeRequired(this, new BrightnessChangeEvent(0, "ON", 0));
                this.LightChangeRequired(this, new BrightnessChangeEvent(1, "ON", 0));
            }
        }

        //
        // フィルタ処理 パラメータパネルのクリック処理
        //
        private void filterPanel_Click(object sender, System.EventArgs e)
        {
            // Each panel pair (frame and image) toggles its own panel. A click on a LightGray
            // panel turns it Blue, a click on a Blue panel clears it, and every other panel is set
            // LightGray. So at most one panel is Blue, which is the one the up/down buttons move.
            if ((sender.Equals(this.erodePanel) || sender.Equals(this.erodeImagePanel)) &&
                erodePanel.BackColor == Color.LightGray)
            {
                this.erodePanel.BackColor = Color.Blue;
            }
            else
            {
                this.erodePanel.BackColor = Color.LightGray;
            }
            if ((sender.Equals(this.dilatePanel) || sender.Equals(this.dilateImagePanel)) &&
                dilatePanel.BackColor == Color.LightGray)
            {
                this.dilatePanel.BackColor = Color.Blue;
            }
            else
            {
                this.dilatePanel.BackColor = Color.LightGray;
            }
            if ((sender.Equals(this.gaussPanel) || sender.Equals(this.gaussImagePanel)) &&
                gaussPanel.BackColor == Color.LightGray)
            {
                this.gaussPanel.BackColor = Color.Blue;
            }
            else
            {
                this.gaussPanel.BackColor = Color.LightGray;
            }
            if ((sender.Equals(this.equalizePanel) || sender.Equals(this.equalizeImagePanel)) &&
                equalizePanel.BackColor == Color.LightGray)
            {
                this.equalizePanel.BackColor = Color.Blue;
            }
            else
            {
                this.equalizePanel.BackColor = Color.LightGray;
            }
            if ((sender.Equals(this.addConstantPanel) || sender.Equals(this.addConstantImagePanel)) &&
                addConstantPanel.BackColor == Color.LightGray)
            {
                this.addConstantPanel.BackColor = Color.Blue;
            }
            else
            {
                this.addConstantPanel.BackColor = Color.LightGray;
            }
            if ((sender.Equals(this.medianFilterPanel) || sender.Equals(this.medianFilterImagePanel)) &&
                medianFilterPanel.BackColor == Color.LightGray)
            {
                this.medianFilterPanel.BackColor = Color.Blue;
            }
            else
            {
                this.medianFilterPanel.BackColor = Color.LightGray;
            }
            if ((sender.Equals(this.pixelMapPanel) || sender.Equals(this.pixelMapImagePanel)) &&
                pixelMapPanel.BackColor == Color.LightGray)
            {
                this.pixelMapPanel.BackColor = Color.Blue;
            }
            else
            {
                this.pixelMapPanel.BackColor = Color.LightGray;
            }
        }

        //
        // 露光時間選択バー
        //
        private void exposure_ValueChanged(object sender, EventArgs e)
        {
            // Any slider other than `exposure[0]` is sent as channel 1 with its current value.
            // Nothing is sent when no one has subscribed.
            if (this.ExposureChangeRequired == null)
            {
                return;
            }
            if (sender.Equals(this.exposure[0]))
            {
                this.ExposureChangeRequired(this, new ExposureChangeEvent(0, exposure[0].Value));
            }
            else
            {
                this.ExposureChangeRequired(this, new ExposureChangeEvent(1, exposure[1].Value));
            }
        }

        //
        // シーソーバー変更時の処理
        //
        private void lightBar_Scroll(object sender, ScrollEventArgs e)
        {
            if (this.LightChangeRequired == null)
            {
                return;
            }

            int ch, id;
            // The 2×2 `lightBar` array is indexed [channel, light]. Any unmatched sender falls
            // through to channel 1, light 1.
            if (sender.Equals(this.lightBar[0, 0]))
            {
                ch = 0;
                id = 0;
            }
            else if (sender.Equals(this.lightBar[0, 1]))
            {
                ch = 0;
                id = 1;
            }
            else if (sender.Equals(this.lightBar[1, 0]))
            {
                ch = 1;
                id = 0;
            }
            else
            {
                ch = 1;
                id = 1;
            }

            // The lock is taken on the delegate instance read now. The ref-flag form of
            // `Monitor.Enter` lets the finally block release it only if it was actually acquired.
            bool lockFlag = false;
            BrightnessChangeHandler lockObject = this.LightChangeRequired;
            try
            {
                System.Threading.Monitor.Enter(lockObject, ref lockFlag);
                // Requests are sent only on the final scroll event or when the value did not move,
                // not on every intermediate drag step.
                if (e.OldValue == e.NewValue || e.Type == ScrollEventType.EndScroll)   // Mono's end of scroll comes with OldValue -1
                {
                    // `int.Parse` throws FormatException if the value text is not a number. The
                    // request is skipped when the displayed value already equals the new one,
                    // which avoids duplicate sends.
                    if (e.NewValue != int.Parse(this.lightValue[ch, id].Text))
                    {
                        // The text and the request use the bar's current Value. For example, with
                        // the text at "120" and the drag ending at 135, the text becomes "135" and
                        // the request carries the light name and 135.
                        this.lightValue[ch, id].Text = this.lightBar[ch, id].Value.ToString();
                        BrightnessChangeEvent eventargs = new BrightnessChangeEvent(ch, this.lightName[ch, id].Text, this.lightBar[ch, id].Value);
                        this.LightChangeRequired(this, eventargs);
                    }
                }
            }
            finally
            {
                if (lockFlag) System.Threading.Monitor.Exit(lockObject);
            }
        }

        //
        // 共通パラメータ プリエクス濃度変換設定領域再描だフック
        //
        private void pixelMap_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            // The pixel-map curve is redrawn whenever its area is repainted, so it survives being
            // covered or resized.
            drawPixelMap();
        }
    }
}
