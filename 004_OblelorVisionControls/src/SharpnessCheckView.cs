/*
 * Lets an operator measure lens focus per camera head. For each head it captures images, scores
 * their sharpness, and compares the Z of the best score against a permitted window. Open loads the
 * camera configuration, opens one capture per channel and builds the offsets table with one row
 * per head × X × Y grid point. Run grabs a frame, scores it and appends a row to the results
 * table, shifting the commanded Z by that point's stored +Z. CheckResults writes each point's
 * deviation dZ from the window's midpoint, and Calibrate folds dZ into +Z. headStartNo decides
 * whether the H column counts from 0 or 1, and every lookup converts it back to a zero-based
 * channel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.IO;
using Cognex.VisionPro;
using Cognex.VisionPro.Caliper;
using Cognex.VisionPro.ImageProcessing;
using Cognex.VisionPro.Display;
using Cognex.VisionPro.Blob;
using Cognex.VisionPro.CalibFix;
using Oblelor.McLibs;

namespace Oblelor.VisionControls
{
    /// <summary>
    /// sharpness check用ViewModel
    /// </summary>
    public partial class SharpnessCheckView : UserControl
    {
        #region PUBLIC_VARIABLE
        /// <summary>
        /// The window that a best-focus Z must fall inside. Its midpoint is the target that dZ is
        /// measured from; it is also drawn as two vertical lines on both graphs.
        /// </summary>
        public OblelorRangeD PermissionRange = new OblelorRangeD(-0.1, 0.1);
        #endregion

        #region PUBLIC_EVENTS
        #endregion

        #region PUBLIC_METHODS
        public SharpnessCheckView()
        {
            InitializeComponent();

            sharpnessDisplay.AutoFit = false;
            histogramDisplay.AutoFit = true;

            // +Z is the stored per-point offset added to commanded Z. dZ is the deviation found by
            // CheckResults and stays DBNull until then.
            offsets.Columns.Add("H", System.Type.GetType("System.Int32"));
            offsets.Columns.Add("X", System.Type.GetType("System.Double"));
            offsets.Columns.Add("Y", System.Type.GetType("System.Double"));
            offsets.Columns.Add("+Z", System.Type.GetType("System.Double"));
            offsets.Columns.Add("dZ", System.Type.GetType("System.Double"));
            offsetsGridView.AllowUserToAddRows = false;   // Mono's AllCells auto-size fails on the new-record row, which has no cells
            offsetsGridView.DataSource = offsets;
            offsetsGridView.AutoSizeColumnsMode =
                DataGridViewAutoSizeColumnsMode.AllCells;
            offsetsGridView.SelectionMode =
                DataGridViewSelectionMode.FullRowSelect;
            offsetsGridView.ReadOnly = true;
            offsetsGridView.RowHeadersVisible = false;

            offsetsGridView.Columns["X"].DefaultCellStyle.Format = "F3";
            offsetsGridView.Columns["Y"].DefaultCellStyle.Format = "F3";
            offsetsGridView.Columns["+Z"].DefaultCellStyle.Format = "F3";
            offsetsGridView.Columns["dZ"].DefaultCellStyle.Format = "F3";

            results.Columns.Add("H", System.Type.GetType("System.Int32"));
            results.Columns.Add("X", System.Type.GetType("System.Double"));
            results.Columns.Add("Y", System.Type.GetType("System.Double"));
            results.Columns.Add("Z", System.Type.GetType("System.Double"));
            results.Columns.Add("SH", System.Type.GetType("System.Double"));
            results.Columns.Add("ST", System.Type.GetType("System.Double"));
            resultsGridView.AllowUserToAddRows = false;   // Mono's AllCells auto-size fails on the new-record row, which has no cells
            resultsGridView.DataSource = results;
            resultsGridView.AutoSizeColumnsMode =
                DataGridViewAutoSizeColumnsMode.AllCells;
            resultsGridView.SelectionMode =
                DataGridViewSelectionMode.FullRowSelect;
            resultsGridView.ReadOnly = true;
            resultsGridView.RowHeadersVisible = false;

            resultsGridView.Columns["X"].DefaultCellStyle.Format = "F3";
            resultsGridView.Columns["Y"].DefaultCellStyle.Format = "F3";
            resultsGridView.Columns["Z"].DefaultCellStyle.Format = "F3";
            resultsGridView.Columns["SH"].DefaultCellStyle.Format = "F3";
            resultsGridView.Columns["ST"].DefaultCellStyle.Format = "F3";

            // Only the results grid is sorted by H. The offsets grid stays in table order, so its
            // row index equals the offsets table row index, which CheckResults and Calibrate rely
            // on.
            resultsGridView.Sort(
                resultsGridView.Columns["H"], ListSortDirection.Ascending);

            // Starts with an empty results table and the default graph axes.
            clear();
        }

        public int CameraCount
        {
            // Reads the loaded configuration, so the value is meaningful only after Open.
            get { return config.Common.ChannelCount; }
        }

        /// <summary>
        /// 0 makes H values and labels zero-based; any other value (the default is 1) makes them
        /// one-based. Set it before Open, which writes H values with it.
        /// </summary>
        public int HeadStartNo
        {
            set { headStartNo = value; }
        }

        public void Open(string name, double[] xp, double[] yp)
        {
            char[] sep = { ' ', '=', ',', '\t' };
            config.Load(name, sep);

            // ChannelCount must not exceed MAX_CAMERA (8), the size of the captures array. Each
            // channel grabs one frame that replaces the displayed image, so the last channel's
            // frame remains on screen.
            for (int i = 0; i < config.Common.ChannelCount; ++i)
            {
                captures[i] = new CogCameraCapture(5);
                captures[i].CommonParams = config.Common;
                captures[i].AcqParams = config.Acquisition[i];
                captures[i].CalibParams = config.Calibration[i];
                captures[i].Initialize(i);
                captures[i].CycleCaptureCompleted +=
                    new FreeRunHandler(SharpnessCheckView_CycleCaptureCompleted);
                captures[i].StartCapture();
                sharpnessDisplay.Image = captures[i].StopCapture();
                sharpnessDisplay.Fit(true);
            }

            headSelect.Value = 0;
            // Minimum is lowered before Value is set because the designer gives the X and Y
            // sliders a minimum of 1, and a TrackBar rejects a value below its minimum.
            xPosSelect.Minimum = 0;
            xPosSelect.Value = 0;
            yPosSelect.Minimum = 0;
            yPosSelect.Value = 0;
            // Copies the caller's arrays so that later changes to them do not shift the grid.
            xPos = new double[xp.Length];
            yPos = new double[yp.Length];

            for (int i = 0; i < xp.Length; ++i)
            {
                xPos[i] = xp[i];
            }
            for (int i = 0; i < yp.Length; ++i)
            {
                yPos[i] = yp[i];
            }

            offsets.Clear();
            // Rows are ordered by head, then X, then Y: 2 channels with 3 X and 3 Y positions give
            // 18 rows, each with +Z = 0 and dZ empty.
            for (int i = 0; i < config.Common.ChannelCount; ++i)
            {
                for (int j = 0; j < xPos.Length; ++j)
                {
                    for (int k = 0; k < yPos.Length; ++k)
                    {
                        DataRow row = offsets.NewRow();
                        if (headStartNo == 0)
                        {
                            row["H"] = i;
                        }
                        else
                        {
                            row["H"] = i + 1;
                        }
                        row["X"] = xPos[j];
                        row["Y"] = yPos[k];
                        row["+Z"] = 0.0;
                        offsets.Rows.Add(row);
                    }
                }
            }

            // Restores the neutral grey, since CheckResults paints the background red when a point
            // is out of range.
            offsetsGridView.BackgroundColor
                = System.Drawing.Color.FromArgb(255, 171, 171, 171);

            headSelect.Minimum = 0;
            // Slider values are always zero-based channel and position indices; only the labels
            // add the one-based shift.
            headSelect.Maximum = config.Common.ChannelCount - 1;
            headSelect.Value = 0;
            if (headStartNo == 0)
            {
                headLabel.Text = "H = " + "0";
            }
            else
            {
                headLabel.Text = "H = " + "1";
            }

            xPosSelect.Minimum = 0;
            xPosSelect.Maximum = xPos.Length - 1;
            xPosSelect.Value = 0;
            // Reads xPos[0] and yPos[0], so at least one X and one Y position are required.
            xPosLabel.Text = "X = " + xPos[0].ToString("F3");

            yPosSelect.Minimum = 0;
            yPosSelect.Maximum = yPos.Length - 1;
            yPosSelect.Value = 0;
            yPosLabel.Text = "Y = " + yPos[0].ToString("F3");

            // Discards results from any earlier session.
            clear();
        }

        private void SharpnessCheckView_CycleCaptureCompleted(
            object sender, ICogImage image)
        {
            // Free-run frames replace the displayed image without clearing overlays.
            sharpnessDisplay.Image = image;
        }

        public void Close()
        {
            // Empties every slot, so StartLive, ChangeCameraSettings and GetCameraSettings become
            // no-ops (or return zeros) until Open runs again.
            for (int i = 0; i < config.Common.ChannelCount; ++i)
            {
                captures[i].StopFreeRun();
                captures[i].Terminate();
                captures[i] = null;
            }
            GC.Collect();
        }

        public void StartLive(int ch, bool sw)
        {
            if (captures[ch] == null)
            {
                return;
            }

            // Stopping live view also clears the display image and its graphics, so no stale
            // overlay remains.
            if (sw)
            {
                captures[ch].StartFreeRun();
            }
            else
            {
                captures[ch].StopFreeRun();
                sharpnessDisplay.ClearImage();
            }
        }

        public void ChangeCameraSettings(
            int ch, double brightness, double contrast, double exposure)
        {
            if (captures[ch] != null)
            {
                captures[ch].Brightness = brightness;
                captures[ch].Contrast = contrast;
                captures[ch].ExposureTime = exposure;

                // The new values take effect only through SetCalibrationParams.
                captures[ch].SetCalibrationParams();
            }
        }

        public void GetCameraSettings(
            int ch, out double brightness, out double contrast, out double exposure)
        {
            if (captures[ch] != null)
            {
                // Refreshes from the camera first, so the values read afterwards are current. A
                // closed channel yields zeros.
                captures[ch].GetCalibrationParams();

                brightness = captures[ch].Brightness;
                contrast = captures[ch].Contrast;
                exposure = captures[ch].ExposureTime;
            }
            else
            {
                brightness = 0;
                contrast = 0;
                exposure = 0;
            }
        }

        public void LoadOffsets(string name)
        {
            // Clears old deviations because the new offsets invalidate them.
            for (int i = 0; i < offsets.Rows.Count; ++i)
            {
                offsets.Rows[i]["dZ"] = DBNull.Value;
            }


            SharpnessConfig cfg = new SharpnessConfig();
            cfg.Load(name);

            for (int i = 0; i < cfg.H.Count; ++i)
            {
                for (int j = 0; j < offsets.Rows.Count; ++j)
                {
                    // Points match on exact equality of H, X and Y. The file's H must use the
                    // current headStartNo numbering, rows missing from the file keep their +Z, and
                    // for duplicate file entries the last one wins.
                    if (cfg.H[i] == (int)offsets.Rows[j]["H"]
                        && cfg.X[i] == (double)offsets.Rows[j]["X"]
                        && cfg.Y[i] == (double)offsets.Rows[j]["Y"])
                    {
                        offsets.Rows[j]["+Z"] = cfg.Zoffset[i];
                    }
                }
            }
        }

        public void SaveOffsets(string name)
        {
            // Writes every offsets row in table order; +Z is never null because Open sets it to
            // 0.0.
            SharpnessConfig cfg = new SharpnessConfig();
            for (int i = 0; i < offsets.Rows.Count; ++i)
            {
                cfg.H.Add( (int)offsets.Rows[i]["H"]);
                cfg.X.Add( (double)offsets.Rows[i]["X"]);
                cfg.Y.Add( (double)offsets.Rows[i]["Y"]);
                cfg.Zoffset.Add( (double)offsets.Rows[i]["+Z"]);
            }
            cfg.Save(name);
        }

        public void SaveResults(string name)
        {
            // Overwrites any existing file. Rows are written in table insertion order, not in the
            // grid's sorted order.
            using(StreamWriter sw = new StreamWriter(name))
            {
                sw.WriteLine("# Created on " + DateTime.Now.ToString());
                sw.WriteLine("H, X, Y, Z, SH, ST");
                for (int i = 0; i < results.Rows.Count; ++i)
                {
                    double x = (double)results.Rows[i][1];
                    double y = (double)results.Rows[i][2];
                    double z = (double)results.Rows[i][3];
                    double sh = (double)results.Rows[i][4];
                    double st = (double)results.Rows[i][5];
                    sw.WriteLine(results.Rows[i][0].ToString() + ", "
                        + x.ToString("F3") + ", "
                        + y.ToString("F3") + ", "
                        + z.ToString("F3") + ", "
                        + sh.ToString("F3") + ", "
                        + st.ToString("F3"));
                }
            }
        }

        /// <summary>
        /// ch is a zero-based channel and must still be open, because the slot is used without a
        /// null check. Free run stops so that the capture returns a fresh single frame.
        /// </summary>
        public void Run(int ch, double x, double y, double z)
        {
            captures[ch].StopFreeRun();
            captures[ch].StartCapture();
            ICogImage image = captures[ch].StopCapture();
            // The cast requires an 8-bit greyscale image. The checker is shared, so its tools
            // afterwards hold this run's data.
            sharpness.Run((CogImage8Grey)image, true);
            double score = sharpness.Score;
            double stdev = sharpness.StandardDeviation;

            // Overlays are redrawn only for the head chosen on the slider, but every run is
            // recorded.
            if (ch == headSelect.Value)
            {
                sharpnessDisplay.ClearImage();
                sharpnessDisplay.ClearResults();
                sharpnessDisplay.Image = image;
                sharpnessDisplay.DisplaySharpnessResult(sharpness.SharpnessTool);
                histogramDisplay.DisplayHistogramResult(sharpness.HistgramTool);
                histogramDisplay.Fit(true);
            }

            double zOffset = 0;
            for (int i = 0; i < offsets.Rows.Count; ++i)
            {
                // Converts H to a zero-based channel to compare with ch. The first row whose X and
                // Y equal the arguments exactly supplies +Z; if none matches, the offset is 0.
                int head = (int)offsets.Rows[i]["H"] - 1;
                if (headStartNo == 0)
                {
                    head = (int)offsets.Rows[i]["H"];
                }
                double xpos = (double)offsets.Rows[i]["X"];
                double ypos = (double)offsets.Rows[i]["Y"];
                if (head == ch && xpos == x && ypos == y)
                {
                    zOffset = (double)offsets.Rows[i]["+Z"];
                    break;
                }
            }

            DataRow rowResult = results.NewRow();
            if (headStartNo == 0)
            {
                rowResult["H"] = ch;
            }
            else
            {
                rowResult["H"] = ch + 1;
            }
            rowResult["X"] = x;
            rowResult["Y"] = y;
            // The recorded Z includes the stored offset: commanded 1.20 with +Z −0.05 stores 1.15.
            rowResult["Z"] = z + zOffset;
            rowResult["SH"] = score;
            rowResult["ST"] = stdev;
            results.Rows.Add(rowResult);

            resultsGridView.Rows[resultsGridView.Rows.Count - 1].Selected = false;

            // The graph refreshes only when this run hits the point selected on all three sliders.
            // X and Y must equal the values passed to Open exactly for this to match.
            if (ch == headSelect.Value
                && x == xPos[xPosSelect.Value]
                && y == yPos[yPosSelect.Value])
            {
                plotGraph(ch, x, y);
            }
        }

        public void CheckResults()
        {
            for (int i = 0; i < config.Common.ChannelCount; ++i)
            {
                for (int j = 0; j < xPos.Length; ++j)
                {
                    for (int k = 0; k < yPos.Length; ++k)
                    {
                        // score starts at 0 and the comparison is strict, so the earliest of equal
                        // best scores wins. A point with no result scoring above 0 gets z = 0.
                        double score = 0;
                        double z = 0;

                        // Max score solution
                        for (int index = 0; index < results.Rows.Count; ++index)
                        {
                            if (i != (int)results.Rows[index]["H"] - (headStartNo == 0 ? 0 : 1)
                                || xPos[j] != (double)results.Rows[index]["X"]
                                || yPos[k] != (double)results.Rows[index]["Y"])
                            {
                                continue;
                            }

                            if (score < (double)results.Rows[index]["SH"])
                            {
                                score = (double)results.Rows[index]["SH"];
                                z = (double)results.Rows[index]["Z"];
                            }
                        }

                        for (int index = 0; index < offsets.Rows.Count; ++index)
                        {
                            if (headStartNo == 0)
                            {
                                if (i == (int)offsets.Rows[index]["H"]
                                    && xPos[j] == (double)offsets.Rows[index]["X"]
                                    && yPos[k] == (double)offsets.Rows[index]["Y"])
                                {
                                    // dZ is measured from the window midpoint: with −0.1..0.1 the
                                    // midpoint is 0, so a best Z of 0.15 gives dZ 0.15. That Z is
                                    // outside the window, so the cell and the grid background turn
                                    // red.
                                    offsets.Rows[index]["dZ"] = z - (PermissionRange.Min + PermissionRange.Max) / 2;
                                    if (z < PermissionRange.Min || PermissionRange.Max < z)
                                    {
                                        offsetsGridView.BackgroundColor
                                            = System.Drawing.Color.Red;
                                        offsetsGridView.Rows[index]
                                            .Cells["dZ"].Style.BackColor
                                            = System.Drawing.Color.Red;
                                        offsetsGridView.Rows[index]
                                            .Cells["dZ"].Style.ForeColor
                                            = System.Drawing.Color.White;
                                        offsetsGridView.Rows[index].Selected = false;
                                    }
                                    // Only the first offsets row for the point is updated.
                                    break;
                                }
                            }
                            else
                            {
                                // Same as the branch above, except that a one-based H is shifted
                                // down to a channel index.
                                if (i == (int)offsets.Rows[index]["H"] - 1
                                    && xPos[j] == (double)offsets.Rows[index]["X"]
                                    && yPos[k] == (double)offsets.Rows[index]["Y"])
                                {
                                    offsets.Rows[index]["dZ"] = z - (PermissionRange.Min + PermissionRange.Max) / 2;
                                    if (z < PermissionRange.Min || PermissionRange.Max < z)
                                    {
                                        offsetsGridView.BackgroundColor
                                            = System.Drawing.Color.Red;
                                        offsetsGridView.Rows[index]
                                            .Cells["dZ"].Style.BackColor
                                            = System.Drawing.Color.Red;
                                        offsetsGridView.Rows[index]
                                            .Cells["dZ"].Style.ForeColor
                                            = System.Drawing.Color.White;
                                        offsetsGridView.Rows[index].Selected = false;
                                    }
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }

        public void Calibrate()
        {
            offsetsGridView.BackgroundColor =
                System.Drawing.Color.FromArgb(255, 171, 171, 171);

            for (int i = 0; i < offsets.Rows.Count; ++i)
            {
                if (offsets.Rows[i]["dZ"] != DBNull.Value)
                {
                    // Subtracting dZ moves the target onto the best focus: +Z 0 with dZ 0.15
                    // becomes −0.15, and later runs then record Z that much lower. Rows without a
                    // dZ keep their +Z.
                    offsets.Rows[i]["+Z"] =
                        (double)offsets.Rows[i]["+Z"]
                        - (double)offsets.Rows[i]["dZ"];
                    offsets.Rows[i]["dZ"] = DBNull.Value;
                }

                // Resets the red marking that CheckResults sets on every row.
                offsetsGridView.Rows[i].Cells["dZ"].Style.BackColor =
                    System.Drawing.Color.White;
                offsetsGridView.Rows[i].Cells["dZ"].Style.ForeColor =
                    System.Drawing.Color.Black;
            }
        }

        public void SaveImage(int ch, string name)
        {
            captures[ch].SaveImage(name);
        }

        #endregion

        #region PUBLIC_PROPERTIES
        #endregion

        #region PRIVATE_VARIABLE
        MeasureConfig config = new MeasureConfig();
        /// <summary>
        /// Fixed at MAX_CAMERA slots and indexed by zero-based channel.
        /// </summary>
        CogCameraCapture[] captures = new CogCameraCapture[MAX_CAMERA];
        /// <summary>
        /// One checker is reused, so Run's overlays always reflect the latest capture.
        /// </summary>
        SharpnessChecker sharpness = new SharpnessChecker();

        double[] xPos = null;
        double[] yPos = null;
        const int MAX_CAMERA = 8;
        DataTable offsets = new DataTable();
        DataTable results = new DataTable();

        int headStartNo = 1;
        #endregion

        #region PRIVATE_METHODS

        private void clear()
        {
            // Empties results and resets the axes: X 0..3 on both graphs, Y 0..0.4 for sharpness
            // and 0..20 for standard deviation.
            results.Clear();

            //--------------------------------------
            sharpnessGraph.Clear();
            sharpnessGraph.AxisXDecimalPlaces = 2;
            sharpnessGraph.AxisYDecimalPlaces = 2;
            sharpnessGraph.RangeX = new OblelorRangeD(0.0, 3.0);
            sharpnessGraph.SetScaleLineX(0.5, -1, 2);
            sharpnessGraph.RangeY = new OblelorRangeD(0.0, 0.4);
            sharpnessGraph.SetScaleLineY(0.1, 0, 2);
            //--------------------------------------
            stdevGraph.Clear();
            stdevGraph.AxisXDecimalPlaces = 2;
            stdevGraph.AxisYDecimalPlaces = 2;
            stdevGraph.RangeX = new OblelorRangeD(0.0, 3.0);
            stdevGraph.SetScaleLineX(0.5, -1, 2);
            stdevGraph.RangeY = new OblelorRangeD(0.0, 20.0);
            stdevGraph.SetScaleLineY(10.0, 0, 2);
        }

        /// <summary>
        /// h is zero-based. Gathers every result at this head and X/Y, then plots sharpness and
        /// standard deviation against recorded Z.
        /// </summary>
        private void plotGraph(int h, double x, double y)
        {
            List<OblelorPointD> plotListSharpness = new List<OblelorPointD>();
            List<OblelorPointD> plotListStdev = new List<OblelorPointD>();
        
            double maxSharpness = 0;
            double maxStdev = 0;
            for (int i = 0; i < results.Rows.Count; ++i)
            {
                if (h != (int)results.Rows[i]["H"] - (headStartNo == 0 ? 0 : 1))
                {
                    continue;
                }
                if (x != (double)results.Rows[i]["X"] 
                    || y != (double)results.Rows[i]["Y"])
                {
                    continue;
                }

                maxSharpness = Math.Max( (double)results.Rows[i]["SH"], maxSharpness);
                maxStdev = Math.Max( (double)results.Rows[i]["ST"], maxStdev);
                plotListSharpness.Add( new OblelorPointD( 
                    (double)results.Rows[i]["Z"], (double)results.Rows[i]["SH"]));
                plotListStdev.Add( new OblelorPointD(
                    (double)results.Rows[i]["Z"], (double)results.Rows[i]["ST"]));
            }

            // 20% headroom rounded to one decimal: a peak of 0.53 gives 0.636, rounded to 0.6.
            // Because the larger of this and the current maximum is kept, the axis only grows
            // until clear().
            maxSharpness = Math.Round(maxSharpness * 1.2, 1);
            maxSharpness = Math.Max(maxSharpness, sharpnessGraph.RangeY.Max);
            sharpnessGraph.RangeY = new OblelorRangeD(0, maxSharpness);
            sharpnessGraph.SetScaleLineY(maxSharpness / 10.0, 0, 2);
            sharpnessGraph.SetVerticalLines(
                new double[] { PermissionRange.Min, PermissionRange.Max });
            // Clearing after the axes are set removes the previously plotted points before the new
            // ones are added.
            sharpnessGraph.Clear();

            // Integer division truncates down to a multiple of ten: a peak of 27 gives 32.4, then
            // 32, then 30.
            maxStdev = (int)(maxStdev * 1.2) / 10 * 10;
            maxStdev = Math.Max(maxStdev, stdevGraph.RangeY.Max);
            stdevGraph.RangeY = new OblelorRangeD(0, maxStdev);
            stdevGraph.SetScaleLineY(maxStdev / 10.0, 0, 2);
            stdevGraph.SetVerticalLines(
                new double[] { PermissionRange.Min, PermissionRange.Max });
            stdevGraph.Clear();

            // A single point uses the AddMarks overload without the extra flag; two or more points
            // pass true.
            if (plotListSharpness.Count == 1)
            {
                sharpnessGraph.AddMarks(plotListSharpness, Color.Blue, 5);
                stdevGraph.AddMarks(plotListStdev, Color.Blue, 5);
            }
            else
            {
                sharpnessGraph.AddMarks(plotListSharpness, Color.Blue, 5, true);
                stdevGraph.AddMarks(plotListStdev, Color.Blue, 5, true);
            }
        }

        private void sharpnessCheckView_Resize(object sender, EventArgs e)
        {
            // Keeps the left panel at a third of the width and the image area at half the height.
            panel1.Width = this.Width / 3;

            displayPanel.Height = this.Height / 2;
        }

        private void displayPanel_Resize(object sender, EventArgs e)
        {
            // The histogram view takes half the display panel and is refitted to its new size.
            histogramDisplay.Width = displayPanel.Size.Width / 2;

            histogramDisplay.Fit(true);
        }

        /// <summary>
        /// Shared by all three sliders: it updates the label of whichever slider moved, then
        /// replots the selected head and position.
        /// </summary>
        private void headSelect_ValueChanged(object sender, EventArgs e)
        {
            if (sender.Equals(headSelect))
            {
                if (headStartNo == 0)
                {
                    headLabel.Text = "H = " + headSelect.Value.ToString();
                }
                else
                {
                    headLabel.Text = "H = " + (headSelect.Value + 1).ToString();
                }
            }
            else if (sender.Equals(xPosSelect))
            {
                if (xPos != null)
                {
                    xPosLabel.Text = "X = " + xPos[xPosSelect.Value].ToString("F3");
                }
                else
                {
                    xPosLabel.Text = "X = 0.000";
                }
            }
            else
            {
                if (yPos != null)
                {
                    yPosLabel.Text = "Y = " + yPos[yPosSelect.Value].ToString("F3");
                }
                else
                {
                    yPosLabel.Text = "Y = 0.000";
                }
            }

            if (xPos != null || yPos != null)
            {
                plotGraph(headSelect.Value, xPos[xPosSelect.Value], yPos[yPosSelect.Value]);
            }
        }

        /// <summary>
        /// Terminates each channel's capture but, unlike Close, does not stop free run or empty the
        /// slots.
        /// </summary>
        public void Terminate()
        {
            for (int i = 0; i < config.Common.ChannelCount; ++i)
            {
                captures[i].Terminate();
            }
        }
        #endregion
    }
}
