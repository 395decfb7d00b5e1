/*
 * A grid alignment-correction editor control. It takes reference (pad) and measured (ring) points,
 * builds a corrected matrix, and reports and draws how far the corrected points still sit from the
 * reference. Each Calcurate overload fills the shared matrices data, pad, ring and adjust, with
 * camOrigin taken off every Y. It then applies the selected Y scale, Y skew, offset and, in some
 * paths, X position corrections to adjust in that fixed order. It grades the residual adjust minus
 * pad in checkRange, fills resultTable and redraws. A radio button change reruns the corrections
 * from ring, and the public properties read the correction tables back as arrays.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Data;
using System.Windows.Forms;
using Oblelor.McLibs;
using Oblelor.VisionControls;

namespace Oblelor.Alignment
{
    /// <summary>
    /// Keeps the matrices between calls, so the properties, SaveResult and the radio-button handler
    /// all work on the last Calcurate result until Clear sets the matrices back to null.
    /// </summary>
    public class AlignAdjustEdit : System.Windows.Forms.UserControl
	{
        #region 部品デザイン用データ定義

        private System.Windows.Forms.PictureBox picture;
        private System.Windows.Forms.DataGridView resultView;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label xRangeLabel;
        private System.Windows.Forms.Label yRangeLabel;
        private System.Windows.Forms.Label stdevLabel;
        private System.Windows.Forms.Label offsetLabel;
        private System.Windows.Forms.Label averageLabel;
        private System.Windows.Forms.Label cpk15Label;
        private System.Windows.Forms.Label cpk10Label;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.RadioButton skewAverage;
        private System.Windows.Forms.RadioButton skewDisable;
        private System.Windows.Forms.RadioButton skewPart;
        private System.Windows.Forms.RadioButton scalePart;
        private System.Windows.Forms.RadioButton scaleAverage;
        private System.Windows.Forms.RadioButton scaleDisable;
        private System.Windows.Forms.RadioButton offsetEnable;
        private System.Windows.Forms.RadioButton offsetDisable;
        private System.Windows.Forms.DataGridView scaleView;
        private System.Windows.Forms.DataGridView skewView;
        private System.Windows.Forms.GroupBox xPosition;

        #endregion

 		/// <summary>
 		/// checkRange grades the X residual extremes: within Min on both ends is Excellent, within
 		/// Max is OK, and anything else is NG. The values are in the same millimetre units as the
 		/// labels.
 		/// </summary>
 		public OblelorRangeD	CheckRangeX = new OblelorRangeD(0.005, 0.010);
		/// <summary>
		/// Same grading as CheckRangeX, applied to the Y residuals.
		/// </summary>
		public OblelorRangeD	CheckRangeY = new OblelorRangeD(0.005, 0.010);

        private System.ComponentModel.IContainer components = null;
		
		#region インスタンス変数
		
		/// <summary>
		/// One row per grid cell. ROW and COL are the array indexes that redraw and
		/// adjEnable_CheckedChanged use to find each cell's matrices again, so rows must stay in
		/// step with the arrays.
		/// </summary>
		private DataTable							resultTable = new DataTable();
		/// <summary>
		/// Subtracted from every incoming Y. Average scale and skew multiply by adjust.Y, so this
		/// value is the Y position that those corrections leave fixed.
		/// </summary>
		private double								camOrigin = 60.0;
		/// <summary>
		/// data, pad, ring and adjust always share one shape. adjust starts as a copy of ring (or
		/// of the result's Adjust) and is then changed in place by each correction step.
		/// </summary>
		private OblelorPointD[,]						data = null;
		private	OblelorPointD[,]						pad = null;
		private OblelorPointD[,]						ring = null;
		private OblelorPointD[,]						adjust = null;
		/// <summary>
		/// Mean of pad minus adjust that calcurateOffset added to every cell; (0,0) while offset
		/// correction is Off.
		/// </summary>
		private OblelorPointD							offset = new OblelorPointD(0, 0);
		/// <summary>
		/// Holds one row in Average mode and rows minus one rows (one per row gap) in Part mode. It
		/// is empty when scaling is Off, and the Y scale properties then fall back to neutral
		/// values.
		/// </summary>
		private DataTable							yScaleTable = new DataTable();
        /// <summary>
        /// Same layout as yScaleTable, but ADJ holds a skew factor in place of a scale factor.
        /// </summary>
        private DataTable                           ySkewTable = new DataTable();
		private System.Windows.Forms.RadioButton posDisable;
		private System.Windows.Forms.RadioButton posEnable;
		private System.Windows.Forms.DataGridView posView;
		private System.Windows.Forms.Label	cpk5Label;
		private System.Windows.Forms.Label	cpk8Label;
		/// <summary>
		/// Filled by calcuratePosition with one row per column plus a padding row at each end.
		/// </summary>
		private DataTable							posTable = new DataTable();
		/// <summary>
		/// Together with the three Off buttons, this flag decides whether the X Position group is
		/// enabled, and therefore whether adjEnable_CheckedChanged runs the position step.
		/// </summary>
		private bool								alignCoordEditEnable = true;

        #endregion        

		/// <summary>
		/// Builds the four tables, binds them to their grids with fixed number formats, and starts
		/// with every correction Off.
		/// </summary>
		public AlignAdjustEdit()
		{
			// この呼び出しはデザイナで必要です。
			InitializeComponent();

			// The column names are read back by name in every Calcurate overload, in redraw and in
			// the radio handler, so renaming one here means changing all of those places.
			resultTable.Columns.Add("ROW", System.Type.GetType("System.Int32"));
			resultTable.Columns.Add("COL", System.Type.GetType("System.Int32"));
			resultTable.Columns.Add("DAT(X)", System.Type.GetType("System.Double"));
			resultTable.Columns.Add("DAT(Y)", System.Type.GetType("System.Double"));
			resultTable.Columns.Add("PAD(X)", System.Type.GetType("System.Double"));
			resultTable.Columns.Add("PAD(Y)", System.Type.GetType("System.Double"));
			resultTable.Columns.Add("RNG(X)", System.Type.GetType("System.Double"));
			resultTable.Columns.Add("RNG(Y)", System.Type.GetType("System.Double"));
			resultTable.Columns.Add("ADJ(X)", System.Type.GetType("System.Double"));
			resultTable.Columns.Add("ADJ(Y)", System.Type.GetType("System.Double"));

            resultView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            resultView.ReadOnly = true;
            resultView.RowHeadersVisible = false;
            resultView.AllowUserToAddRows = false;   // Mono's AllCells auto-size fails on the new-record row, which has no cells
            resultView.DataSource = resultTable;
            resultView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;   // after binding: Mono resizes on each bound column and fails before it has cells

            // Four decimals of millimetres matches the label text written by checkRange.
            resultView.Columns["DAT(X)"].DefaultCellStyle.Format = "F4";
            resultView.Columns["DAT(Y)"].DefaultCellStyle.Format = "F4";
            resultView.Columns["PAD(X)"].DefaultCellStyle.Format = "F4";
            resultView.Columns["PAD(Y)"].DefaultCellStyle.Format = "F4";
            resultView.Columns["RNG(X)"].DefaultCellStyle.Format = "F4";
            resultView.Columns["RNG(Y)"].DefaultCellStyle.Format = "F4";
            resultView.Columns["ADJ(X)"].DefaultCellStyle.Format = "F4";
            resultView.Columns["ADJ(Y)"].DefaultCellStyle.Format = "F4";

			// S and E are the Y values at the start and end of a segment, and ADJ is its factor.
			// F6 is used for ADJ because scale factors differ from 1 only in the late decimals.
			yScaleTable.Columns.Add("S", System.Type.GetType("System.Double"));
			yScaleTable.Columns.Add("E", System.Type.GetType("System.Double"));
			yScaleTable.Columns.Add("ADJ", System.Type.GetType("System.Double"));
            scaleView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            scaleView.ReadOnly = true;
            scaleView.RowHeadersVisible = false;
            scaleView.DataSource = yScaleTable;
            scaleView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;   // after binding: Mono resizes on each bound column and fails before it has cells
            scaleView.Columns["S"].DefaultCellStyle.Format = "F4";
            scaleView.Columns["E"].DefaultCellStyle.Format = "F4";
            scaleView.Columns["ADJ"].DefaultCellStyle.Format = "F6";

            ySkewTable.Columns.Add("S", System.Type.GetType("System.Double"));
            ySkewTable.Columns.Add("E", System.Type.GetType("System.Double"));
            ySkewTable.Columns.Add("ADJ", System.Type.GetType("System.Double"));
            skewView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            skewView.ReadOnly = true;
            skewView.RowHeadersVisible = false;
            skewView.DataSource = ySkewTable;
            skewView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;   // after binding: Mono resizes on each bound column and fails before it has cells
            skewView.Columns["S"].DefaultCellStyle.Format = "F4";
            skewView.Columns["E"].DefaultCellStyle.Format = "F4";
            skewView.Columns["ADJ"].DefaultCellStyle.Format = "F6";

            posTable.Columns.Add("X", System.Type.GetType("System.Double"));
            posTable.Columns.Add("DX", System.Type.GetType("System.Double"));
            posTable.Columns.Add("DY", System.Type.GetType("System.Double"));
            posView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            posView.ReadOnly = true;
            posView.RowHeadersVisible = false;
            posView.DataSource = posTable;
            posView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;   // after binding: Mono resizes on each bound column and fails before it has cells
            posView.Columns["X"].DefaultCellStyle.Format = "F4";
            posView.Columns["DX"].DefaultCellStyle.Format = "F4";
            posView.Columns["DY"].DefaultCellStyle.Format = "F4";

            // Checking these fires adjEnable_CheckedChanged, which colours the buttons. data is
            // still null here, so no recomputation runs.
            skewDisable.Checked = true;
            scaleDisable.Checked = true;
            offsetDisable.Checked = true;
			posDisable.Checked = true;
			xPosition.Enabled = false;
        }

        /// <summary>
        /// Takes three [rows, cols, 4] arrays holding four corner points per cell and spreads them
        /// into matrices of twice the size in each direction, so rows 2 and cols 3 give 4x6
        /// matrices. This overload never runs the X position step, so posTable keeps whatever an
        /// earlier run left in it.
        /// </summary>
        public void Calcurate(OblelorPointD[,,] d, OblelorPointD[,,] p, OblelorPointD[,,] r)
		{
			if(d.Rank != 3 || p.Rank != 3 || r.Rank != 3)
			    throw(new Exception("Bad Matrix, Data Rank = " + d.Rank + ", Pad Rank = " + p.Rank + ", Ring Rank = " + r.Rank));
            // All three inputs must match in the first two dimensions, and each must have exactly
            // four corner points, because the expansion below reads indexes 0 to 3 from all three
            // arrays.
            if(d.GetLength(0) != p.GetLength(0) || p.GetLength(0) != r.GetLength(0))
			    throw(new Exception("Bad Matrix, Data(0) = " + d.GetLength(0) + ", Pad(0) = " + p.GetLength(0) + ", Ring(0) = " + r.GetLength(0)));
			if(d.GetLength(1) != p.GetLength(1) || p.GetLength(1) != r.GetLength(1))
			    throw(new Exception("Bad Matrix, Data(1) = " + d.GetLength(1) + ", Pad(1) = " + p.GetLength(1) + ", Ring(1) = " + r.GetLength(1)));
			if(d.GetLength(2) != 4 || p.GetLength(2) != 4 || r.GetLength(2) != 4)
			    throw(new Exception("Bad Matrix, Data(2) = " + d.GetLength(2) + ", Pad(2) = " + p.GetLength(2) + ", Ring(2) = " + r.GetLength(2)));

			int rows = d.GetLength(0);
			int cols = d.GetLength(1);

			// 結果マトリックスサイズ拡大
    		data = new OblelorPointD[rows * 2, cols * 2];
	    	pad = new OblelorPointD[rows * 2, cols * 2];
		    ring = new OblelorPointD[rows * 2, cols * 2];
			adjust = new OblelorPointD[rows * 2, cols * 2];

    		// 結果マトリックスサイズ拡大
			for(int row = 0; row < rows; row++)
			{
				for(int col = 0; col < cols; col++)
				{
					// Corner 3 goes to the even row and even column of the 2x2 block, corner 0 to
					// the even row and odd column, corner 2 to the odd row and even column, and
					// corner 1 to the odd row and odd column. The pad and ring matrices below
					// follow the same mapping.
					data[row * 2, col * 2] = new OblelorPointD(d[row, col, 3].X, d[row, col, 3].Y - camOrigin);
					data[row * 2, col * 2 + 1] = new OblelorPointD(d[row, col, 0].X, d[row, col, 0].Y - camOrigin);
					data[row * 2 + 1, col * 2] = new OblelorPointD(d[row, col, 2].X, d[row, col, 2].Y - camOrigin);
					data[row * 2 + 1, col * 2 + 1] = new OblelorPointD(d[row, col, 1].X, d[row, col, 1].Y - camOrigin);

					pad[row * 2, col * 2] = new OblelorPointD(p[row, col, 3].X, p[row, col, 3].Y - camOrigin);
					pad[row * 2, col * 2 + 1] = new OblelorPointD(p[row, col, 0].X, p[row, col, 0].Y - camOrigin);
					pad[row * 2 + 1, col * 2] = new OblelorPointD(p[row, col, 2].X, p[row, col, 2].Y - camOrigin);
					pad[row * 2 + 1, col * 2 + 1] = new OblelorPointD(p[row, col, 1].X, p[row, col, 1].Y - camOrigin);

					ring[row * 2, col * 2] = new OblelorPointD(r[row, col, 3].X, r[row, col, 3].Y - camOrigin);
					ring[row * 2, col * 2 + 1] = new OblelorPointD(r[row, col, 0].X, r[row, col, 0].Y - camOrigin);
					ring[row * 2 + 1, col * 2] = new OblelorPointD(r[row, col, 2].X, r[row, col, 2].Y - camOrigin);
					ring[row * 2 + 1, col * 2 + 1] = new OblelorPointD(r[row, col, 1].X, r[row, col, 1].Y - camOrigin);
				}
			}

            // 校正座標マトリックスの生成
			for(int row = 0; row < data.GetLength(0); row++)
			{
				for(int col = 0; col < data.GetLength(1); col++)
				{
					// adjust must start from ring on every run. The scale, skew and offset steps
					// add to or multiply it in place, so skipping this copy would stack a new
					// correction on top of the old one.
					adjust[row, col] = new OblelorPointD(ring[row, col]);
				}
			}

			// Y軸スケール補正値を計算
            if (scaleAverage.Checked == true)
            {
                // Scale runs before skew because calcurateSkewY multiplies by adjust.Y, which
                // needs the scaled value. Offset runs last so it removes the mean residual that
                // remains after both.
                calcurateScaleY();
            }
            else if (scalePart.Checked == true)
            {
                calcurateSegmentScaleY();
            }
            else
            {
                // An empty table makes AverageYScale and SegmentYScales return their neutral
                // defaults.
                yScaleTable.Clear();
            }

			// Y軸スキュー補正値を計算
            if (skewAverage.Checked == true)
            {
                calcurateSkewY();
            }
            else if (skewPart.Checked == true)
            {
                calcurateSegmentSkewY();
            }
            else
            {
                ySkewTable.Clear();
            }

			// オフセット補正値を計算
			if(offsetEnable.Checked == true)
			{
				calcurateOffset();
			}
			else
			{
				offset = new OblelorPointD(0,0);
			}

			// 補正結果マトリックスの生成
			checkRange();

			// resultTable is rebuilt from scratch here, whereas the radio handler only rewrites
			// the ADJ columns of these rows.
			resultTable.Clear();

			for(int row = 0; row < data.GetLength(0); row++)
			{
				for(int col = 0; col < data.GetLength(1); col++)
				{
					DataRow	NewDataRow = resultTable.NewRow();

					NewDataRow["ROW"]		= row;
					NewDataRow["COL"]		= col;
					NewDataRow["DAT(X)"]	= data[row, col].X;
					NewDataRow["DAT(Y)"]	= data[row, col].Y;
					NewDataRow["PAD(X)"]	= pad[row, col].X;
					NewDataRow["PAD(Y)"]	= pad[row, col].Y;
					NewDataRow["RNG(X)"]	= ring[row, col].X;
					NewDataRow["RNG(Y)"]	= ring[row, col].Y;
					NewDataRow["ADJ(X)"]	= adjust[row, col].X;
					NewDataRow["ADJ(Y)"]	= adjust[row, col].Y;

					resultTable.Rows.Add(NewDataRow);
				}
			}
	
			redraw();
		}

        /// <summary>
        /// pos fills both data and pad, and meas fills ring, so the DAT and PAD columns show the
        /// same values. Only the first two dimensions are compared, and there is no 2x2 expansion.
        /// </summary>
        public void Calcurate(OblelorPointD[,] pos, OblelorPointD[,] meas)
        {
            if (pos.GetLength(0) != meas.GetLength(0)) 
                throw(new Exception("Bad Matrix, Data(0) = " + pos.GetLength(0) + ", Result(0) = " + meas.GetLength(0)));
            if(pos.GetLength(1) != meas.GetLength(1))
                throw(new Exception("Bad Matrix, Data(1) = " + pos.GetLength(1) + ", Result(1) = " + meas.GetLength(1)));

            int rows = pos.GetLength(0);
            int cols = pos.GetLength(1);

            // 結果マトリックスの生成
            data = new OblelorPointD[rows, cols];
            pad = new OblelorPointD[rows, cols];
            ring = new OblelorPointD[rows, cols];
            adjust = new OblelorPointD[rows, cols];

            // 測定値を結果マトリックスへ設定
            for (int row = 0; row < rows; row++)
            {
                for (int col = 0; col < cols; col++)
                {
                    data[row, col] = new OblelorPointD(pos[row, col].X, pos[row, col].Y - camOrigin);
                    pad[row, col] = new OblelorPointD(pos[row, col].X, pos[row, col].Y - camOrigin);
                    ring[row, col] = new OblelorPointD(meas[row, col].X, meas[row, col].Y - camOrigin);
                }
            }

            // 校正座標マトリックスの生成
            for (int row = 0; row < data.GetLength(0); row++)
            {
                for (int col = 0; col < data.GetLength(1); col++)
                {
                    adjust[row, col] = new OblelorPointD(ring[row, col]);
                }
            }

            // Y軸スケール補正値を計算
            if (scaleAverage.Checked == true)
            {
                calcurateScaleY();
            }
            else if (scalePart.Checked == true)
            {
                calcurateSegmentScaleY();
            }
            else
            {
                yScaleTable.Clear();
            }

            // Y軸スキュー補正値を計算
            if (skewAverage.Checked == true)
            {
                calcurateSkewY();
            }
            else if (skewPart.Checked == true)
            {
                calcurateSegmentSkewY();
            }
            else
            {
                ySkewTable.Clear();
            }

            // オフセット補正値を計算
            if (offsetEnable.Checked == true)
            {
                calcurateOffset();
            }
            else
            {
                offset = new OblelorPointD(0, 0);
            }

            // 補正結果マトリックスの生成
            checkRange();

            resultTable.Clear();

            for (int row = 0; row < data.GetLength(0); row++)
            {
                for (int col = 0; col < data.GetLength(1); col++)
                {
                    DataRow NewDataRow = resultTable.NewRow();
                    NewDataRow["ROW"] = row;
                    NewDataRow["COL"] = col;
                    NewDataRow["DAT(X)"] = data[row, col].X;
                    NewDataRow["DAT(Y)"] = data[row, col].Y;
                    NewDataRow["PAD(X)"] = pad[row, col].X;
                    NewDataRow["PAD(Y)"] = pad[row, col].Y;
                    NewDataRow["RNG(X)"] = ring[row, col].X;
                    NewDataRow["RNG(Y)"] = ring[row, col].Y;
                    NewDataRow["ADJ(X)"] = adjust[row, col].X;
                    NewDataRow["ADJ(Y)"] = adjust[row, col].Y;
                    resultTable.Rows.Add(NewDataRow);
                }
            }

            redraw();
        }

        /// <summary>
        /// Reads an AlignAdjustResult and writes RowCount and ColCount back into it. The grid size
        /// comes from the furthest non-null cell in Data, so cells at (0,0) and (2,1) give 3 rows
        /// by 2 columns. Every cell inside that box must be non-null in Data, Pad, Ring and Adjust.
        /// </summary>
        public void Calcurate(AlignAdjustResult result)
        {
            int maxRows = result.Data.GetLength(0);
            int maxCols = result.Data.GetLength(1);
            result.RowCount = 0;
            result.ColCount = 0;

            for (int row = 0; row < maxRows; row++)
            {
                for (int col = 0; col < maxCols; col++)
                {
                    if (result.Data[row, col] != null)
                    {
                        if (result.RowCount < row + 1)
                        {
                            result.RowCount = row + 1;
                        }
                        if (result.ColCount < col + 1)
                        {
                            result.ColCount = col + 1;
                        }
                    }
                }
            }

            int rows = result.RowCount;
            int cols = result.ColCount;

            data = new OblelorPointD[rows, cols];
            pad = new OblelorPointD[rows, cols];
            ring = new OblelorPointD[rows, cols];
            adjust = new OblelorPointD[rows, cols];

            for (int row = 0; row < rows; row++)
            {
                for (int col = 0; col < cols; col++)
                {
                    data[row, col] = new OblelorPointD(result.Data[row, col].X, result.Data[row, col].Y - camOrigin);
                    pad[row, col] = new OblelorPointD(result.Pad[row, col].X, result.Pad[row, col].Y - camOrigin);
                    ring[row, col] = new OblelorPointD(result.Ring[row, col].X, result.Ring[row, col].Y - camOrigin);
                    // Unlike the other overloads, adjust starts from the result's own Adjust and
                    // not from ring, so the corrections below act on top of it. A later radio
                    // change rebuilds adjust from ring.
                    adjust[row, col] = new OblelorPointD(result.Adjust[row, col].X, result.Adjust[row, col].Y - camOrigin);
                }
            }

            // Y軸スケール補正値を計算
            if (scaleAverage.Checked == true)
            {
                calcurateScaleY();
            }
            else if (scalePart.Checked == true)
            {
                calcurateSegmentScaleY();
            }
            else
            {
                yScaleTable.Clear();
            }

            // Y軸スキュー補正値を計算
            if (skewAverage.Checked == true)
            {
                calcurateSkewY();
            }
            else if (skewPart.Checked == true)
            {
                calcurateSegmentSkewY();
            }
            else
            {
                ySkewTable.Clear();
            }

            // オフセット補正値を計算
            if (offsetEnable.Checked == true)
            {
                calcurateOffset();
            }
            else
            {
                offset = new OblelorPointD(0, 0);
            }

            // X位置補正値を計算
            if (posEnable.Checked == true)
            {
                // This overload checks only posEnable. The radio handler also requires the X
                // Position group to be enabled.
                calcuratePosition();
            }
            else
            {
                posTable.Clear();
            }

            // 補正結果マトリックスの生成
            checkRange();

            resultTable.Clear();

            for (int row = 0; row < data.GetLength(0); row++)
            {
                for (int col = 0; col < data.GetLength(1); col++)
                {
                    DataRow NewDataRow = resultTable.NewRow();

                    NewDataRow["ROW"] = row;
                    NewDataRow["COL"] = col;
                    NewDataRow["DAT(X)"] = data[row, col].X;
                    NewDataRow["DAT(Y)"] = data[row, col].Y;
                    NewDataRow["PAD(X)"] = pad[row, col].X;
                    NewDataRow["PAD(Y)"] = pad[row, col].Y;
                    NewDataRow["RNG(X)"] = ring[row, col].X;
                    NewDataRow["RNG(Y)"] = ring[row, col].Y;
                    NewDataRow["ADJ(X)"] = adjust[row, col].X;
                    NewDataRow["ADJ(Y)"] = adjust[row, col].Y;

                    resultTable.Rows.Add(NewDataRow);
                }
            }

            redraw();
        }

        /// <summary>
        /// Affects only later Calcurate calls. Matrices that were already built keep the old shift.
        /// </summary>
        public double CameraOrigin
        {
            set
            {
                camOrigin = value;
            }
        }

		/// <summary>
		/// Returns the table's factor only when it has exactly one row. That is true in Average
		/// mode, and also in Part mode on a two-row grid; otherwise it returns the neutral 1.0.
		/// </summary>
		public double AverageYScale
		{
			get
			{
				if(yScaleTable.Rows.Count != 1)
					return(1.0);
				else
					return((double) yScaleTable.Rows[0]["ADJ"]);
			}
		}

		/// <summary>
		/// Returns an [n, 3] array of S, E and ADJ per segment. An empty table gives a single row
		/// of 0, 700.0 and factor 1.0.
		/// </summary>
		public double [,] SegmentYScales
		{
			get
			{
				double[,] scale;

				if(yScaleTable.Rows.Count == 0)
				{
					scale = new double[1, 3];
					scale[0, 1] = 700.0;
					scale[0, 2] = 1.0;
				}
				else
				{
					scale = new double[yScaleTable.Rows.Count, 3];
					for(int row=0; row<yScaleTable.Rows.Count; row++)
					{
						scale[row, 0] = (double) yScaleTable.Rows[row]["S"];
						scale[row, 1] = (double) yScaleTable.Rows[row]["E"];
						scale[row, 2] = (double) yScaleTable.Rows[row]["ADJ"];
					}
				}

				return(scale);
			}
		}

		/// <summary>
		/// Returns 0.0 (no skew) unless the skew table has exactly one row.
		/// </summary>
		public double AverageYSkew
		{
			get
			{
				if(ySkewTable.Rows.Count != 1)
					return(0.0);
				else
					return((double) ySkewTable.Rows[0]["ADJ"]);
			}
		}

        /// <summary>
        /// Same layout as SegmentYScales, with a zero skew factor in the fallback row.
        /// </summary>
        public double[,] SegmentYSkews
        {
            get
            {
                double[,] skew;

                if (ySkewTable.Rows.Count == 0)
                {
                    skew = new double[1, 3];
                    skew[0, 1] = 700.0;
                    skew[0, 2] = 0.0;
                }
                else
                {
                    skew = new double[ySkewTable.Rows.Count, 3];
                    for (int row = 0; row < ySkewTable.Rows.Count; row++)
                    {
                        skew[row, 0] = (double)ySkewTable.Rows[row]["S"];
                        skew[row, 1] = (double)ySkewTable.Rows[row]["E"];
                        skew[row, 2] = (double)ySkewTable.Rows[row]["ADJ"];
                    }
                }

                return (skew);
            }
        }

        public OblelorPointD AverageOffset
        {
            get
            {
                return (offset);
            }
        }

        /// <summary>
        /// Returns an [n, 3] array of X, DX and DY. An empty posTable gives one all-zero row.
        /// </summary>
        public double[,] SegmentXPositions
		{
			get
			{
				double[,] position;

				if(posTable.Rows.Count == 0)
				{
					position = new double[1,3];
				}
				else
				{
					position = new double[posTable.Rows.Count,3];
					for(int row=0; row<posTable.Rows.Count; row++)
					{
						position[row,0] = (double) posTable.Rows[row]["X"];
						position[row,1] = (double) posTable.Rows[row]["DX"];
						position[row,2] = (double) posTable.Rows[row]["DY"];
					}
				}

				return(position);
			}
		}

        /// <summary>
        /// Resets all four groups to Off, then allows or blocks the Part buttons. Each Checked
        /// change fires adjEnable_CheckedChanged, which recomputes when data is present.
        /// </summary>
        public bool SegmentMode
        {
            set
            {
                scaleDisable.Checked = true;
                skewDisable.Checked = true;
                offsetDisable.Checked = true;
				posDisable.Checked = true;

                if (value == true)
                {
                    scalePart.Enabled = true;
                    skewPart.Enabled = true;
                }
                else
                {
                    scalePart.Enabled = false;
                    skewPart.Enabled = false;
                }
            }
        }

		/// <summary>
		/// Applies the same enable rule as adjEnable_CheckedChanged: the X Position group is usable
		/// only when scale, skew and offset are all switched on and this flag is true.
		/// </summary>
		public bool AlignCoordEditEnable
		{
			set
			{
				alignCoordEditEnable = value;
				if(scaleDisable.Checked == true || skewDisable.Checked == true || offsetDisable.Checked == true || alignCoordEditEnable == false)
					xPosition.Enabled = false;
				else
					xPosition.Enabled = true;
			}
		}

		/// <summary>
		/// data is set to null before the Off buttons are checked, so the handlers those changes
		/// fire return without recomputing against arrays that were just cleared. The X position
		/// choice and posTable are left as they are.
		/// </summary>
		public void Clear()
		{
			resultTable.Clear();
			data = null;
			pad = null;
			ring = null;
			adjust = null;

			skewDisable.Checked = true;
			scaleDisable.Checked = true;
			offsetDisable.Checked = true;
			yScaleTable.Clear();
            ySkewTable.Clear();

			// ラベルの更新
			offsetLabel.Text = "0.0000, 0.0000[mm]";
			xRangeLabel.ForeColor = Color.Blue;
			xRangeLabel.Text = "XR = 0.0000, 0.0000[mm]";
			yRangeLabel.ForeColor = Color.Blue;
			yRangeLabel.Text = "YR = 0.0000, 0.0000[mm]";
			averageLabel.ForeColor = Color.Blue;
			averageLabel.Text = "AVE = 0.0000[mm]";
			stdevLabel.ForeColor = Color.Blue;
			stdevLabel.Text = "3 SIGMA = 0.0000[mm]";

			redraw();
		}

		/// <summary>
		/// Returns the live table bound to resultView, so later calculations change what the caller
		/// holds.
		/// </summary>
		public DataTable GetResult()
		{
			return(resultTable);
		}

		/// <summary>
		/// Needs a prior Calcurate, because it walks data and the other matrices directly. It
		/// writes one comma-separated line per cell in row-major order, then the current range,
		/// average, sigma and CPK label texts.
		/// </summary>
		public void SaveResult(string path)
		{
			using(StreamWriter	sw = new StreamWriter(path))
			{
				sw.WriteLine("DT(X), DT(Y), PAD(X), PAD(Y), RING(X), RING(Y), ADJ(X), ADJ(Y)");

				for(int row=0; row<data.GetLength(0); row++)
				{
					for(int col=0; col<data.GetLength(1); col++)
					{
						sw.WriteLine(data[row, col].X.ToString("F4") + ", " + data[row, col].Y.ToString("F4") + 
									 ", " + pad[row, col].X.ToString("F4") + ", " + pad[row, col].Y.ToString("F4") + 
									 ", " + ring[row, col].X.ToString("F4") + ", " + ring[row, col].Y.ToString("F4") + 
									 ", " + adjust[row, col].X.ToString("F4") + ", " + adjust[row, col].Y.ToString("F4"));
					}
				}

				sw.WriteLine(xRangeLabel.Text);
				sw.WriteLine(yRangeLabel.Text);
				sw.WriteLine(averageLabel.Text);
				sw.WriteLine(stdevLabel.Text);
				sw.WriteLine(cpk5Label.Text);
				sw.WriteLine(cpk8Label.Text);
				sw.WriteLine(cpk10Label.Text);
				sw.WriteLine(cpk15Label.Text);
			}
		}

        /// <summary>
        /// Rebuilds the picture from the difference of ring and adjust against pad. The old bitmap
        /// is disposed first so that repeated resizes do not keep images alive.
        /// </summary>
        private void redraw()
        {
            Image oldImage = picture.Image;
            picture.Image = null;
            if (oldImage != null)
                oldImage.Dispose();

            // 測定結果が無ければ帰還
            if (data == null) return;

            int rows = data.GetLength(0);
            int cols = data.GetLength(1);

            // セルサイズの算出
            int xDiv = (picture.Size.Width - 1) / (cols + 1);
            int yDiv = (picture.Size.Height - 1) / (rows + 1);

            // A picture too small for even one pixel per division gets no image.
            if ((xDiv <= 0) || (yDiv <= 0)) return;
			
            // 差分マトリックスの生成
            OblelorPointD[,] sRing = new OblelorPointD[rows, cols];
            OblelorPointD[,] sAdj = new OblelorPointD[rows, cols];

			int idx=0;
			// Cells are located through resultTable's ROW and COL. This relies on resultTable
			// having a row for every cell, which each Calcurate overload builds before calling
			// here.
			while(idx<resultTable.Rows.Count)
            {
                int row = (int) resultTable.Rows[idx]["ROW"];
                int col = (int) resultTable.Rows[idx]["COL"];
                sRing[row, col] = new OblelorPointD(ring[row, col].X - pad[row, col].X, ring[row, col].Y - pad[row, col].Y);
                sAdj[row, col] = new OblelorPointD(adjust[row, col].X - pad[row, col].X, adjust[row, col].Y - pad[row, col].Y);
				++idx;
            }

            // 描画用ビットマップの作成
            picture.Image = new Bitmap(xDiv * (cols + 1) + 1, yDiv * (rows + 1) + 1, System.Drawing.Imaging.PixelFormat.Format24bppRgb);	// 24 bpp: Mono cannot draw on 16 bpp RGB555
			Graphics	gr = Graphics.FromImage(picture.Image);
			gr.Clear(Color.LightGray);
			// Flips Y so that row 0 is drawn at the bottom and positive Y errors point upward.
			gr.Transform = new Matrix (1, 0, 0, -1, 0, picture.Image.Size.Height-1);

			drawXYAxes(gr, xDiv, yDiv);
			drawMarks(gr, xDiv, yDiv, sRing, sAdj);

			// 文字を描くときは反転を解除しておく
			gr.Transform = new Matrix(1, 0, 0, 1, 0, 0);
			drawValues(gr, xDiv, yDiv, sRing, sAdj);
			gr.Dispose();
        }

		/// <summary>
		/// For each column, divides the pad span by the ring span between the first and last rows,
		/// then averages these ratios over the columns. A pad span of 600 against a ring span of
		/// 599.4 gives 1.001. It needs at least two rows with different ring Y.
		/// </summary>
		private void calcurateScaleY()
		{
			double		aveY = 0;

			for(int col=0; col<pad.GetLength(1); col++)
			{
				aveY += (pad[pad.GetLength(0) - 1, col].Y - pad[0, col].Y) 
					  / (ring[pad.GetLength(0) - 1, col].Y - ring[0, col].Y);
			}

			// Y軸スケール補正値を計算
			aveY /= pad.GetLength(1);

			for(int row=0; row<pad.GetLength(0); row++)
			{
				for (int col=0; col < pad.GetLength(1); col++)
				{
					// Multiplying around Y = 0 keeps points at camOrigin fixed and stretches the
					// others in proportion to their distance from it.
					adjust[row, col].Y *= aveY;
				}
			}

			yScaleTable.Clear();
			DataRow	NewDataRow = yScaleTable.NewRow();

			NewDataRow["S"]		= pad[0, 0].Y;
			NewDataRow["E"]		= pad[ring.GetLength(0) - 1, 0].Y;
			NewDataRow["ADJ"]	= aveY;
			yScaleTable.Rows.Add(NewDataRow);
		}

		/// <summary>
		/// Computes one scale factor per row gap from the column-summed pad and ring gaps. It then
		/// shifts each later row by the running sum of ring gap times factor minus 1, so row 0
		/// stays where it is.
		/// </summary>
		private void calcurateSegmentScaleY()
		{
			double[]	yScale = new double[pad.GetLength(0) - 1];

			// Y軸スケール補正値を区間別に計算
			for(int row=0; row<pad.GetLength(0)-1; row++)
			{
				double	padYSum = 0;
				double	ringYSum = 0;

				for(int col=0; col<pad.GetLength(1); col++)
				{
					padYSum += pad[row+1, col].Y - pad[row, col].Y;
					ringYSum += ring[row+1, col].Y - ring[row, col].Y;
				}
				yScale[row] = padYSum / ringYSum;
			}

			// Y軸スケール補正後の座標を再計算する
			for(int col=0; col<pad.GetLength(1); col++)
			{
				double	deltaY = 0;

				for(int row=0; row<pad.GetLength(0)-1; row++)
				{
					// With two ring gaps of 10 and factors 1.001 and 0.999, the running shift is
					// 0.01 after row 1 and back to 0 after row 2.
					deltaY += (ring[row+1, col].Y - ring[row, col].Y) * (yScale[row] - 1);
					adjust[row+1, col].Y = adjust[row+1, col].Y + deltaY;
				}
			}

			yScaleTable.Clear();
			for(int i=0; i<pad.GetLength(0)-1; i++)
			{
				DataRow		NewDataRow = yScaleTable.NewRow();

				// Segment bounds come from column 0 of data, not pad. In the two-argument overload
				// the two are equal.
				NewDataRow["S"] = data[i, 0].Y;
				NewDataRow["E"] = data[i + 1, 0].Y;
				NewDataRow["ADJ"] = yScale[i];
				yScaleTable.Rows.Add(NewDataRow);
			}
		}

		/// <summary>
		/// Fits one straight line for all columns: the X error (ring minus pad) against ring Y,
		/// each centred on its column mean. The negative of the pooled slope becomes the skew
		/// factor.
		/// </summary>
		private void calcurateSkewY()
		{
			// Y軸スキュー補正値を計算
			double	sumXYDelta = 0;
			double	sumYYDelta = 0;
			
			for(int col=0; col<ring.GetLength(1); col++)
			{
				double	aveXDelta = 0;
				double	aveYDelta = 0;
				for(int row=0; row<pad.GetLength(0); row++)
				{
					aveXDelta += ring[row, col].X - pad[row, col].X;
					aveYDelta += ring[row, col].Y;
				}
				aveXDelta /= ring.GetLength(0);
				aveYDelta /= ring.GetLength(0);

				for(int row=0; row<pad.GetLength(0); row++)
				{
					sumXYDelta += ((ring[row, col].X - pad[row, col].X) - aveXDelta)
								* (ring[row, col].Y - aveYDelta);
					sumYYDelta += Math.Pow(ring[row, col].Y - aveYDelta, 2);
				}
			}
			// If the X error grows by 0.002 mm per 100 mm of Y, the slope is 0.00002 and the
			// factor is -0.00002. Dividing by zero happens when every column has a constant ring
			// Y.
			double	originAngle = -sumXYDelta / sumYYDelta;

			// Y軸スキュー補正後の座標を再計算する
			for(int col=0; col<pad.GetLength(1); col++)
			{
				for(int row=0; row<pad.GetLength(0); row++)
				{
					// Uses adjust.Y after any scaling, so the shift is zero at Y = 0 and grows
					// with distance from camOrigin.
					adjust[row, col].X += adjust[row, col].Y * originAngle;
				}
			}

			ySkewTable.Clear();
			DataRow	NewDataRow = ySkewTable.NewRow();

			NewDataRow["S"]		= pad[0, 0].Y;
			NewDataRow["E"]		= pad[ring.GetLength(0) - 1, 0].Y;
			NewDataRow["ADJ"]	= originAngle;
			ySkewTable.Rows.Add(NewDataRow);
		}

		/// <summary>
		/// Uses the column-summed pad and ring X gaps over the summed ring Y gap to get one skew
		/// factor per row gap. Each later row in a column then gets the running sum of its gap
		/// times its factor added to X, and row 0 stays unchanged.
		/// </summary>
		private void calcurateSegmentSkewY()
		{
			double[]	angle = new double[pad.GetLength(0) - 1];

			// Y軸スキュー補正値を区間別に計算
			for(int row=0; row<pad.GetLength(0)-1; row++)
			{
				double	padXSum = 0;
				double	ringXSum = 0;
				double	ringYSum = 0;

				for(int col=0; col<pad.GetLength(1); col++)
				{
					padXSum += pad[row+1, col].X - pad[row, col].X;
					ringXSum += ring[row+1, col].X - ring[row, col].X;
					ringYSum += ring[row+1, col].Y - ring[row, col].Y;
				}
				angle[row] = (padXSum - ringXSum) / ringYSum;
			}

			// Y軸スキュー補正後の座標を再計算する
			for(int col=0; col<pad.GetLength(1); col++)
			{
				double	baseXOriginAngle = 0;

				for(int row=0; row<pad.GetLength(0)-1; row++)
				{
					baseXOriginAngle += (ring[row+1, col].Y - ring[row, col].Y) * angle[row];
					adjust[row+1, col].X += baseXOriginAngle;
				}
			}

			ySkewTable.Clear();
			for(int i=0; i<pad.GetLength(0)-1; i++)
			{
				DataRow		NewDataRow = ySkewTable.NewRow();

				NewDataRow["S"] = data[i, 0].Y;
				NewDataRow["E"] = data[i + 1, 0].Y;
				NewDataRow["ADJ"] = angle[i];
				ySkewTable.Rows.Add(NewDataRow);
			}
		}

		/// <summary>
		/// For each column, shifts every adjusted point by the column's mean of pad minus adjust in
		/// X and Y, which brings the column's mean residual to zero. The shift is recorded against
		/// that column's first data X. Needs at least one column, because the padding rows below
		/// copy from table rows.
		/// </summary>
		public void calcuratePosition()
		{
			// X補正値を計算
            posTable.Clear();

			for(int col=0; col<pad.GetLength(1); col++)
			{
				double	aveX = 0;
				double	aveY = 0;
				for(int row=0; row<pad.GetLength(0); row++)
				{
					aveX += pad[row, col].X - adjust[row, col].X;
                    aveY += pad[row, col].Y - adjust[row, col].Y;
                }
				aveX /= pad.GetLength(0);
				aveY /= pad.GetLength(0);

				for(int row=0; row<pad.GetLength(0); row++)
				{
                    adjust[row, col].X += aveX;
                    adjust[row, col].Y += aveY;
                }

                DataRow		NewDataRow = posTable.NewRow();

                NewDataRow["X"]	 = data[0, col].X;
                NewDataRow["DX"] = aveX;
				NewDataRow["DY"] = aveY;
				posTable.Rows.Add(NewDataRow);
			}

			// Copies the first column's shift to X = 0 and the last column's shift to X = 640, so
			// 3 columns give 5 table rows.
			DataRow		InsertDataRow = posTable.NewRow();
			InsertDataRow["X"]  = 0;
			InsertDataRow["DX"] = posTable.Rows[0]["DX"];
			InsertDataRow["DY"] = posTable.Rows[0]["DY"];
			posTable.Rows.InsertAt(InsertDataRow, 0);

			DataRow		AddDataRow = posTable.NewRow();
			AddDataRow["X"]  = 640;
			AddDataRow["DX"] = posTable.Rows[posTable.Rows.Count-1]["DX"];
			AddDataRow["DY"] = posTable.Rows[posTable.Rows.Count-1]["DY"];
			posTable.Rows.Add(AddDataRow);
		}

		/// <summary>
		/// Resets offset first so that repeated calls do not add up. It then adds the grid-wide
		/// mean of pad minus adjust to every cell. Residuals of -0.002, -0.004, 0 and -0.002 give
		/// an X offset of +0.002.
		/// </summary>
		public void calcurateOffset()
		{
			// オフセットの計算
            offset = new OblelorPointD(0, 0);

            for (int row = 0; row < pad.GetLength(0); row++)
            {
                for (int col = 0; col < pad.GetLength(1); col++)
                {
                    offset.X += pad[row, col].X - adjust[row, col].X;
                    offset.Y += pad[row, col].Y - adjust[row, col].Y;
                }
            }
            offset.X /= pad.GetLength(0) * pad.GetLength(1);
            offset.Y /= pad.GetLength(0) * pad.GetLength(1);

            // オフセットを補正座標に加算
			for(int row=0; row<pad.GetLength(0); row++)
            {
                for (int col = 0; col < pad.GetLength(1); col++)
                {
                    adjust[row, col].X += offset.X;
                    adjust[row, col].Y += offset.Y;
                }
            }
		}

        /// <summary>
        /// Grades the residual adjust minus pad. It finds the X and Y extremes and the mean radial
        /// error, takes three times the sample standard deviation of the radial errors, and derives
        /// CPK against fixed limits of 5, 8, 10 and 15 micrometres.
        /// </summary>
        private void checkRange()
        {
            double minX = adjust[0, 0].X - pad[0, 0].X;
            double maxX = adjust[0, 0].X - pad[0, 0].X;
            double minY = adjust[0, 0].Y - pad[0, 0].Y;
            double maxY = adjust[0, 0].Y - pad[0, 0].Y;
            double sum = 0.0;
            double sum2 = 0.0;

            // 誤差の最大値／最小値／合計を算出
            for (int row = 0; row < data.GetLength(0); row++)
            {
                for (int col = 0; col < data.GetLength(1); col++)
                {
                    double xDef = adjust[row, col].X - pad[row, col].X;
                    double yDef = adjust[row, col].Y - pad[row, col].Y;

                    minX = Math.Min(minX, xDef);
                    maxX = Math.Max(maxX, xDef);
                    minY = Math.Min(minY, yDef);
                    maxY = Math.Max(maxY, yDef);

                    sum += Math.Sqrt(Math.Pow(xDef, 2) + Math.Pow(yDef, 2));
                }
            }
            int count = data.GetLength(0) * data.GetLength(1);
            sum /= count;

            // 標準偏差の算出（3シグマ）
            for (int row = 0; row < data.GetLength(0); row++)
            {
                for (int col = 0; col < data.GetLength(1); col++)
                {
                    double xDef = adjust[row, col].X - pad[row, col].X;
                    double yDef = adjust[row, col].Y - pad[row, col].Y;

                    sum2 += Math.Pow(Math.Sqrt(Math.Pow(xDef, 2) + Math.Pow(yDef, 2)) - sum, 2);
                }
            }
            // A single cell has no sample spread; its lone deviation from the mean is zero, so 3
            // sigma comes out as 0.
            if (count <= 1)
            {
                sum2 = Math.Sqrt(sum2) * 3;
            }
            else
            {
                sum2 = Math.Sqrt(sum2 / (count - 1)) * 3;
            }

            // CPK計算用偏差算出
            double cpk5  = (0.005-sum) / sum2;
            double cpk8  = (0.008-sum) / sum2;
            double cpk10 = (0.010-sum) / sum2;
            double cpk15 = (0.015-sum) / sum2;

            // ラベルの更新
            if (Math.Abs(minX) <= CheckRangeX.Min && Math.Abs(maxX) <= CheckRangeX.Min)
            {
                xRangeLabel.ForeColor = Color.Blue;
                xRangeLabel.Text = "XR = " + minX.ToString("F4") + ", " + maxX.ToString("F4") + "[mm] : Excellent";
            }
            else if (Math.Abs(minX) <= CheckRangeX.Max && Math.Abs(maxX) <= CheckRangeX.Max)
            {
                xRangeLabel.ForeColor = Color.Brown;
                xRangeLabel.Text = "XR = " + minX.ToString("F4") + ", " + maxX.ToString("F4") + "[mm] : OK";
            }
            else
            {
                xRangeLabel.ForeColor = Color.Red;
                xRangeLabel.Text = "XR = " + minX.ToString("F4") + ", " + maxX.ToString("F4") + "[mm] : NG";
            }
            if (Math.Abs(minY) <= CheckRangeY.Min && Math.Abs(maxY) <= CheckRangeY.Min)
            {
                yRangeLabel.ForeColor = Color.Blue;
                yRangeLabel.Text = "YR = " + minY.ToString("F4") + ", " + maxY.ToString("F4") + "[mm] : Excellent";
            }
            else if (Math.Abs(minY) <= CheckRangeY.Max && Math.Abs(maxY) <= CheckRangeY.Max)
            {
                yRangeLabel.ForeColor = Color.Brown;
                yRangeLabel.Text = "YR = " + minY.ToString("F4") + ", " + maxY.ToString("F4") + "[mm] : OK";
            }
            else
            {
                yRangeLabel.ForeColor = Color.Red;
                yRangeLabel.Text = "YR = " + minY.ToString("F4") + ", " + maxY.ToString("F4") + "[mm] : NG";
            }
            // Shows the offset from the last run, which is 0 while offset correction is Off.
            offsetLabel.Text = offset.X.ToString("F4") + ", " + offset.Y.ToString("F4") + "[mm]";
            averageLabel.Text = "AVE = " + sum.ToString("F4") + "[mm]";
            stdevLabel.Text = "3 SIGMA = " + sum2.ToString("F4") + "[mm]";
			cpk5Label.Text = "CPK( 5um) = " + cpk5.ToString("F4");
			cpk8Label.Text = "CPK( 8um) = " + cpk8.ToString("F4");
			cpk10Label.Text = "CPK(10um) = " + cpk10.ToString("F4");
			cpk15Label.Text = "CPK(15um) = " + cpk15.ToString("F4");
        }

		/// <summary>
		/// Because the bitmap is a whole number of divisions plus one pixel wide and high, these
		/// lines fall on every cell node, including both outer edges.
		/// </summary>
		private void drawXYAxes(Graphics gr, int xdiv, int ydiv)
		{
			Pen		gridPen = new Pen(Color.Black);
			gridPen.DashStyle = DashStyle.Dash;

			// 各行X方向線
			int maxY =  picture.Image.Height;
			int maxX =  picture.Image.Width;
			for(int y=0; y<=maxY; y+=ydiv)
			{
				gr.DrawLine(gridPen, 0, y, maxX, y);
			}

			// 各列Y方向線
			for(int x=0; x<=maxX; x+=xdiv)
			{
				gr.DrawLine(gridPen, x, 0, x, maxY);
			}
		}
			
		/// <summary>
		/// Writes each cell's ring and adjusted residuals in micrometres, rounded, so 0.0034 mm
		/// shows as 3. The ring residual is red and the adjusted one is blue.
		/// </summary>
		private void drawValues(Graphics gr, int xdiv, int ydiv, OblelorPointD[,] ring, OblelorPointD[,] adj)
		{
			Font		font = new Font("MS UI Gothic", 10, FontStyle.Regular);

			for(int row=0; row<data.GetLength(0); row++)
			{
				for(int col=0; col<data.GetLength(1); col++)
				{
					// 反転を考慮して表示をずらしている
					int x = xdiv * (col+1);
					// Under the flipped transform a mark at ydiv * (row + 1) lands at pixel ydiv *
					// (rows - row), because the image height minus 1 equals ydiv * (rows + 1).
					int y = ydiv * (data.GetLength(0) - row);

					int dx = (int) Math.Round(ring[row, col].X * 1000, 0);
					int dy = (int) Math.Round(ring[row, col].Y * 1000, 0);
					Brush		ringBrush = new SolidBrush(Color.Red); 
					gr.DrawString(dx.ToString("F0") + ", " + dy.ToString("F0"), 
						font, ringBrush, x+10, y+10);

					dx = (int) Math.Round(adj[row, col].X * 1000, 0);
					dy = (int) Math.Round(adj[row, col].Y * 1000, 0);
					ringBrush = new SolidBrush(Color.Blue); 
					gr.DrawString(dx.ToString("F0") + ", " + dy.ToString("F0"), 
						font, ringBrush, x+10, y+24);
				}
			}

		}

		/// <summary>
		/// Draws each node as a black square and the ring and adjusted residuals as red and blue
		/// squares. The residuals are magnified so that 20 micrometres equals one cell, and dashed
		/// lines join neighbouring marks along rows and columns.
		/// </summary>
		private void drawMarks(Graphics gr, int xdiv, int ydiv, OblelorPointD[,] ring, OblelorPointD[,] adj)
		{
			// 測定マークの描画
			for(int row=0; row<ring.GetLength(0); row++)
			{
				for(int col=0; col<ring.GetLength(1); col++)
				{
					int x = xdiv * (col+1);
					int y = ydiv * (row+1);

					// ターゲットマークを描く
					Brush	blackBrush = new SolidBrush(Color.Black);
					gr.FillRectangle(blackBrush, (x-3), (y-3), 6, 6);

					// An error of 0.010 mm with xdiv 103 gives 10 * 103 / 20 = 51.5 pixels, which
					// Math.Round's default to-even rounding turns into 52.
					int		dx = (int) Math.Round(ring[row, col].X * 1000 * xdiv / 20, 0);
					int		dy = (int) Math.Round(ring[row, col].Y * 1000 * ydiv / 20, 0);

					// 測定マークを描く
                    Brush	redBrush = new SolidBrush(Color.Red);
					gr.FillRectangle(redBrush, (x+dx-4), (y+dy-4), 8, 8);

					// 補正後マークを描く
					dx = (int) Math.Round(adj[row, col].X * 1000 * xdiv / 20, 0);
					dy = (int) Math.Round(adj[row, col].Y * 1000 * ydiv / 20, 0);

                    Brush	blueBrush = new SolidBrush(Color.Blue);
					gr.FillRectangle(blueBrush, (x+dx-4), (y+dy-4), 8, 8);
				}
			}

			// 各行ごとにX方線を描く
			for(int row=0; row<ring.GetLength(0); row++)
			{
				Pen		redpen = new Pen(Color.Red);
				Pen		bluepen = new Pen(Color.Blue);
				redpen.DashStyle = DashStyle.Dash;
				bluepen.DashStyle = DashStyle.Dash;

				for(int col=0; col<ring.GetLength(1)-1; col++)
				{
					int	x1 = xdiv * (col+1) + (int) Math.Round(ring[row, col].X * 1000 * xdiv / 20, 0);
					int	y1 = ydiv * (row+1) + (int) Math.Round(ring[row, col].Y * 1000 * ydiv / 20, 0);
					int	x2 = xdiv * (col+2) + (int) Math.Round(ring[row, col+1].X * 1000 * xdiv / 20, 0);
					int	y2 = ydiv * (row+1) + (int) Math.Round(ring[row, col+1].Y * 1000 * ydiv / 20, 0);

					gr.DrawLine(redpen, x1, y1, x2, y2);
				}

				for(int col=0; col<ring.GetLength(1)-1; col++)
				{
					int	x1 = xdiv * (col+1) + (int) Math.Round(adj[row, col].X * 1000 * xdiv / 20, 0);
					int	y1 = ydiv * (row+1) + (int) Math.Round(adj[row, col].Y * 1000 * ydiv / 20, 0);
					int	x2 = xdiv * (col+2) + (int) Math.Round(adj[row, col+1].X * 1000 * xdiv / 20, 0);
					int	y2 = ydiv * (row+1) + (int) Math.Round(adj[row, col+1].Y * 1000 * ydiv / 20, 0);

					gr.DrawLine(bluepen, x1, y1, x2, y2);
				}
			}

			// 各列ごとにY方線を描く
			for(int col=0; col<ring.GetLength(1); col++)
			{
				Pen		redpen = new Pen(Color.Red);
				Pen		bluepen = new Pen(Color.Blue);
				redpen.DashStyle = DashStyle.Dash;
				bluepen.DashStyle = DashStyle.Dash;

				for(int row=0; row<ring.GetLength(0)-1; row++)
				{
					int	x1 = xdiv * (col+1) + (int) Math.Round(ring[row, col].X * 1000 * xdiv / 20, 0);
					int	y1 = ydiv * (row+1) + (int) Math.Round(ring[row, col].Y * 1000 * ydiv / 20, 0);
					int	x2 = xdiv * (col+1) + (int) Math.Round(ring[row+1, col].X * 1000 * xdiv / 20, 0);
					int	y2 = ydiv * (row+2) + (int) Math.Round(ring[row+1, col].Y * 1000 * ydiv / 20, 0);

					gr.DrawLine(redpen, x1, y1, x2, y2);
				}
				for(int row=0; row<ring.GetLength(0)-1; row++)
				{
					int	x1 = xdiv * (col+1) + (int) Math.Round(adj[row, col].X * 1000 * xdiv / 20, 0);
					int	y1 = ydiv * (row+1) + (int) Math.Round(adj[row, col].Y * 1000 * ydiv / 20, 0);
					int	x2 = xdiv * (col+1) + (int) Math.Round(adj[row+1, col].X * 1000 * xdiv / 20, 0);
					int	y2 = ydiv * (row+2) + (int) Math.Round(adj[row+1, col].Y * 1000 * ydiv / 20, 0);

					gr.DrawLine(bluepen, x1, y1, x2, y2);
				}
			}
		}

		#region  コンポーネント デザイナで生成されたコード 

		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Designer layout. It hooks picture resizing to redraw and every correction radio button
		/// to adjEnable_CheckedChanged.
		/// </summary>
		private void InitializeComponent()
		{
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
			this.picture = new System.Windows.Forms.PictureBox();
			this.resultView = new System.Windows.Forms.DataGridView();
			this.panel2 = new System.Windows.Forms.Panel();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.offsetEnable = new System.Windows.Forms.RadioButton();
			this.offsetDisable = new System.Windows.Forms.RadioButton();
			this.offsetLabel = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.skewView = new System.Windows.Forms.DataGridView();
			this.skewPart = new System.Windows.Forms.RadioButton();
			this.skewAverage = new System.Windows.Forms.RadioButton();
			this.skewDisable = new System.Windows.Forms.RadioButton();
			this.xRangeLabel = new System.Windows.Forms.Label();
			this.yRangeLabel = new System.Windows.Forms.Label();
			this.stdevLabel = new System.Windows.Forms.Label();
			this.averageLabel = new System.Windows.Forms.Label();
			this.cpk15Label = new System.Windows.Forms.Label();
			this.cpk10Label = new System.Windows.Forms.Label();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.scaleView = new System.Windows.Forms.DataGridView();
			this.scalePart = new System.Windows.Forms.RadioButton();
			this.scaleAverage = new System.Windows.Forms.RadioButton();
			this.scaleDisable = new System.Windows.Forms.RadioButton();
			this.xPosition = new System.Windows.Forms.GroupBox();
			this.posView = new System.Windows.Forms.DataGridView();
			this.posEnable = new System.Windows.Forms.RadioButton();
			this.posDisable = new System.Windows.Forms.RadioButton();
			this.cpk5Label = new System.Windows.Forms.Label();
			this.cpk8Label = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.picture)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.resultView)).BeginInit();
			this.panel2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.skewView)).BeginInit();
			this.groupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.scaleView)).BeginInit();
			this.xPosition.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.posView)).BeginInit();
			this.SuspendLayout();
			// 
			// picture
			// 
			this.picture.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.picture.Location = new System.Drawing.Point(15, 15);
			this.picture.Name = "picture";
			this.picture.Size = new System.Drawing.Size(724, 328);
			this.picture.TabIndex = 0;
			this.picture.TabStop = false;
			this.picture.SizeChanged += new System.EventHandler(this.picture_SizeChanged);
			// 
			// resultView
			// 
			this.resultView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle1.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.resultView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
			this.resultView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle2.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.resultView.DefaultCellStyle = dataGridViewCellStyle2;
			this.resultView.Location = new System.Drawing.Point(0, 0);
			this.resultView.Name = "resultView";
			dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle3.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.resultView.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
			this.resultView.RowTemplate.Height = 21;
			this.resultView.Size = new System.Drawing.Size(167, 358);
			this.resultView.TabIndex = 1;
			// 
			// panel2
			// 
			this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.panel2.BackColor = System.Drawing.SystemColors.Window;
			this.panel2.Controls.Add(this.picture);
			this.panel2.Location = new System.Drawing.Point(173, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(754, 358);
			this.panel2.TabIndex = 3;
			// 
			// groupBox3
			// 
			this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.groupBox3.Controls.Add(this.offsetEnable);
			this.groupBox3.Controls.Add(this.offsetDisable);
			this.groupBox3.Controls.Add(this.offsetLabel);
			this.groupBox3.Location = new System.Drawing.Point(395, 364);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(126, 181);
			this.groupBox3.TabIndex = 25;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "X/Y Offset";
			// 
			// offsetEnable
			// 
			this.offsetEnable.Appearance = System.Windows.Forms.Appearance.Button;
			this.offsetEnable.Location = new System.Drawing.Point(66, 18);
			this.offsetEnable.Name = "offsetEnable";
			this.offsetEnable.Size = new System.Drawing.Size(55, 25);
			this.offsetEnable.TabIndex = 26;
			this.offsetEnable.TabStop = true;
			this.offsetEnable.Text = "On";
			this.offsetEnable.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.offsetEnable.UseVisualStyleBackColor = false;
			this.offsetEnable.CheckedChanged += new System.EventHandler(this.adjEnable_CheckedChanged);
			// 
			// offsetDisable
			// 
			this.offsetDisable.Appearance = System.Windows.Forms.Appearance.Button;
			this.offsetDisable.Location = new System.Drawing.Point(6, 18);
			this.offsetDisable.Name = "offsetDisable";
			this.offsetDisable.Size = new System.Drawing.Size(55, 25);
			this.offsetDisable.TabIndex = 25;
			this.offsetDisable.TabStop = true;
			this.offsetDisable.Text = "Off";
			this.offsetDisable.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.offsetDisable.UseVisualStyleBackColor = true;
			this.offsetDisable.CheckedChanged += new System.EventHandler(this.adjEnable_CheckedChanged);
			// 
			// offsetLabel
			// 
			this.offsetLabel.AutoSize = true;
			this.offsetLabel.Location = new System.Drawing.Point(14, 78);
			this.offsetLabel.Name = "offsetLabel";
			this.offsetLabel.Size = new System.Drawing.Size(101, 12);
			this.offsetLabel.TabIndex = 19;
			this.offsetLabel.Text = "0.0000, 0.0000[mm]";
			// 
			// groupBox1
			// 
			this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.groupBox1.Controls.Add(this.skewView);
			this.groupBox1.Controls.Add(this.skewPart);
			this.groupBox1.Controls.Add(this.skewAverage);
			this.groupBox1.Controls.Add(this.skewDisable);
			this.groupBox1.Location = new System.Drawing.Point(200, 364);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(190, 181);
			this.groupBox1.TabIndex = 23;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Y Skew";
			// 
			// skewView
			// 
			this.skewView.AllowUserToAddRows = false;
			this.skewView.AllowUserToDeleteRows = false;
			dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle4.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.skewView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
			this.skewView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle5.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.skewView.DefaultCellStyle = dataGridViewCellStyle5;
			this.skewView.Location = new System.Drawing.Point(7, 49);
			this.skewView.Name = "skewView";
			dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle6.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.skewView.RowHeadersDefaultCellStyle = dataGridViewCellStyle6;
			this.skewView.RowTemplate.Height = 21;
			this.skewView.Size = new System.Drawing.Size(173, 126);
			this.skewView.TabIndex = 27;
			// 
			// skewPart
			// 
			this.skewPart.Appearance = System.Windows.Forms.Appearance.Button;
			this.skewPart.Location = new System.Drawing.Point(125, 18);
			this.skewPart.Name = "skewPart";
			this.skewPart.Size = new System.Drawing.Size(55, 25);
			this.skewPart.TabIndex = 22;
			this.skewPart.Text = "Part";
			this.skewPart.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.skewPart.UseVisualStyleBackColor = true;
			this.skewPart.CheckedChanged += new System.EventHandler(this.adjEnable_CheckedChanged);
			// 
			// skewAverage
			// 
			this.skewAverage.Appearance = System.Windows.Forms.Appearance.Button;
			this.skewAverage.Location = new System.Drawing.Point(66, 18);
			this.skewAverage.Name = "skewAverage";
			this.skewAverage.Size = new System.Drawing.Size(55, 25);
			this.skewAverage.TabIndex = 21;
			this.skewAverage.Text = "Average";
			this.skewAverage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.skewAverage.UseVisualStyleBackColor = true;
			this.skewAverage.CheckedChanged += new System.EventHandler(this.adjEnable_CheckedChanged);
			// 
			// skewDisable
			// 
			this.skewDisable.Appearance = System.Windows.Forms.Appearance.Button;
			this.skewDisable.Location = new System.Drawing.Point(6, 18);
			this.skewDisable.Name = "skewDisable";
			this.skewDisable.Size = new System.Drawing.Size(55, 25);
			this.skewDisable.TabIndex = 20;
			this.skewDisable.Text = "Off";
			this.skewDisable.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.skewDisable.UseVisualStyleBackColor = true;
			this.skewDisable.CheckedChanged += new System.EventHandler(this.adjEnable_CheckedChanged);
			// 
			// xRangeLabel
			// 
			this.xRangeLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.xRangeLabel.AutoSize = true;
			this.xRangeLabel.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.xRangeLabel.ForeColor = System.Drawing.Color.Blue;
			this.xRangeLabel.Location = new System.Drawing.Point(699, 378);
			this.xRangeLabel.Name = "xRangeLabel";
			this.xRangeLabel.Size = new System.Drawing.Size(153, 12);
			this.xRangeLabel.TabIndex = 14;
			this.xRangeLabel.Text = "XR = 0.0000, 0.0000[mm]";
			// 
			// yRangeLabel
			// 
			this.yRangeLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.yRangeLabel.AutoSize = true;
			this.yRangeLabel.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.yRangeLabel.ForeColor = System.Drawing.Color.Blue;
			this.yRangeLabel.Location = new System.Drawing.Point(699, 399);
			this.yRangeLabel.Name = "yRangeLabel";
			this.yRangeLabel.Size = new System.Drawing.Size(153, 12);
			this.yRangeLabel.TabIndex = 15;
			this.yRangeLabel.Text = "YR = 0.0000, 0.0000[mm]";
			// 
			// stdevLabel
			// 
			this.stdevLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.stdevLabel.AutoSize = true;
			this.stdevLabel.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.stdevLabel.ForeColor = System.Drawing.Color.Blue;
			this.stdevLabel.Location = new System.Drawing.Point(699, 441);
			this.stdevLabel.Name = "stdevLabel";
			this.stdevLabel.Size = new System.Drawing.Size(137, 12);
			this.stdevLabel.TabIndex = 16;
			this.stdevLabel.Text = "3 SIGMA =0.0000[mm]";
			// 
			// averageLabel
			// 
			this.averageLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.averageLabel.AutoSize = true;
			this.averageLabel.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.averageLabel.ForeColor = System.Drawing.Color.Blue;
			this.averageLabel.Location = new System.Drawing.Point(699, 420);
			this.averageLabel.Name = "averageLabel";
			this.averageLabel.Size = new System.Drawing.Size(116, 12);
			this.averageLabel.TabIndex = 20;
			this.averageLabel.Text = "AVE = 0.0000[mm]";
			// 
			// cpk15Label
			// 
			this.cpk15Label.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.cpk15Label.AutoSize = true;
			this.cpk15Label.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.cpk15Label.ForeColor = System.Drawing.Color.Blue;
			this.cpk15Label.Location = new System.Drawing.Point(699, 525);
			this.cpk15Label.Name = "cpk15Label";
			this.cpk15Label.Size = new System.Drawing.Size(126, 12);
			this.cpk15Label.TabIndex = 21;
			this.cpk15Label.Text = "CPK(15um) = 0.0000";
			// 
			// cpk10Label
			// 
			this.cpk10Label.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.cpk10Label.AutoSize = true;
			this.cpk10Label.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.cpk10Label.ForeColor = System.Drawing.Color.Blue;
			this.cpk10Label.Location = new System.Drawing.Point(699, 504);
			this.cpk10Label.Name = "cpk10Label";
			this.cpk10Label.Size = new System.Drawing.Size(126, 12);
			this.cpk10Label.TabIndex = 22;
			this.cpk10Label.Text = "CPK(10um) = 0.0000";
			// 
			// groupBox2
			// 
			this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.groupBox2.Controls.Add(this.scaleView);
			this.groupBox2.Controls.Add(this.scalePart);
			this.groupBox2.Controls.Add(this.scaleAverage);
			this.groupBox2.Controls.Add(this.scaleDisable);
			this.groupBox2.Location = new System.Drawing.Point(5, 364);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(190, 181);
			this.groupBox2.TabIndex = 24;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Y Scale";
			// 
			// scaleView
			// 
			this.scaleView.AllowUserToAddRows = false;
			this.scaleView.AllowUserToDeleteRows = false;
			dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle7.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle7.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			dataGridViewCellStyle7.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle7.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.scaleView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle7;
			this.scaleView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle8.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle8.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			dataGridViewCellStyle8.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle8.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle8.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.scaleView.DefaultCellStyle = dataGridViewCellStyle8;
			this.scaleView.Location = new System.Drawing.Point(8, 49);
			this.scaleView.Name = "scaleView";
			dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle9.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle9.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			dataGridViewCellStyle9.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle9.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle9.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle9.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.scaleView.RowHeadersDefaultCellStyle = dataGridViewCellStyle9;
			this.scaleView.RowTemplate.Height = 21;
			this.scaleView.Size = new System.Drawing.Size(173, 126);
			this.scaleView.TabIndex = 26;
			// 
			// scalePart
			// 
			this.scalePart.Appearance = System.Windows.Forms.Appearance.Button;
			this.scalePart.Location = new System.Drawing.Point(126, 18);
			this.scalePart.Name = "scalePart";
			this.scalePart.Size = new System.Drawing.Size(55, 25);
			this.scalePart.TabIndex = 25;
			this.scalePart.TabStop = true;
			this.scalePart.Text = "Part";
			this.scalePart.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.scalePart.UseVisualStyleBackColor = true;
			this.scalePart.CheckedChanged += new System.EventHandler(this.adjEnable_CheckedChanged);
			// 
			// scaleAverage
			// 
			this.scaleAverage.Appearance = System.Windows.Forms.Appearance.Button;
			this.scaleAverage.Location = new System.Drawing.Point(67, 18);
			this.scaleAverage.Name = "scaleAverage";
			this.scaleAverage.Size = new System.Drawing.Size(55, 25);
			this.scaleAverage.TabIndex = 24;
			this.scaleAverage.TabStop = true;
			this.scaleAverage.Text = "Average";
			this.scaleAverage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.scaleAverage.UseVisualStyleBackColor = true;
			this.scaleAverage.CheckedChanged += new System.EventHandler(this.adjEnable_CheckedChanged);
			// 
			// scaleDisable
			// 
			this.scaleDisable.Appearance = System.Windows.Forms.Appearance.Button;
			this.scaleDisable.Location = new System.Drawing.Point(8, 18);
			this.scaleDisable.Name = "scaleDisable";
			this.scaleDisable.Size = new System.Drawing.Size(55, 25);
			this.scaleDisable.TabIndex = 23;
			this.scaleDisable.TabStop = true;
			this.scaleDisable.Text = "Off";
			this.scaleDisable.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.scaleDisable.UseVisualStyleBackColor = true;
			this.scaleDisable.CheckedChanged += new System.EventHandler(this.adjEnable_CheckedChanged);
			// 
			// xPosition
			// 
			this.xPosition.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.xPosition.Controls.Add(this.posView);
			this.xPosition.Controls.Add(this.posEnable);
			this.xPosition.Controls.Add(this.posDisable);
			this.xPosition.Location = new System.Drawing.Point(527, 364);
			this.xPosition.Name = "xPosition";
			this.xPosition.Size = new System.Drawing.Size(166, 181);
			this.xPosition.TabIndex = 26;
			this.xPosition.TabStop = false;
			this.xPosition.Text = "X Position";
			// 
			// posView
			// 
			this.posView.AllowUserToAddRows = false;
			this.posView.AllowUserToDeleteRows = false;
			dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle10.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle10.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			dataGridViewCellStyle10.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle10.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle10.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle10.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.posView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle10;
			this.posView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle11.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle11.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			dataGridViewCellStyle11.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle11.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle11.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle11.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.posView.DefaultCellStyle = dataGridViewCellStyle11;
			this.posView.Location = new System.Drawing.Point(6, 49);
			this.posView.Name = "posView";
			dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle12.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle12.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			dataGridViewCellStyle12.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle12.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle12.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle12.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.posView.RowHeadersDefaultCellStyle = dataGridViewCellStyle12;
			this.posView.RowTemplate.Height = 21;
			this.posView.Size = new System.Drawing.Size(154, 126);
			this.posView.TabIndex = 28;
			// 
			// posEnable
			// 
			this.posEnable.Appearance = System.Windows.Forms.Appearance.Button;
			this.posEnable.Location = new System.Drawing.Point(69, 18);
			this.posEnable.Name = "posEnable";
			this.posEnable.Size = new System.Drawing.Size(55, 25);
			this.posEnable.TabIndex = 26;
			this.posEnable.TabStop = true;
			this.posEnable.Text = "On";
			this.posEnable.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.posEnable.UseVisualStyleBackColor = false;
			this.posEnable.CheckedChanged += new System.EventHandler(this.adjEnable_CheckedChanged);
			// 
			// posDisable
			// 
			this.posDisable.Appearance = System.Windows.Forms.Appearance.Button;
			this.posDisable.Location = new System.Drawing.Point(8, 18);
			this.posDisable.Name = "posDisable";
			this.posDisable.Size = new System.Drawing.Size(55, 25);
			this.posDisable.TabIndex = 25;
			this.posDisable.TabStop = true;
			this.posDisable.Text = "Off";
			this.posDisable.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.posDisable.UseVisualStyleBackColor = true;
			this.posDisable.CheckedChanged += new System.EventHandler(this.adjEnable_CheckedChanged);
			// 
			// cpk5Label
			// 
			this.cpk5Label.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.cpk5Label.AutoSize = true;
			this.cpk5Label.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.cpk5Label.ForeColor = System.Drawing.Color.Blue;
			this.cpk5Label.Location = new System.Drawing.Point(699, 462);
			this.cpk5Label.Name = "cpk5Label";
			this.cpk5Label.Size = new System.Drawing.Size(124, 12);
			this.cpk5Label.TabIndex = 27;
			this.cpk5Label.Text = "CPK( 5um) = 0.0000";
			// 
			// cpk8Label
			// 
			this.cpk8Label.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.cpk8Label.AutoSize = true;
			this.cpk8Label.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.cpk8Label.ForeColor = System.Drawing.Color.Blue;
			this.cpk8Label.Location = new System.Drawing.Point(699, 483);
			this.cpk8Label.Name = "cpk8Label";
			this.cpk8Label.Size = new System.Drawing.Size(124, 12);
			this.cpk8Label.TabIndex = 28;
			this.cpk8Label.Text = "CPK( 8um) = 0.0000";
			// 
			// AlignAdjustEdit
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.cpk8Label);
			this.Controls.Add(this.cpk5Label);
			this.Controls.Add(this.resultView);
			this.Controls.Add(this.xPosition);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.cpk10Label);
			this.Controls.Add(this.cpk15Label);
			this.Controls.Add(this.averageLabel);
			this.Controls.Add(this.stdevLabel);
			this.Controls.Add(this.yRangeLabel);
			this.Controls.Add(this.xRangeLabel);
			this.Name = "AlignAdjustEdit";
			this.Size = new System.Drawing.Size(926, 550);
			((System.ComponentModel.ISupportInitialize)(this.picture)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.resultView)).EndInit();
			this.panel2.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.skewView)).EndInit();
			this.groupBox2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.scaleView)).EndInit();
			this.xPosition.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.posView)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		
		#endregion
        /// <summary>
        /// Runs for both buttons of a switch, the one unchecked and the one checked. The unchecked
        /// call only restyles and returns, so the corrections are recomputed once, for the new
        /// choice.
        /// </summary>
        private void adjEnable_CheckedChanged(object sender, EventArgs e)
        {
			if(scaleDisable.Checked == true || skewDisable.Checked == true || offsetDisable.Checked == true || alignCoordEditEnable == false)
				xPosition.Enabled = false;
			else
				xPosition.Enabled = true;

			// Any control wired here must be a RadioButton, or this cast throws.
			RadioButton	swButton = (RadioButton)(sender);

			if(swButton.Checked == true)
			{
				swButton.ForeColor = Color.White;
				swButton.BackColor = Color.Blue;
			}
			else
			{
				swButton.ForeColor = Color.Black;
				swButton.BackColor = Color.Transparent;
				return;
			}
            // 測定結果がない場合は計算しない
            if (data == null) return;

			// 校正座標マトリックスの生成
			for(int row = 0; row < data.GetLength(0); row++)
			{
				for(int col = 0; col < data.GetLength(1); col++)
				{
					// Rebuilds adjust from ring, which drops any Adjust values loaded from an
					// AlignAdjustResult, and then repeats the Calcurate correction order.
					adjust[row, col] = new OblelorPointD(ring[row, col]);
				}
			}
            // スケール補正値を計算
            if (scaleAverage.Checked == true)
            {
                calcurateScaleY();
            }
            else if (scalePart.Checked == true)
            {
                calcurateSegmentScaleY();
            }
            else
            {
                yScaleTable.Clear();
            }

            // スキュー補正値を計算
            if (skewAverage.Checked == true)
            {
                calcurateSkewY();
            }
            else if (skewPart.Checked == true)
            {
                calcurateSegmentSkewY();
            }
            else
            {
                ySkewTable.Clear();
            }

            // オフセット補正値を計算
            if (offsetEnable.Checked == true)
            {
                calcurateOffset();
            }
            else
            {
                offset = new OblelorPointD(0, 0);
            }

			// X位置補正値を計算
			if(xPosition.Enabled == true && posEnable.Checked == true)
			{
				calcuratePosition();
			}
			else
			{
				posTable.Clear();
			}

            // 補正結果マトリックスの生成
            checkRange();

			// Auto-size is turned off while the ADJ cells are rewritten so the grid does not
			// resize after each cell, then restored afterwards.
			resultView.SuspendLayout();
			resultView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.None;
			resultView.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.None;

			// Only the ADJ columns change. The other columns and the row set stay as the last
			// Calcurate left them.
			for(int i=0; i<resultTable.Rows.Count; ++i)
			{
				int row = (int) resultTable.Rows[i]["ROW"];
				int col = (int) resultTable.Rows[i]["COL"];
				resultTable.Rows[i]["ADJ(X)"]	= adjust[row, col].X;
				resultTable.Rows[i]["ADJ(Y)"]	= adjust[row, col].Y;
			}
			resultView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
			resultView.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
			resultView.ResumeLayout();

            redraw();
        }

        /// <summary>
        /// The bitmap size depends on the picture size, so it is rebuilt whenever the picture is
        /// resized.
        /// </summary>
        private void picture_SizeChanged(object sender, System.EventArgs e)
        {
            redraw();
        }
    }
}
