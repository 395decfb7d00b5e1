/*
 * A user control that lays out a grid of alignment points in a read-only table, corrects measured
 * points for rotation and shift against reference points, and plots the residual error on an XY
 * graph. SetDefault or the Coordinates setter fills the table with one row per grid cell.
 * LoadMasterGlassCoordinates optionally fills the master correction table. Calcurate(d, m, first)
 * places the sampled reference and measured points onto grid cells and then calls Calcurate(),
 * which fits or reuses the correction, writes the result columns XM/YM and refreshes the labels
 * and graph. The table rows are the shared state: the Coordinates getter reads the results back
 * from them and redraw plots them.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Oblelor.McLibs;
using Oblelor.VisionControls;

namespace Oblelor.Alignment
{
    public partial class AlignAreaCoordinatesEdit : UserControl
    {
        #region コンポーネント
        private DataGridView resultView;
        private XyGraph xyGraph;
        private Splitter splitter1;
        private Panel panel1;
        private Label yRangeLabel;
        private Label xRangeLabel;
        private Label aveLabel;
        private Label stdevLabel;
        private Label divLabel;
        private RadioButton pointsViewSelect;
        private RadioButton gridViewSelect;
        #endregion

        /// <summary>
        /// Returns a new range built from errorX, which holds the X error range found by the last
        /// Calcurate().
        /// </summary>
        public OblelorRangeD ErrorX
        {
            get
            {
                return new OblelorRangeD(errorX);
            }
        }

        /// <summary>
        /// Same as ErrorX for the Y error range.
        /// </summary>
        public OblelorRangeD ErrorY
        {
            get
            {
                return new OblelorRangeD(errorY);
            }
        }

        /// <summary>
        /// Selects how Calcurate() smooths residuals: not at all, along each row (X), or along each
        /// column (Y).
        /// </summary>
        public enum AverageType { None, AverageX, AverageY };

        /// <summary>
        /// Read on each Calcurate() call, so a change takes effect the next time Calcurate() runs
        /// without new data.
        /// </summary>
        public AverageType AverageMode = AverageType.None;

        /// <summary>
        /// Master glass correction per grid cell, indexed [row, column]. A non-null cell is added
        /// to the reference point before rotation, and it also marks cells that get result values
        /// outside the measured box.
        /// </summary>
        private AlignCoordinates master = new AlignCoordinates(AlignMachineType.DXP3512, 0, 125.00);
        /// <summary>
        /// Grid layout: its origin and pitch map sampled positions to cell indexes, and its Offset
        /// dimensions size data, meas, the table rows and the graph range.
        /// </summary>
        private AlignCoordinates coord = new AlignCoordinates(AlignMachineType.DXP3512, 0, 125.00);
        /// <summary>
        /// Bounding box of the grid cells hit by the last Calcurate(d, m, first) input. Every loop
        /// in Calcurate() runs over this box only.
        /// </summary>
        private int colMin = 0;
        private int colMax = 0;
        private int rowMin = 0;
        private int rowMax = 0;
        /// <summary>
        /// Reference (data) and measured (meas) points copied into grid cells. They stay null until
        /// Calcurate(d, m, first) runs, and Calcurate() returns at once while either is null.
        /// </summary>
        private OblelorPointD[,] data = null;
        private OblelorPointD[,] meas = null;

        /// <summary>
        /// Fitted correction: rotation angle in radians, the pivot point and the residual shift.
        /// When all five values are zero, Calcurate() treats the fit as not done and fits again.
        /// Otherwise the stored values are reused.
        /// </summary>
        private double rotate = 0;
        private OblelorPointD origin = new OblelorPointD();
        private OblelorPointD offset = new OblelorPointD();

        /// <summary>
        /// Min/max residual ranges, filled by Calcurate() and exposed through ErrorX and ErrorY.
        /// </summary>
        private OblelorRangeD errorX = new OblelorRangeD();
        private OblelorRangeD errorY = new OblelorRangeD();

        /// <summary>
        /// Builds six columns: XNO and YNO hold ints, and the other four hold doubles shown with
        /// four decimals. Other code reads these cells by name and casts them to int or double, so
        /// each ValueType must match what is stored.
        /// </summary>
        public AlignAreaCoordinatesEdit()
        {
            InitializeComponent();

            DataGridViewTextBoxColumn columnNoX = new DataGridViewTextBoxColumn();
            columnNoX.HeaderText = "XNO";
            columnNoX.Name = "XNO";
            columnNoX.ValueType = Type.GetType("System.Int32");

            DataGridViewTextBoxColumn columnNoY = new DataGridViewTextBoxColumn();
            columnNoY.HeaderText = "YNO";
            columnNoY.Name = "YNO";
            columnNoY.ValueType = Type.GetType("System.Int32");

            DataGridViewTextBoxColumn columnOriginX = new DataGridViewTextBoxColumn();
            columnOriginX.HeaderText = "XO";
            columnOriginX.Name = "XO";
            columnOriginX.ValueType = Type.GetType("System.Double");
            columnOriginX.DefaultCellStyle.Format = "F4";

            DataGridViewTextBoxColumn columnOriginY = new DataGridViewTextBoxColumn();
            columnOriginY.HeaderText = "YO";
            columnOriginY.Name = "YO";
            columnOriginY.ValueType = Type.GetType("System.Double");
            columnOriginY.DefaultCellStyle.Format = "F4";

            DataGridViewTextBoxColumn columnMeasX = new DataGridViewTextBoxColumn();
            columnMeasX.HeaderText = "XM";
            columnMeasX.Name = "XM";
            columnMeasX.ValueType = Type.GetType("System.Double");
            columnMeasX.DefaultCellStyle.Format = "F4";

            DataGridViewTextBoxColumn columnMeasY = new DataGridViewTextBoxColumn();
            columnMeasY.HeaderText = "YM";
            columnMeasY.Name = "YM";
            columnMeasY.ValueType = Type.GetType("System.Double");
            columnMeasY.DefaultCellStyle.Format = "F4";

            // The order is significant. SetDefault, the Coordinates setter and Calcurate() write
            // cells by index 0 to 5, while other code reads them by name, so the index order must
            // stay XNO, YNO, XO, YO, XM, YM.
            resultView.Columns.AddRange(new DataGridViewColumn[]
			{columnNoX, columnNoY, columnOriginX, columnOriginY, columnMeasX, columnMeasY});
            resultView.RowHeadersVisible = false;
            resultView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            resultView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

            resultView.AllowUserToAddRows = false;
            resultView.AllowUserToDeleteRows = false;
            // Users cannot edit the table. Rows are only replaced by code.
            resultView.ReadOnly = true;

            xyGraph.LabelEnable = false;
            // The scale step of 0.01 matches the 0.01 spacing redraw uses between grid cells in
            // grid view.
            xyGraph.SetScaleLineX(0.01, 0, 1);
            xyGraph.SetScaleLineY(0.01, 0, 1);

            // Setting this raises gridViewSelect_CheckedChanged, which colours the buttons and
            // calls redraw. With no rows yet, redraw returns without drawing.
            gridViewSelect.Checked = true;
        }

        /// <summary>
        /// Starts over with a fresh layout: it replaces master and coord and drops data and meas,
        /// so Calcurate() does nothing until new input arrives. It then rebuilds the table with one
        /// row per non-null coord cell, sets XO and YO to zero and leaves XM and YM empty.
        /// </summary>
        public void SetDefault(AlignMachineType type, int ch, double camPitch)
        {
            master = new AlignCoordinates(type, ch, camPitch);
            coord = new AlignCoordinates(type, ch, camPitch);
            data = null;
            meas = null;

            // The first pass only counts non-null cells so the row array can be sized. The second
            // pass fills it, and the rows are added in one call.
            int cnt = 0;
            for (int i = 0; i < coord.Offset.GetLength(0); i++)
            {
                for (int j = 0; j < coord.Offset.GetLength(1); j++)
                {
                    if (coord.Offset[i, j] != null)
                    {
                        cnt++;
                    }
                }
            }
            resultView.Rows.Clear();
            DataGridViewRow[] rs = new DataGridViewRow[cnt];
            cnt = 0;
            for (int i = 0; i < coord.Offset.GetLength(0); i++)
            {
                for (int j = 0; j < coord.Offset.GetLength(1); j++)
                {
                    if (coord.Offset[i, j] != null)
                    {
                        DataGridViewRow r = new DataGridViewRow();
                        r.CreateCells(resultView);
                        // Offset is indexed [row, column], so the column index j goes to XNO and
                        // the row index i goes to YNO.
                        r.Cells[0].Value = j;
                        r.Cells[1].Value = i;
                        r.Cells[2].Value = 0.0;
                        r.Cells[3].Value = 0.0;
                        rs[cnt++] = r;
                    }
                }
            }
            resultView.Rows.AddRange(rs);
            redraw();
        }

        /// <summary>
        /// Sets every existing master cell to (0, 0) and leaves null cells null. The set of master
        /// positions is unchanged, but their correction terms now add nothing.
        /// </summary>
        public void ClearMasterGlassCoordinates()
        {
            for (int r = 0; r < master.Offset.GetLength(0); r++)
            {
                for (int c = 0; c < master.Offset.GetLength(1); c++)
                {
                    if (master.Offset[r, c] != null)
                    {
                        master.Offset[r, c] = new OblelorPointD(0.0, 0.0);
                    }
                }
            }
        }

        /// <summary>
        /// Loads the master table, then completes it in four steps: it fills single gaps along
        /// rows, widens each row to the full width, fills single gaps down columns, and extends the
        /// top and bottom rows to the full height. The later steps work on values the earlier ones
        /// produced.
        /// </summary>
        public void LoadMasterGlassCoordinates(string fname)
        {
            // These stay null until the first non-null cell is found. The code below needs at
            // least one non-null cell within the loaded row and column range.
            OblelorRange newcols = null;
            OblelorRange newrows = null;

            master.Load(fname);

            // The scan is limited to the RowRange and ColumnRange reported by the loaded table,
            // which gives the bounding box of cells that are present.
            for (int r = master.RowRange.Min; r <= master.RowRange.Max; r++)
            {
                for (int c = master.ColumnRange.Min; c <= master.ColumnRange.Max; c++)
                {
                    if (master.Offset[r, c] != null)
                    {
                        if (newcols == null)
                        {
                            newcols = new OblelorRange(c, c);
                            newrows = new OblelorRange(r, r);
                        }
                        else
                        {
                            newcols.Min = Math.Min(newcols.Min, c);
                            newcols.Max = Math.Max(newcols.Max, c);
                            newrows.Min = Math.Min(newrows.Min, r);
                            newrows.Max = Math.Max(newrows.Max, r);
                        }
                    }
                }
            }

            // Only a single missing cell between two present neighbours is filled, with their
            // mean. For example, X values 0.002, null, 0.004 give 0.003. The loop stops one short
            // of each edge so c - 1 and c + 1 stay inside the box. A gap of two cells stays null.
            for (int r = newrows.Min; r <= newrows.Max; r++)
            {
                for (int c = newcols.Min + 1; c < newcols.Max; c++)
                {
                    if (master.Offset[r, c - 1] != null
                        && master.Offset[r, c] == null
                        && master.Offset[r, c + 1] != null)
                    {
                        double x = (master.Offset[r, c - 1].X + master.Offset[r, c + 1].X) / 2.0;
                        double y = (master.Offset[r, c - 1].Y + master.Offset[r, c + 1].Y) / 2.0;
                        master.Offset[r, c] = new OblelorPointD(x, y);
                    }
                }
            }
            // A row whose left box-edge cell is null is skipped entirely, including the extension
            // to the right. Otherwise each cell left of the box gets a new point built from the
            // left edge value, and each cell right of the box gets one from the right edge value.
            for (int r = newrows.Min; r <= newrows.Max; r++)
            {
                if (master.Offset[r, newcols.Min] == null)
                {
                    continue;
                }
                for (int c = 0; c < newcols.Min; c++)
                {
                    master.Offset[r, c] = new OblelorPointD(master.Offset[r, newcols.Min]);
                }
                for (int c = (newcols.Max + 1); c < master.Offset.GetLength(1); c++)
                {
                    master.Offset[r, c] = new OblelorPointD(master.Offset[r, newcols.Max]);
                }
            }

            // This runs after the rows were widened, so it covers every column and fills single
            // vertical gaps with the mean of the cells above and below.
            for (int c = 0; c < master.Offset.GetLength(1); c++)
            {
                for (int r = newrows.Min + 1; r < newrows.Max; r++)
                {
                    if (master.Offset[r - 1, c] != null
                        && master.Offset[r, c] == null
                        && master.Offset[r + 1, c] != null)
                    {
                        double x = (master.Offset[r - 1, c].X + master.Offset[r + 1, c].X) / 2.0;
                        double y = (master.Offset[r - 1, c].Y + master.Offset[r + 1, c].Y) / 2.0;
                        master.Offset[r, c] = new OblelorPointD(x, y);
                    }
                }
            }
            // Rows above the box copy the top box row and rows below copy the bottom box row,
            // column by column. This relies on those two edge rows already being filled across the
            // width.
            for (int c = 0; c < master.Offset.GetLength(1); c++)
            {
                for (int r = 0; r < newrows.Min; r++)
                {
                    master.Offset[r, c] = new OblelorPointD(master.Offset[newrows.Min, c]);
                }
                for (int r = (newrows.Max + 1); r < master.Offset.GetLength(0); r++)
                {
                    master.Offset[r, c] = new OblelorPointD(master.Offset[newrows.Max, c]);
                }
            }
        }

        /// <summary>
        /// Writes the table back into coord and returns that same coord field. Each row stores
        /// XM/YM when results exist and XO/YO otherwise, so before any calculation the original
        /// offsets come back unchanged.
        /// </summary>
        public AlignCoordinates Coordinates
        {
            get
            {
                for (int i = 0; i < resultView.Rows.Count; i++ )
                {
                    int x = (int)resultView.Rows[i].Cells["XNO"].Value;
                    int y = (int)resultView.Rows[i].Cells["YNO"].Value;

                    // XM is empty in rows built by SetDefault or the setter. Only XM is checked,
                    // because Calcurate() always writes XM and YM together.
                    if (resultView.Rows[i].Cells["XM"].Value != null)
                    {
                        coord.Offset[y, x] = new OblelorPointD(
                            (double)resultView.Rows[i].Cells["XM"].Value,
                            (double)resultView.Rows[i].Cells["YM"].Value);
                    }
                    else
                    {
                        coord.Offset[y, x] = new OblelorPointD(
                            (double)resultView.Rows[i].Cells["XO"].Value,
                            (double)resultView.Rows[i].Cells["YO"].Value);
                    }
                }
                return coord;
            }
            // Replaces coord with a new instance built from the value and rebuilds the table with
            // one row per non-null cell, with XO/YO taken from the offsets and XM/YM empty.
            // master, data and meas are left as they were.
            set
            {
                coord = new AlignCoordinates(value);
                int cnt = 0;
                for (int i = 0; i < coord.Offset.GetLength(0); i++)
                {
                    for (int j = 0; j < coord.Offset.GetLength(1); j++)
                    {
                        if (coord.Offset[i, j] != null)
                        {
                            cnt++;
                        }
                    }
                }
                DataGridViewRow[] rs = new DataGridViewRow[cnt];
                cnt = 0;
                for (int i = 0; i < coord.Offset.GetLength(0); i++)
                {
                    for (int j = 0; j < coord.Offset.GetLength(1); j++)
                    {
                        if (coord.Offset[i, j] != null)
                        {
                            DataGridViewRow r = new DataGridViewRow();
                            r.CreateCells(resultView);
                            r.Cells[0].Value = j;
                            r.Cells[1].Value = i;
                            r.Cells[2].Value = coord.Offset[i, j].X;
                            r.Cells[3].Value = coord.Offset[i, j].Y;
                            rs[cnt++] = r;
                        }
                    }
                }
                resultView.Visible = false;
                resultView.Rows.Clear();
                resultView.Rows.AddRange(rs);
                resultView.Visible = true;
                
                xyGraph.LabelEnable = false;
                // The graph spans from -0.03 to columns × 0.01 + 0.02. For example, 10 columns
                // give -0.03 to 0.12, which holds cell positions 0 to 0.09 plus a margin.
                xyGraph.RangeX = new OblelorRangeD(-0.03, coord.Offset.GetLength(1) * 0.01 + 0.02);
                xyGraph.RangeY = new OblelorRangeD(-0.03, coord.Offset.GetLength(0) * 0.01 + 0.02);
                
                redraw();
            }
        }

        /// <summary>
        /// Takes matching arrays of reference points (d) and measured points (m), where each [r, c]
        /// pair describes one sample. If first is true, the stored fit is cleared so that
        /// Calcurate() fits again. Both arrays need at least one element.
        /// </summary>
        public void Calcurate(OblelorPointD[,] d, OblelorPointD[,] m, bool first)
        {
            if (d.GetLength(0) != m.GetLength(0))
            {
                throw new Exception("Bad Matrix, Data Dimension(0) = "
                    + d.GetLength(0) + ", Result Dimension(0) = " + m.GetLength(0));
            }
            if (d.GetLength(1) != m.GetLength(1))
            {
                throw new Exception("Bad Matrix, Data Dimension(1) = "
                    + d.GetLength(1) + ", Result Dimension(1) = " + m.GetLength(1));
            }

            // With first false and a non-zero fit stored, Calcurate() reuses the earlier rotation,
            // origin and offset.
            if (first)
            {
                rotate = 0;
                origin.SetXY(0, 0);
                offset.SetXY(0, 0);
            }

            // The arrays are rebuilt at the full grid size on every call, so cells from earlier
            // input do not carry over.
            data = new OblelorPointD[coord.Offset.GetLength(0), coord.Offset.GetLength(1)];
            meas = new OblelorPointD[coord.Offset.GetLength(0), coord.Offset.GetLength(1)];

            // d[0,0] seeds the box so that Math.Min and Math.Max start from a real cell.
            colMin = (int)Math.Round((d[0, 0].X - coord.OriginX) / coord.PitchX);
            colMax = (int)Math.Round((d[0, 0].X - coord.OriginX) / coord.PitchX);
            rowMin = (int)Math.Round((d[0, 0].Y - coord.OriginY) / coord.PitchY);
            rowMax = (int)Math.Round((d[0, 0].Y - coord.OriginY) / coord.PitchY);

            for (int r = 0; r < d.GetLength(0); r++)
            {
                for (int c = 0; c < d.GetLength(1); c++)
                {
                    // A sample goes to the cell nearest its position. For example, with OriginX 0
                    // and PitchX 5, X = 14.8 gives 2.96, which rounds to column 3. Every sample
                    // must land inside the coord grid. If two samples round to the same cell, the
                    // later one overwrites the earlier one.
                    int x = (int)Math.Round((d[r, c].X - coord.OriginX) / coord.PitchX);
                    int y = (int)Math.Round((d[r, c].Y - coord.OriginY) / coord.PitchY);
                    colMin = Math.Min(colMin, x);
                    colMax = Math.Max(colMax, x);
                    rowMin = Math.Min(rowMin, y);
                    rowMax = Math.Max(rowMax, y);


                    data[y, x] = new OblelorPointD(d[r, c]);
                    meas[y, x] = new OblelorPointD(m[r, c]);
                }
            }

            // Uses the same single-gap rule as the master load: horizontal first, then vertical.
            // data and meas are filled together, so a cell is present in both arrays or in
            // neither.
            for (int r = rowMin; r <= rowMax; r++)
            {
                for (int c = colMin + 1; c <= colMax - 1; c++)
                {
                    if (data[r, c - 1] != null && data[r, c] == null && data[r, c + 1] != null)
                    {
                        data[r, c] = new OblelorPointD(
                            (data[r, c - 1].X + data[r, c + 1].X) / 2.0,
                            (data[r, c - 1].Y + data[r, c + 1].Y) / 2.0);
                        meas[r, c] = new OblelorPointD(
                            (meas[r, c - 1].X + meas[r, c + 1].X) / 2.0,
                            (meas[r, c - 1].Y + meas[r, c + 1].Y) / 2.0);
                    }
                }
            }
            for (int c = colMin; c <= colMax; c++)
            {
                for (int r = rowMin + 1; r <= rowMax - 1; r++)
                {
                    if (data[r - 1, c] != null && data[r, c] == null && data[r + 1, c] != null)
                    {
                        data[r, c] = new OblelorPointD(
                            (data[r - 1, c].X + data[r + 1, c].X) / 2.0,
                            (data[r - 1, c].Y + data[r + 1, c].Y) / 2.0);
                        meas[r, c] = new OblelorPointD(
                            (meas[r - 1, c].X + meas[r + 1, c].X) / 2.0,
                            (meas[r - 1, c].Y + meas[r + 1, c].Y) / 2.0);
                    }
                }
            }

            // The grid now holds the samples, so the shared routine computes the correction and
            // the results.
            Calcurate();
        }

        /// <summary>
        /// Computes the residual for every box cell as the corrected reference minus the measured
        /// point. It then optionally removes spikes and smooths, updates the statistics and labels,
        /// and spreads the result to master cells outside the box. Finally it writes XM/YM = XO/YO
        /// + residual into the table. Every cell in the box must be present in data and meas.
        /// </summary>
        public void Calcurate()
        {
            if (data == null || meas == null)
            {
                return;
            }

            OblelorPointD[,] p1 = new OblelorPointD[data.GetLength(0), data.GetLength(1)];
            OblelorPointD[,] p2 = new OblelorPointD[data.GetLength(0), data.GetLength(1)];

            // A fit that comes out exactly zero in all five values is fitted again on the next
            // call.
            if (rotate == 0 && offset.X == 0 && offset.Y == 0
                && origin.X == 0 && origin.Y == 0)
            {
                // 回転補正を行う.

                double rowCount = 0;
                double slopeSum = 0;

                // Each row of the box adds one slope, taken from the measured points minus the
                // master term. The reference points do not enter the slope. The intercept that
                // CreateSlope returns is not used.
                for (int r = rowMin; r <= rowMax; r++)
                {
                    List<OblelorPointD> p0 = new List<OblelorPointD>();
                    for (int col = colMin; col <= colMax; col++)
                    {
                        if (master.Offset[r, col] != null)
                        {
                            p0.Add(new OblelorPointD(
                                meas[r, col].X - master.Offset[r, col].X,
                                meas[r, col].Y - master.Offset[r, col].Y));
                        }
                        else
                        {
                            p0.Add(new OblelorPointD(meas[r, col].X, meas[r, col].Y));
                        }
                    }
                    double slope;
                    double intercept;
                    RegressionLine.CreateSlope(p0, out slope, out intercept);
                    slopeSum += slope;
                    rowCount += 1;
                }
                // slopeSum holds the total of the per-row slopes and rowCount the row count, so the
                // angle is the arctangent of the mean slope. Example: slopes 0.0010 and 0.0030
                // over two rows give atan(0.0020), about 0.0020 rad.
                rotate = Math.Atan(slopeSum / rowCount);

                // 原点補正を行う.

                origin.X = data[rowMin, colMin].X;
                // Together with the line above, this puts the rotation pivot at the reference
                // point of the box corner cell (rowMin, colMin).
                origin.Y = data[rowMin, colMin].Y;

                // The offset keeps the master glass term at the first cell. It is the residual
                // translation once the glass error there is taken out.
                // A null master entry counts as no glass error.
                OblelorPointD plate = master.Offset[rowMin, colMin] ?? new OblelorPointD();
                offset.X = meas[rowMin, colMin].X - data[rowMin, colMin].X - plate.X;
                offset.Y = meas[rowMin, colMin].Y - data[rowMin, colMin].Y - plate.Y;
            }

            // Sine and cosine are computed once, outside the loop over cells.
            double s = Math.Sin(rotate);
            double c = Math.Cos(rotate);

            for (int r = rowMin; r <= rowMax; r++)
            {
                for (int col = colMin; col <= colMax; col++)
                {
                    double rx;
                    double ry;

                    if (master.Offset[r, col] != null)
                    {
                        // The reference point is taken relative to the pivot, and the master term
                        // is added, before rotation. In the lines below it is rotated about the
                        // pivot and shifted by offset. Example: rotate 0, no master term, origin
                        // (0,0), offset (0.001,0), data (10,5) and meas (10.0005,5) give p1 =
                        // (0.0005, 0).
                        rx = (data[r, col].X - origin.X) + master.Offset[r, col].X;
                        ry = (data[r, col].Y - origin.Y) + master.Offset[r, col].Y;
                    }
                    else
                    {
                        rx = (data[r, col].X - origin.X);
                        ry = (data[r, col].Y - origin.Y);
                    }

                    double mx = rx * c - ry * s + origin.X + offset.X;
                    double my = rx * s + ry * c + origin.Y + offset.Y;
                    p1[r, col] = new OblelorPointD(mx - meas[r, col].X, my - meas[r, col].Y);
                }
            }

            // A cell whose X or Y differs by 0.002 or more from either neighbour is replaced by
            // the mean of the two neighbours. For example, neighbour X values 0.000 and 0.001 with
            // the cell at 0.004 give 0.0005. Values change in place, so a replaced cell is the
            // left neighbour for the next check.
            if (AverageMode == AverageType.AverageX || AverageMode == AverageType.AverageY)
            {
                // Every row is checked. colMin and colMax have only one horizontal neighbour and
                // are never spike-checked here.
                for (int r = rowMin; r <= rowMax; r++)
                {
                    for (int col = colMin + 1; col <= colMax - 1; col++)
                    {
                        if (p1[r, col - 1] != null && p1[r, col] != null && p1[r, col + 1] != null)
                        {
                            double xx1 = p1[r, col].X - p1[r, col - 1].X;
                            double xx2 = p1[r, col + 1].X - p1[r, col].X;
                            if (0.002 <= Math.Abs(xx1) || 0.002 <= Math.Abs(xx2))
                            {
                                p1[r, col].X = (p1[r, col + 1].X + p1[r, col - 1].X) / 2.0;
                                p1[r, col].Y = (p1[r, col + 1].Y + p1[r, col - 1].Y) / 2.0;
                            }
                            double yy1 = p1[r, col].Y - p1[r, col - 1].Y;
                            double yy2 = p1[r, col + 1].Y - p1[r, col].Y;
                            if (0.002 <= Math.Abs(yy1) || 0.002 <= Math.Abs(yy2))
                            {
                                p1[r, col].X = (p1[r, col + 1].X + p1[r, col - 1].X) / 2.0;
                                p1[r, col].Y = (p1[r, col + 1].Y + p1[r, col - 1].Y) / 2.0;
                            }
                        }
                    }
                }
                // The vertical pass runs on values the horizontal pass has already adjusted, so a
                // cell can be replaced twice.
                for (int col = colMin; col <= colMax; col++)
                {
                    for (int r = rowMin + 1; r <= rowMax - 1; r++)
                    {
                        if (p1[r - 1, col] != null && p1[r, col] != null && p1[r + 1, col] != null)
                        {
                            double xx1 = p1[r, col].X - p1[r - 1, col].X;
                            double xx2 = p1[r + 1, col].X - p1[r, col].X;
                            if (0.002 <= Math.Abs(xx1) || 0.002 <= Math.Abs(xx2))
                            {
                                p1[r, col].X = (p1[r + 1, col].X + p1[r - 1, col].X) / 2.0;
                                p1[r, col].Y = (p1[r + 1, col].Y + p1[r - 1, col].Y) / 2.0;
                            }
                            double yy1 = p1[r, col].Y - p1[r - 1, col].Y;
                            double yy2 = p1[r + 1, col].Y - p1[r, col].Y;
                            if (0.002 <= Math.Abs(yy1) || 0.002 <= Math.Abs(yy2))
                            {
                                p1[r, col].X = (p1[r + 1, col].X + p1[r - 1, col].X) / 2.0;
                                p1[r, col].Y = (p1[r + 1, col].Y + p1[r - 1, col].Y) / 2.0;
                            }
                        }
                    }
                }
            }
            // Averages are read from p1, so each p2 cell is the mean of unsmoothed neighbours.
            // AverageX needs at least two columns in the box, and AverageY needs at least two
            // rows, because the edge cases read one cell inward.
            for (int r = rowMin; r <= rowMax; r++)
            {
                for (int col = colMin; col <= colMax; col++)
                {
                    if (AverageMode == AverageType.AverageX)
                    {
                        if (col == colMin)
                        {
                            // At the box edge only two cells exist, so their mean is used.
                            // Interior cells use three: for example, 0.001, 0.002 and 0.006 give
                            // 0.003.
                            p2[r, col] = new OblelorPointD((p1[r, col].X + p1[r, col + 1].X) / 2.0 ,
                                                       (p1[r, col].Y + p1[r, col + 1].Y) / 2.0);
                        }
                        else if (col == colMax)
                        {
                            p2[r, col] = new OblelorPointD((p1[r, col - 1].X + p1[r, col].X) / 2.0,
                                                       (p1[r, col - 1].Y + p1[r, col].Y) / 2.0);
                        }
                        else
                        {
                            p2[r, col] = new OblelorPointD(
                                (p1[r, col - 1].X + p1[r, col].X + p1[r, col + 1].X) / 3.0,
                                (p1[r, col - 1].Y + p1[r, col].Y + p1[r, col + 1].Y) / 3.0);
                        }
                    }
                    else if (AverageMode == AverageType.AverageY)
                    {
                        if (r == rowMin)
                        {
                            p2[r, col] = new OblelorPointD((p1[r, col].X + p1[r + 1, col].X) / 2.0,
                                                       (p1[r, col].Y + p1[r + 1, col].Y) / 2.0);
                        }
                        else if (r == rowMax)
                        {
                            p2[r, col] = new OblelorPointD((p1[r - 1, col].X + p1[r, col].X) / 2.0,
                                                       (p1[r - 1, col].Y + p1[r, col].Y) / 2.0);
                        }
                        else
                        {
                            p2[r, col] = new OblelorPointD(
                                (p1[r - 1, col].X + p1[r, col].X + p1[r + 1, col].X) / 3.0,
                                (p1[r - 1, col].Y + p1[r, col].Y + p1[r + 1, col].Y) / 3.0);
                        }
                    }
                    else
                    {
                        p2[r, col] = new OblelorPointD(p1[r, col]);
                    }
                }
            }
            // Min and max start from the corner cell so the ranges reflect only values present in
            // p2, not the open default of a fresh range.
            errorX.Min = p2[rowMin, colMin].X;
            errorX.Max = p2[rowMin, colMin].X;
            errorY.Min = p2[rowMin, colMin].Y;
            errorY.Max = p2[rowMin, colMin].Y;
            // sum_d becomes the mean length of the residual vectors. For example, a residual of
            // (0.003, 0.004) adds 0.005. cnt is the number of cells in the box.
            double sum_d = 0.0;
            double stdev = 0;
            int cnt = (rowMax - rowMin + 1) * (colMax - colMin + 1);
            for (int r = rowMin; r <= rowMax; r++)
            {
                for (int col = colMin; col <= colMax; col++)
                {
                    errorX.Min = Math.Min(errorX.Min, p2[r, col].X);
                    errorX.Max = Math.Max(errorX.Max, p2[r, col].X);
                    errorY.Min = Math.Min(errorY.Min, p2[r, col].Y);
                    errorY.Max = Math.Max(errorY.Max, p2[r, col].Y);
                    sum_d += Math.Sqrt(Math.Pow(p2[r, col].X, 2) + Math.Pow(p2[r, col].Y, 2));
                }
            }
            sum_d /= (double)cnt;
            for (int r = rowMin; r <= rowMax; r++)
            {
                for (int col = colMin; col <= colMax; col++)
                {
                    stdev += Math.Pow(Math.Sqrt(Math.Pow(p2[r, col].X, 2) + Math.Pow(p2[r, col].Y, 2)) - sum_d, 2);
                }
            }
            // This is the sample standard deviation of the residual lengths (divisor cnt - 1),
            // times three. With a single cell the divisor is zero and the result is NaN.
            stdev = Math.Sqrt(stdev / (double)(cnt - 1)) * 3.0;

            // The DIV text is fixed and matches the 0.01 spacing of the graph grid.
            divLabel.Text = "DIV = 0.0100[mm]";
            xRangeLabel.Text = "XR = " + errorX.Min.ToString("F4") + ", "
                               + errorX.Max.ToString("F4") + "[mm]";
            yRangeLabel.Text = "YR = " + errorY.Min.ToString("F4") + ", "
                               + errorY.Max.ToString("F4") + "[mm]";
            aveLabel.Text = "AVE = " + sum_d.ToString("F4") + "[mm]";
            stdevLabel.Text = "3 SIGMA = " + stdev.ToString("F4") + "[mm]";

            // マスターガラスのオフセットがある行列は，登録されている点で
            // すべて埋める．マスターガラスの座標を有効にする.

            for (int col = colMin; col <= colMax; col++)
            {
                for (int r = 0; r < rowMin; r++)
                {
                    if (master.Offset[r, col] != null)
                    {
                        p2[r, col] = new OblelorPointD(p2[rowMin, col]);
                    }
                }
                for (int r = rowMax + 1; r < p2.GetLength(0); r++)
                {
                    if (master.Offset[r, col] != null)
                    {
                        p2[r, col] = new OblelorPointD(p2[rowMax, col]);
                    }
                }
            }
            for (int r = 0; r < p2.GetLength(0); r++)
            {
                for (int col = 0; col < colMin; col++)
                {
                    if (master.Offset[r, col] != null)
                    {
                        p2[r, col] = new OblelorPointD(p2[r, colMin]);
                    }
                }
                for (int col = colMax + 1; col < p2.GetLength(1); col++)
                {
                    if (master.Offset[r, col] != null)
                    {
                        p2[r, col] = new OblelorPointD(p2[r, colMax]);
                    }
                }
            }

            // Each row is rebuilt from its existing XNO, YNO, XO and YO, and XM/YM are XO/YO plus
            // the residual of its cell. For example, XO 0.0020 with a residual of -0.0005 gives XM
            // 0.0015. Every table row's cell must have a p2 value, either inside the box or from
            // the master-based extension.
            DataGridViewRow[] rs = new DataGridViewRow[resultView.Rows.Count];
            for (int i = 0; i < resultView.Rows.Count; i++)
            {
                int x = (int)resultView.Rows[i].Cells["XNO"].Value;
                int y = (int)resultView.Rows[i].Cells["YNO"].Value;

                DataGridViewRow r = new DataGridViewRow();
                r.CreateCells(resultView);
                r.Cells[0].Value = x;
                r.Cells[1].Value = y;
                r.Cells[2].Value = (double)resultView.Rows[i].Cells["XO"].Value;
                r.Cells[3].Value = (double)resultView.Rows[i].Cells["YO"].Value;
                r.Cells[4].Value = (double)resultView.Rows[i].Cells["XO"].Value + p2[y, x].X;
                r.Cells[5].Value = (double)resultView.Rows[i].Cells["YO"].Value + p2[y, x].Y;

                rs[i] = r;
            }
            resultView.Rows.Clear();
            resultView.Rows.AddRange(rs);

            // After each calculation the view switches to grid. If grid view is already checked,
            // the handler would not fire, so redraw is called directly. Otherwise setting Checked
            // raises the handler, which redraws.
            if (gridViewSelect.Checked)
            {
                redraw();
            }
            else
            {
                gridViewSelect.Checked = true;
            }
        }

        /// <summary>
        /// Clears the graph and plots the table: red marks for XO/YO and blue marks for XM/YM
        /// relative to XO/YO, skipping rows without results. It does nothing when the table is
        /// empty.
        /// </summary>
        private void redraw()
        {
            if (resultView.Rows.Count == 0)
            {
                return;
            }

            List<OblelorPointD> origins = new List<OblelorPointD>();
            List<OblelorPointD> measures = new List<OblelorPointD>();

            if (gridViewSelect.Checked)
            {
                // In grid view each cell sits at 0.01 × its index plus its value, so errors show
                // as displacement around a regular lattice. For example, XNO 3, XO 0.0010 and XM
                // 0.0025 put the red mark at x = 0.031 and the blue mark at x = 0.0315.
                for (int i = 0; i < resultView.Rows.Count; i++)
                {
                    int x = (int)resultView.Rows[i].Cells["XNO"].Value;
                    int y = (int)resultView.Rows[i].Cells["YNO"].Value;
                    double xo = (double)resultView.Rows[i].Cells["XO"].Value;
                    double yo = (double)resultView.Rows[i].Cells["YO"].Value;

                    origins.Add(new OblelorPointD(
                        0.01 * x + xo,
                        0.01 * y + yo));

                    if (resultView.Rows[i].Cells["XM"].Value != null
                     && resultView.Rows[i].Cells["YM"].Value != null)
                    {
                        double xm = (double)resultView.Rows[i].Cells["XM"].Value;
                        double ym = (double)resultView.Rows[i].Cells["YM"].Value;

                        measures.Add(new OblelorPointD(
                            0.01 * x + (xm - xo),
                            0.01 * y + (ym - yo)));
                    }
                    // This sets the same range as the Coordinates setter. It is assigned once per
                    // row, with the same values each time.
                    xyGraph.RangeX = new OblelorRangeD(-0.03, coord.Offset.GetLength(1) * 0.01 + 0.02);
                    xyGraph.RangeY = new OblelorRangeD(-0.03, coord.Offset.GetLength(0) * 0.01 + 0.02);
                }
            }
            else
            {
                // In points view all cells are drawn on top of each other around zero, with the
                // blue marks showing only XM - XO and YM - YO, on a fixed ±0.03 scale.
                for (int i = 0; i < resultView.Rows.Count; i++)
                {
                    double xo = (double)resultView.Rows[i].Cells["XO"].Value;
                    double yo = (double)resultView.Rows[i].Cells["YO"].Value;
                    origins.Add(new OblelorPointD(xo, yo));
                    if (resultView.Rows[i].Cells["XM"].Value != null
                     && resultView.Rows[i].Cells["YM"].Value != null)
                    {
                        double xm = (double)resultView.Rows[i].Cells["XM"].Value;
                        double ym = (double)resultView.Rows[i].Cells["YM"].Value;

                        measures.Add(new OblelorPointD(xm - xo, ym - yo));
                    }
                }
                xyGraph.RangeX = new OblelorRangeD(-0.03, 0.03);
                xyGraph.RangeY = new OblelorRangeD(-0.03, 0.03);
            }
            xyGraph.Clear();

            xyGraph.AddMarks(origins, System.Drawing.Color.Red, 4);
            xyGraph.AddMarks(measures, System.Drawing.Color.Blue, 4);
        }

        /// <summary>
        /// Redraws the marks when the graph is resized.
        /// </summary>
        private void xyGraph_SizeChanged(object sender, EventArgs e)
        {
            redraw();
        }

        /// <summary>
        /// Moving the splitter changes the size of the graph area, so the marks are drawn again.
        /// </summary>
        private void splitter1_SplitterMoved(object sender, SplitterEventArgs e)
        {
            redraw();
        }

        /// <summary>
        /// The two radio buttons share one panel, so checking either one unchecks the other and
        /// raises this handler in both directions. The blue background marks the active view, and
        /// redraw plots it.
        /// </summary>
        private void gridViewSelect_CheckedChanged(object sender, EventArgs e)
        {
            if (gridViewSelect.Checked)
            {
                gridViewSelect.BackColor = System.Drawing.Color.Blue;
                pointsViewSelect.BackColor = System.Drawing.Color.Transparent;
            }
            else
            {
                gridViewSelect.BackColor = System.Drawing.Color.Transparent;
                pointsViewSelect.BackColor = System.Drawing.Color.Blue;
            }
            redraw();
        }

    }
}
