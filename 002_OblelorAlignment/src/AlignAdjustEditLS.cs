/*
 * Shows how well a grid of measured points lines up with its target positions, as a table,
 * statistics labels and a drawn error map. Either Calcurate overload loads three same-sized grids
 * into shared fields: targets (data), measured points (meas) and adjusted points (adjust). Each
 * overload then calls calcurateOffset, then checkErrorRange, refills resultTable, and finally
 * calls redraw. redraw reads both the grids and resultTable, so the table must be filled before it
 * runs. Clear and SaveResult work on whatever the last Calcurate left behind.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using Oblelor.McLibs;

namespace Oblelor.Alignment
{
	public class AlignAdjustEditLS : UserControl
	{
		private System.Windows.Forms.PictureBox picture;
		private System.Windows.Forms.DataGridView resultView;
		/// <summary>
		/// One row per grid cell, filled by Calcurate and shown through resultView; GetResult hands
		/// out this same instance.
		/// </summary>
		private System.Data.DataTable resultTable = new System.Data.DataTable();
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label xRangeLabel;
		private System.Windows.Forms.Label yRangeLabel;
		private System.Windows.Forms.Label stdevLabel;
		private System.Windows.Forms.Label averageLabel;
		private System.Windows.Forms.Label cpk15Label;
		private System.Windows.Forms.Label cpk10Label;
		private System.Windows.Forms.Label cpk5Label;
		private System.Windows.Forms.Label cpk8Label;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.Label offsetLabel;

		/// <summary>
		/// Subtracted from the Y of every incoming point in both Calcurate overloads, so it must be
		/// set before calling them.
		/// </summary>
		public double CameraOrigin { set { camOrigin = value; } }

		/// <summary>
		/// Mean of target minus adjusted position, set by calcurateOffset.
		/// </summary>
		public OblelorPointD AverageOffset { get { return offset; } }
		/// <summary>
		/// Min is the largest absolute X error still rated "Excellent" and Max the largest rated
		/// "OK"; anything beyond Max is "NG". Both are in the same units as the points.
		/// </summary>
		public OblelorRangeD CheckRangeX = new OblelorRangeD(0.005, 0.010);
		public OblelorRangeD CheckRangeY = new OblelorRangeD(0.005, 0.010);

		/// <summary>
		/// The 26.3 default applies until CameraOrigin is assigned.
		/// </summary>
		private double camOrigin = 26.3;
		/// <summary>
		/// data holds targets, meas holds measured points and adjust holds adjusted points, all
		/// with camOrigin removed from Y. They are null until Calcurate runs and after Clear.
		/// </summary>
		private OblelorPointD[,] data = null;
		private OblelorPointD[,] meas = null;
		private OblelorPointD[,] adjust = null;
		private OblelorPointD offset = new OblelorPointD(0, 0);

		private System.ComponentModel.IContainer components = null;

		public AlignAdjustEditLS()
		{
			InitializeComponent();

			resultTable.Columns.Add("R", typeof(Int32));
			resultTable.Columns.Add("C", typeof(Int32));
			resultTable.Columns.Add("DX", typeof(Double));
			resultTable.Columns.Add("DY", typeof(Double));
			resultTable.Columns.Add("RX", typeof(Double));
			resultTable.Columns.Add("RY", typeof(Double));
			resultTable.Columns.Add("CX", typeof(Double));
			resultTable.Columns.Add("CY", typeof(Double));

			resultView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			resultView.ReadOnly = true;
			resultView.RowHeadersVisible = false;
			resultView.AllowUserToAddRows = false;   // Mono's AllCells auto-size fails on the new-record row, which has no cells
			resultView.DataSource = resultTable;
			resultView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;   // after binding: Mono resizes on each bound column and fails before it has cells

			// The grid columns exist only after binding to resultTable, so their formats can be
			// set only from here on.
			resultView.Columns["DX"].DefaultCellStyle.Format = "F4";
			resultView.Columns["DY"].DefaultCellStyle.Format = "F4";
			resultView.Columns["RX"].DefaultCellStyle.Format = "F4";
			resultView.Columns["RY"].DefaultCellStyle.Format = "F4";
			resultView.Columns["CX"].DefaultCellStyle.Format = "F4";
			resultView.Columns["CY"].DefaultCellStyle.Format = "F4";
		}

		/// <summary>
		/// Rejects grids of unequal size with an exception naming both lengths. Otherwise adjust
		/// starts as a copy of meas, so the adjusted view is the measurement shifted by the mean
		/// offset alone.
		/// </summary>
		public void Calcurate(OblelorPointD[,] pos, OblelorPointD[,] result)
		{
			if (pos.GetLength(0) != result.GetLength(0))
			{
				throw new Exception("Bad Matrix, Data(0) = " + pos.GetLength(0) + ", Result(0) = " + result.GetLength(0));
			}

			if (pos.GetLength(1) != result.GetLength(1))
			{
				throw new Exception("Bad Matrix, Data(1) = " + pos.GetLength(1) + ", Result(1) = " + result.GetLength(1));
			}

			int rowCount = pos.GetLength(0);
			int colCount = pos.GetLength(1);

			data = new OblelorPointD[rowCount, colCount];
			meas = new OblelorPointD[rowCount, colCount];
			adjust = new OblelorPointD[rowCount, colCount];

			for (int r = 0; r < rowCount; r++)
			{
				for (int c = 0; c < colCount; c++)
				{

					// Only Y is shifted by camOrigin; X is taken as is.
					data[r, c] = new OblelorPointD(pos[r, c].X, (pos[r, c].Y - camOrigin));
					meas[r, c] = new OblelorPointD(result[r, c].X, (result[r, c].Y - camOrigin));
					adjust[r, c] = new OblelorPointD(meas[r, c]);
				}
			}

			// Order matters: calcurateOffset changes adjust in place before the table is filled,
			// so the CX and CY columns hold the shifted values.
			calcurateOffset();
			checkErrorRange();

			resultTable.Clear();

			for (int r = 0; r < rowCount; r++)
			{
				for (int c = 0; c < colCount; c++)
				{
					DataRow row = resultTable.NewRow();

					row["R"] = r;
					row["C"] = c;
					row["DX"] = data[r, c].X;
					row["DY"] = data[r, c].Y;
					row["RX"] = meas[r, c].X;
					row["RY"] = meas[r, c].Y;
					row["CX"] = adjust[r, c].X;
					row["CY"] = adjust[r, c].Y;

					resultTable.Rows.Add(row);
				}
			}

			redraw();
		}

		/// <summary>
		/// Sizes the grid from the extent of non-null entries in result.Data: RowCount and ColCount
		/// become one more than the highest row and column holding a value. For example, if only
		/// Data[0..2, 0..3] are set in a 5x5 array, the grid is 3x4. It writes these counts back
		/// into result. Unlike the other overload, adjust comes from result.Adjust rather than a
		/// copy of the measurement.
		/// </summary>
		public void Calcurate(AlignAdjustResult result)
		{
			int rowCount = result.Data.GetLength(0);
			int colCount = result.Data.GetLength(1);

			result.RowCount = 0;
			result.ColCount = 0;

			for (int r = 0; r < rowCount; r++)
			{
				for (int c = 0; c < colCount; c++)
				{
					if (result.Data[r, c] != null)
					{
						if (result.RowCount < r + 1)
						{
							result.RowCount = r + 1;
						}

						if (result.ColCount < c + 1)
						{
							result.ColCount = c + 1;
						}
					}
				}
			}

			data = new OblelorPointD[result.RowCount, result.ColCount];
			meas = new OblelorPointD[result.RowCount, result.ColCount];
			adjust = new OblelorPointD[result.RowCount, result.ColCount];

			// Pad, Ring and Adjust are read for every cell inside that extent, including cells
			// whose Data entry is null.
			for (int r = 0; r < result.RowCount; r++)
			{
				for (int c = 0; c < result.ColCount; c++)
				{
					data[r, c] = new OblelorPointD(result.Pad[r, c].X, (result.Pad[r, c].Y - camOrigin));
					meas[r, c] = new OblelorPointD(result.Ring[r, c].X, (result.Ring[r, c].Y - camOrigin));
					adjust[r, c] = new OblelorPointD(result.Adjust[r, c].X, (result.Adjust[r, c].Y - camOrigin));
				}
			}

			calcurateOffset();
			checkErrorRange();

			resultTable.Clear();

			for (int r = 0; r < data.GetLength(0); r++)
			{
				for (int c = 0; c < data.GetLength(1); c++)
				{
					DataRow row = resultTable.NewRow();

					row["R"] = r;
					row["C"] = c;
					row["DX"] = data[r, c].X;
					row["DY"] = data[r, c].Y;
					row["RX"] = meas[r, c].X;
					row["RY"] = meas[r, c].Y;
					row["CX"] = adjust[r, c].X;
					row["CY"] = adjust[r, c].Y;

					resultTable.Rows.Add(row);
				}
			}

			redraw();
		}

        /// <summary>
        /// Returns the live table, so a later Calcurate or Clear changes what the caller holds.
        /// </summary>
        public DataTable GetResult()
		{
			return resultTable;
		}

        /// <summary>
        /// Resets the range, average and 3-sigma labels. The CPK and offset labels keep their last
        /// text. With data null, redraw only removes the picture.
        /// </summary>
        public void Clear()
        {
            resultTable.Clear();

            data = null;
            meas = null;
            adjust = null;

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
		/// Writes one line per cell in row-major order without R and C, followed by the current
		/// label texts. The file therefore reflects the last Calcurate.
		/// </summary>
		public void SaveResult(string path)
		{
			using (StreamWriter writer = new StreamWriter(path))
			{
				writer.WriteLine("DT(X), DT(Y), RING(X), RING(Y), ADJ(X), ADJ(Y)");

				for (int r = 0; r < data.GetLength(0); r++)
				{
					for (int c = 0; c < data.GetLength(1); c++)
					{
						writer.WriteLine(
							data[r, c].X.ToString("F4") + ", " + data[r, c].Y.ToString("F4") + ", "
							+ meas[r, c].X.ToString("F4") + ", " + meas[r, c].Y.ToString("F4") + ", "
							+ adjust[r, c].X.ToString("F4") + ", " + adjust[r, c].Y.ToString("F4")
							);
					}
				}

				writer.WriteLine(xRangeLabel.Text);
				writer.WriteLine(yRangeLabel.Text);
				writer.WriteLine(averageLabel.Text);
				writer.WriteLine(stdevLabel.Text);
				writer.WriteLine(cpk5Label.Text);
				writer.WriteLine(cpk8Label.Text);
				writer.WriteLine(cpk10Label.Text);
				writer.WriteLine(cpk15Label.Text);
			}
		}

		private void redraw()
		{
			// The old bitmap is detached and disposed before any early return, so a stale map is
			// never left on screen.
			Image oldImage = picture.Image;
			picture.Image = null;
			if (oldImage != null)
				oldImage.Dispose();

			if (data == null)
			{
				return;
			}

			int rowCount = data.GetLength(0);
			int colCount = data.GetLength(1);

			// Splits the picture into one more cell than there are columns and rows, so every node
			// sits on an inner grid line. For example, a width of 475 with 4 columns gives 474 / 5
			// = 94 pixels per cell.
			int xdiv = (picture.Size.Width - 1) / (colCount + 1);
			int ydiv = (picture.Size.Height - 1) / (rowCount + 1);

			if ((xdiv <= 0) || (ydiv <= 0))
			{
				return;
			}

			OblelorPointD[,] measErrors = new OblelorPointD[rowCount, colCount];
			OblelorPointD[,] adjustErrors = new OblelorPointD[rowCount, colCount];

			// Errors are filled only for the cells listed in resultTable. Calcurate fills the
			// table before calling redraw, so every cell is covered.
			for (int i = 0; i < resultTable.Rows.Count; i++)
			{
				int r = (int)resultTable.Rows[i]["R"];
				int c = (int)resultTable.Rows[i]["C"];

				measErrors[r, c] = new OblelorPointD(meas[r, c].X - data[r, c].X, meas[r, c].Y - data[r, c].Y);
				adjustErrors[r, c] = new OblelorPointD(adjust[r, c].X - data[r, c].X, adjust[r, c].Y - data[r, c].Y);
			}

			// The bitmap is exactly (cells × div + 1) pixels, so the last grid line falls on its
			// edge.
			picture.Image = new Bitmap(xdiv * (colCount + 1) + 1, ydiv * (rowCount + 1) + 1, System.Drawing.Imaging.PixelFormat.Format24bppRgb);	// 24 bpp: Mono cannot draw on 16 bpp RGB555
			Graphics gr = Graphics.FromImage(picture.Image);

			gr.Clear(System.Drawing.Color.LightGray);

			// Flips Y so that y maps to height - 1 - y. Row 0 is then drawn at the bottom and
			// positive Y errors point upward for the axes and marks.
			gr.Transform = new System.Drawing.Drawing2D.Matrix(1, 0, 0, -1, 0, picture.Image.Size.Height - 1);

			drawXYAxes(gr, xdiv, ydiv);
			drawMarks(gr, xdiv, ydiv, measErrors, adjustErrors);

			// Back to the identity transform so text is not drawn mirrored; drawValues compensates
			// for the flip in its own coordinates.
			gr.Transform = new System.Drawing.Drawing2D.Matrix(1, 0, 0, 1, 0, 0);

			drawValues(gr, xdiv, ydiv, measErrors, adjustErrors);
			gr.Dispose();
		}

		/// <summary>
		/// Averages data - adjust over all cells and adds that mean to every adjusted point, so the
		/// adjusted points end up with the same mean as the targets. For example, target X of 1.000
		/// and 2.000 with adjusted X of 1.003 and 2.001 gives an offset of -0.002 and new values of
		/// 1.001 and 1.999. A second call would find a zero mean and set offset to zero.
		/// </summary>
		public void calcurateOffset()
		{
			offset = new OblelorPointD(0, 0);

			for (int r = 0; r < data.GetLength(0); r++)
			{
				for (int c = 0; c < data.GetLength(1); c++)
				{
					offset.X += (data[r, c].X - adjust[r, c].X);
					offset.Y += (data[r, c].Y - adjust[r, c].Y);
				}
			}

			offset.X /= (data.GetLength(0) * data.GetLength(1));
			offset.Y /= (data.GetLength(0) * data.GetLength(1));

			for (int r = 0; r < data.GetLength(0); r++)
			{
				for (int c = 0; c < data.GetLength(1); c++)
				{
					adjust[r, c].X += offset.X;
					adjust[r, c].Y += offset.Y;
				}
			}

			offsetLabel.Text = "Offset = " + offset.X.ToString("F4") + ", " + offset.Y.ToString("F4");
		}

		/// <summary>
		/// Judges meas - data, the raw error before adjustment. It tracks the X and Y extremes and
		/// averages the radial error length, then computes the sample standard deviation (n - 1) of
		/// those lengths and multiplies it by 3.
		/// </summary>
		private void checkErrorRange()
		{
			double min_x = meas[0, 0].X - data[0, 0].X;
			double max_x = meas[0, 0].X - data[0, 0].X;
			double min_y = meas[0, 0].Y - data[0, 0].Y;
			double max_y = meas[0, 0].Y - data[0, 0].Y;
			double sum = 0;
			double stdev = 0;

			for (int r = 0; r < data.GetLength(0); r++)
			{
				for (int c = 0; c < data.GetLength(1); c++)
				{
					double x = meas[r, c].X - data[r, c].X;
					double y = meas[r, c].Y - data[r, c].Y;

					min_x = Math.Min(min_x, x);
					max_x = Math.Max(max_x, x);
					min_y = Math.Min(min_y, y);
					max_y = Math.Max(max_y, y);

					sum += Math.Sqrt(Math.Pow(x, 2) + Math.Pow(y, 2));
				}
			}

			int n = (data.GetLength(0) * data.GetLength(1));

			sum /= n;

			for (int r = 0; r < data.GetLength(0); r++)
			{
				for (int c = 0; c < data.GetLength(1); c++)
				{
					double x = meas[r, c].X - data[r, c].X;
					double y = meas[r, c].Y - data[r, c].Y;

					stdev += Math.Pow(Math.Sqrt(Math.Pow(x, 2) + Math.Pow(y, 2)) - sum, 2);
				}
			}

			// With a single point there is nothing to divide by n - 1, so the unscaled sum is
			// used. Its deviation is always zero, which makes the 3-sigma value zero.
			if (n > 1)
			{
				stdev = Math.Sqrt(stdev / (n - 1)) * 3;
			}
			else
			{
				stdev = Math.Sqrt(stdev) * 3;
			}

			// Each value is (limit - mean) / 3σ for limits of 0.005, 0.008, 0.010 and 0.015. For
			// example, a mean of 0.004 with 3σ = 0.003 gives 0.3333 for the 5 limit and 2.0000 for
			// the 10 limit. A zero 3σ yields infinity or NaN, as double division does not throw.
			double cpk5 = (0.005 - sum) / stdev;
			double cpk8 = (0.008 - sum) / stdev;
			double cpk10 = (0.010 - sum) / stdev;
			double cpk15 = (0.015 - sum) / stdev;

			// Both extremes must lie within the bound. For example, min -0.004 and max 0.007 fail
			// the 0.005 "Excellent" test but pass the 0.010 test, so they are shown brown as "OK".
			if ((Math.Abs(min_x) <= CheckRangeX.Min) && (Math.Abs(max_x) <= CheckRangeX.Min))
			{
				xRangeLabel.ForeColor = Color.Blue;
				xRangeLabel.Text = "XR = " + min_x.ToString("F4") + ", " + max_x.ToString("F4") + "[mm] : " +
					"Excellent";
			}
			else if ((Math.Abs(min_x) <= CheckRangeX.Max) && (Math.Abs(max_x) <= CheckRangeX.Max))
			{
				xRangeLabel.ForeColor = Color.Brown;
				xRangeLabel.Text = "XR = " + min_x.ToString("F4") + ", " + max_x.ToString("F4") + "[mm] : " +
					"OK";
			}
			else
			{
				xRangeLabel.ForeColor = Color.Red;
				xRangeLabel.Text = "XR = " + min_x.ToString("F4") + ", " + max_x.ToString("F4") + "[mm] : " +
					"NG";
			}

			if ((Math.Abs(min_y) <= CheckRangeY.Min) && (Math.Abs(max_y) <= CheckRangeY.Min))
			{
				yRangeLabel.ForeColor = Color.Blue;
				yRangeLabel.Text = "YR = " + min_y.ToString("F4") + ", " + max_y.ToString("F4") + "[mm] : " +
					"Excellent";
			}
			else if ((Math.Abs(min_y) <= CheckRangeY.Max) && (Math.Abs(max_y) <= CheckRangeY.Max))
			{
				yRangeLabel.ForeColor = Color.Brown;
				yRangeLabel.Text = "YR = " + min_y.ToString("F4") + ", " + max_y.ToString("F4") + "[mm] : " +
					"OK";
			}
			else
			{
				yRangeLabel.ForeColor = Color.Red;
				yRangeLabel.Text = "YR = " + min_y.ToString("F4") + ", " + max_y.ToString("F4") + "[mm] : " +
					"NG";
			}

			averageLabel.Text = "AVE = " + sum.ToString("F4") + "[mm]";
			stdevLabel.Text = "3 SIGMA = " + stdev.ToString("F4") + "[mm]";

			cpk5Label.Text = "CPK( 5um) = " + cpk5.ToString("F4");
			cpk8Label.Text = "CPK( 8um) = " + cpk8.ToString("F4");
			cpk10Label.Text = "CPK(10um) = " + cpk10.ToString("F4");
			cpk15Label.Text = "CPK(15um) = " + cpk15.ToString("F4");
		}

		/// <summary>
		/// Draws dashed lines every div pixels across the whole bitmap. Nodes sit at multiples of
		/// div, so each node lands on a line crossing.
		/// </summary>
		private void drawXYAxes(System.Drawing.Graphics gr, int xdiv, int ydiv)
		{
			Pen pen = new Pen(System.Drawing.Color.Black);

			pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;

			int yMax = picture.Image.Height;
			int xMax = picture.Image.Width;

			for (int y = 0; y <= yMax; y += ydiv)
			{
				gr.DrawLine(pen, 0, y, xMax, y);
			}

			for (int x = 0; x <= xMax; x += xdiv)
			{
				gr.DrawLine(pen, x, 0, x, yMax);
			}
		}

		/// <summary>
		/// Prints each cell's errors multiplied by 1000 and rounded, with the measured error in red
		/// and the adjusted error in blue below it. It runs without the flip, so yc = ydiv × (rows
		/// - r) reproduces where the flipped drawing put row r.
		/// </summary>
		private void drawValues(System.Drawing.Graphics gr, int xdiv, int ydiv, OblelorPointD[,] ring, OblelorPointD[,] adj)
		{
			Font drawFont = new Font("MS UI Gothic", 10, FontStyle.Regular);

			for (int r = 0; r < data.GetLength(0); r++)
			{
				for (int c = 0; c < data.GetLength(1); c++)
				{
					int xc = xdiv * (c + 1);
					int yc = (ydiv * (data.GetLength(0) - r));
					int xo;
					int yo;
					Brush brush;

					xo = (int)Math.Round(ring[r, c].X * 1000, 0);
					yo = (int)Math.Round(ring[r, c].Y * 1000, 0);
					brush = new SolidBrush(System.Drawing.Color.Red);
					gr.DrawString(xo.ToString("F0") + ", " + yo.ToString("F0"), drawFont, brush, xc + 10, yc + 10);

					xo = (int)Math.Round(adj[r, c].X * 1000, 0);
					yo = (int)Math.Round(adj[r, c].Y * 1000, 0);
					brush = new SolidBrush(System.Drawing.Color.Blue);
					gr.DrawString(xo.ToString("F0") + ", " + yo.ToString("F0"), drawFont, brush, xc + 10, yc + 24);
				}
			}
		}

		/// <summary>
		/// Draws a black 6-pixel square at each node, then red (measured) and blue (adjusted)
		/// 8-pixel squares displaced by the error. The displacement is scaled so that an error of
		/// 0.020 moves a mark one full cell. For example, 0.010 with xdiv 94 gives 10 × 94 / 20 =
		/// 47 pixels.
		/// </summary>
		private void drawMarks(System.Drawing.Graphics gr, int xdiv, int ydiv, OblelorPointD[,] ring, OblelorPointD[,] adj)
		{
			for (int r = 0; r < ring.GetLength(0); r++)
			{
				for (int c = 0; c < ring.GetLength(1); c++)
				{
					int xo;
					int yo;
					Brush brush;
					int xc = xdiv * (c + 1);
					int yc = ydiv * (r + 1);

					brush = new SolidBrush(System.Drawing.Color.Black);
					gr.FillRectangle(brush, xc - 3, yc - 3, 6, 6);

					xo = (int)Math.Round(ring[r, c].X * 1000 * xdiv / 20, 0);
					yo = (int)Math.Round(ring[r, c].Y * 1000 * ydiv / 20, 0);
					brush = new SolidBrush(System.Drawing.Color.Red);
					gr.FillRectangle(brush, xc + xo - 4, yc + yo - 4, 8, 8);

					xo = (int)Math.Round(adj[r, c].X * 1000 * xdiv / 20, 0);
					yo = (int)Math.Round(adj[r, c].Y * 1000 * ydiv / 20, 0);
					brush = new SolidBrush(System.Drawing.Color.Blue);
					gr.FillRectangle(brush, xc + xo - 4, yc + yo - 4, 8, 8);
				}
			}

			// Dashed lines join horizontally adjacent displaced marks in each row, red for
			// measured and blue for adjusted, so distortion of the grid shows as bent lines.
			for (int r = 0; r < ring.GetLength(0); r++)
			{
				Pen pen = new Pen(System.Drawing.Color.Red);
				pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;

				for (int c = 0; c < ring.GetLength(1) - 1; c++)
				{
					int xc1 = xdiv * (c + 1) + (int)Math.Round(ring[r, c].X * 1000 * xdiv / 20, 0);
					int yc1 = ydiv * (r + 1) + (int)Math.Round(ring[r, c].Y * 1000 * ydiv / 20, 0);
					int xc2 = xdiv * (c + 2) + (int)Math.Round(ring[r, c + 1].X * 1000 * xdiv / 20, 0);
					int yc2 = ydiv * (r + 1) + (int)Math.Round(ring[r, c + 1].Y * 1000 * ydiv / 20, 0);

					gr.DrawLine(pen, xc1, yc1, xc2, yc2);
				}

				pen.Color = System.Drawing.Color.Blue;

				for (int c = 0; c < ring.GetLength(1) - 1; c++)
				{
					int xc1 = xdiv * (c + 1) + (int)Math.Round(adj[r, c].X * 1000 * xdiv / 20, 0);
					int yc1 = ydiv * (r + 1) + (int)Math.Round(adj[r, c].Y * 1000 * ydiv / 20, 0);
					int xc2 = xdiv * (c + 2) + (int)Math.Round(adj[r, c + 1].X * 1000 * xdiv / 20, 0);
					int yc2 = ydiv * (r + 1) + (int)Math.Round(adj[r, c + 1].Y * 1000 * ydiv / 20, 0);

					gr.DrawLine(pen, xc1, yc1, xc2, yc2);
				}
			}

			// The same joining runs down each column between vertically adjacent marks.
			for (int c = 0; c < ring.GetLength(1); c++)
			{
				Pen pen = new Pen(System.Drawing.Color.Red);
				pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;

				for (int r = 0; r < ring.GetLength(0) - 1; r++)
				{
					int xc1 = xdiv * (c + 1) + (int)Math.Round(ring[r, c].X * 1000 * xdiv / 20, 0);
					int yc1 = ydiv * (r + 1) + (int)Math.Round(ring[r, c].Y * 1000 * ydiv / 20, 0);
					int xc2 = xdiv * (c + 1) + (int)Math.Round(ring[r + 1, c].X * 1000 * xdiv / 20, 0);
					int yc2 = ydiv * (r + 2) + (int)Math.Round(ring[r + 1, c].Y * 1000 * ydiv / 20, 0);

					gr.DrawLine(pen, xc1, yc1, xc2, yc2);
				}

				pen.Color = System.Drawing.Color.Blue;

				for (int r = 0; r < ring.GetLength(0) - 1; r++)
				{
					int xc1 = xdiv * (c + 1) + (int)Math.Round(adj[r, c].X * 1000 * xdiv / 20, 0);
					int yc1 = ydiv * (r + 1) + (int)Math.Round(adj[r, c].Y * 1000 * ydiv / 20, 0);
					int xc2 = xdiv * (c + 1) + (int)Math.Round(adj[r + 1, c].X * 1000 * xdiv / 20, 0);
					int yc2 = ydiv * (r + 2) + (int)Math.Round(adj[r + 1, c].Y * 1000 * ydiv / 20, 0);

					gr.DrawLine(pen, xc1, yc1, xc2, yc2);
				}
			}
		}

		/// <summary>
		/// Rebuilds the bitmap so the cell size follows the new picture size.
		/// </summary>
		private void picture_SizeChanged(object sender, EventArgs e)
		{
			redraw();
		}

		/// <summary> 
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を
		/// 指定します。</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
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
            this.picture = new System.Windows.Forms.PictureBox();
            this.resultView = new System.Windows.Forms.DataGridView();
            this.panel1 = new System.Windows.Forms.Panel();
            this.xRangeLabel = new System.Windows.Forms.Label();
            this.cpk8Label = new System.Windows.Forms.Label();
            this.yRangeLabel = new System.Windows.Forms.Label();
            this.cpk5Label = new System.Windows.Forms.Label();
            this.stdevLabel = new System.Windows.Forms.Label();
            this.cpk10Label = new System.Windows.Forms.Label();
            this.cpk15Label = new System.Windows.Forms.Label();
            this.averageLabel = new System.Windows.Forms.Label();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.offsetLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.picture)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultView)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // picture
            // 
            this.picture.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picture.Location = new System.Drawing.Point(451, 0);
            this.picture.Name = "picture";
            this.picture.Size = new System.Drawing.Size(475, 550);
            this.picture.TabIndex = 0;
            this.picture.TabStop = false;
            this.picture.SizeChanged += new System.EventHandler(this.picture_SizeChanged);
            // 
            // resultView
            // 
            this.resultView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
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
            this.resultView.Size = new System.Drawing.Size(446, 433);
            this.resultView.TabIndex = 1;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.offsetLabel);
            this.panel1.Controls.Add(this.xRangeLabel);
            this.panel1.Controls.Add(this.resultView);
            this.panel1.Controls.Add(this.cpk8Label);
            this.panel1.Controls.Add(this.yRangeLabel);
            this.panel1.Controls.Add(this.cpk5Label);
            this.panel1.Controls.Add(this.stdevLabel);
            this.panel1.Controls.Add(this.cpk10Label);
            this.panel1.Controls.Add(this.cpk15Label);
            this.panel1.Controls.Add(this.averageLabel);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(446, 550);
            this.panel1.TabIndex = 4;
            // 
            // xRangeLabel
            // 
            this.xRangeLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.xRangeLabel.AutoSize = true;
            this.xRangeLabel.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.xRangeLabel.ForeColor = System.Drawing.Color.Blue;
            this.xRangeLabel.Location = new System.Drawing.Point(10, 445);
            this.xRangeLabel.Name = "xRangeLabel";
            this.xRangeLabel.Size = new System.Drawing.Size(153, 12);
            this.xRangeLabel.TabIndex = 14;
            this.xRangeLabel.Text = "XR = 0.0000, 0.0000[mm]";
            // 
            // cpk8Label
            // 
            this.cpk8Label.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cpk8Label.AutoSize = true;
            this.cpk8Label.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.cpk8Label.ForeColor = System.Drawing.Color.Blue;
            this.cpk8Label.Location = new System.Drawing.Point(307, 466);
            this.cpk8Label.Name = "cpk8Label";
            this.cpk8Label.Size = new System.Drawing.Size(124, 12);
            this.cpk8Label.TabIndex = 28;
            this.cpk8Label.Text = "CPK( 8um) = 0.0000";
            // 
            // yRangeLabel
            // 
            this.yRangeLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.yRangeLabel.AutoSize = true;
            this.yRangeLabel.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.yRangeLabel.ForeColor = System.Drawing.Color.Blue;
            this.yRangeLabel.Location = new System.Drawing.Point(10, 466);
            this.yRangeLabel.Name = "yRangeLabel";
            this.yRangeLabel.Size = new System.Drawing.Size(153, 12);
            this.yRangeLabel.TabIndex = 15;
            this.yRangeLabel.Text = "YR = 0.0000, 0.0000[mm]";
            // 
            // cpk5Label
            // 
            this.cpk5Label.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cpk5Label.AutoSize = true;
            this.cpk5Label.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.cpk5Label.ForeColor = System.Drawing.Color.Blue;
            this.cpk5Label.Location = new System.Drawing.Point(307, 445);
            this.cpk5Label.Name = "cpk5Label";
            this.cpk5Label.Size = new System.Drawing.Size(124, 12);
            this.cpk5Label.TabIndex = 27;
            this.cpk5Label.Text = "CPK( 5um) = 0.0000";
            // 
            // stdevLabel
            // 
            this.stdevLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.stdevLabel.AutoSize = true;
            this.stdevLabel.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.stdevLabel.ForeColor = System.Drawing.Color.Blue;
            this.stdevLabel.Location = new System.Drawing.Point(10, 508);
            this.stdevLabel.Name = "stdevLabel";
            this.stdevLabel.Size = new System.Drawing.Size(137, 12);
            this.stdevLabel.TabIndex = 16;
            this.stdevLabel.Text = "3 SIGMA =0.0000[mm]";
            // 
            // cpk10Label
            // 
            this.cpk10Label.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cpk10Label.AutoSize = true;
            this.cpk10Label.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.cpk10Label.ForeColor = System.Drawing.Color.Blue;
            this.cpk10Label.Location = new System.Drawing.Point(307, 487);
            this.cpk10Label.Name = "cpk10Label";
            this.cpk10Label.Size = new System.Drawing.Size(126, 12);
            this.cpk10Label.TabIndex = 22;
            this.cpk10Label.Text = "CPK(10um) = 0.0000";
            // 
            // cpk15Label
            // 
            this.cpk15Label.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cpk15Label.AutoSize = true;
            this.cpk15Label.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.cpk15Label.ForeColor = System.Drawing.Color.Blue;
            this.cpk15Label.Location = new System.Drawing.Point(307, 508);
            this.cpk15Label.Name = "cpk15Label";
            this.cpk15Label.Size = new System.Drawing.Size(126, 12);
            this.cpk15Label.TabIndex = 21;
            this.cpk15Label.Text = "CPK(15um) = 0.0000";
            // 
            // averageLabel
            // 
            this.averageLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.averageLabel.AutoSize = true;
            this.averageLabel.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.averageLabel.ForeColor = System.Drawing.Color.Blue;
            this.averageLabel.Location = new System.Drawing.Point(10, 487);
            this.averageLabel.Name = "averageLabel";
            this.averageLabel.Size = new System.Drawing.Size(116, 12);
            this.averageLabel.TabIndex = 20;
            this.averageLabel.Text = "AVE = 0.0000[mm]";
            // 
            // splitter1
            // 
            this.splitter1.Location = new System.Drawing.Point(446, 0);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(5, 550);
            this.splitter1.TabIndex = 29;
            this.splitter1.TabStop = false;
            // 
            // offsetLabel
            // 
            this.offsetLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.offsetLabel.AutoSize = true;
            this.offsetLabel.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.offsetLabel.Location = new System.Drawing.Point(10, 529);
            this.offsetLabel.Name = "offsetLabel";
            this.offsetLabel.Size = new System.Drawing.Size(174, 12);
            this.offsetLabel.TabIndex = 29;
            this.offsetLabel.Text = "Offset = 0.0000, 0.0000[mm]";
            // 
            // AlignAdjustEditLS
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.picture);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.panel1);
            this.Name = "AlignAdjustEditLS";
            this.Size = new System.Drawing.Size(926, 550);
            ((System.ComponentModel.ISupportInitialize)(this.picture)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultView)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
