/*
 * Runs and displays vision measurements for up to channelCount camera channels, and keeps the
 * editor's light sliders and mark selectors in step with the caller's data. Each measuring entry
 * point checks `measure`, refreshes the edited mark with updateMarkModel, captures images on the
 * channels flagged in effectiveChannels, then clears each channel's display, searches and copies
 * images, limits, timings and results into it. Results land in markResults per channel, and
 * runningMarkNo holds the mark numbers that the triggered handler reuses on every captured image.
 * One 500 ms timer is shared by repeated measuring, focus checking and live view, with timerMode
 * set to 0, 1 or 2 before it starts. StartMeasureMarksWithTrigger subscribes measure_ImageCaptured
 * and StopMeasureMarksWithTrigger removes it, so the two calls must be paired.
 */
namespace Oblelor.VisionControls
{
    using Cognex.VisionPro;
    using Cognex.VisionPro.Caliper;
    using Cognex.VisionPro.CalibFix;
    using Cognex.VisionPro.ImageProcessing;
    using Cognex.VisionPro.Implementation;
    using Cognex.VisionPro.PMAlign;
    using Cognex.VisionPro.Blob;
    using Cognex.VisionPro.TwoDSymbol;
    using Oblelor.CommonControls;
    using Oblelor.McLibs;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Diagnostics;
    using System.Windows.Forms;

    public partial class MarkShapeEdit : UserControl
    {
        /// <summary>
        /// Stores the mark array and enables each selector whose slot is filled, so sh must hold at
        /// least 108 entries: slots 0 to 7 feed the eight align selectors and slots 100 to 107 the
        /// eight measure selectors. A null sh throws before anything is stored. The first filled
        /// align slot is then selected. If slots 0 to 7 are all empty, no selection changes.
        /// </summary>
        public void SetMarks(MarkShape[] sh)
        {
            marks = sh;
            alignMark1Select.Enabled = (sh[0] != null);
            alignMark2Select.Enabled = (sh[1] != null);
            alignMark3Select.Enabled = (sh[2] != null);
            alignMark4Select.Enabled = (sh[3] != null);
            alignMark5Select.Enabled = (sh[4] != null);
            alignMark6Select.Enabled = (sh[5] != null);
            alignMark7Select.Enabled = (sh[6] != null);
            alignMark8Select.Enabled = (sh[7] != null);

            measMark1Select.Enabled = (sh[100] != null);
            measMark2Select.Enabled = (sh[101] != null);
            measMark3Select.Enabled = (sh[102] != null);
            measMark4Select.Enabled = (sh[103] != null);
            measMark5Select.Enabled = (sh[104] != null);
            measMark6Select.Enabled = (sh[105] != null);
            measMark7Select.Enabled = (sh[106] != null);
            measMark8Select.Enabled = (sh[107] != null);


            if (sh[0] != null)
            {
                // Setting false before true makes the true assignment always a change, so anything
                // tied to the selection change runs even if this selector was already checked.
                alignMark1Select.Checked = false;
                alignMark1Select.Checked = true;
            }
            else if (sh[1] != null)
            {
                alignMark2Select.Checked = false;
                alignMark2Select.Checked = true;
            }
            else if (sh[2] != null)
            {
                alignMark3Select.Checked = false;
                alignMark3Select.Checked = true;
            }
            else if (sh[3] != null)
            {
                alignMark4Select.Checked = false;
                alignMark4Select.Checked = true;
            }
            else if (sh[4] != null)
            {
                alignMark5Select.Checked = false;
                alignMark5Select.Checked = true;
            }
            else if (sh[5] != null)
            {
                alignMark6Select.Checked = false;
                alignMark6Select.Checked = true;
            }
            else if (sh[6] != null)
            {
                alignMark7Select.Checked = false;
                alignMark7Select.Checked = true;
            }
            else if (sh[7] != null)
            {
                alignMark8Select.Checked = false;
                alignMark8Select.Checked = true;
            }
        }

        /// <summary>
        /// Write-only. It shows or hides the light settings group and changes nothing else.
        /// </summary>
        public bool LightEditEnable
        {
            set
            {
                if (value)
                {
                    groupBox7.Visible = true;
                }
                else
                {
                    groupBox7.Visible = false;
                }
            }
        }

        /// <summary>
        /// Write-only. It scales all six light sliders to a maximum level and resets each slider
        /// and its label to 0.
        /// </summary>
        public int LightMaxValue
        {
            set
            {

                int level = value;
                int divDisp = 1;
                // Looks for the smallest divisor i whose quotient level / i lies between 5 and 10,
                // which gives the largest such quotient as the number of page steps. For 255 the
                // quotients run 255, 85, 51, 17, 15 and then 5 at i = 51, so divDisp = 5. If no
                // quotient fits, as for the prime 13, divDisp stays 1.
                for (int i = 1; i <= level; i++)
                {
                    if (level % i == 0)
                    {
                        if (5 <= (level / i) && (level / i) <= 10)
                        {
                            divDisp = level / i;
                            break;
                        }
                    }
                }

                // A WinForms scroll bar can only reach Maximum - LargeChange + 1, so Maximum is
                // raised by LargeChange - 1 to let the thumb reach exactly level. For 255 that
                // gives LargeChange 51 and Maximum 305. For 13 it gives LargeChange 13 and Maximum
                // 25, and in both cases the thumb still tops out at the level.
                lightBar1.LargeChange = level / divDisp;
                lightBar1.Maximum = level + level / divDisp - 1;
                lightBar1.Value = 0;
                lightValue1.Text = "0";

                lightBar2.LargeChange = level / divDisp;
                lightBar2.Maximum = level + level / divDisp - 1;
                lightBar2.Value = 0;
                lightValue2.Text = "0";

                lightBar3.LargeChange = level / divDisp;
                lightBar3.Maximum = level + level / divDisp - 1;
                lightBar3.Value = 0;
                lightValue3.Text = "0";

                lightBar4.LargeChange = level / divDisp;
                lightBar4.Maximum = level + level / divDisp - 1;
                lightBar4.Value = 0;
                lightValue4.Text = "0";

                lightBar5.LargeChange = level / divDisp;
                lightBar5.Maximum = level + level / divDisp - 1;
                lightBar5.Value = 0;
                lightValue5.Text = "0";

                lightBar6.LargeChange = level / divDisp;
                lightBar6.Maximum = level + level / divDisp - 1;
                lightBar6.Value = 0;
                lightValue6.Text = "0";
            }
        }

        /// <summary>
        /// Channels 0 to 5 map to the six sliders, and any other value is ignored. Naming a channel
        /// also enables its slider, which is the only place in this code that enables one.
        /// </summary>
        public void SetLightName(int ch, string name)
        {
            switch (ch)
            {
                case 0:
                    lightName1.Text = name;
                    lightBar1.Enabled = true;
                    break;
                case 1:
                    lightName2.Text = name;
                    lightBar2.Enabled = true;
                    break;
                case 2:
                    lightName3.Text = name;
                    lightBar3.Enabled = true;
                    break;
                case 3:
                    lightName4.Text = name;
                    lightBar4.Enabled = true;
                    break;
                case 4:
                    lightName5.Text = name;
                    lightBar5.Enabled = true;
                    break;
                case 5:
                    lightName6.Text = name;
                    lightBar6.Enabled = true;
                    break;
            }
        }

        public void SetLightValue(int ch, int val)
        {
            // Only lightBar1.Maximum is checked, which is enough because LightMaxValue gives all
            // six bars the same Maximum. A value above it returns without touching any slider or
            // label.
            if (lightBar1.Maximum < val) { return; }

            switch (ch)
            {
                case 0:
                    lightValue1.Text = val.ToString();
                    lightBar1.Value = val;
                    break;
                case 1:
                    lightValue2.Text = val.ToString();
                    lightBar2.Value = val;
                    break;
                case 2:
                    lightValue3.Text = val.ToString();
                    lightBar3.Value = val;
                    break;
                case 3:
                    lightValue4.Text = val.ToString();
                    lightBar4.Value = val;
                    break;
                case 4:
                    lightValue5.Text = val.ToString();
                    lightBar5.Value = val;
                    break;
                case 5:
                    lightValue6.Text = val.ToString();
                    lightBar6.Value = val;
                    break;
            }
        }

        /// <summary>
        /// Reads the slider position directly. A channel outside 0 to 5 returns 0.
        /// </summary>
        public int GetLightValue(int ch)
        {
            int val = 0;

            switch (ch)
            {
                case 0:
                    val = lightBar1.Value;
                    break;
                case 1:
                    val = lightBar2.Value;
                    break;
                case 2:
                    val = lightBar3.Value;
                    break;
                case 3:
                    val = lightBar4.Value;
                    break;
                case 4:
                    val = lightBar5.Value;
                    break;
                case 5:
                    val = lightBar6.Value;
                    break;
            }

            return val;
        }

        /// <summary>
        /// Write-only. It changes only the power button's color and text, blue "ON" or transparent
        /// "OFF".
        /// </summary>
        public bool LightSwitch
        {
            set
            {
                if (value)
                {
                    lightPowerSw.BackColor = System.Drawing.Color.Blue;
                    lightPowerSw.Text = "ON";
                }
                else
                {
                    lightPowerSw.BackColor = System.Drawing.Color.Transparent;
                    lightPowerSw.Text = "OFF";
                }
            }
        }

        /// <summary>
        /// Write-only. It changes only the position button's color and text, blue "DOWN" or
        /// transparent "UP".
        /// </summary>
        public bool LightDown
        {
            set
            {
                if (value)
                {
                    lightPosSw.BackColor = System.Drawing.Color.Blue;
                    lightPosSw.Text = "DOWN";
                }
                else
                {
                    lightPosSw.BackColor = System.Drawing.Color.Transparent;
                    lightPosSw.Text = "UP";
                }
            }
        }

        /// <summary>
        /// The four ChN properties report the checked state of the matching camera selector and are
        /// read-only.
        /// </summary>
        public bool Ch1Selected
        {
            get
            {
                return camSelectCh1.Checked;
            }
        }

        public bool Ch2Selected
        {
            get
            {
                return camSelectCh2.Checked;
            }
        }

        public bool Ch3Selected
        {
            get
            {
                return camSelectCh3.Checked;
            }
        }

        public bool Ch4Selected
        {
            get
            {
                return camSelectCh4.Checked;
            }
        }

        /// <summary>
        /// Turns the camera panel and both align panels on or off together.
        /// </summary>
        public void EnableSetting(bool sw)
        {
            camSettingPanel.Enabled = sw;
            alignSettingPanel1.Enabled = sw;
            alignSettingPanel2.Enabled = sw;
        }

        /// <summary>
        /// Refreshes the editor from stored parameters in the order camera, common, then align.
        /// </summary>
        public void UpdateParams()
        {
            copyCamParamsToDisplay();
            copyCommonParamsToDisplay();
            copyAlignParamsToDisplay();
        }

        /// <summary>
        /// Runs one search of the listed mark numbers on every effective channel, fills markResults
        /// and the displays, and then shows the trained grain limits. StartMeasuringMarks calls it
        /// once before it starts the timer.
        /// </summary>
        public void MeasureMarks(List<int> mkno)
        {
            if (measure == null)
            {
                throw new Exception("Measure Tool is null");
            }

            // Rebuilds the edited mark from the editor inputs first, so the search uses unsaved
            // edits.
            updateMarkModel();

            List<int> ch = new List<int>();
            for (int i = 0; i < channelCount; i++)
            {
                if (effectiveChannels[i])
                {
                    ch.Add(i);
                }
            }

            // mkno holds indices into marks. Empty slots are skipped, and an index past the end of
            // marks throws.
            List<MarkShape> running = new List<MarkShape>();
            for (int i = 0; i < mkno.Count; i++)
            {
                int no = mkno[i];
                if (marks[no] != null)
                {
                    running.Add(marks[no]);
                }
            }

            // With no marks to run, nothing is captured, and the displays, markResults and
            // grain-limit controls stay as they were.
            if (running.Count == 0)
            {
                return;
            }

            measure.CaptureImages(ch);

            // Kept only if no channel is effective. Otherwise each searched channel overwrites it,
            // so the last effective channel's limits reach the controls.
            double[] limit = new double[] { 10.0, 1.0 };

            for (int i = 0; i < channelCount; i++)
            {
                if (!effectiveChannels[i])
                {
                    // Ineffective channels get a null result, so GetResult returns null for them
                    // after this run.
                    markResults[i] = null;
                    continue;
                }

                display[i].ClearResults();

                List<OblelorPointD> searchRange = new List<OblelorPointD>();
                for (int j = 0; j < running.Count; j++)
                {
                    // The search offset for each mark is the negated centre of its outside region.
                    // Min (-2, -1) and Max (4, 3) give a centre of (1, 1) and an offset of (-1,
                    // -1).
                    double ox = -(running[j].OutsideRegion.Max.X + running[j].OutsideRegion.Min.X) / 2.0;
                    double oy = -(running[j].OutsideRegion.Max.Y + running[j].OutsideRegion.Min.Y) / 2.0;
                    searchRange.Add(new OblelorPointD(ox, oy));
                }

                markResults[i] = measure.SearchMarkPositions(i, running, searchRange);
                limit = measure.GetLastTrainedGrainLimit(i);

                display[i].Image = measure.OutputImages[i];
                display[i].ScaleLimit = measure.Measure[i].ScaleLimit;
                display[i].ScoreLimit = measure.Measure[i].ScoreLimit;
                display[i].CaptureTime = measure.Capture[i].RunTime;
                display[i].SearchTime = measure.Measure[i].RunTime;
                display[i].Shapes = measure.Measure[i].DispShapes;
                display[i].AddResult(measure.Measure[i].Results, measure.Measure[i].Records);
                display[i].DisplayResults(3);
            }

            // Change events are switched off while the grain limits are written back, so the write
            // is not taken as a user edit, and then switched on again.
            enableCommonParamsChangeEvent(false);
            trainGrainLimitCoarse.Value = (decimal)limit[0];
            trainGrainLimitFine.Value = (decimal)limit[1];
            enableCommonParamsChangeEvent(true);

            // Forces a collection after the image-heavy run.
            GC.Collect();
        }

        /// <summary>
        /// Same flow as MeasureMarks, but it calls SearchOverlappingMarkPositions and passes
        /// weighting and limit through unchanged. The grain limits shown afterwards are held in a
        /// separate local, because the name limit belongs to the parameter here.
        /// </summary>
        public void MeasureOverlappingMarks(List<int> mkno, double weighting, double limit)
        {
            if (measure == null)
            {
                throw new Exception("Measure Tool is null");
            }
            updateMarkModel();

            List<int> ch = new List<int>();
            for (int i = 0; i < channelCount; i++)
            {
                if (effectiveChannels[i])
                {
                    ch.Add(i);
                }
            }

            List<MarkShape> running = new List<MarkShape>();
            for (int i = 0; i < mkno.Count; i++)
            {
                int no = mkno[i];
                if (marks[no] != null)
                {
                    running.Add(marks[no]);
                }
            }

            if (running.Count == 0)
            {
                return;
            }

            measure.CaptureImages(ch);

            // These defaults are overwritten by the last effective channel's trained grain limits,
            // as in MeasureMarks.
            double[] grainLimit = new double[] { 10.0, 1.0 };

            for (int i = 0; i < channelCount; i++)
            {
                if (!effectiveChannels[i])
                {
                    markResults[i] = null;
                    continue;
                }

                display[i].ClearResults();

                List<OblelorPointD> searchRange = new List<OblelorPointD>();
                for (int j = 0; j < running.Count; j++)
                {
                    double ox = -(running[j].OutsideRegion.Max.X + running[j].OutsideRegion.Min.X) / 2.0;
                    double oy = -(running[j].OutsideRegion.Max.Y + running[j].OutsideRegion.Min.Y) / 2.0;
                    searchRange.Add(new OblelorPointD(ox, oy));
                }

                markResults[i] = measure.SearchOverlappingMarkPositions(i, running, searchRange, weighting, limit);
                grainLimit = measure.GetLastTrainedGrainLimit(i);

                display[i].Image = measure.OutputImages[i];
                display[i].ScaleLimit = measure.Measure[i].ScaleLimit;
                display[i].ScoreLimit = measure.Measure[i].ScoreLimit;
                display[i].CaptureTime = measure.Capture[i].RunTime;
                display[i].SearchTime = measure.Measure[i].RunTime;
                display[i].Shapes = measure.Measure[i].DispShapes;
                display[i].AddResult(measure.Measure[i].Results, measure.Measure[i].Records);
                display[i].DisplayResults(3);
            }

            enableCommonParamsChangeEvent(false);
            trainGrainLimitCoarse.Value = (decimal)grainLimit[0];
            trainGrainLimitFine.Value = (decimal)grainLimit[1];
            enableCommonParamsChangeEvent(true);

            GC.Collect();
        }

        /// <summary>
        /// Arms triggered measuring: it copies the mark numbers, subscribes the capture handler,
        /// and starts capture on each effective channel. Searching then happens in
        /// measure_ImageCaptured, once for each image captured.
        /// </summary>
        public void StartMeasureMarksWithTrigger(List<int> mkno)
        {
            if (measure == null)
            {
                throw new Exception("Measure Tool is null");
            }

            // Copies rather than keeps mkno, so changes to the caller's list after this call do
            // not affect the handler.
            runningMarkNo.Clear();
            for (int i = 0; i < mkno.Count; i++)
            {
                runningMarkNo.Add(mkno[i]);
            }

            updateMarkModel();

            // Each call adds one more subscription. A second start without a stop would run the
            // handler twice for each image.
            measure.ImageCaptured += new ImageCapturedHandler(measure_ImageCaptured);

            // One-element delay and rate lists are passed with the same settings to every
            // effective channel.
            List<int> delay = new List<int>();
            List<double> rate = new List<double>();
            delay.Add(100000);
            rate.Add(0.0);

            for (int i = 0; i < channelCount; i++)
            {
                if (effectiveChannels[i])
                {
                    measure.StartCapture(i, delay, rate, 100.0);
                }
            }
        }

        /// <summary>
        /// Stops capture and unsubscribes the handler. Any failure, including a null measure, is
        /// shown in a message box instead of being thrown.
        /// </summary>
        public void StopMeasureMarksWithTrigger()
        {
            try
            {
                measure.StopCapture();
                // A new delegate removes the earlier subscription because delegates compare equal
                // by target and method.
                measure.ImageCaptured -= new ImageCapturedHandler(measure_ImageCaptured);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }

            GC.Collect();
        }

        /// <summary>
        /// Handles one captured image for the channel the event names, using the marks listed in
        /// runningMarkNo.
        /// </summary>
        private void measure_ImageCaptured(object sender, ImageCapturedEvent e)
        {
            int ch = e.CameraNo;

            // The display is cleared even when no marks turn out to be runnable, and the early
            // return below then leaves it empty.
            display[ch].ClearResults();

            List<MarkShape> running = new List<MarkShape>();
            for (int i = 0; i < runningMarkNo.Count; i++)
            {

                int no = runningMarkNo[i];
                if (marks[no] != null)
                {
                    running.Add(marks[no]);
                }
            }

            if (running.Count == 0)
            {
                return;
            }

            // Unlike MeasureMarks, one zero offset is passed, whatever the number of marks. This
            // path does not update the grain-limit controls.
            List<OblelorPointD> searchRange = new List<OblelorPointD>();
            searchRange.Add(new OblelorPointD(0, 0));

            markResults[ch] = measure.SearchMarkPositions(ch, running, searchRange);

            display[ch].Image = measure.OutputImages[ch];
            display[ch].ScaleLimit = measure.Measure[ch].ScaleLimit;
            display[ch].ScoreLimit = measure.Measure[ch].ScoreLimit;
            display[ch].CaptureTime = measure.Capture[ch].RunTime;
            display[ch].SearchTime = measure.Measure[ch].RunTime;
            display[ch].Shapes = measure.Measure[ch].DispShapes;
            display[ch].AddResult(measure.Measure[ch].Results, measure.Measure[ch].Records);
            display[ch].DisplayResults(3);
        }

        /// <summary>
        /// Ignored while the shared timer runs in any mode. Otherwise it copies the mark numbers
        /// for reuse and measures once immediately, so an exception from MeasureMarks stops the
        /// timer from starting. It then starts the timer in mode 0 at 500 ms.
        /// </summary>
        public void StartMeasuringMarks(List<int> mkno)
        {
            if (timer.Enabled)
            {
                return;
            }

            runningMarkNo.Clear();
            for (int i = 0; i < mkno.Count; i++)
            {
                runningMarkNo.Add(mkno[i]);
            }

            MeasureMarks(runningMarkNo);

            timer.Interval = 500;
            timerMode = 0;
            timer.Start();
        }

        /// <summary>
        /// Ignored while the timer runs. Otherwise it zeroes every per-channel best score, checks
        /// focus once at once, and starts the timer in mode 1.
        /// </summary>
        public void StartCheckingFocus()
        {
            if (timer.Enabled)
            {
                return;
            }

            for (int i = 0; i < maxSharpnessScore.Length; i++)
            {
                maxSharpnessScore[i] = 0.0;
            }

            //結果を初期化しておく。

            CheckFocus();

            timer.Interval = 500;
            timerMode = 1;
            timer.Start();
        }

        /// <summary>
        /// Stops the timer whatever its mode. It does not stop cameras that DisplayLive left
        /// free-running.
        /// </summary>
        public void StopRunning()
        {
            if (timer.Enabled)
            {
                timer.Stop();
            }
            GC.Collect();
        }

        /// <summary>
        /// Returns the last stored result for the channel, which is null for channels that were
        /// ineffective in the last run.
        /// </summary>
        public MarkResults GetResult(int ch) { return markResults[ch]; }

        /// <summary>
        /// Reads the search time kept by the measure object, not the display.
        /// </summary>
        public double GetMeasureTime(int ch)
        {
            return measure.SearchTime[ch];
        }

        /// <summary>
        /// Captures a still image on each effective channel and overlays the outline of whichever
        /// mark type is selected. Unlike the measuring methods, it returns silently when measure is
        /// null.
        /// </summary>
        public void DisplayShapeModels()
        {
            if (measure == null)
            {
                return;
            }

            List<int> ch = new List<int>();
            for (int i = 0; i < channelCount; i++)
            {
                if (effectiveChannels[i])
                {
                    ch.Add(i);
                }
            }

            measure.CaptureImages(ch);

            for (int i = 0; i < channelCount; i++)
            {
                if (measure.OutputImages[i] == null)
                {
                    continue;
                }

                if (effectiveChannels[i])
                {
                    // Free run is stopped before drawing because each draw method returns early on
                    // a free-running channel.
                    measure.Capture[i].StopFreeRun();
                    display[i].Image = measure.OutputImages[i];
                }
            }

            // Every channel is passed to the draw method, and the draw methods themselves skip
            // ineffective or free-running channels. If no mark type is selected, no outline is
            // drawn.
            if (circleMarkSelect.Checked)
            {
                for (int i = 0; i < channelCount; i++)
                {
                    drawCircle(i);
                }
            }
            else if (circularMarkSelect.Checked)
            {
                for (int i = 0; i < channelCount; i++)
                {
                    drawRingCircles(i);
                }
            }
            else if (matrixMarkSelect.Checked)
            {
                for (int i = 0; i < channelCount; i++)
                {
                    drawMatrixCircles(i);
                }
            }
            else if (crossMarkSelect.Checked)
            {
                for (int i = 0; i < channelCount; i++)
                {
                    drawCrossMark(i);
                }
            }
            else if (cornerSelect.Checked)
            {
                for (int i = 0; i < channelCount; i++)
                {
                    drawCorner(i);
                }
            }
            else if (edgeSelect.Checked)
            {
                for (int i = 0; i < channelCount; i++)
                {
                    drawEdge(i);
                }
            }
            else if (multiShapeSelect.Checked)
            {
                for (int i = 0; i < channelCount; i++)
                {
                    drawMultiShapes(i);
                }
            }

        }

        /// <summary>
        /// With sw true it starts free run on each effective channel and starts the timer in mode
        /// 2. With sw false it stops free run and clears the interactive graphics. The timer is
        /// also stopped when sw is true but no channel is effective, because anyRun stays false.
        /// </summary>
        public void DisplayLive(bool sw)
        {
            if (measure == null)
            {
                return;
            }

            bool anyRun = false;

            for (int i = 0; i < channelCount; i++)
            {
                if (!effectiveChannels[i]) { continue; }

                if (sw)
                {
                    anyRun = true;
                    display[i].DisplayLiveStatus();
                    measure.Capture[i].StartFreeRun();
                }
                else
                {
                    measure.Capture[i].StopFreeRun();
                    display[i].InteractiveGraphics.Clear();
                }
            }

            if (anyRun)
            {
                // Starting here replaces any earlier timerMode, so a running measure or focus
                // cycle is taken over by live view.
                timerMode = 2;
                timer.Interval = 500;
                timer.Start();
            }
            else
            {
                timer.Stop();
            }
        }

        /// <summary>
        /// Shows a cycle-captured image on the channel whose capture object raised the event. A
        /// sender matching no channel is ignored.
        /// </summary>
        private void MarkShapeEdit_CycleCaptureCompleted(object sender, ICogImage image)
        {
            for (int i = 0; i < channelCount; i++)
            {
                if (sender.Equals(measure.Capture[i]))
                {
                    display[i].Image = image;
                    return;
                }
            }
        }

        /// <summary>
        /// Calibrates each effective channel and shows its checker result. Only the first
        /// calibration entry's type is checked, and "normal" throws before any channel is touched.
        /// </summary>
        public void Calibrate()
        {
            if (measure == null)
            {
                throw new Exception("Measure Tool is null");
            }

            double tgtResolution = measure.Config.Common.Resolution;

            if (measure.Config.Calibration[0].CalibrationType == "normal")
            {
                throw new Exception("Cannot Calibrate Marks with normal Mode");
            }
            else
            {
                for (int i = 0; i < channelCount; i++)
                {
                    if (!effectiveChannels[i])
                    {
                        continue;
                    }

                    // Free run is stopped before calibrating, so the calibration works on a
                    // freshly taken image rather than a live stream.
                    measure.Capture[i].StopFreeRun();
                    display[i].ClearResults();
                    measure.Calibrate(i);
                    display[i].Image = measure.OutputImages[i];
                    display[i].DisplayCalibrationResult(measure.Capture[i].CalibCheckerTool);
                }
            }
            GC.Collect();
        }

        /// <summary>
        /// Reads barcodes on every effective channel. A failed read is only written to the debug
        /// output, and the finally block still shows the image and the symbol tool's state.
        /// </summary>
        public void SearchBarcodeSymbols()
        {
            if (measure == null)
            {
                throw new Exception("Measure Tool is null");
            }

            List<int> ch = new List<int>();
            for (int i = 0; i < channelCount; i++)
            {
                if (effectiveChannels[i])
                {
                    ch.Add(i);
                }
            }

            measure.CaptureImages(ch);

            for (int i = 0; i < channelCount; i++)
            {
                if (!effectiveChannels[i])
                {
                    markResults[i] = null;
                    continue;
                }

                display[i].ClearResults();

                try
                {
                    measure.SearchBarcode(i);
                }
                catch
                {
                    Debug.WriteLine("Barcode not Found");
                }
                finally
                {
                    display[i].Image = measure.OutputImages[i];
                    display[i].DisplayBarcodeResult(measure.Barcode.SymbolTool);
                }
            }
        }

        /// <summary>
        /// Same as the overload without arguments, but each decoded string is stored at bcdStr[i].
        /// bcdStr needs at least channelCount entries, and every entry, ineffective channels
        /// included, is first reset to empty, so a failed read leaves it empty.
        /// </summary>
        public void SearchBarcodeSymbols(ref string[] bcdStr)
        {
            if (measure == null)
            {
                throw new Exception("Measure Tool is null");
            }

            List<int> ch = new List<int>();
            for (int i = 0; i < channelCount; i++)
            {
                if (effectiveChannels[i])
                {
                    ch.Add(i);
                }
                bcdStr[i] = String.Empty;
            }

            measure.CaptureImages(ch);

            for (int i = 0; i < channelCount; i++)
            {
                if (!effectiveChannels[i])
                {
                    markResults[i] = null;
                    continue;
                }

                display[i].ClearResults();

                try
                {
                    bcdStr[i] = measure.SearchBarcode(i);
                }
                catch
                {
                    Debug.WriteLine("Barcode not Found");
                }
                finally
                {
                    display[i].Image = measure.OutputImages[i];
                    display[i].DisplayBarcodeResult(measure.Barcode.SymbolTool);
                }
            }
        }

        /// <summary>
        /// Captures an image on each effective channel and shows its sharpness next to the best
        /// score seen so far.
        /// </summary>
        public void CheckFocus()
        {
            if (measure == null)
            {
                throw new Exception("Measure Tool is null");
            }

            List<int> ch = new List<int>();
            for (int i = 0; i < channelCount; i++)
            {
                if (effectiveChannels[i])
                {
                    ch.Add(i);
                }
            }

            measure.CaptureImages(ch);

            for (int i = 0; i < channelCount; i++)
            {
                if (!effectiveChannels[i])
                {
                    markResults[i] = null;
                    continue;
                }

                display[i].ClearResults();
                // Keeps the running best since StartCheckingFocus last zeroed it. Scores of 0.4,
                // 0.7 and then 0.5 show a best of 0.7 after the third check.
                maxSharpnessScore[i] = Math.Max(maxSharpnessScore[i], measure.CheckSharpness(i));
                display[i].Image = measure.OutputImages[i];
                display[i].DisplaySharpnessResult(measure.Sharpness.SharpnessTool, maxSharpnessScore[i]);
            }
        }

        /// <summary>
        /// Replaces the mark in slot markNo with a new object built from the current inputs. An
        /// empty slot is left empty, so this can only update a mark that already exists. If no mark
        /// type is selected, the slot keeps its old object.
        /// </summary>
        private void updateMarkModel()
        {
            if (marks[markNo] == null)
            {
                return;
            }

            // Polarity is -1 for light polarity, 0 for edge polarity, and 1 otherwise.
            int mkpolarity;
            if (lightPolaritySelect.Checked)
                mkpolarity = -1;
            else if (edgePolaritySelect.Checked)
                mkpolarity = 0;
            else
                mkpolarity = 1;

            if (circleMarkSelect.Checked)
            {
                marks[markNo] = new CircleMarkShape((double)circleRadius.Value, 0, 0, mkpolarity);
            }
            else if (circularMarkSelect.Checked)
            {
                marks[markNo] = new RingMarkShape(
                    (double)circularMarkRadius.Value,
                    (double)circularMarkCollectionsRadius.Value,
                    (double)circularMarkStartDegree.Value,
                    (int)circularMarkNum.Value,
                    mkpolarity);
            }
            else if (matrixMarkSelect.Checked)
            {
                marks[markNo] = new BoxMarkShape(
                    (double)matrixMarkRadius.Value,
                    (double)matrixMarkPitchX.Value,
                    (double)matrixMarkPitchY.Value,
                    (int)matrixMarkPitchNumX.Value,
                    (int)matrixMarkPitchNumY.Value,
                    mkpolarity);
            }
            else if (crossMarkSelect.Checked)
            {
                // The cross is centred on the origin, so a size X of 10 gives X bounds of -5 and
                // 5.
                marks[markNo] = new CrossMarkShape(
                    -(double)crossMarkSizeX.Value / 2.0,
                    -(double)crossMarkSizeY.Value / 2.0,
                    (double)crossMarkSizeX.Value / 2.0,
                    (double)crossMarkSizeY.Value / 2.0,
                    (double)crossMarkWidth.Value,
                    (double)crossMarkHeight.Value,
                    mkpolarity);
            }
            else if (cornerSelect.Checked)
            {
                marks[markNo] = new CornerShape(
                    (double)cornerStartX.Value,
                    (double)cornerStartY.Value,
                    (double)cornerEndX.Value,
                    (double)cornerEndY.Value,
                    mkpolarity);
            }
            else if (edgeSelect.Checked)
            {
                marks[markNo] = new EdgeShape(
                    (double)edgeStartX.Value,
                    (double)edgeStartY.Value,
                    (double)edgeEndX.Value,
                    (double)edgeEndY.Value,
                    mkpolarity);
            }
            else if (multiShapeSelect.Checked)
            {
                // Built from multiShapes, and then every circle and polygon takes the selected
                // polarity. It throws if no model is selected, because SelectedItem is then null.
                MultiShapes ms = new MultiShapes(multiShapes);

                for (int i = 0; i < ms.Circles.Count; i++)
                {
                    ms.Circles[i].Polarity = mkpolarity;
                }

                for (int i = 0; i < ms.Polygons.Count; i++)
                {
                    ms.Polygons[i].Polarity = mkpolarity;
                }

                ms.InsideRegion.Min.SetXY((double)multiShapeInsideMinX.Value, (double)multiShapeInsideMinY.Value);
                ms.InsideRegion.Max.SetXY((double)multiShapeInsideMaxX.Value, (double)multiShapeInsideMaxY.Value);
                ms.OutsideRegion.Min.SetXY((double)multiShapeOutsideMinX.Value, (double)multiShapeOutsideMinY.Value);
                ms.OutsideRegion.Max.SetXY((double)multiShapeOutsideMaxX.Value, (double)multiShapeOutsideMaxY.Value);
                ms.CircleShapeEnable = multiCircleEnable.Checked;
                ms.CircleRadiusOffset = (double)multiCircleRadiusOffset.Value;
                ms.PolygonShapeEnable = multiPolygonEnable.Checked;
                ms.ModelName = multiShapeModelSelect.SelectedItem.ToString();

                marks[markNo] = ms;
            }
        }

        /// <summary>
        /// Overlays the reference line, the circle mark and, if an align margin is set, the align
        /// box on one channel's display. It draws nothing when measure is missing, the channel is
        /// ineffective, or it is free-running.
        /// </summary>
        private void drawCircle(int ch)
        {
            if (measure == null)
            {
                return;
            }

            if (!effectiveChannels[ch])
            {
                return;
            }

            if (measure.Capture[ch].FreeRunning)
            {
                return;
            }

            Cognex.VisionPro.CogGraphicInteractiveCollection graphics = new Cognex.VisionPro.CogGraphicInteractiveCollection();

            // Every length and position is divided by the common resolution to turn editor units
            // into display coordinates. A radius of 0.5 with a resolution of 0.01 is drawn as 50.
            double scale = measure.Config.Common.Resolution;

            makeReferenceLine(ch, graphics, new OblelorPointD(0, 0));

            Cognex.VisionPro.CogCircle circle = new Cognex.VisionPro.CogCircle();
            circle.Color = Cognex.VisionPro.CogColorConstants.Magenta;
            circle.LineStyle = Cognex.VisionPro.CogGraphicLineStyleConstants.Solid;
            circle.GraphicDOFEnable = Cognex.VisionPro.CogCircleDOFConstants.None;
            circle.Interactive = true;
            circle.SelectedSpaceName = ".";
            circle.CenterX = dispMarkCenter[ch].X / scale;
            circle.CenterY = dispMarkCenter[ch].Y / scale;
            circle.Radius = (double)circleRadius.Value / scale;
            graphics.Add(circle);

            // The box is centred on the align centre, not the mark centre, and is twice the radius
            // plus margin wide on each axis. A radius of 1 and a margin X of 0.5 give a width of 3
            // before scaling.
            if (alignMarginX.Value != 0 || alignMarginY.Value != 0)
            {
                Cognex.VisionPro.CogRectangle rect = new Cognex.VisionPro.CogRectangle();
                double centerX = (double)alignCenterX.Value;
                double centerY = (double)alignCenterY.Value;
                double widthX = (double)(circleRadius.Value + alignMarginX.Value) * 2;
                double widthY = (double)(circleRadius.Value + alignMarginY.Value) * 2;
                rect.SetCenterWidthHeight(centerX / scale, centerY / scale, widthX / scale, widthY / scale);
                rect.Color = Cognex.VisionPro.CogColorConstants.Cyan;
                rect.LineStyle = Cognex.VisionPro.CogGraphicLineStyleConstants.Solid;
                rect.SelectedSpaceName = ".";
                graphics.Add(rect);
            }

            display[ch].InteractiveGraphics.AddList(graphics, null, false);
        }

        /// <summary>
        /// Draws markNum circles evenly spaced on a collection circle, with a dotted line to the first
        /// circle to show the start angle.
        /// </summary>
        private void drawRingCircles(int ch)
        {
            if (measure == null)
            {
                return;
            }

            if (!effectiveChannels[ch])
            {
                return;
            }

            if (measure.Capture[ch].FreeRunning)
            {
                return;
            }

            Cognex.VisionPro.CogGraphicInteractiveCollection graphics = new Cognex.VisionPro.CogGraphicInteractiveCollection();

            double scale = measure.Config.Common.Resolution;

            makeReferenceLine(ch, graphics, new OblelorPointD(0, 0));


            int markNum = (int)circularMarkNum.Value;
            double radius = (double)circularMarkRadius.Value / scale;
            double dist = (double)circularMarkCollectionsRadius.Value / scale;
            double startAngle = (double)circularMarkStartDegree.Value * Math.PI / 180.0;

            // A single mark is placed at the centre, so the collection radius is ignored.
            if (markNum == 1)
            {
                dist = 0.0;
            }

            for (int j = 0; j < markNum; j++)
            {
                // With markNum = 4 and a start of 45°, the circles sit at 45°, 135°, 225° and 315°.
                double angle = 2.0 * Math.PI * j / markNum + startAngle;

                Cognex.VisionPro.CogCircle circle = new Cognex.VisionPro.CogCircle();
                circle.Color = Cognex.VisionPro.CogColorConstants.Magenta;
                circle.LineStyle = Cognex.VisionPro.CogGraphicLineStyleConstants.Solid;
                circle.SelectedSpaceName = ".";
                circle.CenterX = dist * Math.Cos(angle) + dispMarkCenter[ch].X / scale;
                circle.CenterY = dist * Math.Sin(angle) + dispMarkCenter[ch].Y / scale;
                circle.Radius = radius;
                graphics.Add(circle);

                // Only the first circle gets the dotted line from the centre, and no line is drawn
                // when markNum is 0.
                if (j == 0)
                {
                    Cognex.VisionPro.CogLineSegment line = new Cognex.VisionPro.CogLineSegment();
                    line.Color = Cognex.VisionPro.CogColorConstants.Magenta;
                    line.LineStyle = Cognex.VisionPro.CogGraphicLineStyleConstants.Dot;
                    line.SelectedSpaceName = ".";
                    line.SetStartEnd(dispMarkCenter[ch].X / scale, dispMarkCenter[ch].Y / scale, circle.CenterX, circle.CenterY);
                    graphics.Add(line);
                }
            }

            if (alignMarginX.Value != 0 || alignMarginY.Value != 0)
            {
                Cognex.VisionPro.CogRectangle rect = new Cognex.VisionPro.CogRectangle();
                double centerX = (double)alignCenterX.Value;
                double centerY = (double)alignCenterY.Value;
                // The box must enclose the whole ring, so its half-width adds the collection
                // radius, the circle radius and the margin. Values of 3, 0.5 and 0.5 give a width
                // of 8 before scaling.
                double widthX = (double)(circularMarkCollectionsRadius.Value + circularMarkRadius.Value + alignMarginX.Value) * 2;
                double widthY = (double)(circularMarkCollectionsRadius.Value + circularMarkRadius.Value + alignMarginY.Value) * 2;
                rect.SetCenterWidthHeight(centerX / scale, centerY / scale, widthX / scale, widthY / scale);
                rect.Color = Cognex.VisionPro.CogColorConstants.Cyan;
                rect.LineStyle = Cognex.VisionPro.CogGraphicLineStyleConstants.Solid;
                rect.SelectedSpaceName = ".";
                graphics.Add(rect);
            }

            display[ch].InteractiveGraphics.AddList(graphics, null, false);
        }
    }
}
