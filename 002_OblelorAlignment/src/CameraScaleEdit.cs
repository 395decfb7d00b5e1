/*
 * Shows a list of mark positions in a grid and two graphs, corrects them with piecewise Y-scale
 * and Y-dependent X-skew segments plus a fixed offset, and smooths the result with a moving
 * average. Each row of posTable keeps the loaded position (XO, YO) next to the corrected one (XM,
 * YM); Marks fills both and reads back the corrected pair. Segment tables come from the
 * SegmentScales and SegmentSkews setters or from LoadParams, and Calcurate reads them with the
 * offset and average controls to rewrite XM and YM. Reset copies the loaded values back, and
 * redraw repaints both graphs after each change and on resize.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using Oblelor.McLibs;
using Oblelor.VisionControls;

namespace Oblelor.Alignment
{
	public partial class CameraScaleEdit : UserControl
	{
		/// <summary>
		/// One row per mark: NO is its index, XO/YO the position as loaded, XM/YM the corrected
		/// position that Calcurate writes and Reset restores.
		/// </summary>
		DataTable posTable = new DataTable();
		/// <summary>
		/// Each row is a Y segment from S to E with a scale factor ADJ; this grid is the only one
		/// left editable.
		/// </summary>
		DataTable scaleTable = new DataTable();
		/// <summary>
		/// Each row is a Y segment from S to E whose ADJ is the X shift per unit of Y, shown
		/// read-only.
		/// </summary>
		DataTable skewTable = new DataTable();
		public CameraScaleEdit()
		{
			InitializeComponent();

			posTable.Columns.Add("NO", Type.GetType("System.Int32"));
			posTable.Columns.Add("XO", Type.GetType("System.Double"));
			posTable.Columns.Add("YO", Type.GetType("System.Double"));
			posTable.Columns.Add("XM", Type.GetType("System.Double"));
			posTable.Columns.Add("YM", Type.GetType("System.Double"));

			posCells.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
			posCells.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

			posCells.ReadOnly = true;
			posCells.DataSource = posTable;
			
			posCells.Columns["XO"].DefaultCellStyle.Format = "F3";
			posCells.Columns["YO"].DefaultCellStyle.Format = "F3";
			posCells.Columns["XM"].DefaultCellStyle.Format = "F3";
			posCells.Columns["YM"].DefaultCellStyle.Format = "F3";
			



			// Positions display with three decimals, while ADJ factors need six because they sit
			// close to 1 or 0.
			scaleTable.Columns.Add("S", Type.GetType("System.Double"));
			scaleTable.Columns.Add("E", Type.GetType("System.Double"));
			scaleTable.Columns.Add("ADJ", Type.GetType("System.Double"));

			scaleCells.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
			scaleCells.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			scaleCells.ReadOnly = false;
			scaleCells.RowHeadersVisible = false;

			scaleCells.DataSource = scaleTable;

			scaleCells.Columns["S"].DefaultCellStyle.Format = "F3";
			scaleCells.Columns["E"].DefaultCellStyle.Format = "F3";
			scaleCells.Columns["ADJ"].DefaultCellStyle.Format = "F6";

			skewTable.Columns.Add("S", Type.GetType("System.Double"));
			skewTable.Columns.Add("E", Type.GetType("System.Double"));
			skewTable.Columns.Add("ADJ", Type.GetType("System.Double"));

			skewCells.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
			skewCells.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			skewCells.ReadOnly = true;
			skewCells.RowHeadersVisible = false;

			skewCells.DataSource = skewTable;

			skewCells.Columns["S"].DefaultCellStyle.Format = "F3";
			skewCells.Columns["E"].DefaultCellStyle.Format = "F3";
			skewCells.Columns["ADJ"].DefaultCellStyle.Format = "F6";

			// Initial axes for the X-against-Y plot; redraw replaces the X range once marks exist.
			xyGraph.AxisXDecimalPlaces = 3;
			xyGraph.AxisYDecimalPlaces = 0;

			xyGraph.RangeX = new OblelorRangeD(-0.005, 0.005);
			xyGraph.RangeY = new OblelorRangeD(50, 700);
			xyGraph.SetScaleLineX(0.001, 0, 1);
			xyGraph.SetScaleLineY(50, 0, 1);

			yScaleGraph.AxisXDecimalPlaces = 0;
			yScaleGraph.AxisYDecimalPlaces = 3;

			yScaleGraph.RangeX = new OblelorRangeD(-50, 700);
			yScaleGraph.RangeY = new OblelorRangeD(-0.005, 0.005);
			yScaleGraph.SetScaleLineX(50, 0, 1);
			yScaleGraph.SetScaleLineY(0.001, 0, 1);

		}

		/// <summary>
		/// The getter returns the corrected XM/YM pairs, not the loaded ones.
		/// </summary>
		public List<OblelorPointD> Marks
		{
			get
			{
				List<OblelorPointD> ret = new List<OblelorPointD>();
				for (int j = 0; j < posTable.Rows.Count; j++)
				{
					ret.Add(new OblelorPointD((double)posTable.Rows[j]["XM"],
										  (double)posTable.Rows[j]["YM"]));
				}
				return ret;
			}
			set
			{
				List<OblelorPointD> ps = value;
				// An empty list leaves the current rows in place instead of clearing them.
				if (ps.Count == 0)
					return;

				posTable.Clear();
				for (int i = 0; i < ps.Count; i++)
				{
					DataRow row = posTable.NewRow();
					row["NO"] = i;
					row["XO"] = ps[i].X;
					row["YO"] = ps[i].Y;
					// Corrected columns start equal to the loaded ones, so the graphs show no
					// change until Calcurate runs.
					row["XM"] = ps[i].X;
					row["YM"] = ps[i].Y;
					posTable.Rows.Add(row);
				}
				redraw();
			}
		}

		/// <summary>
		/// Row i of the n-by-3 array becomes S, E and ADJ of one skew row; the old rows are cleared
		/// first.
		/// </summary>
		public double[,] SegmentSkews
		{
			set
			{
				double[,] segments = value;
				skewTable.Clear();
				for (int i = 0; i < segments.GetLength(0); i++)
				{
					DataRow row = skewTable.NewRow();
					row["S"] = segments[i, 0];
					row["E"] = segments[i, 1];
					row["ADJ"] = segments[i, 2];
					skewTable.Rows.Add(row);
				}
			}
		}

		public double[,] SegmentScales
		{
			set
			{
				double[,] segments = value;
				scaleTable.Clear();
				for (int i = 0; i < segments.GetLength(0); i++)
				{
					DataRow row = scaleTable.NewRow();
					row["S"] = segments[i, 0];
					row["E"] = segments[i, 1];
					row["ADJ"] = segments[i, 2];
					scaleTable.Rows.Add(row);
				}
			}
		}

		public OblelorPointD AverageOffset
		{
			set
			{
				OblelorPointD len = value;
				// Both offsets are written only when both fit the controls' limits; if either is
				// out of range neither control changes.
				if ((xOffset.Minimum <= (decimal)len.X && (decimal)len.X <= xOffset.Maximum) &&
					(yOffset.Minimum <= (decimal)len.Y && (decimal)len.Y <= yOffset.Maximum))
				{
					xOffset.Value = (decimal)len.X;
					yOffset.Value = (decimal)len.Y;
				}
			}
		}

		/// <summary>
		/// Applies skew, scale and offset to each mark relative to the first mark, then averages
		/// neighbours into XM/YM and repaints.
		/// </summary>
		public void Calcurate()
		{
			double[,] scales;
			// scale
			if (scaleTable.Rows.Count == 0)
			{
				// With no scale rows, one segment 0 to 700 with factor 1 is used, so Y stays
				// unchanged.
				double[,] defaultSegment = new double[1, 3];
				defaultSegment[0, 1] = 700;
				defaultSegment[0, 2] = 1;
				scales = defaultSegment;
			}
			else
			{
				scales = new double[scaleTable.Rows.Count, 3];
				for (int i = 0; i < scaleTable.Rows.Count; i++)
				{
					scales[i, 0] = (double)scaleTable.Rows[i]["S"];
					scales[i, 1] = (double)scaleTable.Rows[i]["E"];
					scales[i, 2] = (double)scaleTable.Rows[i]["ADJ"];
				}
			}

			// skew
			double[,] skews;
			if (skewTable.Rows.Count == 0)
			{
				// With no skew rows, one segment 0 to 700 with ADJ 0 is used, so X gets no skew.
				double[,] defaultSegment = new double[1, 3];
				defaultSegment[0, 1] = 700;
				skews = defaultSegment;
			}
			else
			{
				skews = new double[skewTable.Rows.Count, 3];
				for (int i = 0; i < skewTable.Rows.Count; i++)
				{
					skews[i, 0] = (double)skewTable.Rows[i]["S"];
					skews[i, 1] = (double)skewTable.Rows[i]["E"];
					skews[i, 2] = (double)skewTable.Rows[i]["ADJ"];
				}
			}

			int scaleIndex = 0;
			int skewIndex = 0;
			double dxSum = 0;
			// Starting dySum at the first segment's start makes a factor of 1 map Y onto itself: y
			// = (y - S0) * 1 + S0.
			double dySum = scales[0, 0];

			OblelorPointD[] os = new OblelorPointD[posTable.Rows.Count];
			for (int i = 0; i < os.Length; i++)
				os[i] = new OblelorPointD((double)posTable.Rows[i]["XO"], (double)posTable.Rows[i]["YO"]);

			for (int i = 0; i < posTable.Rows.Count; i++)
			{
				// Coordinates are taken relative to the first mark, so segment bounds are
				// distances along Y from it.
				double x = os[i].X - os[0].X;
				double y = os[i].Y - os[0].Y;

				// When Y passes the current segment's end and another segment follows, the full
				// shift of the finished segment is banked in dxSum before moving on.
				if (skews[skewIndex, 1] < y && skewIndex < skews.GetLength(0) - 1)
				{
					dxSum += (skews[skewIndex, 1] - skews[skewIndex, 0]) * skews[skewIndex, 2];
					skewIndex++;
				}
				// Example: segment S=0 with ADJ 0.0001 and y = 200 adds 0.02 to x.
				x += (y - skews[skewIndex, 0]) * skews[skewIndex, 2] + dxSum;

				if (scales[scaleIndex, 1] < y && scaleIndex < scales.GetLength(0) - 1)
				{
					dySum += (scales[scaleIndex, 1] - scales[scaleIndex, 0]) * scales[scaleIndex, 2];
					scaleIndex++;
				}
				// Example: single segment S=0, E=700, ADJ=1.001 maps y = 100 to 100.1.
				y = (y - scales[scaleIndex, 0]) * scales[scaleIndex, 2] + dySum;

				// offset
				x += (double)xOffset.Value;
				y += (double)yOffset.Value;

				os[i].X = x + os[0].X;
				os[i].Y = y + os[0].Y;
			}


			// 水増し
			posCells.SuspendLayout();
			// Auto-sizing is off while cells are rewritten so the grid does not re-measure after
			// each write; it is restored afterwards.
			posCells.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
			posCells.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;

			int aveNum = (int)averageLevel.Value;
			for (int i = 0; i < os.Length; i++)
			{
				int ave;
				// The window stays symmetric and shrinks near both ends so indexes stay inside the
				// array: with 20 marks and level 5, i=2 averages 0..4, i=17 averages 15..19, and
				// middle marks average 11 values. A level of 0 copies each point unchanged.
				if (i - aveNum < 0) ave = Math.Min(i, os.Length - i - 1);
				else if (i + aveNum < os.Length) ave = aveNum;
				else ave = os.Length - i - 1;

				double x = 0;
				double y = 0;
				for (int n = i - ave; n <= i + ave; n++)
				{
					x += os[n].X;
					y += os[n].Y;
				}
				posTable.Rows[i]["XM"] = x / (ave * 2 + 1);
				posTable.Rows[i]["YM"] = y / (ave * 2 + 1);
				Debug.WriteLine("ave = " + (ave * 2 + 1));
			}

			posCells.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
			posCells.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
			posCells.ResumeLayout();

			redraw();
		}

		/// <summary>
		/// Discards every correction by copying XO/YO back into XM/YM.
		/// </summary>
		public void Reset()
		{
			posCells.SuspendLayout();
			posCells.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
			posCells.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;
			for (int i = 0; i < posTable.Rows.Count; i++)
			{
				posTable.Rows[i]["XM"] = (double)posTable.Rows[i]["XO"];
				posTable.Rows[i]["YM"] = (double)posTable.Rows[i]["YO"];
			}
			posCells.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
			posCells.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
			posCells.ResumeLayout();

			redraw();
		}

		public void LoadParams(string filename)
		{
			// Opening the file is outside the try, so a missing file throws to the caller rather
			// than showing a message.
			using (StreamReader sr = new StreamReader(filename))
			{
				try
				{
					// Both tables are cleared before parsing, so a parse error shown below leaves
					// only the rows read up to that line.
					skewTable.Clear();
					scaleTable.Clear();
					while (true)
					{
						string line = sr.ReadLine();
						if (line == null)
							break;

						// A line must split into exactly four tokens, such as "YScale = 0, 350,
						// 1.0002"; anything else is skipped.
						var toks = OblelorStringToken.StrToken(line, ',', ' ', '=', '\t');
						if (toks.Count != 4)
							continue;

						if (toks[0] == "YSkew")
						{
							DataRow row = skewTable.NewRow();
							row["S"] = double.Parse(toks[1]);
							row["E"] = double.Parse(toks[2]);
							row["ADJ"] = double.Parse(toks[3]);
							skewTable.Rows.Add(row);
						}
						else if (toks[0] == "YScale")
						{
							DataRow row = scaleTable.NewRow();
							row["S"] = double.Parse(toks[1]);
							row["E"] = double.Parse(toks[2]);
							row["ADJ"] = double.Parse(toks[3]);
							scaleTable.Rows.Add(row);
						}
					}
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message);
				}
			}

		}

		/// <summary>
		/// Plots loaded marks in red and corrected marks in blue on both graphs, choosing each
		/// value axis from the data.
		/// </summary>
		void redraw()
		{
			if (posTable.Rows.Count == 0)
				return;

			List<OblelorPointD> os = new List<OblelorPointD>();
			List<OblelorPointD> ms = new List<OblelorPointD>();

			double vr = 0;
			double scale = 0;
			for (int i = 0; i < posTable.Rows.Count; i++)
			{
				double x1_mm = (double)posTable.Rows[i]["XO"];
				double y1_mm = (double)posTable.Rows[i]["YO"];
				double x2_mm = (double)posTable.Rows[i]["XM"];
				double y2_mm = (double)posTable.Rows[i]["YM"];

				// vr becomes the largest absolute X among loaded and corrected marks.
				if (vr < Math.Abs(x1_mm))
					vr = Math.Abs(x1_mm);
				if (vr < Math.Abs(x2_mm))
					vr = Math.Abs(x2_mm);

				os.Add(new OblelorPointD(x1_mm, y1_mm));
				ms.Add(new OblelorPointD(x2_mm, y2_mm));
			}

			// The range is rounded up to 0.005 times a power of ten with five ticks: vr = 0.012
			// gives a range of ±0.05 and ticks of 0.01.
			for (int i = 0; ; i++)
			{
				if (vr <= 0.005 * Math.Pow(10, i))
				{
					vr = 0.005 * Math.Pow(10, i);
					scale = vr / 5;
					break;
				}
			}
			xyGraph.RangeX = new OblelorRangeD(-vr, vr);
			xyGraph.RangeY = new OblelorRangeD(-50, 700);
			xyGraph.SetScaleLineX(scale, 0, 1);
			xyGraph.SetScaleLineY(50, 0, 1);
			xyGraph.Clear();
			xyGraph.AddMarks(os, Color.Red, 5);
			xyGraph.AddMarks(ms, Color.Blue, 5);

			int end = ms.Count - 1;
			// Pitch is the mean Y spacing of the loaded marks, the straight line that both data
			// sets are compared against.
			double y_pitch = (os[end].Y - os[0].Y) / end;

			List<OblelorPointD> osp = new List<OblelorPointD>();
			List<OblelorPointD> msp = new List<OblelorPointD>();

			vr = 0;
			scale = 0;
			for (int i = 0; i < ms.Count; i++)
			{
				double x1_mm = os[i].Y;
				// The scaling graph plots each mark's Y against its Y deviation from that evenly
				// spaced line, using its own first mark as the start.
				double y1_mm = os[i].Y - (os[0].Y + y_pitch * i);
				double x2_mm = ms[i].Y;
				double y2_mm = ms[i].Y - (ms[0].Y + y_pitch * i);

				if (vr < Math.Abs(y1_mm))
					vr = Math.Abs(y1_mm);
				if (vr < Math.Abs(y2_mm))
					vr = Math.Abs(y2_mm);

				osp.Add(new OblelorPointD(x1_mm, y1_mm));
				msp.Add(new OblelorPointD(x2_mm, y2_mm));
			}
			// Same rounding as above, applied to the largest Y deviation.
			for (int i = 0; ; i++)
			{
				if (vr <= 0.005 * Math.Pow(10, i))
				{
					vr = 0.005 * Math.Pow(10, i);
					scale = vr / 5;
					break;
				}
			}
			yScaleGraph.RangeX = new OblelorRangeD(-50, 700);
			yScaleGraph.RangeY = new OblelorRangeD(-vr, vr);
			yScaleGraph.SetScaleLineX(50, 0, 1);
			yScaleGraph.SetScaleLineY(scale, 0, 1);
			yScaleGraph.Clear();
			yScaleGraph.AddMarks(osp, Color.Red, 5);
			yScaleGraph.AddMarks(msp, Color.Blue, 5);

		}

		/// <summary>
		/// Repaints on resize so the graphs are redrawn at the new size.
		/// </summary>
		private void CameraScaleEdit_Resize(object sender, EventArgs e)
		{
			redraw();
		}

	}
}
