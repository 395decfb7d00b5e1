/*
 * Shows mark search results for a grid of cells: up to four channel displays sit in the top panel,
 * and an XY graph below draws one detection region per cell. SetCount fixes the grid, builds the
 * regions and draws their frames. Each later SetResults call for a cell updates the channel
 * display, keeps only the marks without scale or score errors, and redraws that cell's fill and
 * points. Cells with missing marks, or with a frame toggled red, keep a copy display up to a
 * mistake limit. Clicking such a cell opens the shared editor form, and closing it writes the
 * edited marks back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

using System.Drawing;
using System.Windows.Forms;

using Oblelor.CommonControls;
using Oblelor.McLibs;
using Cognex.VisionPro;
using Cognex.VisionPro.ImageProcessing;
using Cognex.VisionPro.Display;

namespace Oblelor.VisionControls
{
    public partial class MarkViewer : UserControl
    {
        #region Variable
        /// <summary>Maximum rows</summary>
        private const int MAX_ROWS = 150;
        /// <summary>Maximum columns</summary>
        private const int MAX_COLUMNS = 150;

        /// <summary>A form to edit mark position</summary>
        private MarkDisplayForm markEdit = new MarkDisplayForm();
        /// <summary>Image display controls</summary>
        private MarkDisplay[] display = new MarkDisplay[4];
        /// <summary>Last result</summary>
        private MarkDisplay[,] backDisplay = new MarkDisplay[MAX_ROWS, MAX_COLUMNS];
        /// <summary>Mark count</summary>
        private int[,] markCount = new int[MAX_ROWS, MAX_COLUMNS];
        /// <summary>Result</summary>
        private MarkResults[,] results = new MarkResults[MAX_ROWS, MAX_COLUMNS];
        /// <summary>Detection region</summary>
        private OblelorRegionD[,] regions = new OblelorRegionD[MAX_ROWS, MAX_COLUMNS];
        /// <summary>Delay shift</summary>
        private double[,] delayShift = new double[MAX_ROWS, MAX_COLUMNS];
        /// <summary>Grid size</summary>
        private OblelorRectD grid = new OblelorRectD(20.0, 20.0);
        /// <summary>Row count</summary>
        private int rowCount = 0;
        /// <summary>Column count</summary>
        private int columnCount = 0;
        /// <summary>Mistake count</summary>
        private int mistakeCount = 0;
        /// <summary>Maximum mistake count</summary>
        private int mistakeMaxCount = 10;
        /// <summary>Channel count</summary>
        private int channelCount = 3;
        #endregion Variable

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public MarkViewer()
        {
            InitializeComponent();

            // One editor form is reused for every edit, and its Closing event is where edited
            // marks are copied back into the grid.
            markEdit.Closing += new EventHandler(dispForm_Closing);        // mark editor close event
            markPosition.LabelEnable = false;                  // stop position label

            // This goes through the setter, not just the field, because the setter creates the
            // four displays and places them in the layout, and every per-channel method indexes
            // display and needs them to exist.
            ChannelCount = 3;
        }
        #endregion Constructor

        #region Property
        /// <summary>
        /// Set automatically detected result correct or not
        /// </summary>
        public bool EditEnable
        {
            set
            {
                // This only forwards the value to the editor; both ways of opening the editor
                // overwrite EditEnable, so the value set here lasts only until the next open.
                markEdit.EditEnable = value; // for editor
            }
        }

        /// <summary>
        /// Display mistake count
        /// </summary>
        public int MaxEditCount
        {
            get
            {
                return mistakeMaxCount;
            }
            // Caps how many cells may hold a copy display at once; SetCount with edit enabled
            // overwrites it with rows times columns.
            set
            {
                mistakeMaxCount = value;
            }
        }

        /// <summary>
        /// Channel count
        /// </summary>
        public int ChannelCount
        {
            set
            {
                channelCount = value;

                // The old displays are taken out of the layout before they are disposed and
                // replaced below.
                layoutPanel.Controls.Clear();
                layoutPanel.ColumnStyles.Clear();
                layoutPanel.ColumnCount = channelCount;
                // The columns share the width evenly; for example, three channels get 33.3 percent
                // each.
                for (int i = 0; i < channelCount; i++)
                    layoutPanel.ColumnStyles.Add(new ColumnStyle(System.Windows.Forms.SizeType.Percent, 100.0f / channelCount));

                // All four displays are rebuilt whatever the count, so any images, limits, model
                // sizes and results set earlier are lost; set the channel count before sending
                // data.
                for (int i = 0; i < display.Length; i++)
                {
                    // display
                    if (display[i] != null)
                    {
                        display[i].Dispose();
                        display[i] = null;
                    }

                    display[i] = new MarkDisplay();               // display2
                    display[i].AutoFit = true;                // graph auto fit (no zoom)
                    display[i].Image = null;                  // no image
                    display[i].MouseMode = CogDisplayMouseModeConstants.Pointer; // mouse -> pointer
                    display[i].ScrollBarEnable = false;           // hide scroll bar
                    display[i].DoubleClick += new EventHandler(display_DoubleClick); // edit result position
                    // Channels are placed right to left, so channel 0 is in the last column.
                    // Displays beyond channelCount are created but not placed.
                    if (i < channelCount)
                        layoutPanel.Controls.Add(display[i], channelCount - i - 1, 0);
                }
            }
        }
        #endregion Property

        /// <summary>
        /// The property is write-only. The copy is read by SetCount to build the ranges and
        /// regions, and by SetResults to place marks, so regions and frames only match a new size
        /// after SetCount runs again.
        /// </summary>
        public OblelorRectD GridSize
        {
            set
            {
                grid = new OblelorRectD(value);
            }
        }

        #region Public method

        /// <summary>
        /// Method to clear all display, markPosition
        /// </summary>
        public void Clear()
        {
            // Marshals to the UI thread with Invoke, which blocks the caller until the clear has
            // run.
            if (InvokeRequired)
            {
                Invoke(new Action(() => Clear())); // change thread
                return;
            }

            // Only the placed displays are cleared. Results, regions, counts and the region frames
            // stay, so the grid can be refilled without calling SetCount.
            for (int i = 0; i < channelCount; i++)
            {
                display[i].ClearImage();
            }

            markPosition.ClearRectFills();
            markPosition.ClearMarks();

            // initialize
            for (int i = 0; i < regions.GetLength(0); i++)
            {
                for (int j = 0; j < regions.GetLength(1); j++)
                {
                    if (backDisplay[i, j] != null)
                    {
                        // The copy displays are disposed so the mistake counter below can restart
                        // at zero without leaving them behind.
                        backDisplay[i, j].Dispose();
                        backDisplay[i, j] = null;
                    }
                }
            }

            mistakeCount = 0;

            GC.Collect();
        }

        /// <summary>
        /// Method to set a row, column count and edit enable
        /// </summary>
        /// <param name="rows">row count</param>
        /// <param name="columns">column count</param>
        /// <param name="edit_enable"></param>
        public void SetCount(int rows, int columns, bool edit_enable)
        {
            if (InvokeRequired)
            {
                Invoke(new Action(() => SetCount(rows, columns, edit_enable))); // change thread
                return;
            }


            rowCount = rows;                    // row count
            columnCount = columns;                 // column count

            // The axis runs from one cell before the first centre to one cell past the last; with
            // 20 by 20 cells and 3 columns, the X range is -20 to 60 while the centres lie at 0,
            // 20 and 40.
            markPosition.RangeX = new OblelorRangeD(-grid.X, grid.X * columns);
            markPosition.RangeY = new OblelorRangeD(-grid.Y, grid.Y * rows);

            markPosition.SetScaleLineX(grid.X, 0, 1);
            markPosition.SetScaleLineY(grid.Y, 0, 1);

            markPosition.ClearMarks();
            markPosition.ClearRectFills();
            markPosition.ClearRectframes();


            // initialize
            for (int i = 0; i < MAX_ROWS; i++)
                for (int j = 0; j < MAX_COLUMNS; j++)
                {
                    // Every cell of the fixed 150 by 150 store is reset, not just the new grid, so
                    // cells from an earlier, larger grid do not linger; rows and columns must stay
                    // within those bounds.
                    if (backDisplay[i, j] != null)
                    {
                        backDisplay[i, j].Dispose();
                        backDisplay[i, j] = null;
                    }

                    markCount[i, j] = 0;
                    results[i, j] = null;
                    regions[i, j] = null;
                }

            for (int i = 0; i < rows; i++)
                for (int j = 0; j < columns; j++)
                {
                    // Row 0 is drawn at the top: with 2 rows and 20 unit cells, row 0 gets Y = 20
                    // and row 1 gets Y = 0.
                    OblelorPointD position = new OblelorPointD(grid.X * j, grid.Y * (rowCount - i - 1));
                    // The region is the cell shrunk by 1 on each side, so neighbouring regions
                    // keep a 2 unit gap; the cell centred at (20, 20) spans (11, 11) to (29, 29).
                    regions[i, j] = new OblelorRegionD(position.X - grid.X / 2 + 1, position.Y - grid.Y / 2 + 1, position.X + grid.X / 2 - 1, position.Y + grid.Y / 2 - 1); // create detection region
                }


            // Red frames flag every cell for editing, because SetResults keeps a copy display for
            // any red-framed cell, and the limit is raised to the cell count so no cell is
            // refused; with blue frames, copies are kept only for cells with missing marks.
            if (edit_enable == true)
            {
                markPosition.AddRectFrameMatrix(regions, Color.Red);    // draw region
                mistakeMaxCount = rows * columns;
            }
            else
                markPosition.AddRectFrameMatrix(regions, Color.Blue);   // draw region

            mistakeCount = 0;

            GC.Collect();
        }

        /// <summary>
        /// Method to set a scale limit range
        /// </summary>
        /// <param name="ch">channel</param>
        /// <param name="limit">limit range</param>
        public void SetScaleLimit(int ch, OblelorRangeD limit)
        {
            display[ch].ScaleLimit = limit;
        }

        /// <summary>
        /// Method to set a score limit range
        /// </summary>
        /// <param name="ch">channel</param>
        /// <param name="limit">limit range</param>
        public void SetScoreLimit(int ch, OblelorRangeD limit)
        {
            display[ch].ScoreLimit = limit;
        }

        /// <summary>
        /// Method to set a reference size
        /// </summary>
        /// <param name="ch">channel</param>
        /// <param name="size">reference size</param>
        public void SetModelSize(int ch, OblelorRectD size)
        {
            display[ch].ModelSize = new OblelorRectD(size);
        }

        /// <summary>
        /// Method to set a capture time
        /// </summary>
        /// <param name="ch">channel</param>
        /// <param name="time">capture time</param>
        public void SetCaptureTime(int ch, double time)
        {
            display[ch].CaptureTime = time;
        }

        /// <summary>
        /// Method to set a search time
        /// </summary>
        /// <param name="ch">channel</param>
        /// <param name="time">search time</param>
        public void SetSearchTime(int ch, double time)
        {
            display[ch].SearchTime = time;
        }

        /// <summary>
        /// Method to set a result
        /// </summary>
        /// <param name="ch">channel</param>
        /// <param name="row">row number</param>
        /// <param name="column">column number</param>
        /// <param name="cnt">mark count</param>
        /// <param name="image">image</param>
        /// <param name="records">record array</param>
        /// <param name="shapes">shapes</param>
        /// <param name="marks">result</param>
        /// <param name="shift">delay shift</param>
        public void SetResults(int ch, int row, int column, int cnt, ICogImage image, List<ICogRecord> records, MarkShapes shapes, MarkResults marks, double shift)
        {
            // Marshals the whole update to the UI thread and waits for it to finish.
            if (InvokeRequired)
            {
                Invoke(new Action(() => SetResults(ch, row, column, cnt, image, records, shapes, marks, shift)));
                return;
            }

            // The count is stored even when it is zero, because it is the expected count that
            // every later comparison for this cell uses, including the one after an edit.
            markCount[row, column] = cnt;     // mark count

            // initialize
            display[ch].ClearResults();

            // The channel display always shows the latest image and marks, whatever happens to the
            // cell below.
            display[ch].Image = image;
            display[ch].Shapes = shapes;

            display[ch].AddResult(marks, records);
            display[ch].DisplayResults(Display.Linescan);

            // With no expected marks, the cell keeps whatever results, fill and copy display it
            // already had.
            if (markCount[row, column] == 0)
            {
                return;
            }

            // set position
            int idx = -1;
            // Finds this cell's frame by an exact match of region corners, to learn whether it was
            // toggled red; idx stays -1 if no frame matches.
            List<XyGraph.RectFrame> Rectframes = markPosition.GetRectFrame();
            for (int i = 0; i < Rectframes.Count; i++)
            {
                if (regions[row, column].Min == Rectframes[i].Region.Min && regions[row, column].Max == Rectframes[i].Region.Max)
                {
                    idx = i;
                    break;
                }
            }

            // Only marks without a scale or score error count as found; for example, 4 expected
            // marks with 1 score error give 3, and the cell is short.
            results[row, column] = new MarkResults(); // result
            for (int i = 0; i < marks.Count; i++)
            {
                if ((marks[i].Type != MarkResult.AlignType.ScaleError) && (marks[i].Type != MarkResult.AlignType.ScoreError)) // no error
                {
                    results[row, column].Add(marks[i]);
                }
            }

            // set edit screen
            if ((results[row, column].Count < markCount[row, column]) || (idx != -1 && Rectframes[idx].Color == Color.Red))
            {
                // The cell needs review when marks are missing or its frame is red. Once
                // mistakeCount reaches the maximum, no copy is created or refreshed, even for a
                // cell that already has one.
                if (mistakeCount < mistakeMaxCount)
                {
                    // Only a new copy raises the count; a cell sent again reuses and refreshes its
                    // existing copy.
                    if (backDisplay[row, column] == null)
                    {
                        mistakeCount++;
                        backDisplay[row, column] = new MarkDisplay();

                    }
                    backDisplay[row, column].ModelSize = display[ch].ModelSize;
                    backDisplay[row, column].ClearImage();
                    backDisplay[row, column].Image = image;
                    backDisplay[row, column].Shapes = shapes;
                    backDisplay[row, column].AddResult(marks, records);
                    backDisplay[row, column].DisplayResults(Display.Linescan);
                    // The delay shift is recorded only for cells with a copy, since it is shown
                    // only when such a cell is opened.
                    delayShift[row, column] = shift;
                }
            }
            else
            {
                // A cell that now passes frees its copy and its slot in the mistake count.
                if (backDisplay[row, column] != null)
                {
                    mistakeCount--;
                    backDisplay[row, column].Dispose();
                    backDisplay[row, column] = null;
                    GC.Collect();
                }
            }

            // set position
            List<OblelorPointD> markPoints = new List<OblelorPointD>();

            // The region is recomputed with the same formula as SetCount, so it matches the frame
            // as long as the grid size has not changed since then.
            OblelorPointD position = new OblelorPointD(grid.X * column, grid.Y * (rowCount - row - 1));
            regions[row, column] = new OblelorRegionD(position.X - grid.X / 2 + 1, position.Y - grid.Y / 2 + 1, position.X + grid.X / 2 - 1, position.Y + grid.Y / 2 - 1); // create detection region
            List<XyGraph.RectFill> RectFills = markPosition.GetRectFills();
            List<XyGraph.Marks> Markses = markPosition.GetMarks();
            // Drops this cell's earlier fill, matched on its lower corner rounded to 3 decimals,
            // and the mark set at the same index, so a cell sent again is drawn once. In this
            // control, fills and mark sets are added and removed in pairs so their indexes stay
            // aligned.
            for (int i = 0; i < RectFills.Count; i++)
            {
                if (Math.Round(RectFills[i].Region.Min.X, 3) == Math.Round(regions[row, column].Min.X, 3) &&
                    Math.Round(RectFills[i].Region.Min.Y, 3) == Math.Round(regions[row, column].Min.Y, 3))
                {
                    RectFills.RemoveAt(i);  // detection region
                    Markses.RemoveAt(i); 
                    break;
                }
            }

            // The fill turns red when marks are missing and blue otherwise; a red frame on its own
            // leaves the fill blue.
            if (results[row, column].Count < markCount[row, column])
                markPosition.AddRectFill(regions[row, column], Color.Red);  // detection region
            else
                markPosition.AddRectFill(regions[row, column], Color.Blue); // detection region


            // Mark coordinates are rotated into the graph: X moves from the cell centre by minus
            // the mark's Y, and Y moves by the mark's X. With 2 rows and 20 unit cells, row 0
            // column 1 is centred at (20, 20), and a mark at X 3, Y 2 plots at (18, 23).
            for (int i = 0; i < results[row, column].Count; i++)
                markPoints.Add(new OblelorPointD(grid.X * column - results[row, column][i].Y, grid.Y * (rowCount - row - 1) + results[row, column][i].X));  // detection result

            markPosition.AddMarks(markPoints, Color.Orange, 3);         // draw check point
            markPosition.Repaint();
        }

        /// <summary>
        /// Method to get a detected result
        /// </summary>
        public MarkResults[,] GetMarkPositions()
        {
            // Returns the field itself, so the caller sees later updates; cells not filled since
            // the last SetCount hold null.
            return results;
        }
        #endregion Public method

        #region Private method
        /// <summary>
        /// Method to get a edit result
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dispForm_Closing(object sender, EventArgs e)
        {
            // Nothing is written back unless the editor reports a change.
            if (markEdit.Updated == false)
                return;

            int row = markEdit.RowNo;
            int column = markEdit.ColumnNo;

            // Only cells that hold a copy display accept edits; the row and column come from the
            // last time the editor was opened.
            if (backDisplay[row, column] == null)
                return;

            backDisplay[row, column].ClearResults();

            // The copy takes the editor's full result set, errors included, while the cell result
            // below keeps only error-free marks.
            backDisplay[row, column].Results = markEdit.AllResults;
            backDisplay[row, column].Shapes = markEdit.AllShapes;
            backDisplay[row, column].DisplayResults(Display.Linescan);

            // result modify
            results[row, column] = new MarkResults();
            for (int i = 0; i < markEdit.AllResults.Count; i++)
            {
                if ((markEdit.AllResults[i].Type != MarkResult.AlignType.ScaleError) && (markEdit.AllResults[i].Type != MarkResult.AlignType.ScoreError)) // no error
                    results[row, column].Add(markEdit.AllResults[i]);
            }
            List<XyGraph.RectFill> RectFills = markPosition.GetRectFills();
            for (int i = 0; i < RectFills.Count; i++)
            {
                // Fills are matched here by exact corner equality, unlike the rounded match in
                // SetResults.
                if (RectFills[i].Region.Min == regions[row, column].Min && (RectFills[i].Region.Max == regions[row, column].Max))
                {
                    // Magenta marks a cell that reaches its count after an edit, as opposed to
                    // blue for one complete on detection; red still means marks are missing.
                    if (results[row, column].Count < markCount[row, column])
                        RectFills[i].Color = Color.Red;              // detection region
                    else
                        RectFills[i].Color = Color.Magenta;          // detection region

                    // The mark set at the fill's index belongs to this cell; its points are
                    // rebuilt in cyan with the same rotation as in SetResults.
                    List<XyGraph.Marks> Markses = markPosition.GetMarks();
                    Markses[i].Points.Clear();                    // clear check point
                    Markses[i].Color = Color.Cyan;
                    for (int j = 0; j < markEdit.AllResults.Count; j++)
                    {
                        if ((markEdit.AllResults[j].Type != MarkResult.AlignType.ScaleError) && (markEdit.AllResults[j].Type != MarkResult.AlignType.ScoreError))
                            Markses[i].Points.Add(new OblelorPointD(grid.X * column - markEdit.AllResults[j].Y, grid.Y * (rowCount - row - 1) + markEdit.AllResults[j].X)); // detection result
                    }
                    break;
                }
            }
            markPosition.Repaint();
        }

        /// <summary>
        /// Method to resize
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MarkViewer_SizeChanged(object sender, EventArgs e)
        {
            // The top panel is sized for displays a third of the control's width, with height to
            // width in the ratio 4 to 7; at 694 wide that gives 231 and a panel height of 132.
            int width = this.Size.Width / 3;
            int height = width * 4 / 7;             // set height (4 x 7)
            markPanel.Height = height;

            for (int i = 0; i < display.Length; i++)
            {
                // resize display
                if (display[i] == null)
                    continue;

                display[i].Dock = DockStyle.Fill;
            }
        }

        /// <summary>
        /// Method to set a double click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void display_DoubleClick(object sender, EventArgs e) // edit result position
        {
            // Opens the editor in view mode for a channel display's current result, not tied to
            // any cell, so row, column and delay shift are reset to zero.
            MarkDisplay clicked = (MarkDisplay)sender;

            markEdit.RowNo = 0;
            markEdit.ColumnNo = 0;
            markEdit.DelayShift = 0;

            markEdit.SetModelSize(clicked.ModelSize);

            if (sender.Equals(display[0]))                         // selected display2
                markEdit.Text = "Mark Editor (Channel = 1)";
            else if (sender.Equals(display[1]))
                markEdit.Text = "Mark Editor (Channel = 2)";
            else if (sender.Equals(display[2]))
                markEdit.Text = "Mark Editor (Channel = 3)";
            else if (sender.Equals(display[3]))
                markEdit.Text = "Mark Editor (Channel = 4)";

            markEdit.EditEnable = false;                        // for manual edit
            // A display with no image leaves the editor's previous image in place.
            if (clicked.Image != null)
                markEdit.Image = clicked.Image;
            markEdit.SetResults(clicked.Shapes, clicked.Results);
            markEdit.CaptureTime = clicked.CaptureTime;
            markEdit.SearchTime = clicked.SearchTime;

            if (markEdit.Visible == false)                      // not opened
                markEdit.Show();
            else
                markEdit.BringToFront();                        // already opened
        }

        /// <summary>
        /// Method to set a detection region
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void markPosition_MouseDownOnGraph(object sender, XyGraphEventArgs args)
        {
            List<XyGraph.RectFill> RectFills = markPosition.GetRectFills();
            for (int i = 0; i < RectFills.Count; i++)
            {
                // Skips fills that do not contain the click; the bounds are inclusive.
                if (args.X < RectFills[i].Region.Min.X || RectFills[i].Region.Max.X < args.X || args.Y < RectFills[i].Region.Min.Y || RectFills[i].Region.Max.Y < args.Y)
                    continue;

                // Each fill that was hit is matched to its cell by scanning all 150 by 150 regions
                // for exact corner equality.
                for (int j = 0; j < MAX_ROWS; j++)
                    for (int k = 0; k < MAX_COLUMNS; k++)
                    {
                        if (regions[j, k] == null)
                            continue;

                        if (RectFills[i].Region.Min == regions[j, k].Min && RectFills[i].Region.Max == regions[j, k].Max)     // find detection region
                        {
                            // A matched cell without a copy display ends the click here, so its
                            // frame colour is not toggled.
                            if (backDisplay[j, k] == null)                      // not edited mistake
                                return;
                            markEdit.RowNo = j;
                            markEdit.ColumnNo = k;
                            // The editor opens editable with this cell's copy, and its row and
                            // column are where the closing handler writes back.
                            markEdit.DelayShift = delayShift[j, k];

                            markEdit.SetModelSize(backDisplay[j, k].ModelSize);

                            markEdit.CaptureTime = backDisplay[j, k].CaptureTime;
                            markEdit.SearchTime = backDisplay[j, k].SearchTime;
                            markEdit.Image = backDisplay[j, k].Image;
                            markEdit.SetResults(backDisplay[j, k].Shapes, backDisplay[j, k].Results);
                            markEdit.Text = "Mark Editor (Row = " + j + ", Column = " + k + ", Delay Shift = " + delayShift[j, k].ToString("F4") + ")";

                            markEdit.EditEnable = true;                                  // for manual edit
                            if (markEdit.Visible == false)                  // not opened
                                markEdit.Show();
                            else
                                markEdit.BringToFront();
                            return;
                        }
                    }
            }

            // change detection region color
            List<XyGraph.RectFrame> Rectframes = markPosition.GetRectFrame();
            // This is reached only when the click hit no fill matched to a cell. Clicking inside a
            // frame toggles it: blue becomes red and any other colour becomes blue, and red makes
            // the next SetResults for that cell keep a copy for editing.
            for (int i = 0; i < Rectframes.Count; i++)
            {
                if (args.X < Rectframes[i].Region.Min.X || Rectframes[i].Region.Max.X < args.X || args.Y < Rectframes[i].Region.Min.Y || Rectframes[i].Region.Max.Y < args.Y)
                    continue;

                for (int j = 0; j < MAX_ROWS; j++)
                {
                    for (int k = 0; k < MAX_COLUMNS; k++)
                    {
                        if (regions[j, k] == null)
                            continue;

                        if (Rectframes[i].Region.Min == regions[j, k].Min && Rectframes[i].Region.Max == regions[j, k].Max) // find detection region
                        {
                            if (Rectframes[i].Color == Color.Blue)      // change color
                                Rectframes[i].Color = Color.Red;
                            else
                                Rectframes[i].Color = Color.Blue;

                            markPosition.Repaint();
                            return;
                        }
                    }
                }
            }
        }
        #endregion Private method
    }
}
