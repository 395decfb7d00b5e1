/*
 * Connects a line-scan measuring tool to a row of Cognex displays, one per camera channel, and
 * drives mark searches, calibration, barcode reading and focus checks from the panel's controls.
 * The Tools setter is the entry point. It subscribes to the tool's capture events, builds the
 * channel columns once, loads parameters into the panels and installs a default mark table. The
 * mark table has 200 slots: alignment marks sit in slots 0–7 and measurement marks in slots
 * 100–107. Most later calls run per channel and skip channels cleared in effectiveChannels. One
 * shared timer serves repeated measuring, focus checking and live view; timerMode records which of
 * them started it (0, 1 or 2).
 */
using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Forms;
using Oblelor.McLibs;
using Cognex.VisionPro;
using Cognex.VisionPro.ImageFile;
using Oblelor.CommonControls;

namespace Oblelor.VisionControls
{
    public partial class MarkShapeEditLS : UserControl
    {
        //
        // General
        public MeasureToolLS Tools { set 
            {
                // A null value detaches the control from its current tool. The handlers are
                // unhooked while measure still refers to the old tool, then the reference is
                // dropped and the parameter panels stop raising change events.
                if (value == null)  // Release User Measurement Tool
                {
                    if (measure != null)
                    {
                        // Removing through a freshly created delegate works because delegates
                        // compare equal when their target and method match.
                        measure.ImageCapturedShotMode -= new LineScanImageCapturedHandler(measure_ImageCaptured);
                        for (int i = 0; i < channelCount; i++)
                        {
                            if (measure.Capture[i] != null)
                            {
                                measure.Capture[i].CycleCaptureCompleted -= Capture_CycleCaptureCompleted;
                            }
                        }
                    }
                    measure = null;
                    enableCommonParamsChangeEvent(false);
                    enableCamParamChangeEvent(false);
                    enableAlignParamChangeEvent(false);
                    // Circle becomes the selected mark type once no tool is attached.
                    circleMarkSelect.Checked = true;
                }
                else
                {
                    measure = value;

                    // copy to local variables
                    channelCount = measure.Config.Common.ChannelCount;
                    // display and effectiveChannels are indexed by channel, so the count must lie
                    // between 1 and DISPLAY_NUM. A count of 0, or one above DISPLAY_NUM, throws
                    // before any layout is touched.
                    if (channelCount <= 0 || DISPLAY_NUM < channelCount)
                    {
                        throw new Exception("Bad Number of Camera Channel(" + channelCount + ")");
                    }
                    // Every channel starts as effective. SetEffectiveChannels can narrow the set
                    // later.
                    for (int i = 0; i < channelCount; i++)
                    {
                        effectiveChannels[i] = true;
                    }
                    for (int i = 0; i < channelCount; i++)
                    {
                        if (measure.Capture[i] != null)
                        {
                            // Removing before adding leaves exactly one subscription per capture,
                            // even when the same tool is assigned twice.
                            measure.Capture[i].CycleCaptureCompleted -= Capture_CycleCaptureCompleted;
                            measure.Capture[i].CycleCaptureCompleted += Capture_CycleCaptureCompleted;
                        }
                    }

                    // Set Param Display
                    if (display[0] == null)
                    {
                        // The columns are built only while display[0] is still empty. Later
                        // assignments keep the existing displays and the existing column count.
                        layoutPanel.Controls.Clear();
                        layoutPanel.ColumnStyles.Clear();

                        layoutPanel.ColumnCount = channelCount;
                        for (int i = 0; i < channelCount; i++)
                        {
                            // Each column gets an equal share of the width; with 3 channels that
                            // is about 33.3 percent each.
                            layoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f/channelCount));
                        }
                        for (int i = 0; i < channelCount; i++)
                        {
                            CogDisplayToolbarV2 tb = new CogDisplayToolbarV2();
                            tb.Dock = DockStyle.Top;
                            tb.Dock = DockStyle.Top;
                            CogDisplayStatusBarV2 sb = new CogDisplayStatusBarV2();
                            sb.Dock = DockStyle.Bottom;
                            sb.CoordinateSpaceName = @"*\#";
                            sb.Dock = DockStyle.Bottom;
                            sb.RightToLeft = RightToLeft.No;

                            // An existing display is reused in place. A new display starts on the
                            // tool's output image, fits it to the view and gets the mouse and
                            // resize handlers.
                            if (display[i] == null)
                            {
                                display[i] = new MarkDisplay();
                                display[i].Dock = DockStyle.Fill;
                                display[i].Image = measure.OutputImages[i];
                                display[i].AutoFit = true;
                                display[i].MouseMode = Cognex.VisionPro.Display.CogDisplayMouseModeConstants.Pointer;
                                display[i].ScrollBarEnable = true;
                                display[i].MouseUp += new MouseEventHandler(display_MouseUp);
                                display[i].MouseDown += new MouseEventHandler(display_MouseDown);
                                display[i].MouseMove += new MouseEventHandler(display_MouseDown);
                                display[i].Resize += new EventHandler(Display_Resize);
                                display[i].AddToolBar(tb);
                                display[i].AddStatusBar(sb);
                            }
                            // WinForms docks controls in reverse order of addition. The toolbar
                            // and status bar, added after the display, therefore claim the top and
                            // bottom edges before the display fills the space left over.
                            Panel p = new Panel();
                            p.Dock = DockStyle.Fill;
                            p.Controls.Add(display[i]);
                            p.Controls.Add(sb);
                            p.Controls.Add(tb);

                            // Channels are placed right to left, so channel 0 lands in the last
                            // column. With 4 channels, channel 0 goes to column 3 and channel 3 to
                            // column 0. SetEffectiveChannels uses the same mirrored index.
                            layoutPanel.Controls.Add(p, channelCount - i - 1, 0);
                        }

                        // set cam selection from channelCount
                        if (channelCount == 1)
                        {
                            // Only as many camera selectors are enabled as there are channels. The
                            // final else branch enables all six for any count above 5.
                            camSelectCh1.Enabled = true;
                            camSelectCh2.Enabled = false;
                            camSelectCh3.Enabled = false;
                            camSelectCh4.Enabled = false;
                            camSelectCh5.Enabled = false;
                            camSelectCh6.Enabled = false;
                        }
                        else if (channelCount == 2)
                        {
                            camSelectCh1.Enabled = true;
                            camSelectCh2.Enabled = true;
                            camSelectCh3.Enabled = false;
                            camSelectCh4.Enabled = false;
                            camSelectCh5.Enabled = false;
                            camSelectCh6.Enabled = false;
                        }
                        else if (channelCount == 3)
                        {
                            camSelectCh1.Enabled = true;
                            camSelectCh2.Enabled = true;
                            camSelectCh3.Enabled = true;
                            camSelectCh4.Enabled = false;
                            camSelectCh5.Enabled = false;
                            camSelectCh6.Enabled = false;
                        }
                        else if (channelCount == 4)
                        {
                            camSelectCh1.Enabled = true;
                            camSelectCh2.Enabled = true;
                            camSelectCh3.Enabled = true;
                            camSelectCh4.Enabled = true;
                            camSelectCh5.Enabled = false;
                            camSelectCh6.Enabled = false;
                        }
                        else if (channelCount == 5)
                        {
                            camSelectCh1.Enabled = true;
                            camSelectCh2.Enabled = true;
                            camSelectCh3.Enabled = true;
                            camSelectCh4.Enabled = true;
                            camSelectCh5.Enabled = true;
                            camSelectCh6.Enabled = false;
                        }
                        else
                        {
                            camSelectCh1.Enabled = true;
                            camSelectCh2.Enabled = true;
                            camSelectCh3.Enabled = true;
                            camSelectCh4.Enabled = true;
                            camSelectCh5.Enabled = true;
                            camSelectCh6.Enabled = true;
                        }
                    }
                    // set defaul to cam1
                    camSelectCh1.Checked = true;
                    // Camera 1 is checked and highlighted in blue, and the other five selectors go
                    // back to black on transparent.
                    camSelectCh1.ForeColor = Color.White;
                    camSelectCh1.BackColor = Color.Blue;
                    camSelectCh2.ForeColor = Color.Black;
                    camSelectCh2.BackColor = Color.Transparent;
                    camSelectCh3.ForeColor = Color.Black;
                    camSelectCh3.BackColor = Color.Transparent;
                    camSelectCh4.ForeColor = Color.Black;
                    camSelectCh4.BackColor = Color.Transparent;
                    camSelectCh5.ForeColor = Color.Black;
                    camSelectCh5.BackColor = Color.Transparent;
                    camSelectCh6.ForeColor = Color.Black;
                    camSelectCh6.BackColor = Color.Transparent;
                    // Fills the common, camera and alignment panels from the tool's configuration.
                    copyCommonParamsToDisplay();
                    copyCamParamsToDisplay();
                    copyAlignParamsToDisplay();

                    // set default marks
                    MarkShape[] sh = new MarkShape[200];
                    // Slots 0–7 and 100–107 each get a circle with radius 0.5 + 0.1·i and polarity
                    // 0, so i = 7 gives 1.2. Every other slot stays null, and SetMarks disables
                    // its selector.
                    for (int i = 0; i < 8; i++)
                    {
                        sh[i]   = new CircleMarkShape(0.5 + 0.1 * i, 0.0, 0.0, 0);
                        sh[100 + i] = new CircleMarkShape(0.5 + 0.1 * i, 0.0, 0.0, 0);
                    }
                    SetMarks(sh);
                    // Unchecking and then checking makes the CheckedChanged event fire even when
                    // the box was already checked, so mark 1 is shown again.
                    alignMark1Select.Checked = false;
                    alignMark1Select.Checked = true;
                }
            }
        }

        /// <summary>
        /// Holds the value read from the last tool assigned; it is left as it was when the tool is
        /// released.
        /// </summary>
        public int ChannelCount 
        { 
            get { return channelCount; } 
        }
        /// <summary>
        /// Resizes the columns to favour the selected channels and stores the selection in
        /// effectiveChannels. sels must have at least channelCount entries. Nothing happens until
        /// the columns exist.
        /// </summary>
        public void SetEffectiveChannels(bool[] sels)
        {
            if (layoutPanel.ColumnStyles.Count < channelCount)
            {
                return;
            }
            int effCnt = 0;
            for (int i = 0; i < channelCount; i++)
            {
                if (sels[i]) effCnt++;
                effectiveChannels[i] = sels[i];
            }
            // The panel is hidden while the column widths change and shown again afterwards.
            layoutPanel.Visible = false;
            for (int i = 0; i < channelCount; i++)
            {
                if (effCnt == 0 || effCnt == channelCount)
                {
                    // When none or all channels are selected, the widths are equal and use integer
                    // division; 3 channels give 33 each.
                    layoutPanel.ColumnStyles[channelCount-1 - i].Width = 100/channelCount;
                }
                else
                {
                    if (sels[i])
                    {
                        // Each unselected column keeps 10 and the selected columns share the rest.
                        // With 4 channels and 1 selected, the selected column gets (100−30)/1 =
                        // 70. With 2 selected, each gets (100−20)/2 = 40.
                        layoutPanel.ColumnStyles[channelCount-1 - i].Width = (100 - 10*(channelCount - effCnt))/effCnt;
                    }
                    else
                    {
                        layoutPanel.ColumnStyles[channelCount-1 - i].Width = 10;
                    }
                }
            }
            layoutPanel.Visible = true;
        }

        /// <summary>
        /// no must index an existing, non-null slot. Before returning, updateMarkModel rebuilds the
        /// mark being edited from the panel, so the result reflects current control values for that
        /// mark.
        /// </summary>
        public MarkShape GetMark(int no)
        {
            if (no < 0 || marks.Length <= no)
            {
                throw new Exception("Wrong Mark Id(" + no + ")");
            }
            if (marks[no] == null)
            {
                throw new Exception("Wrong Mark Id(" + no + "), No Mark Setting");
            }
            updateMarkModel();
            return marks[no];
        }
        /// <summary>
        /// The array is kept by reference and must have at least 108 entries, because slots 0–7 and
        /// 100–107 are read. Each selector is enabled exactly when its slot is non-null.
        /// </summary>
        public void SetMarks(MarkShape[] sh)
        {
            marks = sh;
            alignMark1Select.Enabled = marks[0] == null ? false : true;
            alignMark2Select.Enabled = marks[1] == null ? false : true;
            alignMark3Select.Enabled = marks[2] == null ? false : true;
            alignMark4Select.Enabled = marks[3] == null ? false : true;
            alignMark5Select.Enabled = marks[4] == null ? false : true;
            alignMark6Select.Enabled = marks[5] == null ? false : true;
            alignMark7Select.Enabled = marks[6] == null ? false : true;
            alignMark8Select.Enabled = marks[7] == null ? false : true;
            measMark1Select.Enabled = marks[100] == null ? false : true;
            measMark2Select.Enabled = marks[101] == null ? false : true;
            measMark3Select.Enabled = marks[102] == null ? false : true;
            measMark4Select.Enabled = marks[103] == null ? false : true;
            measMark5Select.Enabled = marks[104] == null ? false : true;
            measMark6Select.Enabled = marks[105] == null ? false : true;
            measMark7Select.Enabled = marks[106] == null ? false : true;
            measMark8Select.Enabled = marks[107] == null ? false : true;
            // Trigger the set display event
            if (marks[0] != null)
            {
                // The first non-null alignment slot is re-selected by toggling its box, which
                // forces its display handler to run. If all eight alignment slots are null, the
                // selection is left alone.
                alignMark1Select.Checked = false;
                alignMark1Select.Checked = true;
            }
            else if (marks[1] != null)
            {
                alignMark2Select.Checked = false;
                alignMark2Select.Checked = true;
            }
            else if (marks[2] != null)
            {
                alignMark3Select.Checked = false;
                alignMark3Select.Checked = true;
            }
            else if (marks[3] != null)
            {
                alignMark4Select.Checked = false;
                alignMark4Select.Checked = true;
            }
            else if (marks[4] != null)
            {
                alignMark5Select.Checked = false;
                alignMark5Select.Checked = true;
            }
            else if (marks[5] != null)
            {
                alignMark6Select.Checked = false;
                alignMark6Select.Checked = true;
            }
            else if (marks[6] != null)
            {
                alignMark7Select.Checked = false;
                alignMark7Select.Checked = true;
            }
            else if (marks[7] != null)
            {
                alignMark8Select.Checked = false;
                alignMark8Select.Checked = true;
            }
        }

        /// <summary>
        /// Shows or hides the light settings group.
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
        /// Any assigned value resets the first two light bars and their labels to 0.
        /// </summary>
        public int LightMaxValue { set 
            {
                lightBar1.Value = 0; lightValue1.Text = "0";
                lightBar2.Value = 0; lightValue2.Text = "0";
            }
        }
        /// <summary>
        /// Channels 0–5 label and enable the matching light bar. Any other channel number is
        /// ignored.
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
        /// <summary>
        /// Only channels 0 and 1 are handled; the label and the bar both take val.
        /// </summary>
        public void SetLightValue(int ch, int val)
        {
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
            }
        }
        public int GetLightValue(int ch)
        {
            return 0;
        }
        public bool LightSwitch
        {
            set
            {
            }
        }
        /// <summary>
        /// The button shows DOWN on blue or UP on transparent.
        /// </summary>
        public bool LightDown
        {
            set
            {
                if (value)
                {
                    lightPosSw.BackColor = Color.Blue;
                    lightPosSw.Text = "DOWN";
                }
                else
                {
                    lightPosSw.BackColor = Color.Transparent;
                    lightPosSw.Text = "UP";
                }
            }
        }
        /// <summary>
        /// These report the checked state of the matching camera selector.
        /// </summary>
        public bool Ch1Selected
        {
            get { return camSelectCh1.Checked; }
        }
        public bool Ch2Selected
        {
            get { return camSelectCh2.Checked; }
        }
        public bool Ch3Selected
        {
            get { return camSelectCh3.Checked; }
        }
        public bool Ch4Selected
        {
            get { return camSelectCh4.Checked; }
        }
        public bool Ch5Selected
        {
            get { return camSelectCh5.Checked; }
        }
        public bool Ch6Selected
        {
            get { return camSelectCh6.Checked; }
        }
        /// <summary>
        /// Locks or unlocks the camera and alignment settings panels together.
        /// </summary>
        public void EnableSetting(bool sw)
        {
            camSettingPanel.Enabled = sw;
            alignSettingPanel1.Enabled = sw;
            alignSettingPanel2.Enabled = sw;
        }
        /// <summary>
        /// Reloads all three parameter panels from the configuration. This happens before the tool
        /// check, so it also runs when no tool is attached.
        /// </summary>
        public void UpdateParams()
        {
            copyCamParamsToDisplay();
            copyCommonParamsToDisplay();
            copyAlignParamsToDisplay();
            if (measure == null)
            {
                return;
            }

            // obtain effective cameras by GUI
            List<int> vch = new List<int>();
            for (int i = 0; i < channelCount; i++)
            {
                if (effectiveChannels[i]) vch.Add(i);
            }
        }

        //
        // Measurment
        public void MeasureMarks(List<int> mkno)
        {
            // Runs one synchronous search for the given mark numbers on every channel, after
            // folding the panel's edits into the mark table.
            if (measure == null)
            {
                throw new Exception("Measure Tool is null");
            }

            // Update Shape
            updateMarkModel();

            // obtain effective cameras by GUI
            List<int> vch = new List<int>();
            for (int i = 0; i < channelCount; i++)
            {
                if (effectiveChannels[i]) vch.Add(i);
            }

            // Each number in mkno must be a valid slot index; null slots are skipped. With no
            // shapes left, the method returns without searching, and the grain controls stay as
            // they were.
            List<MarkShape> shapes = new List<MarkShape>();
            for (int i = 0; i < mkno.Count; i++)
            {
                int m = mkno[i];
                if (marks[m] != null)
                {
                    shapes.Add(marks[m]);
                }
            }
            if (shapes.Count == 0)
            {
                return;
            }

            // set initial search grain
            double[] grain = new double[2] {10, 1};

            // Each offset is the negated centre of the shape's outside region. For Min (−2, −1)
            // and Max (4, 3), x = −(4 + −2)/2 = −1 and y = −(3 + −1)/2 = −1, which moves the
            // region's centre to the origin.
            List<OblelorPointD> pos = new List<OblelorPointD>();
            for (int i = 0; i < shapes.Count; i++)
            {
                double x = -(shapes[i].OutsideRegion.Max.X + shapes[i].OutsideRegion.Min.X) / 2.0;
                double y = -(shapes[i].OutsideRegion.Max.Y + shapes[i].OutsideRegion.Min.Y) / 2.0;
                pos.Add(new OblelorPointD(x, y));
            }
            // alignChange runs concurrently for every channel, not only the effective ones. All
            // calls share the shapes, the offsets and the grain array, starting from coarse 10 and
            // fine 1. The values left in grain afterwards are written to the grain limit controls.
            Parallel.For(0, channelCount, ch => alignChange(ch, shapes, pos, ref grain));
            // set grain to fine, to fast search from next time
            enableCommonParamsChangeEvent(false);
            // The writes are bracketed by disabling and re-enabling common parameter change
            // events.
            trainGrainLimitCoarse.Value = (decimal)grain[0];
            trainGrainLimitFine.Value = (decimal)grain[1];
            enableCommonParamsChangeEvent(true);
            // A full collection is forced after each search run.
            System.GC.Collect();
        }
        
        /// <summary>
        /// Sets up a triggered search: runningMarkNo receives the mark list that
        /// measure_ImageCaptured reads for every image delivered.
        /// </summary>
        public void StartMeasureMarksWithTrigger(List<int> mkno)
        {
            if (measure == null)
            {
                throw new Exception("Measure Tool is null");
            }

            // set search target Marks
            runningMarkNo.Clear();
            for (int i = 0; i < mkno.Count; i++)
            {
                runningMarkNo.Add(mkno[i]);
            }

            // Update Shape
            updateMarkModel();

            // Set Alignment mode
            measure.ImageCapturedShotMode -= new LineScanImageCapturedHandler(measure_ImageCaptured);
            // Removing before adding keeps one handler, even after repeated starts.
            measure.ImageCapturedShotMode += new LineScanImageCapturedHandler(measure_ImageCaptured);

            // Set Trigger Parameter
            List<int> lc = new List<int>();
            List<double> lv = new List<double>();
            // A single trigger entry is passed: range 100000, start 0.0, as the inline comments
            // state. Capture starts only on effective channels.
            lc.Add(100000); // Stage Range 100mm
            lv.Add(0.0);    // Stage Start 0mm
            // Start Grabbing
            for (int i = 0; i < channelCount; i++)
            {
                if (effectiveChannels[i])
                {
                    measure.StartCapture(i, lc, lv, 100.0);
                }
            }
        }
        /// <summary>
        /// Runs on each image the tool delivers in shot mode. e.CameraNo picks the display and the
        /// result slot, so it must be a valid channel index.
        /// </summary>
        private void measure_ImageCaptured(object sender, ImageCapturedEvent e)
        {
            int ch = e.CameraNo;
            display[ch].ClearResults();

            List<MarkShape> shapes = new List<MarkShape>();
            for (int i = 0; i < runningMarkNo.Count; i++)
            {
                int m = runningMarkNo[i];
                if (marks[m] != null)
                {
                    shapes.Add(marks[m]);
                }
            }
            if (shapes.Count == 0)
            {
                return;
            }

            // Unlike MeasureMarks, this passes one offset of (0, 0) rather than one per shape.
            List<OblelorPointD> pos = new List<OblelorPointD>();
            pos.Add(new OblelorPointD(0.0, 0.0));
            // The result is stored for GetResult. The display then takes its limits, run time,
            // shapes and records from the channel's first measure entry; capture time is shown as
            // 0.
            markResults[ch] = measure.SearchMarkPositions(ch, display[ch].Image, shapes, pos, 0);
            display[ch].ScaleLimit = measure.Measure[ch, 0].ScaleLimit;
            display[ch].ScoreLimit = measure.Measure[ch, 0].ScoreLimit;
            display[ch].CaptureTime = 0.0;
            display[ch].SearchTime = measure.Measure[ch, 0].RunTime;
            display[ch].Shapes = measure.Measure[ch, 0].DispShapes;
            display[ch].AddResult(measure.Measure[ch, 0].Results, measure.Measure[ch, 0].Records);
            display[ch].DisplayResults(3);
        }
        /// <summary>
        /// Works only while the timer is idle; a call made while any timer mode is running does
        /// nothing. The mark list is copied, one search runs at once, and the timer is then started
        /// at 500 ms in mode 0.
        /// </summary>
        public void StartMeasuringMarks(List<int> mkno)
        {
            if (!timer.Enabled)
            {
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
        }
        /// <summary>
        /// The per-channel sharpness peaks are reset to 0 before an immediate check. The timer then
        /// starts at 500 ms in mode 1. Nothing happens if the timer is already running.
        /// </summary>
        public void StartCheckingFocus()
        {
            if (!timer.Enabled)
            {
                for (int i = 0; i < maxSharpnessScore.Length; i++)
                {
                    maxSharpnessScore[i] = 0.0;
                }
                CheckFocus();
                timer.Interval = 500;
                timerMode = 1;
                timer.Start();
            }
        }
        /// <summary>
        /// Stops whichever timer mode is active, then forces a collection.
        /// </summary>
        public void StopRunning()
        {
            if (timer.Enabled)
            {
                timer.Stop();
            }
            System.GC.Collect();
        }
        /// <summary>
        /// Returns what the last search, barcode pass or focus pass left for the channel. Barcode
        /// and focus passes set it to null for non-effective channels.
        /// </summary>
        public MarkResults GetResult(int ch)
        {
            return markResults[ch];
        }
        /// <summary>
        /// Reads the tool directly, so a tool must be attached.
        /// </summary>
        public double GetMeasureTime(int ch)
        {
            return measure.SearchTime[ch];
        }
        /// <summary>
        /// Does nothing without a tool. Effective channels that have an added image switch to it.
        /// </summary>
        public void DisplayShapeModels()
        {
            if (measure == null)
            {
                return;
            }

            // obtain effective cameras by GUI
            List<int> vch = new List<int>();
            for (int i = 0; i < channelCount; i++)
            {
                if (effectiveChannels[i]) vch.Add(i);
            }

            for (int i = 0; i < channelCount; i++)
            {
                if (measure.AddImages[i] != null && effectiveChannels[i])
                {
                    display[i].Image = measure.AddImages[i];
                }
            }
            // Only the first checked mark type is drawn, and it is drawn on every channel,
            // effective or not.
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
        /// Starting live view puts every effective channel into free run, and the timer switches to
        /// mode 2 at 250 ms. Stopping live view halts the free run and clears interactive graphics.
        /// </summary>
        public void DisplayLive(bool sw)
        {
            if (measure == null)
            {
                return;
            }
            bool modeset = false;
            for (int i = 0; i < channelCount; i++)
            {
                if (!effectiveChannels[i])
                {
                    continue;
                }
                if (sw)
                {
                    measure.Capture[i].Mode = "Live";
                    modeset = true;
                    display[i].DisplayLiveStatus();
                    measure.Capture[i].StartFreeRun();
                }
                else
                {
                    measure.Capture[i].StopFreeRun();
                    display[i].InteractiveGraphics.Clear();
                }
            }
            // If no channel is effective, modeset stays false and the timer stops even when sw is
            // true. That also ends any measuring or focus mode that was running.
            if (modeset)
            {
                timerMode = 2;
                timer.Interval = 250;
                timer.Start();
            }
            else
            {
                timer.Stop();
            }
        }
        /// <summary>
        /// Finds the channel whose capture raised the event, then shows the image after correction
        /// by that channel's first calibration entry. Only the first match is used, and a sender
        /// matching no channel is ignored.
        /// </summary>
        private void Capture_CycleCaptureCompleted(object sender, ICogImage image)
        {
            for (int i = 0; i < channelCount; i++)
            {
                if (sender.Equals(measure.Capture[i]))
                {
                    display[i].Image = measure.CalibImage[i, 0].CalibrateImage(image, i);
                    return;
                }
            }
        }

        //
        // Calibration
        public void Calibrate()
        {
            // Needs an attached tool and a calibration type other than normal. Only calibration
            // entry 0 is checked for the mode.
            if (measure == null)
            {
                throw new Exception("Measure Tool is null");
            }
            double resol = measure.Config.Common.Resolution;

            // mode check
            if (measure.Config.Calibration[0].CalibrationType == "normal")
            {
                throw new Exception("Cannot Calibrate Marks with normal Mode");
            }
            // Each effective channel stops free run, clears old results, calibrates, and then
            // shows the output image with the checker result.
            for (int cid = 0; cid < channelCount; cid++)
            {
                if (!effectiveChannels[cid])
                {
                    continue;
                }
                measure.Capture[cid].StopFreeRun();
                display[cid].ClearResults();
                measure.Calibrate(cid);
                display[cid].Image = measure.OutputImages[cid];
                display[cid].DisplayCalibrationResult(measure.Capture[cid].CalibCheckerTool);
            }
            System.GC.Collect();
        }

        //
        // 2D Barcode
        public void SearchBarcodeSymbols()
        {
            // Reads symbols on effective channels only; non-effective channels get a null result.
            if (measure == null)
            {
                throw new Exception("Measure Tool is null");
            }
            
            // obtain effective cameras by GUI
            List<int> vch = new List<int>();
            for (int i = 0; i < channelCount; i++)
            {
                if (effectiveChannels[i]) vch.Add(i);
            }
            for (int ch = 0; ch < channelCount; ch++)
            {
                if (!effectiveChannels[ch])
                {
                    markResults[ch] = null;
                    continue;
                }
                display[ch].ClearResults();

                // The decoded text is not kept here. Any exception is logged, and the finally
                // block still shows the added image and the symbol tool's graphics, including on
                // failure.
                try
                {
                    string bcdStr = measure.SearchBarcode(ch);
                }
                catch
                {
                    Debug.WriteLine("Barcode not Found");
                }
                finally
                {
                    display[ch].Image = measure.AddImages[ch];
                    display[ch].DisplayBarcodeResult(measure.Barcode.SymbolTool);
                }
            }
            
        }
        /// <summary>
        /// bcdStr must hold at least channelCount entries. Each entry starts as an empty string, so
        /// skipped and failed channels return empty.
        /// </summary>
        public void SearchBarcodeSymbols(ref string[] bcdStr)
        {
            if (measure == null)
            {
                throw new Exception("Measure Tool is null");
            }
            
            // obtain effective cameras by GUI
            List<int> vch = new List<int>();
            for (int i = 0; i < channelCount; i++)
            {
                if (effectiveChannels[i]) vch.Add(i);
                bcdStr[i] = string.Empty;
            }
            for (int ch = 0; ch < channelCount; ch++)
            {
                if (!effectiveChannels[ch])
                {
                    markResults[ch] = null;
                    continue;
                }
                display[ch].ClearResults();

                try
                {
                    // A failed search leaves the empty string in place. This overload shows the
                    // output image rather than the added image.
                    bcdStr[ch] = measure.SearchBarcode(ch);
                }
                catch
                {
                    Debug.WriteLine("Barcode not Found");
                }
                finally
                {
                    display[ch].Image = measure.OutputImages[ch];
                    display[ch].DisplayBarcodeResult(measure.Barcode.SymbolTool);
                }
            }
        }
        //
        // Focus Checker
        public void CheckFocus()
        {
            // Measures sharpness on each effective channel and shows the highest score seen since
            // the last reset.
            if (measure == null)
            {
                throw new Exception("Measure Tool is null");
            }

            // obtain effective cameras by GUI
            List<int> vch = new List<int>();
            for (int i = 0; i < channelCount; i++)
            {
                if (effectiveChannels[i]) vch.Add(i);
            }
            for (int ch = 0; ch < channelCount; ch++)
            {
                if (!effectiveChannels[ch])
                {
                    markResults[ch] = null;
                    continue;
                }
                display[ch].ClearResults();

                double sscore = measure.CheckSharpness(ch);
                // The peak only rises. Scores of 0.4, then 0.7, then 0.5 display 0.7.
                // StartCheckingFocus resets it to 0.
                maxSharpnessScore[ch] = Math.Max(maxSharpnessScore[ch], sscore);
                display[ch].Image = measure.OutputImages[ch];
                display[ch].DisplaySharpnessResult(measure.Sharpness.SharpnessTool, maxSharpnessScore[ch]);
            }
        }

        // draw Cam Movable Range Circle
        public void DrawCircleCamPosition(int ch, double camPositionRegionX, double camPositionRegionY)
        {
            // Nothing is drawn without a tool or while the channel is free running.
            if (measure == null) return;
            if (measure.Capture[ch].FreeRunning) return;

            // The region is stored on the channel's first measure entry before any drawing
            // happens.
            measure.Measure[ch, 0].CamPosSearchRegion = new OblelorRectD(camPositionRegionX, camPositionRegionY);

            CogGraphicInteractiveCollection grc = new CogGraphicInteractiveCollection();
            // Per its inline comment, resol is micrometres per pixel, and the micrometre values
            // below are divided by it to get pixels. A radius of 500 with resol 5 gives 100 px.
            double resol = measure.Config.Common.Resolution; // um per pixel
            makeReferenceLine(ch, grc, new OblelorPointD(0, 0));
            
            CogCircle circle = new CogCircle();
            circle.Color = CogColorConstants.Magenta;
            circle.LineStyle = CogGraphicLineStyleConstants.Solid;
            circle.GraphicDOFEnable = CogCircleDOFConstants.None;
            circle.Interactive = true;
            circle.SelectedSpaceName = ".";
            circle.CenterX = dispMarkCenter[ch].X / resol;
            circle.CenterY = dispMarkCenter[ch].Y / resol;
            circle.Radius = (double)circleRadius.Value / resol;
            grc.Add(circle);
            // The cyan rectangle is added only when either region value is non-zero. It is centred
            // on the alignment centre and has width (radius + regionX)·2. A radius of 100 and
            // regionX of 50 give 300 before dividing by resol.
            if (camPositionRegionX != 0 || camPositionRegionY != 0)
            {
                CogRectangle rect = new CogRectangle();
                double cx = (double)alignCenterX.Value;
                double cy = (double)alignCenterY.Value;
                double w = ((double)circleRadius.Value + camPositionRegionX) * 2.0;
                double h = ((double)circleRadius.Value + camPositionRegionY) * 2.0;
                rect.SetCenterWidthHeight(cx / resol, cy / resol, w / resol, h / resol);
                rect.Color = CogColorConstants.Cyan;
                rect.LineStyle = CogGraphicLineStyleConstants.Solid;
                rect.SelectedSpaceName = ".";
                grc.Add(rect);
            }

            // Display
            display[ch].InteractiveGraphics.AddList(grc, null, false);
        }

        /// <summary>
        /// Greys out the light group without hiding it, unlike LightEditEnable.
        /// </summary>
        public void SetLedLightControlEnabled(bool enabled)
        {
            groupBox7.Enabled = enabled;
        }

        /// <summary>
        /// Replaces marks[markNo] with a new shape built from the panel for the checked mark type.
        /// An empty slot stays empty, and if no type is checked the slot is unchanged. Objects
        /// returned earlier by GetMark keep their old values.
        /// </summary>
        private void updateMarkModel()
        {
            if (marks[markNo] == null)
            {
                return;
            }

            // Light polarity maps to −1, edge polarity to 0, and anything else to 1.
            int polaritySw;
            if (lightPolaritySelect.Checked)
            {
                polaritySw = -1;
            }
            else if (edgePolaritySelect.Checked)
            {
                polaritySw = 0;
            }
            else
            {
                polaritySw = 1;
            }

            if (circleMarkSelect.Checked)
            {
                marks[markNo] = new CircleMarkShape((double)circleRadius.Value, 0.0, 0.0, polaritySw);
            }
            else if (circularMarkSelect.Checked)
            {
                marks[markNo] = new RingMarkShape((double)circularMarkRadius.Value, (double)circularMarkCollectionsRadius.Value,
                                                     (double)circularMarkStartDegree.Value, (int)circularMarkNum.Value, 
                                                     polaritySw);
            }
            else if (matrixMarkSelect.Checked)
            {
                marks[markNo] = new BoxMarkShape((double)matrixMarkRadius.Value, (double)matrixMarkPitchX.Value, (double)matrixMarkPitchY.Value,
                                                 (int)matrixMarkPitchNumX.Value, (int)matrixMarkPitchNumY.Value, polaritySw);
            }
            else if (crossMarkSelect.Checked)
            {
                // The corners are symmetric about the origin; a size X of 10 gives −5 to 5.
                marks[markNo] = new CrossMarkShape(-(double)crossMarkSizeX.Value/2, -(double)crossMarkSizeY.Value/2,
                                                    (double)crossMarkSizeX.Value/2, (double)crossMarkSizeY.Value/2,
                                                    (double)crossMarkWidth.Value, (double)crossMarkHeight.Value, polaritySw);
            }
            else if (cornerSelect.Checked)
            {
                marks[markNo] = new CornerShape((double)cornerStartX.Value, (double)cornerStartY.Value, (double)cornerEndX.Value, (double)cornerEndY.Value, polaritySw);
            }
            else if (edgeSelect.Checked)
            {
                marks[markNo] = new EdgeShape((double)edgeStartX.Value, (double)edgeStartY.Value, (double)edgeEndX.Value, (double)edgeEndY.Value, polaritySw);
            }
            else if (multiShapeSelect.Checked)
            {
                // Copies multiShapes and gives every circle and polygon the current polarity. A
                // model must be selected, because a null SelectedItem makes ToString throw.
                MultiShapes ms = new MultiShapes(multiShapes);
                for (int i = 0; i < ms.Circles.Count; i++)
                {
                    ms.Circles[i].Polarity = polaritySw;
                }
                for (int i = 0; i < ms.Polygons.Count; i++)
                {
                    ms.Polygons[i].Polarity = polaritySw;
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
    }
}
