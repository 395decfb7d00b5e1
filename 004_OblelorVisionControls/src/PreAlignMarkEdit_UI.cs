/*
 * Edits and measures two alignment marks, one per camera channel, and turns their found positions
 * into pre-alignment axis moves. LoadConfig must run first: it loads a two-channel measurement
 * setup, hooks each free-run capture to its display, seeds a corner mark for each channel by Side
 * and sets the search limits. Before each capture-and-search, updateMarkModel rebuilds the marks
 * from the on-screen controls. CalibrateCameraPosition stores per-camera offsets in Camera, and
 * MeasureMarks adds them to each found mark to fill MarkPosition, from which calculateAxisMoves
 * derives V1, V2, H and CornerDistance. One shared timer serves both live view (timerMode 1) and
 * repeated measuring (timerMode 0).
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Cognex.VisionPro;
using Cognex.VisionPro.Caliper;
using Cognex.VisionPro.ImageProcessing;

using Oblelor.McLibs;
using Oblelor.CommonControls;
using Oblelor.VisionControls.Properties;

namespace Oblelor.VisionControls
{
    public partial class PreAlignMarkEdit : System.Windows.Forms.UserControl
    {
        #region 共通事項
        //パラメータを指定して読込
        public void LoadConfig(string name)
        {
            measure.LoadConfig(name, 10, true);  //Add Lightingはtrueに設定
            // Every later loop and array here indexes exactly channels 0 and 1, so any other
            // channel count is rejected before handlers are attached.
            if (measure.Config.Common.ChannelCount != 2)
            {
                throw new Exception("Bad Number of Camera Channel(" + measure.Config.Common.ChannelCount + ")");
            }
            for (int i = 0; i < measure.Config.Common.ChannelCount; i++)
            {
                // Free run is stopped before the handler is touched, so no frame reaches the
                // display while it is being set up.
                measure.Capture[i].StopFreeRun();
                // Detaching first keeps one subscription per capture when LoadConfig runs again;
                // in .NET, removing a delegate that was never added does nothing.
                measure.Capture[i].CycleCaptureCompleted -= new FreeRunHandler(PreAlignMarkEdit_CycleCaptureCompleted);
                measure.Capture[i].CycleCaptureCompleted += new FreeRunHandler(PreAlignMarkEdit_CycleCaptureCompleted);
            }
            copyCommonParamsToDisplay();
            copyCamParamsToDisplay();
            copyAlignParamsToDisplay();

            //マークの初期値入力
            MarkShape[] sh = new MarkShape[2];
            // This test needs Side to equal "LEFT" exactly; any other value, including lower case,
            // takes the right-side seeds, while later methods compare Side case-insensitively.
            if (Side == "LEFT")
            {
                // The four numbers are start X, start Y, end X and end Y, the order
                // updateMarkModel passes the corner controls in, and the last is polarity 0, which
                // updateMarkModel uses for the edge polarity choice; the right-side seeds mirror
                // these.
                sh[0] = new CornerShape(0.0, 10.0, 10.0, 0.0, 0);
                sh[1] = new CornerShape(-10.0, 0.0, 0.0, 10.0, 0);
            }
            else
            {
                sh[0] = new CornerShape(10.0, 0.0, 0.0, -10.0, 0);
                sh[1] = new CornerShape(0.0, -10.0, -10.0, 0.0, 0);
            }
            // SetMarks builds its own copy of each seed, so the local array is not kept.
            SetMarks(sh);

            shapeTrainEdit.MeasureTool = measure;

            for (int i = 0; i < 2; i++)
            {
                // These limits are later copied into each display by CalibrateCameraPosition and
                // MeasureMarks, so results are judged against them: scale 0.8 to 1.2, score 0.3 to
                // 1.0, position -100 to 100.
                measure.Measure[i].ScaleLimit = new OblelorRangeD(0.8, 1.2);
                measure.Measure[i].ScoreLimit = new OblelorRangeD(0.3, 1.0);
                measure.Measure[i].PositionLimit = new OblelorRangeD(-100, 100);
            }

            //画像取り込んでおく
            for (int i = 0; i < 2; i++)
            {
                // Each display starts from whatever image the measure tool holds after loading,
                // fitted so the drawing helpers place graphics correctly.
                display[i].ClearResults();
                display[i].Image = measure.OutputImages[i];
                display[i].Fit(true);
            }

            // Only Resolution comes from the loaded configuration; the method, direction, polarity
            // and every range below are fixed values set on each load.
            markEdit.Resolution = measure.Config.Common.Resolution;
            markEdit.SelectedMethod = MarkDisplayForm.MethodType.MaxContrast;
            markEdit.SelectedSearchDirection = MarkDisplayForm.SearchDirection.Inward;
            markEdit.SelectedPolarity = MarkDisplayForm.Polarity.LightToDark;
            markEdit.SetXSizeRange(new OblelorRangeD(1, 50), 20.0, 0.2, 2.0);
            markEdit.SetYSizeRange(new OblelorRangeD(1, 50), 20.0, 0.2, 2.0);
            markEdit.SetXOffsetRange(new OblelorRangeD(1, 100), 20.0, 0.2, 2.0);
            markEdit.SetYOffsetRange(new OblelorRangeD(1, 100), 20.0, 0.2, 2.0);
            markEdit.SetCaliperNumRange(new OblelorRange(3, 30), 8, 1, 2);
            markEdit.SetCaliperLengthRange(new OblelorRangeD(1, 50), 8.0, 0.5, 2.0);
            markEdit.SetCaliperWidthRange(new OblelorRangeD(0.5, 5), 1.0, 0.5, 2.0);
            markEdit.SetRMSErrorRange(new OblelorRangeD(0.01, 1.0), 0.05, 0.01, 0.05);
        }  //LoadConfig

        //パラメータを指定して保存
        public void SaveConfig(string filename)
        {
            measure.SaveConfig(filename);
        }

        //カメラ位置を読込
        public void LoadCameraPosition(string filename)
        {
            // Both labels show the loaded offsets with two decimals, the same format
            // CalibrateCameraPosition uses after it recomputes them.
            Camera.Load(filename);
            cam1Label.Text = "C1 = " + Camera[0].X.ToString("F2") + ", " + Camera[0].Y.ToString("F2");
            cam2Label.Text = "C2 = " + Camera[1].X.ToString("F2") + ", " + Camera[1].Y.ToString("F2");
        }

        //カメラ位置を指定して保存
        public void SaveCameraPosition(string filename)
        {
            Camera.Save(filename);
        }

        //外部終了時
        public void Close()
        {
            // Each capture is stopped before it is terminated, for both channels.
            for (int i = 0; i < 2; i++) 
            {
                measure.Capture[i].StopFreeRun();
                measure.Capture[i].Terminate();
            }
            GC.Collect();
        }


        //カメラからのフレーム入力開始／終了
        public void StartLive(int ch, bool sw)
        {
            // With no measure tool loaded this returns silently, while CalibrateImages and
            // MeasureMarks throw instead.
            if (measure == null) return;

            bool isTimer = false;
            if (sw)
            {
                isTimer = true;
                display[ch].DisplayLiveStatus();
                measure.Capture[ch].StartFreeRun();
            }
            else
            {
                measure.Capture[ch].StopFreeRun();
                display[ch].InteractiveGraphics.Clear();
            }
            // The timer is shared: starting live switches it to mode 1 at 250 ms even if measuring
            // was running, and switching any channel off stops it even if the other channel is
            // still in free run.
            if (isTimer)
            {
                timerMode = 1;
                timer.Interval = 250;
                timer.Start();
            }
            else
            {
                timer.Stop();
            }
        }

        //キャリブレーション実行用
        public void CalibrateImages(int ch)
        {
            // Only calibration entry 0 is checked for "normal" mode, whichever channel is asked
            // for.
            if (measure == null)
            {
                throw new Exception("Measure Tool is null");
            }
            double res = measure.Config.Common.Resolution;
            if (measure.Config.Calibration[0].CalibrationType == "normal")
            {
                throw new Exception("Cannot Calibrate Marks with normal Mode");
            }
            // Free run is stopped before calibrating so a live frame cannot replace the calibrated
            // image shown next.
            measure.Capture[ch].StopFreeRun();
            display[ch].ClearResults();
            measure.Calibrate(ch);
            display[ch].Image = measure.OutputImages[ch];
            display[ch].DisplayCalibrationResult(measure.Capture[ch].CalibCheckerTool);
            GC.Collect();
        }

        //カメラの相対位置算出 X, Y, Thetaを算出
        public void CalibrateCameraPosition()
        {
            // Both channels are captured together, then the marks are rebuilt from the controls so
            // the search uses the current on-screen shape.
            List<int> chNo = new List<int>();
            chNo.Add(0);
            chNo.Add(1);
            measure.CaptureImages(chNo);
            updateMarkModel();
            bool camera0Found = false;
            for (int i = 0; i < 2; i++)
            {
                List<MarkShape> shapes = new List<MarkShape>();
                shapes.Add(marks[i]);
                List<OblelorPointD> offsets = new List<OblelorPointD>();
                // A zero offset is used here, unlike MeasureMarks, which offsets by the centre of
                // the mark's outside region.
                offsets.Add(new OblelorPointD(0, 0));
                MarkResults ma = measure.SearchMarkPositions(i, shapes, offsets);
                display[i].ClearImage();
                display[i].Image = measure.OutputImages[i];
                display[i].Fit(true);
                display[i].ClearResults();
                display[i].ScaleLimit = measure.Measure[i].ScaleLimit;
                display[i].ScoreLimit = measure.Measure[i].ScoreLimit;
                display[i].ModelSize = measure.Measure[i].ModelSize;
                display[i].CaptureTime = measure.Capture[i].RunTime;
                display[i].SearchTime = measure.Measure[i].RunTime;
                display[i].AddResult(ma, measure.Measure[i].Records);
                display[i].DisplayResults(3);
                // If channel 0 finds nothing, channel 1 is still searched and the old Camera[0] is
                // kept; if channel 1 finds nothing, the method returns before the side adjustment
                // and label update.
                if (ma.Count == 0)
                {
                    if (i == 0) continue;
                    return;
                }
                //Cameraから見た相対位置
                Camera[i] = new OblelorPointD(-ma[0].X, -ma[0].Y);   //すでにCaliperベースの補正してあるので，
                if (i == 0) camera0Found = true;
            }

            // The side adjustment is applied only after camera 2 has a new position.
            // RotateCenter.X * 2.0 is added to camera 2 on both sides, and only the right side
            // shifts the Y of each camera found in this run.
            if (string.Compare(Side, "LEFT", true) == 0)
            {
                Camera[1].X += Camera.RotateCenter.X * 2.0;
            }
            else
            {
                // Example on the right side with RotateCenter (5, 3) and a new Camera[1] of (-1.5,
                // 2.0): Y becomes 2.0 + 3 + 72.5 = 77.5 and X becomes -1.5 + 10 = 8.5.
                if (camera0Found) Camera[0].Y += Camera.RotateCenter.Y + 72.5;
                Camera[1].Y += Camera.RotateCenter.Y + 72.5;
                Camera[1].X += Camera.RotateCenter.X * 2.0;
            }

            cam1Label.Text = "C1 = " + Camera[0].X.ToString("F2") + ", " + Camera[0].Y.ToString("F2");
            cam2Label.Text = "C2 = " + Camera[1].X.ToString("F2") + ", " + Camera[1].Y.ToString("F2");
        }

        //プリアライメント位置情報修正
        public void ChangePreAlignPanelImage()
        {
            // Side is compared case-insensitively here, as in CalibrateCameraPosition and
            // calculateAxisMoves.
            if (string.Compare(Side, "LEFT", true) == 0)
            {
                preAlignPanel.BackgroundImage = Resources.pre_align;
            }
            else
            {
                preAlignPanel.BackgroundImage = Resources.pre_align_R;
                //Right fix
                cam1Label.Left += 42;
                cam2Label.Left += 42;
                mark1Label.Left += 42;
                mark2Label.Left += 42;
                y1Label.Left += 201;
                y2Label.Left -= 107;
                xLabel.Left += 42;
            }
        }
        #endregion

        #region マーク登録用
        //マークデータを取得
        public MarkShape GetMark(int ch)
        {
            // Valid channels are 0 up to one less than the length of marks; anything else throws
            // before the controls are read.
            if ((ch < 0) || (marks.GetLength(0) <= ch))
            {
                throw new Exception("Bad Mark Channel(" + ch + ")");
            }
            // Marks are rebuilt from the controls first, so the returned shape matches what the
            // screen shows now.
            updateMarkModel();
            return marks[ch];
        }

        //マークデータを指定して設定，表示をセットする
        public void SetMarks(MarkShape[] sh)
        {
            // Each element gets a new object built by its own type's constructor, so marks never
            // holds the caller's instance; a shape type not listed leaves marks[i] as it was, but
            // updateModelParams still runs for it.
            for (int i = 0; i < sh.GetLength(0); i++)
            {
                switch (sh[i].getShapeType())
                {
                    case MarkShapeConstant.CIRCLE:
                        marks[i] = new CircleMarkShape((CircleMarkShape)sh[i]);
                        break;
                    case MarkShapeConstant.EDGE:
                        marks[i] = new EdgeShape((EdgeShape)sh[i]);
                        break;
                    case MarkShapeConstant.CORNER:
                        marks[i] = new CornerShape((CornerShape)sh[i]);
                        break;
                    case MarkShapeConstant.MULTI:
                        marks[i] = new MultiShapes((MultiShapes)sh[i]);
                        break;
                }
                updateModelParams(i);
            }
        } //SetMarks

        //照明の最大値を与える
        public int LightMaxValue
        {
            set
            {
                // The search looks for a divisor i of lightMax whose quotient lies between 5 and
                // 10, taking the largest such quotient because i counts up; with none, the step
                // count stays 1.
                int lightMax = value;
                int lightdivided = 1;
                for (int i = 1; i <= lightMax; i++)
                {
                    if (lightMax % i == 0)
                    {
                        // Example: lightMax 255 has quotients 255, 85, 51, 17, 15, 5 in that
                        // order, so lightdivided is 5 and LargeChange is 51; lightMax 100 gives 10
                        // and 10; lightMax 3 has none, giving 1 and 3.
                        if ((lightMax / i >= 5) && (lightMax / i <= 10))
                        {
                            lightdivided = lightMax / i;
                            break;
                        }
                    }
                }
                for (int ch = 0; ch < 2; ch++)
                {
                    for (int i = 0; i < 2; i++)
                    {
                        lightBar[ch, i].LargeChange = lightMax / lightdivided;
                        //Maximumが拾いけど不承不承読んどこうって話らしいねぇ。。。
                        lightBar[ch, i].Maximum = lightMax + lightMax / lightdivided - 1;
                        // All four bars and their labels are reset to 0 whenever the maximum
                        // changes.
                        lightBar[ch, i].Value = 0;
                        lightValue[ch, i].Text = "0";
                    }
                }
            }
        } //LightMaxValue

        //ライトのTはTTLで来るから単純にOn/Offだけのスイッチで良い
        public void SetLightSwitch(int ch, bool sw)
        {
            // A single switch control shows the state: blue with "ON" or transparent with "OFF".
            if (sw)
            {
                lightPowerSwitch.BackColor = Color.Blue;
                lightPowerSwitch.Text = "ON";
            }
            else
            {
                lightPowerSwitch.BackColor = Color.Transparent;
                lightPowerSwitch.Text = "OFF";
            }
        }
        //ライトの名称，値，を設定する　しかし照明って0まで落とせるのか？
        public void SetLightName(int ch, int no, string name)
        {
            lightName[ch, no].Text = name;
            // Naming a light is what enables its bar.
            lightBar[ch, no].Enabled = true;
        }
        public void SetLightValue(int ch, int no, int val)
        {
            // The label is written before the bar, so a value outside the bar's range throws
            // ArgumentOutOfRangeException after the label has already changed.
            lightValue[ch, no].Text = val.ToString();
            lightBar[ch, no].Value = val;
        }
        public int GetLightValue(int ch, int no)
        {
            return lightBar[ch, no].Value;
        }
        #endregion

        #region 統合的な補助メソッド
        //Settingタブの有効/無効を切り替える
        public void EnableSetting(bool sw)
        {
            camSettingPanel.Enabled = sw;
            alignSettingPanel1.Enabled = sw;
        }
        //すべてのパラメータを画面に反映する
        public void UpdateParams()
        {
            // Camera, common and alignment parameters are copied to the controls in that order.
            copyCamParamsToDisplay();
            copyCommonParamsToDisplay();
            copyAlignParamsToDisplay();
            if (measure == null) return;
        }
        //マークを検出する
        public void MeasureMarks()
        {
            if (measure == null)
            {
                throw new Exception("Measure Tool is null");
            }
            // Marks are rebuilt from the controls before the capture, so the search uses the
            // current on-screen shape.
            updateMarkModel();

            //撮像
            List<int> chNo = new List<int>();
            chNo.Add(0);
            chNo.Add(1);
            measure.CaptureImages(chNo);

            //検査
            MarkResults[] result = markResults;
            for (int i = 0; i < 2; i++)
            {
                List<MarkShape> shapes = new List<MarkShape>();
                shapes.Add(marks[i]);
                List<OblelorPointD> offsets = new List<OblelorPointD>();
                for (int j = 0; j < shapes.Count; j++)
                {
                    // The offset is the negated centre of the outside region: Min (-10, -5) and
                    // Max (30, 15) give (-10, -5).
                    double xOffset = - (shapes[j].OutsideRegion.Max.X + shapes[j].OutsideRegion.Min.X) / 2;
                    double yOffset = - (shapes[j].OutsideRegion.Max.Y + shapes[j].OutsideRegion.Min.Y) / 2;
                    offsets.Add(new OblelorPointD(xOffset, yOffset));
                }
                result[i] = measure.SearchMarkPositions(i, shapes, offsets);
                //画像を表示する
                display[i].ClearImage();
                display[i].Image = measure.OutputImages[i];
                display[i].Fit(true);
                display[i].ClearResults();
                display[i].ScaleLimit = measure.Measure[i].ScaleLimit;
                display[i].ScoreLimit = measure.Measure[i].ScoreLimit;
                display[i].ModelSize = measure.Measure[i].ModelSize;
                display[i].CaptureTime = measure.Capture[i].RunTime;
                display[i].SearchTime = measure.Measure[i].RunTime;
                display[i].Shapes = measure.Measure[i].DispShapes;
                display[i].AddResult(result[i], measure.Measure[i].Records);
                display[i].DisplayResults(3);
            }

            // Both channels are searched and displayed before any result is checked, so both
            // screens update even when one fails.
            for (int i = 0; i < 2; i++)
            {
                //探索結果がない
                if (result[i].Count == 0)
                {
                    // The first channel with no result logs "NG" and throws; MarkPosition keeps
                    // any value already written for channel 0, and calculateAxisMoves does not
                    // run.
                    addMessage("NG" + Environment.NewLine);
                    throw new Exception("Mark not Found");
                }
                //Thetaは補正だから決めなくていい，マークの位置をカメラ中心にした座標で格納
                MarkPosition[i] = new OblelorPointD(result[i][0].X + Camera[i].X, result[i][0].Y + Camera[i].Y);
            }
            calculateAxisMoves();
            GC.Collect();
        }

        //マークを検出する,マニュアルマーク検出用
        public void MeasureMarksManually()
        {
            // No capture or search runs here; the results already held by each display are taken
            // as they are and also written into markResults.
            MarkResults[] result = markResults;
            //補正位置取得
            for (int i = 0; i < 2; i++)
            {
                List<MarkShape> shapes = new List<MarkShape>();
                shapes.Add(marks[i]);
                result[i] = display[i].Results;
                //探索結果がない
                if (result[i].Count == 0)
                {
                    addMessage("NG" + Environment.NewLine);
                    throw new Exception("Mark not Found");
                }
                //Thetaは補正だから決めなくていい，マークの位置
                MarkPosition[i] = new OblelorPointD(result[i][0].X + Camera[i].X, result[i][0].Y + Camera[i].Y);
            }
            calculateAxisMoves();
            GC.Collect();
        }
       
        //画像取り込み始める
        public void StartMeasuringMarks()
        {
            // This does nothing while the timer is running, so it does not take over from live
            // view; an exception from the first MeasureMarks call leaves the timer stopped.
            if (!timer.Enabled)
            {
                MeasureMarks();
                timer.Interval = 500;
                timerMode = 0;
                timer.Start();
            }
        }

        //検出を終了する
        public void StopRunning()
        {
            // Whichever timer mode is active, live or measuring, stops here.
            if (timer.Enabled)
            {
                timer.Stop();
            }
            GC.Collect();
        }

        //検出結果を取得する
        public MarkResults GetResult(int ch)
        {
            // Returns the last result stored for ch by MeasureMarks or MeasureMarksManually.
            return markResults[ch];
        }

        //取り込んだ画像にモデルを貼り付ける
        public void DisplayShapeModels()
        {
            if (measure == null) return;
            List<int> chNo = new List<int>();
            for (int ch = 0; ch < 2; ch++)
                chNo.Add(ch);
            // A single capture runs for both channels; a channel with no output image is skipped.
            measure.CaptureImages(chNo);
            for (int ch = 0; ch < 2; ch++)
            {
                if (measure.OutputImages[ch] == null)
                {
                    continue;
                }
                // Free run is stopped before drawing because each draw helper returns without
                // drawing while its capture is free running.
                measure.Capture[ch].StopFreeRun();
                display[ch].Image = measure.OutputImages[ch];
                // The checked shape radio button picks what is drawn; with none checked only the
                // new image is shown.
                if (circleSelect[ch].Checked)
                {
                    drawCircle(ch);
                }
                else if (cornerSelect[ch].Checked)
                {
                    drawCorner(ch);
                }
                else if (edgeSelect[ch].Checked)
                {
                    drawEdge(ch);
                }
                else if (multiShapeSelect[ch].Checked)
                {
                    drawMultiShapes(ch);
                }
            }
        }

        public void SaveImage(int ch, string file_name)
        {
            measure.SaveImage(ch, file_name);
        }
        //カメラ相対位置補正値算出
        //θ0  = atan(V1 - V2, X1 - X2)とする,回転角度はθ0を採用して-1座標回転する
        private void calculateAxisMoves()
        {
            //検出座標を-1回転させた座標を算出する
            //えー強制的に正とします。誤差は小さくなるので
            double epsiron = - System.Math.Atan((MarkPosition[1].Y - MarkPosition[0].Y) / (MarkPosition[1].X - MarkPosition[0].X));//-Cameraの回転角＆-1座標回転なので正とした
            //
            //各カメラから見たマークの相対位置を回転させる
            //いわゆる座標回転という奴だ
            //カメラ回転中心に持って行ってから，戻す必要がある
            OblelorPointD[] rotMarkPos = new OblelorPointD[2];
            // Each mark is moved to RotateCenter, rotated by epsiron and moved back; with M1 (0,
            // 0) and M2 (100, 1), epsiron is about -0.0100 rad.
            for (int i = 0; i < 2; i++)
            {
                double tmpX = MarkPosition[i].X - Camera.RotateCenter.X;
                double tmpY = MarkPosition[i].Y - Camera.RotateCenter.Y;
                rotMarkPos[i] = new OblelorPointD(tmpX * Math.Cos(epsiron) - tmpY * Math.Sin(epsiron) + Camera.RotateCenter.X, tmpX * Math.Sin(epsiron) + tmpY * Math.Cos(epsiron) + Camera.RotateCenter.Y);
            }
            //回転したMarkの中央座標算出
            OblelorPointD rollBackMark = new OblelorPointD((rotMarkPos[1].X + rotMarkPos[0].X) / 2.0, (rotMarkPos[1].Y + rotMarkPos[0].Y) / 2.0);
            //回転したMarkの中央座標からカメラ回転中心の差分を取る
            OblelorPointD offset = new OblelorPointD(rollBackMark.X - Camera.RotateCenter.X, rollBackMark.Y - Camera.RotateCenter.Y);

            if (string.Compare(Side, "LEFT", true) == 0)
            {
                // Example with slope 0.01 and offset.X 2: on the left V1 = -2 + 4.5 = 2.5, on the
                // right V1 = -2 - 4.5 = -6.5, and V2 is -2 on both sides; H takes the opposite
                // sign of offset.Y only on the left.
                AxisV[0] = -offset.X + 450.0 * (MarkPosition[1].Y - MarkPosition[0].Y) / (MarkPosition[1].X - MarkPosition[0].X);
                AxisV[1] = -offset.X;
                AxisH = -offset.Y;
            }
            else
            {
                AxisV[0] = -offset.X - 450.0 * (MarkPosition[1].Y - MarkPosition[0].Y) / (MarkPosition[1].X - MarkPosition[0].X);
                AxisV[1] = -offset.X;
                AxisH = offset.Y;
            }
            // The distance uses the unrotated mark positions: (0, 0) to (100, 1) gives about
            // 100.005.
            CornerDistance = Math.Sqrt(Math.Pow(MarkPosition[1].X - MarkPosition[0].X, 2.0) + Math.Pow(MarkPosition[1].Y - MarkPosition[0].Y, 2.0));
            mark1Label.Text = "M1 = " + MarkPosition[0].X.ToString("F2") + ", " + MarkPosition[0].Y.ToString("F2");
            mark2Label.Text = "M2 = " + MarkPosition[1].X.ToString("F2") + ", " + MarkPosition[1].Y.ToString("F2");
            y1Label.Text = "V1 = " + AxisV[0].ToString("F2");
            y2Label.Text = "V2 = " + AxisV[1].ToString("F2");
            xLabel.Text = "H = " + AxisH.ToString("F2");
            addMessage("M1 = " + MarkPosition[0].X.ToString("F2") + ", " + MarkPosition[0].Y.ToString("F2") +
                        ", M2 = " + MarkPosition[1].X.ToString("F2") + ", " + MarkPosition[1].Y.ToString("F2") + Environment.NewLine);
        }
        #endregion

        #region Private
        private void addMessage(string str)
        {
            // At most 51 entries are kept: once the count passes 50 the oldest is dropped before
            // adding, and each entry gets an HH:mm:ss timestamp.
            if (50 < messages.Count)
                messages.RemoveAt(0);

            messages.Add(DateTime.Now.ToString("HH:mm:ss") + ", " + str);
            // The text box is rebuilt from the whole list every time; callers supply their own
            // line breaks.
            apreAlignMessage.Text = "";
            for (int i = 0; i < messages.Count; i++)
            {
                apreAlignMessage.Text += messages[i];
            }
        }
        //フレームグラバからの画像を取り込む
        private void PreAlignMarkEdit_CycleCaptureCompleted(object sender, ICogImage image)
        {
            // The sending capture picks which display gets the frame; a sender matching neither
            // channel is ignored.
            for (int i = 0; i < 2; i++)
            {
                if (sender.Equals(measure.Capture[i]))
                {
                    display[i].Image = image;
                    return;
                }
            }
        }

        //画面上の入力情報をマークモデルに反映させる
        private void updateMarkModel()
        {
            for (int i = 0; i < 2; i++)
            {
                // A null mark ends the whole method, not just this channel, so a null at channel 0
                // also leaves channel 1 unchanged.
                if (marks[i] == null) return;

                //ライトの明暗の定義
                int polarity;
                // Light polarity maps to -1, edge polarity to 0 and anything else to 1, the value
                // passed to every shape below.
                if (lightPolaritySelect[i].Checked)
                {
                    polarity = -1;
                }
                else if (edgePolaritySelect[i].Checked)
                {
                    polarity = 0;
                }
                else
                {
                    polarity = 1;
                }
                if (circleSelect[i].Checked)
                {
                    marks[i] = new CircleMarkShape((double)circleRadius[i].Value, 0, 0, polarity);
                }
                else if (cornerSelect[i].Checked)
                {
                    marks[i] = new CornerShape(
                        (double)cornerStartX[i].Value, (double)cornerStartY[i].Value,
                        (double)cornerEndX[i].Value, (double)cornerEndY[i].Value, polarity);
                }
                else if (edgeSelect[i].Checked)
                {
                    marks[i] = new EdgeShape(
                        (double)edgeStartX[i].Value, (double)edgeStartY[i].Value,
                        (double)edgeEndX[i].Value, (double)edgeEndY[i].Value, polarity);
                }
                else if (multiShapeSelect[i].Checked)
                {
                    // Both channels start from the same multiShapes template; polarity, regions
                    // and enables are then set per channel on the new object.
                    MultiShapes ms = new MultiShapes(multiShapes);

                    //サークル
                    for (int index = 0; index < ms.Circles.Count; index++)
                    {
                        ms.Circles[index].Polarity = polarity;
                    }
                    //ポリゴン
                    for (int index = 0; index < ms.Polygons.Count; index++)
                    {
                        ms.Polygons[index].Polarity = polarity;
                    }

                    ms.InsideRegion.Min.SetXY((double)multiShapeInsideMinX[i].Value, (double)multiShapeInsideMinY[i].Value);
                    ms.InsideRegion.Max.SetXY((double)multiShapeInsideMaxX[i].Value, (double)multiShapeInsideMaxY[i].Value);
                    ms.OutsideRegion.Min.SetXY((double)multiShapeOutsideMinX[i].Value, (double)multiShapeOutsideMinY[i].Value);
                    ms.OutsideRegion.Max.SetXY((double)multiShapeOutsideMaxX[i].Value, (double)multiShapeOutsideMaxY[i].Value);

                    ms.CircleShapeEnable = multiCircleEnable[i].Checked;
                    ms.PolygonShapeEnable = multiPolygonEnable[i].Checked;

                    marks[i] = ms;
                }
            }
        }//updateMarkModel

        //取り込んだ画像に補正位置を示すCircleを貼り付ける
        //画像は必ずFitしなければならない。表示画像に左右される
        private void drawCircle(int ch)
        {
            // Nothing is drawn without a measure tool, without a capture for the channel, or while
            // that capture is free running.
            if (measure == null) return;
            if ((measure.Capture[ch] == null) || measure.Capture[ch].FreeRunning)
                return;
            CogGraphicInteractiveCollection lst = new CogGraphicInteractiveCollection();
            double resolution = measure.Config.Common.Resolution;
            makeReferenceLine(ch, lst, new OblelorPointD(0, 0));

            //補正点を示すサークル
            CogCircle circle = new CogCircle();
            circle.Color = CogColorConstants.Magenta;
            circle.LineStyle = CogGraphicLineStyleConstants.Solid;
            circle.GraphicDOFEnable = CogCircleDOFConstants.None;
            circle.Interactive = true;
            circle.SelectedSpaceName = ".";
            // Control values are divided by Resolution to reach image coordinates: a radius of 2.0
            // at resolution 0.01 draws 200.
            circle.CenterX = (dispMarkCenter[ch].X) / resolution;
            circle.CenterY = (dispMarkCenter[ch].Y) / resolution;
            circle.Radius = (double)circleRadius[ch].Value / resolution;

            lst.Add(circle);

            //内側マージンのある場合には表示する
            if (alignMarginX.Value != 0 || alignMarginY.Value != 0)
            {
                CogRectangle rect = new CogRectangle();
                double x = (double)alignCenterX.Value;
                double y = (double)alignCenterY.Value;
                double width = (double)(circleRadius[ch].Value + alignMarginX.Value) * 2.0;
                double height = (double)(circleRadius[ch].Value + alignMarginY.Value) * 2.0;
                rect.SetCenterWidthHeight(x / resolution, y / resolution, width / resolution, height / resolution);
                rect.Color = CogColorConstants.Yellow;
                rect.LineStyle = CogGraphicLineStyleConstants.Solid;
                rect.SelectedSpaceName = ".";

                lst.Add(rect);
            }
            // The collection is added to the display as one list.
            display[ch].InteractiveGraphics.AddList(lst, null, false);
        } //drawCircle

        //取り込んだ画像に補正位置を示すCorner図形を貼り付ける
        //画像は必ずFitしなければならない。表示画像に左右される
        private void drawCorner(int ch)
        {
            if (measure == null) return;
            if ((measure.Capture[ch] == null) || measure.Capture[ch].FreeRunning)
                return;
            CogGraphicInteractiveCollection lst = new CogGraphicInteractiveCollection();
            double resolution = measure.Config.Common.Resolution;

            makeReferenceLine(ch, lst, new OblelorPointD(0, 0));

            double x0 = (dispMarkCenter[ch].X) / resolution;
            double y0 = (dispMarkCenter[ch].Y) / resolution;
            double x1 = (double)cornerStartX[ch].Value / resolution;
            double y1 = (double)cornerStartY[ch].Value / resolution;
            double x2 = (double)cornerEndX[ch].Value / resolution;
            double y2 = (double)cornerEndY[ch].Value / resolution;
            // Two arrows form the corner: one from the start point into the mark centre and one
            // from the centre out to the end point, both start and end relative to dispMarkCenter.
            makeArrowLine(ch, x0 + x1, y0 + y1, x0, y0, lst);
            makeArrowLine(ch, x0, y0, x0 + x2, y0 + y2, lst);

            //内側マージンのある場合には表示する
            if (alignMarginX.Value != 0 || alignMarginY.Value != 0)
            {
                CogRectangle rect = new CogRectangle();
                double x = (double)alignCenterX.Value;
                double y = (double)alignCenterY.Value;
                // For a corner the span and the margin are both doubled: start X 0, end X 4 and
                // margin 1 give a width of 10.
                double width = (double)(Math.Abs(cornerEndX[ch].Value - cornerStartX[ch].Value) + alignMarginX.Value) * 2.0;
                double height = (double)(Math.Abs(cornerEndY[ch].Value - cornerStartY[ch].Value) + alignMarginY.Value) * 2.0;
                rect.SetCenterWidthHeight(x / resolution, y / resolution, width / resolution, height / resolution);
                rect.Color = CogColorConstants.Yellow;
                rect.LineStyle = CogGraphicLineStyleConstants.Solid;
                rect.SelectedSpaceName = ".";

                lst.Add(rect);
            }
            display[ch].InteractiveGraphics.AddList(lst, null, false);
        } //drawCorner

        //取り込んだ画像に補正位置を示すEdge長方形を貼り付ける
        //画像は必ずFitしなければならない。表示画像に左右される
        private void drawEdge(int ch)
        {
            if (measure == null) return;
            if ((measure.Capture[ch] == null) || measure.Capture[ch].FreeRunning)
                return;
            CogGraphicInteractiveCollection lst = new CogGraphicInteractiveCollection();
            double resolution = measure.Config.Common.Resolution;

            makeReferenceLine(ch, lst, new OblelorPointD(0, 0));

            double x0 = (dispMarkCenter[ch].X) / resolution;
            double y0 = (dispMarkCenter[ch].Y) / resolution;
            double x1 = (double)edgeStartX[ch].Value / resolution;
            double y1 = (double)edgeStartY[ch].Value / resolution;
            double x2 = (double)edgeEndX[ch].Value / resolution;
            double y2 = (double)edgeEndY[ch].Value / resolution;
            // An edge is a single arrow from its start point to its end point, both relative to
            // the mark centre.
            makeArrowLine(ch, x0 + x1, y0 + y1, x0 + x2, y0 + y2, lst);

            //内側マージンのある場合には表示する
            if (alignMarginX.Value != 0 || alignMarginY.Value != 0)
            {
                CogRectangle rect = new CogRectangle();
                double x = (double)alignCenterX.Value;
                double y = (double)alignCenterY.Value;
                // For an edge only the margin is doubled, added once on each side of the span:
                // start X 0, end X 10 and margin 1 give a width of 12.
                double width = (double)(Math.Abs(edgeEndX[ch].Value - edgeStartX[ch].Value) + alignMarginX.Value * 2);
                double height = (double)(Math.Abs(edgeEndY[ch].Value - edgeStartY[ch].Value) + alignMarginY.Value * 2);
                rect.SetCenterWidthHeight(x / resolution, y / resolution, width / resolution, height / resolution);
                rect.Color = CogColorConstants.Yellow;
                rect.LineStyle = CogGraphicLineStyleConstants.Solid;
                rect.SelectedSpaceName = ".";

                lst.Add(rect);
            }
            display[ch].InteractiveGraphics.AddList(lst, null, false);
        }//drawEdge
        #endregion
    } //Class: PreAlignMarkEdit
} //namespace: Oblelor.VisionControls
