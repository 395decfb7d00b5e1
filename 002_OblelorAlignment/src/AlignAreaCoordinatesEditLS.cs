/*
 * Edits a grid of alignment corrections. resultView holds one row per non-null cell of
 * coord.Corrections, with its base correction (XO, YO) and, after a calculation, the new one (XM,
 * YM); xyGraph plots both. SetDefault or the Coordinates setter fills the rows, and
 * LoadMasterGlassCoordinates loads and gap-fills the master plate grid. Calcurate(d, m) maps
 * nominal and measured points onto grid cells, then calls Calcurate(), which fits a rotation and
 * offset, takes the residual per cell, optionally smooths it, writes XM/YM and the statistics
 * labels. The Coordinates getter copies XM/YM, or XO/YO, back into coord; every grid here is
 * indexed [row, col], with XNO as column and YNO as row.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;

using Oblelor.McLibs;
using Oblelor.VisionControls;

namespace Oblelor.Alignment
{
    /// <summary>
    /// AlignAreaCoordinatesEdit の概要の説明です。
    /// </summary>
    public class AlignAreaCoordinatesEditLS : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Smoothing mode that Calcurate() reads on each run. Changing it has no effect on the
        /// display until Calcurate() runs again.
        /// </summary>
        public enum AverageType { None, AverageX, AverageY };
        /// <summary>
        /// A public field rather than a property, so setting it triggers no recalculation by
        /// itself.
        /// </summary>
        public AverageType AverageMode = AverageType.None;

        #region members
        /// <summary>
        /// Grid whose rows are the editable state. Cells are written by index 0 to 5 and read back
        /// by column name, so the column order set in the constructor must match.
        /// </summary>
        private System.Windows.Forms.DataGridView resultView;
        private Oblelor.VisionControls.XyGraph xyGraph;
        private System.Windows.Forms.Splitter splitter1;

        /// <summary>
        /// Master plate correction grid. In Calcurate() it is subtracted from the measurements
        /// before the rotation fit and added to the nominal positions, and its non-null cells
        /// decide which cells outside the measured box get a result.
        /// </summary>
        private AlignCoordinatesLS master = new AlignCoordinatesLS(6, 26.3, 85.4, 3.05);
        /// <summary>
        /// Correction grid whose non-null cells define the grid rows; it also supplies the origin
        /// and pitch used to map points to cells.
        /// </summary>
        private AlignCoordinatesLS coord = new AlignCoordinatesLS(6, 26.3, 85.4, 3.05);

        /// <summary>
        /// Bounding box, in cell indexes, of the points given to the last Calcurate(d, m). Every
        /// later loop in Calcurate() stays inside it.
        /// </summary>
        private int colMin = 0;
        private int colMax = 0;
        private int rowMin = 0;
        private int rowMax = 0;

        /// <summary>
        /// Nominal (data) and measured (meas) positions placed at their cells, same shape as
        /// coord.Corrections. Both are null until Calcurate(d, m) runs; SetDefault nulls them
        /// again, and Calcurate() then does nothing.
        /// </summary>
        private OblelorPointD[,] data = null;
        private OblelorPointD[,] meas = null;
        /// <summary>
        /// Fitted rotation in radians, pivot point and translation. All zero means "not fitted
        /// yet", which makes Calcurate() compute them.
        /// </summary>
        private double rotate = 0;
        private OblelorPointD origin = new OblelorPointD();
        private OblelorPointD offset = new OblelorPointD();

        /// <summary>
        /// Min and max of the final X and Y residuals over the measured box, refreshed by each
        /// Calcurate().
        /// </summary>
        private OblelorRangeD errorX = new OblelorRangeD();
        private OblelorRangeD errorY = new OblelorRangeD();
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label yRangeLabel;
        private System.Windows.Forms.Label xRangeLabel;
        private System.Windows.Forms.Label aveLabel;
        private System.Windows.Forms.Label stdevLabel;
        private System.Windows.Forms.Label divLabel;
        private System.Windows.Forms.RadioButton pointsViewSelect;
        private System.Windows.Forms.RadioButton gridViewSelect;
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region properties
        /// <summary>
        /// Each call returns a new range object, so callers cannot change the stored limits.
        /// </summary>
        public OblelorRangeD ErrorX { get { return new OblelorRangeD(errorX); } }
        public OblelorRangeD ErrorY { get { return new OblelorRangeD(errorY); } }
        #endregion


        /// <summary>
        /// Builds the six grid columns in code after the designer setup: two integer cell indexes,
        /// then base and new corrections shown with four decimals.
        /// </summary>
        public AlignAreaCoordinatesEditLS()
        {
            //
            // Windows フォーム デザイナ サポートに必要です。
            //
            InitializeComponent();

            DataGridViewTextBoxColumn XNO = new DataGridViewTextBoxColumn();
            XNO.HeaderText = "XNO";
            XNO.Name = "XNO";
            XNO.ValueType = Type.GetType("System.Int32");

            DataGridViewTextBoxColumn YNO = new DataGridViewTextBoxColumn();
            YNO.HeaderText = "YNO";
            YNO.Name = "YNO";
            YNO.ValueType = Type.GetType("System.Int32");

            DataGridViewTextBoxColumn XO = new DataGridViewTextBoxColumn();
            XO.HeaderText = "XO";
            XO.Name = "XO";
            XO.ValueType = Type.GetType("System.Double");
            XO.DefaultCellStyle.Format = "F4";

            DataGridViewTextBoxColumn YO = new DataGridViewTextBoxColumn();
            YO.HeaderText = "YO";
            YO.Name = "YO";
            YO.ValueType = Type.GetType("System.Double");
            YO.DefaultCellStyle.Format = "F4";

            DataGridViewTextBoxColumn XM = new DataGridViewTextBoxColumn();
            XM.HeaderText = "XM";
            XM.Name = "XM";
            XM.ValueType = Type.GetType("System.Double");
            XM.DefaultCellStyle.Format = "F4";

            DataGridViewTextBoxColumn YM = new DataGridViewTextBoxColumn();
            YM.HeaderText = "YM";
            YM.Name = "YM";
            YM.ValueType = Type.GetType("System.Double");
            YM.DefaultCellStyle.Format = "F4";

            // AddRange fixes the index order XNO, YNO, XO, YO, XM, YM that row building relies on.
            resultView.Columns.AddRange(new DataGridViewColumn[] { XNO, YNO, XO, YO, XM, YM });
            resultView.RowHeadersVisible = false;
            resultView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            resultView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            resultView.AllowUserToAddRows = false;
            resultView.AllowUserToDeleteRows = false;
            // The grid is display only; values change solely through SetDefault, the Coordinates
            // setter and Calcurate().
            resultView.ReadOnly = true;

            //出力測定結果
            xyGraph.LabelEnable = false;
            // Scale lines every 0.01 match the 0.01 lattice spacing that redraw uses in grid view.
            xyGraph.SetScaleLineX(0.01, 0, 1);
            xyGraph.SetScaleLineY(0.01, 0, 1);
            // Setting Checked raises gridViewSelect_CheckedChanged, which colours the buttons and
            // calls redraw; redraw returns at once because there are no rows yet.
            gridViewSelect.Checked = true;
           

        }//AlignAreaCoordinatesEdit()


        /// <summary>
        /// Resets both grids to new objects built from the four parameters, drops any measured data
        /// and fills the grid with zero base corrections. XM and YM are left null, so the
        /// Coordinates getter would return the XO/YO zeros.
        /// </summary>
        public void SetDefault(int cam_num, double cam_origin, double cam_pitch, double mark_pitch)
        {
            master = new AlignCoordinatesLS(cam_num, cam_origin, cam_pitch, mark_pitch);
            coord = new AlignCoordinatesLS(cam_num, cam_origin, cam_pitch, mark_pitch);
            data = null;
            meas = null;

            // First pass counts the non-null cells so the row array can be sized exactly before
            // the second pass fills it in the same row-major order.
            int cnt = 0;
            for (int yy = 0; yy < coord.Corrections.GetLength(0); yy++)
            {
                for (int xx = 0; xx < coord.Corrections.GetLength(1); xx++)
                {
                    if (coord.Corrections[yy, xx] != null) cnt++;
                }
            }

            resultView.Rows.Clear();
            DataGridViewRow[] rows = new DataGridViewRow[cnt];
            cnt = 0;
            for (int yy = 0; yy < coord.Corrections.GetLength(0); yy++)
            {
                for (int xx = 0; xx < coord.Corrections.GetLength(1); xx++)
                {
                    if (coord.Corrections[yy, xx] != null)
                    {
                        DataGridViewRow r = new DataGridViewRow();
                        r.CreateCells(resultView);
                        // Cell 0 is the column index xx and cell 1 the row index yy, matching XNO
                        // and YNO.
                        r.Cells[0].Value = xx;
                        r.Cells[1].Value = yy;
                        r.Cells[2].Value = 0.0;
                        r.Cells[3].Value = 0.0;
                        rows[cnt++] = r;
                    }
                }
            }

            resultView.Rows.AddRange(rows);

            // Redraw with the new rows; in grid view each red mark sits on its lattice point
            // because both offsets are zero.
            redraw();
        }//SetDefault()

        //Master Glass Modify start
        public void ClearMasterGlassCoordinates()
        {
            for (int yy = 0; yy < master.Corrections.GetLength(0); yy++)
            {
                for (int xx = 0; xx < master.Corrections.GetLength(1); xx++)
                {
                    if (master.Corrections[yy, xx] != null)
                    {
                        master.Corrections[yy, xx] = (new OblelorPointD(0.0, 0.0));
                    }
                }
            }
        }//ClearMasterGlassCoordinates()

        /// <summary>
        /// Loads the master grid from a file, then fills gaps in four passes. The order matters:
        /// row gaps first, then each row is extended sideways, then column gaps, then the edge rows
        /// are copied upwards and downwards, so after the last pass the cells outside the loaded
        /// span hold copies of the nearest filled edge values.
        /// </summary>
        public void LoadMasterGlassCoordinates( string fname)
        {
            OblelorRange xspan = null;
            OblelorRange yspan = null;
            // What Load accepts and reports on failure is defined by AlignCoordinatesLS.
            master.Load( fname);
            
            //error data
            for (int yy = 0; yy < master.Corrections.GetLength(0); yy++)
            {
                for (int xx = 0; xx < master.Corrections.GetLength(1); xx++)
                {
                    if (master.Corrections[yy, xx] != null)
                    {
                        if (xspan == null) { xspan = new OblelorRange(xx, xx); yspan = new OblelorRange(yy, yy); }
                        else
			            {
                            xspan.Min = Math.Min(xspan.Min, xx);
                            xspan.Max = Math.Max(xspan.Max, xx);
                            yspan.Min = Math.Min(yspan.Min, yy);
                            yspan.Max = Math.Max(yspan.Max, yy);
                        }
                    }
                }
            }

            //intermediate data
            for (int yy = yspan.Min; yy <= yspan.Max; yy++)
            {
                for (int xx = xspan.Min + 1; xx < xspan.Max; xx++)
                {            
                    if (master.Corrections[yy, xx - 1] != null && 
                        master.Corrections[yy, xx] == null &&
                        master.Corrections[yy, xx + 1] != null)
                    {
                        double x = (master.Corrections[yy, xx - 1].X + master.Corrections[yy, xx + 1].X) / 2.0;
                        double y = (master.Corrections[yy, xx - 1].Y + master.Corrections[yy, xx + 1].Y) / 2.0;
                        master.Corrections[yy, xx] = new OblelorPointD(x, y);
                    }
                }
            }
            // Rows with no value at the left span edge are skipped; the others copy their left
            // edge value into every column before the span and their right edge value into every
            // column after it.
            for (int yy = yspan.Min; yy <= yspan.Max; yy++)
            {
                if (master.Corrections[yy, xspan.Min] == null) continue;

                for (int xx = 0; xx < xspan.Min; xx++)
                {
                    master.Corrections[yy, xx] = new OblelorPointD(master.Corrections[yy, xspan.Min]);
                }
                for (int xx = xspan.Max + 1; xx < master.Corrections.GetLength(1); xx++)
                {
                    master.Corrections[yy, xx] = new OblelorPointD(master.Corrections[yy, xspan.Max]);
                }
            }
            // The same single-gap midpoint fill, now vertical, over every column, including those
            // just extended sideways.
            for (int xx = 0; xx < master.Corrections.GetLength(1); xx++)
            {
                for (int yy = yspan.Min + 1; yy < yspan.Max; yy++)
                {
                    if (master.Corrections[yy - 1, xx] != null && 
                        master.Corrections[yy, xx] == null &&
                        master.Corrections[yy + 1, xx] != null)
                    {
                        double x = (master.Corrections[yy - 1, xx].X + master.Corrections[yy + 1, xx].X) / 2.0;
                        double y = (master.Corrections[yy - 1, xx].Y + master.Corrections[yy + 1, xx].Y) / 2.0;
                        master.Corrections[yy, xx] = new OblelorPointD(x, y);
                    }
                }
            }
            // Copies the top and bottom span rows into every row outside the span, for every
            // column. This runs last, so those rows also pick up the sideways extensions.
            for (int xx = 0; xx < master.Corrections.GetLength(1); xx++)
            {
                for (int yy = 0; yy < yspan.Min; yy++)
                {
                    master.Corrections[yy, xx] = new OblelorPointD(master.Corrections[yspan.Min, xx]);
                }
                for (int yy = yspan.Max + 1; yy < master.Corrections.GetLength(0); yy++)
                {
                    master.Corrections[yy, xx] = new OblelorPointD(master.Corrections[yspan.Max, xx]);
                }
            }
        }//LoadMasterGlassCoordinates()
        //Master Glass Modify end
        

        #region LSinterface
        /// <summary>
        /// アライメントエリアのデータと測定データから補正データを計算して返します
        /// </summary>
        public AlignCoordinatesLS Coordinates
        {
            // Writes the grid back into coord: a cell takes XM/YM when a calculation has filled
            // XM, otherwise its unchanged XO/YO. It returns the coord field itself, not a new
            // object.
            get
            {
                for (int ii = 0; ii < resultView.Rows.Count; ii++)
                {
                    int xx = (int)resultView.Rows[ii].Cells["XNO"].Value;
                    int yy = (int)resultView.Rows[ii].Cells["YNO"].Value;
                    if (resultView.Rows[ii].Cells["XM"].Value != null)
                    {
                        coord.Corrections[yy, xx] = new OblelorPointD(
                            (double)resultView.Rows[ii].Cells["XM"].Value,
                            (double)resultView.Rows[ii].Cells["YM"].Value);
                    }
                    else
                    {
                        coord.Corrections[yy, xx] = new OblelorPointD(
                            (double)resultView.Rows[ii].Cells["XO"].Value,
                            (double)resultView.Rows[ii].Cells["YO"].Value);
                    }
                }
                // The caller receives the same instance that this control keeps and overwrites on
                // the next get.
                return coord;
            }
            set
            {
                // Replaces coord from the given value but leaves master, data and meas as they
                // were, so an earlier measurement can still be recalculated against the new rows.
                coord = new AlignCoordinatesLS(value);
                int cnt = 0;
                for (int yy = 0; yy < coord.Corrections.GetLength(0); yy++)
                {
                    for (int xx = 0; xx < coord.Corrections.GetLength(1); xx++)
                    {
                        if (coord.Corrections[yy, xx] != null) cnt++;
                    }
                }

                // Same count-then-fill pattern as SetDefault, but the base corrections come from
                // the given grid and XM/YM stay null until Calcurate() runs.
                DataGridViewRow[] rows = new DataGridViewRow[cnt];
                cnt = 0;
                for (int yy = 0; yy < coord.Corrections.GetLength(0); yy++)
                {
                    for (int xx = 0; xx < coord.Corrections.GetLength(1); xx++)
                    {
                        if (coord.Corrections[yy, xx] != null)
                        {
                            DataGridViewRow r = new DataGridViewRow();
                            r.CreateCells(resultView);
                            r.Cells[0].Value = xx;
                            r.Cells[1].Value = yy;
                            r.Cells[2].Value = coord.Corrections[yy, xx].X;
                            r.Cells[3].Value = coord.Corrections[yy, xx].Y;
                            rows[cnt++] = r;
                        }
                    }
                }

                // The grid is hidden while its rows are replaced and shown again afterwards.
                resultView.Visible = false;
                resultView.Rows.Clear();
                resultView.Rows.AddRange(rows);
                resultView.Visible = true;

                xyGraph.LabelEnable = false;
                // Frames the grid-view lattice: with 10 columns the X range is -0.03 to 0.12,
                // which covers lattice points 0 to 0.09 with margin. redraw sets the same range
                // again in grid view.
                xyGraph.RangeX = new OblelorRangeD(-0.03, coord.Corrections.GetLength(1) * 0.01 + 0.02);
                xyGraph.RangeY = new OblelorRangeD(-0.03, coord.Corrections.GetLength(0) * 0.01 + 0.02);

                redraw();
            }

        }//Coordinates()

        /// <summary>
        /// 測定データの設定計算
        /// </summary>
        public void Calcurate(OblelorPointD[,] d, OblelorPointD[,] m)
        {
            if (d.GetLength(0) != m.GetLength(0))
                throw new Exception("Bad Matrix, Data Dimension(0) = " + d.GetLength(0) + ", Result Dimension(0) = " + m.GetLength(0));
            if (d.GetLength(1) != m.GetLength(1))
                throw new Exception("Bad Matrix, Data Dimension(1) = " + d.GetLength(1) + ", Result Dimension(1) = " + m.GetLength(1));

            // Clearing the fit state makes the following Calcurate() fit rotation, origin and
            // offset afresh from this data.
            rotate = 0;
            origin.SetXY(0, 0);
            offset.SetXY(0, 0);
            data = new OblelorPointD[coord.Corrections.GetLength(0), coord.Corrections.GetLength(1)];
            meas = new OblelorPointD[coord.Corrections.GetLength(0), coord.Corrections.GetLength(1)];
            // The box starts at the first point's cell. Mapping example: OriginX 10, PitchX 5 and
            // X 20.1 give (20.1 - 10) / 5 = 2.02, rounded to column 2.
            colMin = (int)Math.Round((d[0, 0].X - coord.OriginX) / coord.PitchX);
            colMax = (int)Math.Round((d[0, 0].X - coord.OriginX) / coord.PitchX);
            rowMin = (int)Math.Round((d[0, 0].Y - coord.OriginY) / coord.PitchY);
            rowMax = (int)Math.Round((d[0, 0].Y - coord.OriginY) / coord.PitchY);
            for (int ii = 0; ii < d.GetLength(0); ii++) for (int jj = 0; jj < d.GetLength(1); jj++)
                {
                    int mx = (int)Math.Round((d[ii, jj].X - coord.OriginX) / coord.PitchX);
                    int my = (int)Math.Round((d[ii, jj].Y - coord.OriginY) / coord.PitchY);
                    colMin = Math.Min(colMin, mx);
                    colMax = Math.Max(colMax, mx);
                    rowMin = Math.Min(rowMin, my);
                    rowMax = Math.Max(rowMax, my);
                    data[my, mx] = new OblelorPointD(d[ii, jj]);
                    meas[my, mx] = new OblelorPointD(m[ii, jj]);
                }

            //横軸補間
            for (int yy = rowMin; yy <= rowMax; yy++) for (int xx = colMin + 1; xx <= colMax - 1; xx++)
                {
                    if (data[yy, xx - 1] != null && data[yy, xx] == null && data[yy, xx + 1] != null)
                    {
                        data[yy, xx] = new OblelorPointD((data[yy, xx - 1].X + data[yy, xx + 1].X) / 2, (data[yy, xx - 1].Y + data[yy, xx + 1].Y) / 2);
                        meas[yy, xx] = new OblelorPointD((meas[yy, xx - 1].X + meas[yy, xx + 1].X) / 2, (meas[yy, xx - 1].Y + meas[yy, xx + 1].Y) / 2);
                    }
                }
            //縦軸補間
            for (int xx = colMin; xx <= colMax; xx++) for (int yy = rowMin + 1; yy <= rowMax - 1; yy++)
                {
                    if (data[yy - 1, xx] != null && data[yy, xx] == null && data[yy + 1, xx] != null)
                    {
                        data[yy, xx] = new OblelorPointD((data[yy - 1, xx].X + data[yy + 1, xx].X) / 2, (data[yy - 1, xx].Y + data[yy + 1, xx].Y) / 2);
                        meas[yy, xx] = new OblelorPointD((meas[yy - 1, xx].X + meas[yy + 1, xx].X) / 2, (meas[yy - 1, xx].Y + meas[yy + 1, xx].Y) / 2);
                    }
                }

            // Runs the fit and the grid update on the data just stored.
            Calcurate();
        }//Calcurate()

        /// <summary>
        /// Computes the residual of each measured cell against the fitted nominal grid and turns it
        /// into new corrections. Every cell in the bounding box must hold data and meas by now, or
        /// the loops throw. Without data it returns and leaves grid and labels unchanged.
        /// </summary>
        public void Calcurate()
        {
            if (data == null || meas == null) return;

            OblelorPointD[,] minus = new OblelorPointD[data.GetLength(0), data.GetLength(1)];
            OblelorPointD[,] result = new OblelorPointD[data.GetLength(0), data.GetLength(1)];

            // The fit runs only while all five values are zero, which after Calcurate(d, m) is the
            // first run. Later calls reuse the stored fit, so changing AverageMode and calling
            // again only redoes smoothing and statistics.
            if (rotate == 0 && offset.X == 0 && offset.Y == 0 && origin.X == 0 && origin.Y == 0)
            {
                //水平方向の回転を算出
                double rowCount = 0;
                double slopeSum = 0;
                // For each row, fits a line through the measured points after removing the plate
                // error; the slopes are averaged over all rows of the box. For example slopes
                // 0.001 and 0.003 average 0.002, so rotate is about 0.002 rad.
                for (int yy = rowMin; yy <= rowMax; yy++)
                {
                    List<OblelorPointD> list_xy = new List<OblelorPointD>();
                    for (int xx = colMin; xx <= colMax; xx++)
                    {
                        if (master.Corrections[yy, xx] != null)
                        {
                            list_xy.Add(new OblelorPointD(
                                meas[yy, xx].X - master.Corrections[yy, xx].X,
                                meas[yy, xx].Y - master.Corrections[yy, xx].Y));
                        }
                        else
                        {
                            list_xy.Add(new OblelorPointD(
                                meas[yy, xx].X,
                                meas[yy, xx].Y));
                        }
                    }
                    double slope = 0, itcp = 0;
                    // RegressionLine.CreateSlope returns the slope and intercept of the fitted
                    // line; only the slope is used.
                    RegressionLine.CreateSlope(list_xy, out slope, out itcp);

                    slopeSum += slope;
                    rowCount++;
                }
                rotate = Math.Atan(slopeSum / rowCount);

                // The pivot and the offset both come from the corner cell at rowMin, colMin. That
                // cell must hold data and meas, or this throws. A null master.Corrections there
                // counts as no plate error.
                origin.X = data[rowMin, colMin].X;
                origin.Y = data[rowMin, colMin].Y;

                // A null plate cell here counts as zero plate error.
                OblelorPointD plate = master.Corrections[rowMin, colMin] ?? new OblelorPointD();
                offset.X = meas[rowMin, colMin].X - data[rowMin, colMin].X - plate.X;
                offset.Y = meas[rowMin, colMin].Y - data[rowMin, colMin].Y - plate.Y;
            }
            //マトリックス係数
            double Sin = Math.Sin(rotate);
            double Cos = Math.Cos(rotate);

            //測定データと計算データの差分を求める
            for (int yy = rowMin; yy <= rowMax; yy++) for (int xx = colMin; xx <= colMax; xx++)
                {
                    double dx, dy;
                    if (master.Corrections[yy, xx] != null)
                    {
                        dx = data[yy, xx].X - origin.X + master.Corrections[yy, xx].X;
                        dy = data[yy, xx].Y - origin.Y + master.Corrections[yy, xx].Y;
                    }
                    else
                    {
                        dx = data[yy, xx].X - origin.X;
                        dy = data[yy, xx].Y - origin.Y;
                    }
                    double rx = dx * Cos - dy * Sin + origin.X + offset.X;
                    double ry = dx * Sin + dy * Cos + origin.Y + offset.Y;
                    minus[yy, xx] = new OblelorPointD(rx - meas[yy, xx].X, ry - meas[yy, xx].Y);
                }

            // Spike removal, run only when a smoothing mode is chosen. A cell whose X or Y step to
            // either row neighbour is 0.002 or more gets the mean of both neighbours in X and Y.
            // Changes are made in place, so the next cell compares against the smoothed value. The
            // end columns have only one neighbour and are not checked.
            if (AverageMode != AverageType.None)
            {
                //測定データのゆがみ判定
                for (int yy = rowMin; yy <= rowMax; yy++) for (int xx = colMin + 1; xx <= colMax - 1; xx++)
                    {
                        if (minus[yy, xx - 1] != null && minus[yy, xx] != null && minus[yy, xx + 1] != null)
                        {
                            double ax = minus[yy, xx].X - minus[yy, xx - 1].X;
                            double bx = minus[yy, xx + 1].X - minus[yy, xx].X;
                            if (0.002 <= Math.Abs(ax) || 0.002 <= Math.Abs(bx))
                            {
                                minus[yy, xx].X = (minus[yy, xx + 1].X + minus[yy, xx - 1].X) / 2;
                                minus[yy, xx].Y = (minus[yy, xx + 1].Y + minus[yy, xx - 1].Y) / 2;
                            }

                            double ay = minus[yy, xx].Y - minus[yy, xx - 1].Y;
                            double by = minus[yy, xx + 1].Y - minus[yy, xx].Y;
                            if (0.002 <= Math.Abs(ay) || 0.002 <= Math.Abs(by))
                            {
                                minus[yy, xx].X = (minus[yy, xx + 1].X + minus[yy, xx - 1].X) / 2;
                                minus[yy, xx].Y = (minus[yy, xx + 1].Y + minus[yy, xx - 1].Y) / 2;
                            }
                        }
                    }
                // The same test runs down the columns. The two end rows have only one vertical
                // neighbour and are not checked.
                for (int xx = colMin; xx <= colMax; xx++) for (int yy = rowMin + 1; yy <= rowMax - 1; yy++)
                    {
                        if (minus[yy - 1, xx] != null && minus[yy, xx] != null && minus[yy + 1, xx] != null)
                        {
                            double ax = minus[yy, xx].X - minus[yy - 1, xx].X;
                            double bx = minus[yy + 1, xx].X - minus[yy, xx].X;
                            if (0.002 <= Math.Abs(ax) || 0.002 <= Math.Abs(bx))
                            {
                                minus[yy, xx].X = (minus[yy + 1, xx].X + minus[yy - 1, xx].X) / 2;
                                minus[yy, xx].Y = (minus[yy + 1, xx].Y + minus[yy - 1, xx].Y) / 2;
                            }

                            double ay = minus[yy, xx].Y - minus[yy - 1, xx].Y;
                            double by = minus[yy + 1, xx].Y - minus[yy, xx].Y;
                            if (0.002 <= Math.Abs(ay) || 0.002 <= Math.Abs(by))
                            {
                                minus[yy, xx].X = (minus[yy + 1, xx].X + minus[yy - 1, xx].X) / 2;
                                minus[yy, xx].Y = (minus[yy + 1, xx].Y + minus[yy - 1, xx].Y) / 2;
                            }
                        }
                    }
            }

            //補正データのマトリックス平均処理
            for (int yy = rowMin; yy <= rowMax; yy++) for (int xx = colMin; xx <= colMax; xx++)
                {
                    if (AverageMode == AverageType.AverageX)
                    {
                        if (xx == colMin)
                        {
                            result[yy, xx] = new OblelorPointD((minus[yy, xx].X + minus[yy, xx + 1].X) / 2, (minus[yy, xx].Y + minus[yy, xx + 1].Y) / 2);
                        }
                        else if (xx == colMax)
                        {
                            result[yy, xx] = new OblelorPointD((minus[yy, xx - 1].X + minus[yy, xx].X) / 2, (minus[yy, xx - 1].Y + minus[yy, xx].Y) / 2);
                        }
                        else
                        {
                            result[yy, xx] = new OblelorPointD((minus[yy, xx - 1].X + minus[yy, xx].X + minus[yy, xx + 1].X) / 3, (minus[yy, xx - 1].Y + minus[yy, xx].Y + minus[yy, xx + 1].Y) / 3);
                        }
                    }
                    else if (AverageMode == AverageType.AverageY)
                    {
                        if (yy == rowMin)
                        {
                            result[yy, xx] = new OblelorPointD((minus[yy, xx].X + minus[yy + 1, xx].X) / 2, (minus[yy, xx].Y + minus[yy + 1, xx].Y) / 2);
                        }
                        else if (yy == rowMax)
                        {
                            result[yy, xx] = new OblelorPointD((minus[yy - 1, xx].X + minus[yy, xx].X) / 2, (minus[yy - 1, xx].Y + minus[yy, xx].Y) / 2);
                        }
                        else
                        {
                            result[yy, xx] = new OblelorPointD((minus[yy - 1, xx].X + minus[yy, xx].X + minus[yy + 1, xx].X) / 3, (minus[yy - 1, xx].Y + minus[yy, xx].Y + minus[yy + 1, xx].Y) / 3);
                        }
                    }
                    else
                    {
                        result[yy, xx] = new OblelorPointD(minus[yy, xx]);
                    }
                }

            //結果のレンジ計算
            errorX.Min = result[rowMin, colMin].X;
            errorX.Max = result[rowMin, colMin].X;
            errorY.Min = result[rowMin, colMin].Y;
            errorY.Max = result[rowMin, colMin].Y;

            double ave = 0;
            double std = 0;

            // pnts counts every cell of the box, which all hold results at this point.
            int pnts = (rowMax - rowMin + 1) * (colMax - colMin + 1);

            for (int yy = rowMin; yy <= rowMax; yy++) for (int xx = colMin; xx <= colMax; xx++)
                {
                    errorX.Min = Math.Min(errorX.Min, result[yy, xx].X);
                    errorX.Max = Math.Max(errorX.Max, result[yy, xx].X);
                    errorY.Min = Math.Min(errorY.Min, result[yy, xx].Y);
                    errorY.Max = Math.Max(errorY.Max, result[yy, xx].Y);
                    // The mean is taken over the vector length of each residual, so it is never
                    // negative.
                    ave += Math.Sqrt(Math.Pow(result[yy, xx].X, 2) + Math.Pow(result[yy, xx].Y, 2));
                }//for x
            ave /= pnts;

            for (int yy = rowMin; yy <= rowMax; yy++) for (int xx = colMin; xx <= colMax; xx++)
                {
                    std += Math.Pow(Math.Sqrt(Math.Pow(result[yy, xx].X, 2) + Math.Pow(result[yy, xx].Y, 2)) - ave, 2);
                }//for x
            // Sample standard deviation, divisor pnts - 1, multiplied by three. With a single
            // point the divisor is zero and the label shows NaN.
            std = Math.Sqrt(std / (pnts - 1)) * 3;

            // The DIV text matches the 0.01 lattice spacing of the grid view.
            divLabel.Text = "DIV = 0.0100[mm]";
            xRangeLabel.Text = "XR = " + this.errorX.Min.ToString("F4") + ", " + this.errorX.Max.ToString("F4") + "[mm]";
            yRangeLabel.Text = "YR = " + this.errorY.Min.ToString("F4") + ", " + this.errorY.Max.ToString("F4") + "[mm]";
            aveLabel.Text = "AVE = " + ave.ToString("F4") + "[mm]";
            stdevLabel.Text = "3 SIGMA = " + std.ToString("F4") + "[mm]";

            // Cells outside the box receive the nearest edge result, but only where the master
            // grid has a cell. Rows above and below are filled first for the box columns; the side
            // passes then copy from the edge columns over all rows, so corner cells take values
            // the first passes wrote.
            for (int xx = colMin; xx <= colMax; xx++) for (int yy = 0; yy < rowMin; yy++)
                {
                    if (master.Corrections[yy, xx] != null)
                    {
                        result[yy, xx] = new OblelorPointD(result[rowMin, xx]);
                    }
                }
            for (int xx = colMin; xx <= colMax; xx++) for (int yy = rowMax + 1; yy < result.GetLength(0); yy++)
                {
                    if (master.Corrections[yy, xx] != null)
                    {
                        result[yy, xx] = new OblelorPointD(result[rowMax, xx]);
                    }
                }
            for (int yy = 0; yy < result.GetLength(0); yy++) for (int xx = 0; xx < colMin; xx++)
                {
                    if (master.Corrections[yy, xx] != null)
                    {
                        result[yy, xx] = new OblelorPointD(result[yy, colMin]);
                    }
                }
            for (int yy = 0; yy < result.GetLength(0); yy++) for (int xx = colMax + 1; xx < result.GetLength(1); xx++)
                {
                    if (master.Corrections[yy, xx] != null)
                    {
                        result[yy, xx] = new OblelorPointD(result[yy, colMax]);
                    }
                }

            // Rows are rebuilt rather than edited: XO/YO keep the base correction and XM/YM become
            // base plus result, so XO 0.001 with result 0.002 gives XM 0.003. Each row's cell in
            // result must be set, or this throws.
            DataGridViewRow[] rows = new DataGridViewRow[resultView.Rows.Count];

            for (int ii = 0; ii < resultView.Rows.Count; ii++)
            {
                int xx = (int)resultView.Rows[ii].Cells["XNO"].Value;
                int yy = (int)resultView.Rows[ii].Cells["YNO"].Value;
                DataGridViewRow r = new DataGridViewRow();
                r.CreateCells(resultView);
                r.Cells[0].Value = xx;
                r.Cells[1].Value = yy;
                r.Cells[2].Value = (double)resultView.Rows[ii].Cells["XO"].Value;
                r.Cells[3].Value = (double)resultView.Rows[ii].Cells["YO"].Value;
                r.Cells[4].Value = (double)resultView.Rows[ii].Cells["XO"].Value + result[yy, xx].X;
                r.Cells[5].Value = (double)resultView.Rows[ii].Cells["YO"].Value + result[yy, xx].Y;
                rows[ii] = r;
            }

            // Clear then AddRange replaces the rows in their original order, so row positions stay
            // the same.
            resultView.Rows.Clear();
            resultView.Rows.AddRange(rows);

            // If points view is showing, checking grid view raises gridViewSelect_CheckedChanged,
            // which redraws; so either branch redraws exactly once and leaves grid view selected.
            if (gridViewSelect.Checked)
            {
                redraw();
            }
            else
            {
                gridViewSelect.Checked = true;
            }
        }//Calcurate()

        /// <summary>
        /// 補正データのグラフ表示
        /// </summary>
        void redraw()
        {
            // Draws the grid rows as red base marks and blue new-correction marks. It reads XO and
            // YO as doubles in every row, so rows must hold them.
            if (resultView.Rows.Count == 0) return;

            List<OblelorPointD> origins = new List<OblelorPointD>();
            List<OblelorPointD> measures = new List<OblelorPointD>();
            // Grid view places each cell at its index times 0.01 plus its offset. Example: XNO 2,
            // XO 0.001 and XM 0.004 give a red mark at X 0.021 and a blue one at 0.002 + 0.02 +
            // 0.001 = 0.023, so the blue mark shows only the change from the base correction.
            if (gridViewSelect.Checked)
            {
                for (int mm = 0; mm < resultView.Rows.Count; mm++)
                {
                    int xx = (int)resultView.Rows[mm].Cells["XNO"].Value;
                    int yy = (int)resultView.Rows[mm].Cells["YNO"].Value;
                    double x = (double)resultView.Rows[mm].Cells["XO"].Value;
                    double y = (double)resultView.Rows[mm].Cells["YO"].Value;
                    origins.Add(new OblelorPointD(0.01 * xx + x, 0.01 * yy + y));
                    // Rows without XM/YM, as after SetDefault or the setter, get only a red mark.
                    if (resultView.Rows[mm].Cells["XM"].Value != null && resultView.Rows[mm].Cells["YM"].Value != null)
                    {
                        double mx = (double)resultView.Rows[mm].Cells["XM"].Value;
                        double my = (double)resultView.Rows[mm].Cells["YM"].Value;
                        measures.Add(new OblelorPointD(0.01 * xx + (mx - x), 0.01 * yy + (my - y)));
                    }
                    // The range is the same on every pass of the loop; it frames all cell indexes
                    // as in the Coordinates setter.
                    xyGraph.RangeX = new OblelorRangeD(-0.03, coord.Corrections.GetLength(1) * 0.01 + 0.02);
                    xyGraph.RangeY = new OblelorRangeD(-0.03, coord.Corrections.GetLength(0) * 0.01 + 0.02);
                }
            }
            else
            {
                // Points view drops the lattice and draws every offset around a common zero, in a
                // fixed range of plus and minus 0.03.
                for (int mm = 0; mm < resultView.Rows.Count; mm++)
                {
                    double x = (double)resultView.Rows[mm].Cells["XO"].Value;
                    double y = (double)resultView.Rows[mm].Cells["YO"].Value;
                    origins.Add(new OblelorPointD(x, y));
                    if (resultView.Rows[mm].Cells["XM"].Value != null && resultView.Rows[mm].Cells["YM"].Value != null)
                    {
                        double mx = (double)resultView.Rows[mm].Cells["XM"].Value;
                        double my = (double)resultView.Rows[mm].Cells["YM"].Value;
                        measures.Add(new OblelorPointD(mx - x, my - y));
                    }
                }
                xyGraph.RangeX = new OblelorRangeD(-0.03, 0.03);
                xyGraph.RangeY = new OblelorRangeD(-0.03, 0.03);
            }

            // The graph is cleared before drawing, so each call shows only the current rows.
            xyGraph.Clear();
            xyGraph.AddMarks(origins, Color.Red, 4);
            xyGraph.AddMarks(measures, Color.Blue, 4);
        }//redraw()
        #endregion

        /// <summary>
        /// Redraw after a resize so the marks are redrawn at the new graph size.
        /// </summary>
        private void xyGraph_SizeChanged(object sender, EventArgs e)
        {
            redraw();
        }

        /// <summary>
        /// The splitter resizes the grid and graph, so the marks are redrawn.
        /// </summary>
        private void splitter1_SplitterMoved(object sender, SplitterEventArgs e)
        {
            redraw();
        }

        /// <summary>
        /// Both buttons sit in the same panel, so checking the points button unchecks this one and
        /// this handler runs for either choice. The selected button is coloured blue and the graph
        /// is redrawn in the matching view.
        /// </summary>
        private void gridViewSelect_CheckedChanged(object sender, EventArgs e)
        {
            if (gridViewSelect.Checked)
            {
                gridViewSelect.BackColor = Color.Blue;
                pointsViewSelect.BackColor = Color.Transparent;
            }
            else
            {
                gridViewSelect.BackColor = Color.Transparent;
                pointsViewSelect.BackColor = Color.Blue;
            }
            redraw();
        }

        /// <summary>
        /// Disposes the designer components container when disposing is true, then the base
        /// control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード
        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.resultView = new System.Windows.Forms.DataGridView();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.xyGraph = new Oblelor.VisionControls.XyGraph();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pointsViewSelect = new System.Windows.Forms.RadioButton();
            this.gridViewSelect = new System.Windows.Forms.RadioButton();
            this.divLabel = new System.Windows.Forms.Label();
            this.aveLabel = new System.Windows.Forms.Label();
            this.stdevLabel = new System.Windows.Forms.Label();
            this.yRangeLabel = new System.Windows.Forms.Label();
            this.xRangeLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.resultView)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // resultView
            // 
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.resultView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.resultView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.resultView.DefaultCellStyle = dataGridViewCellStyle2;
            this.resultView.Dock = System.Windows.Forms.DockStyle.Left;
            this.resultView.Location = new System.Drawing.Point(0, 0);
            this.resultView.Name = "resultView";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.resultView.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.resultView.RowTemplate.Height = 21;
            this.resultView.Size = new System.Drawing.Size(241, 537);
            this.resultView.TabIndex = 2;
            // 
            // splitter1
            // 
            this.splitter1.Location = new System.Drawing.Point(241, 0);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(5, 537);
            this.splitter1.TabIndex = 5;
            this.splitter1.TabStop = false;
            this.splitter1.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitter1_SplitterMoved);
            // 
            // xyGraph
            // 
            this.xyGraph.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xyGraph.Location = new System.Drawing.Point(246, 0);
            this.xyGraph.Name = "xyGraph";
            this.xyGraph.Size = new System.Drawing.Size(454, 537);
            this.xyGraph.TabIndex = 4;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.pointsViewSelect);
            this.panel1.Controls.Add(this.gridViewSelect);
            this.panel1.Controls.Add(this.divLabel);
            this.panel1.Controls.Add(this.aveLabel);
            this.panel1.Controls.Add(this.stdevLabel);
            this.panel1.Controls.Add(this.yRangeLabel);
            this.panel1.Controls.Add(this.xRangeLabel);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 537);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(700, 63);
            this.panel1.TabIndex = 6;
            // 
            // pointsViewSelect
            // 
            this.pointsViewSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.pointsViewSelect.Appearance = System.Windows.Forms.Appearance.Button;
            this.pointsViewSelect.BackgroundImage = global::Oblelor.Alignment.Properties.Resources.points;
            this.pointsViewSelect.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pointsViewSelect.Location = new System.Drawing.Point(64, 6);
            this.pointsViewSelect.Name = "pointsViewSelect";
            this.pointsViewSelect.Size = new System.Drawing.Size(50, 50);
            this.pointsViewSelect.TabIndex = 45;
            this.pointsViewSelect.TabStop = true;
            this.pointsViewSelect.UseVisualStyleBackColor = true;
            // 
            // gridViewSelect
            // 
            this.gridViewSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.gridViewSelect.Appearance = System.Windows.Forms.Appearance.Button;
            this.gridViewSelect.BackgroundImage = global::Oblelor.Alignment.Properties.Resources.grid;
            this.gridViewSelect.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.gridViewSelect.Location = new System.Drawing.Point(8, 6);
            this.gridViewSelect.Name = "gridViewSelect";
            this.gridViewSelect.Size = new System.Drawing.Size(50, 50);
            this.gridViewSelect.TabIndex = 44;
            this.gridViewSelect.TabStop = true;
            this.gridViewSelect.UseVisualStyleBackColor = true;
            this.gridViewSelect.CheckedChanged += new System.EventHandler(this.gridViewSelect_CheckedChanged);
            // 
            // divLabel
            // 
            this.divLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.divLabel.AutoSize = true;
            this.divLabel.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.divLabel.ForeColor = System.Drawing.Color.Blue;
            this.divLabel.Location = new System.Drawing.Point(196, 19);
            this.divLabel.Name = "divLabel";
            this.divLabel.Size = new System.Drawing.Size(112, 12);
            this.divLabel.TabIndex = 43;
            this.divLabel.Text = "DIV = 0.0100[mm]";
            // 
            // aveLabel
            // 
            this.aveLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.aveLabel.AutoSize = true;
            this.aveLabel.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.aveLabel.ForeColor = System.Drawing.Color.Blue;
            this.aveLabel.Location = new System.Drawing.Point(529, 19);
            this.aveLabel.Name = "aveLabel";
            this.aveLabel.Size = new System.Drawing.Size(116, 12);
            this.aveLabel.TabIndex = 42;
            this.aveLabel.Text = "AVE = 0.0000[mm]";
            // 
            // stdevLabel
            // 
            this.stdevLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.stdevLabel.AutoSize = true;
            this.stdevLabel.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.stdevLabel.ForeColor = System.Drawing.Color.Blue;
            this.stdevLabel.Location = new System.Drawing.Point(529, 41);
            this.stdevLabel.Name = "stdevLabel";
            this.stdevLabel.Size = new System.Drawing.Size(142, 12);
            this.stdevLabel.TabIndex = 41;
            this.stdevLabel.Text = "3 SIGMA = 0.0000[mm]";
            // 
            // yRangeLabel
            // 
            this.yRangeLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.yRangeLabel.AutoSize = true;
            this.yRangeLabel.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.yRangeLabel.ForeColor = System.Drawing.Color.Blue;
            this.yRangeLabel.Location = new System.Drawing.Point(339, 41);
            this.yRangeLabel.Name = "yRangeLabel";
            this.yRangeLabel.Size = new System.Drawing.Size(153, 12);
            this.yRangeLabel.TabIndex = 32;
            this.yRangeLabel.Text = "YR = 0.0000, 0.0000[mm]";
            // 
            // xRangeLabel
            // 
            this.xRangeLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.xRangeLabel.AutoSize = true;
            this.xRangeLabel.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.xRangeLabel.ForeColor = System.Drawing.Color.Blue;
            this.xRangeLabel.Location = new System.Drawing.Point(339, 19);
            this.xRangeLabel.Name = "xRangeLabel";
            this.xRangeLabel.Size = new System.Drawing.Size(153, 12);
            this.xRangeLabel.TabIndex = 31;
            this.xRangeLabel.Text = "XR = 0.0000, 0.0000[mm]";
            // 
            // AlignAreaCoordinatesEdit
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.xyGraph);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.resultView);
            this.Controls.Add(this.panel1);
            this.Name = "AlignAreaCoordinatesEdit";
            this.Size = new System.Drawing.Size(700, 600);
            ((System.ComponentModel.ISupportInitialize)(this.resultView)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
