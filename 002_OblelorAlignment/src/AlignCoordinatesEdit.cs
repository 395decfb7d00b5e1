/*
 * A user control that shows the per-node offsets of an AlignCoordinates grid in a read-only table,
 * accepts sparse X-position adjustments, and previews the result on an XY graph. The Coordinates
 * setter loads each non-null node into posTable with an original pair (XO/YO) and a modified pair
 * (XM/YM). XPositions fills adjTable. Calcurate interpolates the adjTable samples onto the grid
 * columns and writes them into the modified pair, and Reset restores the originals. The
 * Coordinates getter writes the modified pair back into the held grid, and each of these paths
 * ends by redrawing the graph.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using Oblelor.McLibs;
using Oblelor.VisionControls;

namespace Oblelor.Alignment
{
	/// <summary>
	/// Summary description for AlignCoordinatesEdit.
	/// </summary>
	public class AlignCoordinatesEdit : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// One row per non-null grid node: XNO/YNO are its column and row indices, XO/YO the offset
		/// as loaded, and XM/YM the offset after adjustment.
		/// </summary>
		DataTable posTable = new DataTable();
		/// <summary>
		/// Adjustment samples, each an X position with the DX and DY to apply there; Calcurate
		/// treats every two consecutive rows as one interval.
		/// </summary>
		DataTable adjTable = new DataTable();
		/// <summary>
		/// Placeholder until the Coordinates setter replaces it; its Offset column count sizes the
		/// per-column arrays in Calcurate.
		/// </summary>
		AlignCoordinates coordinates = new AlignCoordinates(AlignMachineType.DXP3512, 0, 125);
		private Panel panel1;
		private DataGridView posCells;
		private Splitter splitter1;
		private XyGraph graph;
		private DataGridView adjCells;
		private Label label2;
		private Label xPitchLabel;
		private TextBox pitchX;
		private Label label1;
		private TextBox pitchY;
		private TextBox originY;
		private TextBox originX;
		private Panel panel;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public AlignCoordinatesEdit()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		
			posTable.Columns.Add("XNO",		System.Type.GetType("System.Int32"));
			posTable.Columns.Add("YNO",		System.Type.GetType("System.Int32"));
			posTable.Columns.Add("XO",		System.Type.GetType("System.Double"));
			posTable.Columns.Add("YO",		System.Type.GetType("System.Double"));
			posTable.Columns.Add("XM",		System.Type.GetType("System.Double"));
			posTable.Columns.Add("YM",		System.Type.GetType("System.Double"));

			posCells.RowHeadersVisible = false;
			posCells.AllowUserToAddRows = false;
			posCells.AllowUserToDeleteRows = false;
			posCells.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
			posCells.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			
			posCells.ReadOnly = true;
			posCells.DataSource = posTable;
			posCells.Columns["XO"].DefaultCellStyle.Format = "F3";
			posCells.Columns["YO"].DefaultCellStyle.Format = "F3";
			posCells.Columns["XM"].DefaultCellStyle.Format = "F3";
			posCells.Columns["YM"].DefaultCellStyle.Format = "F3";

			adjTable.Columns.Add("X",		System.Type.GetType("System.Double"));
			adjTable.Columns.Add("DX",		System.Type.GetType("System.Double"));
			adjTable.Columns.Add("DY",		System.Type.GetType("System.Double"));
			
			adjCells.RowHeadersVisible = false;
			adjCells.AllowUserToAddRows = false;
			adjCells.AllowUserToDeleteRows = false;
			adjCells.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
			adjCells.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			
			adjCells.ReadOnly = true;
			adjCells.RowHeadersVisible = false;
			adjCells.DataSource = adjTable;
			adjCells.Columns["X"].DefaultCellStyle.Format = "F3";
			adjCells.Columns["DX"].DefaultCellStyle.Format = "F3";
			adjCells.Columns["DY"].DefaultCellStyle.Format = "F3";

			graph.AxisXDecimalPlaces = 0;
			graph.AxisYDecimalPlaces = 3;
			graph.RangeX = new OblelorRangeD(0, 650);
			graph.RangeY = new OblelorRangeD(-0.020, 0.020);
			graph.SetScaleLineX(50, 0, 1);
			graph.SetScaleLineY(0.005, 0, 1);
		}

		/// <summary>
		/// The getter writes each row's XM/YM into the held grid at [YNO, XNO] and returns that
		/// same field, so the caller gets the object this control keeps editing.
		/// </summary>
		public AlignCoordinates Coordinates
		{
			get
			{
				for (int j=0; j<posTable.Rows.Count; j++) {
					int xno = (int)posTable.Rows[j]["XNO"];
					int yno = (int)posTable.Rows[j]["YNO"];
					coordinates.Offset[yno, xno] = new OblelorPointD((double)posTable.Rows[j]["XM"], (double)posTable.Rows[j]["YM"]);
				}
				return coordinates;
			}
			set
			{
				this.coordinates = new AlignCoordinates(value);
				originX.Text = coordinates.OriginX.ToString("F1");
				originY.Text = coordinates.OriginY.ToString("F1");
				pitchX.Text = coordinates.PitchX.ToString("F1");
				pitchY.Text = coordinates.PitchY.ToString("F1");
				// Offset is indexed [row, column]. Rows are added column by column, so posTable is
				// ordered by XNO and then YNO. Both pairs start equal, so the graph starts flat at
				// zero.
				int h = coordinates.Offset.GetLength(0);
				int w = coordinates.Offset.GetLength(1);
				posTable.Clear();
				for (int i=0; i<w; i++) {
					for (int j=0; j<h; j++) {
						if (coordinates.Offset[j,i]!=null) {
							DataRow row = posTable.NewRow();
							row["XNO"] = i;
							row["YNO"] = j;
							row["XO"] = coordinates.Offset[j,i].X;
							row["YO"] = coordinates.Offset[j,i].Y;
							row["XM"] = coordinates.Offset[j,i].X;
							row["YM"] = coordinates.Offset[j,i].Y;
							posTable.Rows.Add(row);
						}
					}
				}
				redraw();
			}
		}

		/// <summary>
		/// Each array row is one sample laid out as X, DX, DY; setting this only replaces the table
		/// and does not recalculate.
		/// </summary>
		public double[,] XPositions
		{
			set
			{
				double[,] positions = value;
				adjTable.Clear();
				for (int i=0; i<positions.GetLength(0); i++) {
					DataRow row = adjTable.NewRow();
					row["X"] = positions[i,0];
					row["DX"] = positions[i,1];
					row["DY"] = positions[i,2];
					adjTable.Rows.Add(row);
				}
			}
		}

		public void Calcurate()
		{
			// Origin and pitch are taken at full precision from the grid, not from the text boxes.
			double org = coordinates.OriginX;
			double pitch = coordinates.PitchX;
			double[] colDx = new double[coordinates.Offset.GetLength(1)];
			double[] colDy = new double[coordinates.Offset.GetLength(1)];
			// For each consecutive sample pair, Ceiling and Floor select the columns whose nominal
			// position p*pitch lies in [x0, x1], clamped to the grid, and DX/DY are interpolated
			// there. Example: origin 0, pitch 10, samples X=5 DX=0.01 and X=25 DX=0.03 give
			// columns 1 and 2 at fractions 0.25 and 0.75, so DX 0.015 and 0.025. Columns outside
			// every interval keep 0.
			for (int i=0; i<adjTable.Rows.Count-1; i++) {
				double x0 = (double)adjTable.Rows[i]["X"] - org;
				double x1 = (double)adjTable.Rows[i+1]["X"] - org;
				int p0 = (int)Math.Ceiling(x0/pitch);
				int p1 = (int)Math.Floor(x1/pitch);
				if (p0<0) p0 = 0;
				else if (p0>=coordinates.Offset.GetLength(1)) p0 = coordinates.Offset.GetLength(1)-1;
				if (p1<0) p1 = 0;
				else if (p1>=coordinates.Offset.GetLength(1)) p1 = coordinates.Offset.GetLength(1)-1;
				double dx0 = (double)adjTable.Rows[i]["DX"];
				double dx1 = (double)adjTable.Rows[i+1]["DX"];

				double dy0 = (double)adjTable.Rows[i]["DY"];
				double dy1 = (double)adjTable.Rows[i+1]["DY"];

				for (int p=p0; p<=p1; p++) {
					double per = (p*pitch - x0)/(x1-x0);
					colDx[p] = dx0 + (dx1-dx0)*per;
					colDy[p] = dy0 + (dy1-dy0)*per;
				}
			}

			// Auto-sizing is off while cells change, so the grid is not re-measured on every
			// assignment.
			posCells.SuspendLayout();
			posCells.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
			posCells.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;

			// The column's correction is added to XO/YO, not to XM/YM, so repeated runs give the
			// same values instead of accumulating.
			for (int i=0; i<posTable.Rows.Count; i++) {
				int xno = (int)posTable.Rows[i]["XNO"];
				posTable.Rows[i]["XM"] = (double)posTable.Rows[i]["XO"] + colDx[xno];
				posTable.Rows[i]["YM"] = (double)posTable.Rows[i]["YO"] + colDy[xno];
			}
			posCells.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
			posCells.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
			posCells.ResumeLayout();
			redraw();
		}
		public void Reset()
		{
			posCells.SuspendLayout();
			posCells.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
			posCells.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;

			for (int i=0; i<posTable.Rows.Count; i++) {
				posTable.Rows[i]["XM"] = posTable.Rows[i]["XO"];
				posTable.Rows[i]["YM"] = posTable.Rows[i]["YO"];
			}
			posCells.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
			posCells.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
			posCells.ResumeLayout();
			redraw();
		}

		private void redraw()
		{
			if (posTable.Rows.Count==0) return;
			// Only rows whose YNO matches the first row are plotted: one point per column at
			// pitch*XNO, without the origin, with the X deviation in blue and the Y deviation in
			// magenta.
			List<OblelorPointD> gx = new List<OblelorPointD>();
			List<OblelorPointD> gy = new List<OblelorPointD>();
			double pitch = coordinates.PitchX;
			int yno = (int)posTable.Rows[0]["YNO"];
			for (int i=0; i<posTable.Rows.Count; i++) {
				int xno = (int)posTable.Rows[i]["XNO"];
				if (yno==(int)posTable.Rows[i]["YNO"]) {
					double dx = (double)posTable.Rows[i]["XM"] - (double)posTable.Rows[i]["XO"];
					double dy = (double)posTable.Rows[i]["YM"] - (double)posTable.Rows[i]["YO"];
					gx.Add(new OblelorPointD(pitch*xno, dx));
					gy.Add(new OblelorPointD(pitch*xno, dy));
				}
			}
			graph.Clear();
			graph.AddMarks(gx, Color.Blue, 5, true);
			graph.AddMarks(gy, Color.Magenta, 5, true);
		}

		private void AlignCoordinatesEdit_Resize(object sender, EventArgs e)
		{
			redraw();
		}

		/// <summary>
		/// Draws the legend with the same colours redraw uses: blue for dx and magenta for dy.
		/// </summary>
		private void panel_Paint(object sender, PaintEventArgs e)
		{
			Graphics g = panel.CreateGraphics();
			g.DrawLine(new Pen(Color.Blue, 2), new Point(10,15), new Point(30,15));
			g.DrawString("dx", new System.Drawing.Font("MS UI Gothic",10,FontStyle.Regular), new SolidBrush(Color.Black), new PointF(40, 7));
			g.DrawLine(new Pen(Color.Magenta, 2), new Point(10,30), new Point(30,30));
			g.DrawString("dy", new System.Drawing.Font("MS UI Gothic",10,FontStyle.Regular), new SolidBrush(Color.Black), new PointF(40, 22));
		}
		#region Component Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		/// <summary>
		/// The settings panel, holding the read-only origin and pitch boxes and the adjustment
		/// grid, docks at the bottom. The position grid docks left beside the splitter, the graph
		/// fills the rest, and the legend sits top right.
		/// </summary>
		private void InitializeComponent()
		{
			this.panel1 = new Panel();
			this.originY = new TextBox();
			this.originX = new TextBox();
			this.label1 = new Label();
			this.pitchY = new TextBox();
			this.pitchX = new TextBox();
			this.xPitchLabel = new Label();
			this.adjCells = new DataGridView();
			this.label2 = new Label();
			this.posCells = new DataGridView();
			this.splitter1 = new Splitter();
			this.graph = new XyGraph();
			this.panel = new Panel();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.adjCells)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.posCells)).BeginInit();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.originY);
			this.panel1.Controls.Add(this.originX);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Controls.Add(this.pitchY);
			this.panel1.Controls.Add(this.pitchX);
			this.panel1.Controls.Add(this.xPitchLabel);
			this.panel1.Controls.Add(this.adjCells);
			this.panel1.Controls.Add(this.label2);
			this.panel1.Dock = DockStyle.Bottom;
			this.panel1.Location = new Point(0, 449);
			this.panel1.Name = "panel1";
			this.panel1.Size = new Size(700, 151);
			this.panel1.TabIndex = 0;
			// 
			// originY
			// 
			this.originY.Location = new Point(187, 11);
			this.originY.Name = "originY";
			this.originY.ReadOnly = true;
			this.originY.Size = new Size(51, 19);
			this.originY.TabIndex = 23;
			this.originY.Text = "0.0";
			// 
			// originX
			// 
			this.originX.Location = new Point(128, 11);
			this.originX.Name = "originX";
			this.originX.ReadOnly = true;
			this.originX.Size = new Size(51, 19);
			this.originX.TabIndex = 22;
			this.originX.Text = "0.0";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new Point(17, 39);
			this.label1.Name = "label1";
			this.label1.Size = new Size(98, 12);
			this.label1.TabIndex = 21;
			this.label1.Text = "Adjust Pitch [mm]";
			// 
			// pitchY
			// 
			this.pitchY.Location = new Point(187, 36);
			this.pitchY.Name = "pitchY";
			this.pitchY.ReadOnly = true;
			this.pitchY.Size = new Size(51, 19);
			this.pitchY.TabIndex = 20;
			this.pitchY.Text = "0.0";
			// 
			// pitchX
			// 
			this.pitchX.Location = new Point(128, 36);
			this.pitchX.Name = "pitchX";
			this.pitchX.ReadOnly = true;
			this.pitchX.Size = new Size(51, 19);
			this.pitchX.TabIndex = 19;
			this.pitchX.Text = "0.0";
			// 
			// xPitchLabel
			// 
			this.xPitchLabel.AutoSize = true;
			this.xPitchLabel.Location = new Point(17, 14);
			this.xPitchLabel.Name = "xPitchLabel";
			this.xPitchLabel.Size = new Size(102, 12);
			this.xPitchLabel.TabIndex = 17;
			this.xPitchLabel.Text = "Adjust Origin [mm]";
			// 
			// adjCells
			// 
			this.adjCells.AllowUserToAddRows = false;
			this.adjCells.AllowUserToDeleteRows = false;
			this.adjCells.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.adjCells.Location = new Point(340, 8);
			this.adjCells.Name = "adjCells";
			this.adjCells.RowTemplate.Height = 21;
			this.adjCells.Size = new Size(173, 137);
			this.adjCells.TabIndex = 13;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new Point(260, 14);
			this.label2.Name = "label2";
			this.label2.Size = new Size(74, 12);
			this.label2.TabIndex = 12;
			this.label2.Text = "Adjust Offset";
			// 
			// posCells
			// 
			this.posCells.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.posCells.Dock = DockStyle.Left;
			this.posCells.Location = new Point(0, 0);
			this.posCells.Name = "posCells";
			this.posCells.RowTemplate.Height = 21;
			this.posCells.Size = new Size(200, 449);
			this.posCells.TabIndex = 1;
			// 
			// splitter1
			// 
			this.splitter1.Location = new Point(200, 0);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new Size(5, 449);
			this.splitter1.TabIndex = 2;
			this.splitter1.TabStop = false;
			// 
			// graph
			// 
			this.graph.Dock = DockStyle.Fill;
			this.graph.Location = new Point(205, 0);
			this.graph.Name = "graph";
			this.graph.Size = new Size(495, 449);
			this.graph.TabIndex = 3;
			// 
			// panel
			// 
			this.panel.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
			this.panel.Location = new Point(606, 30);
			this.panel.Name = "panel";
			this.panel.Size = new Size(60, 45);
			this.panel.TabIndex = 4;
			this.panel.Paint += new PaintEventHandler(this.panel_Paint);
			// 
			// AlignCoordinatesEdit
			// 
			this.AutoScaleDimensions = new SizeF(6F, 12F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.panel);
			this.Controls.Add(this.graph);
			this.Controls.Add(this.splitter1);
			this.Controls.Add(this.posCells);
			this.Controls.Add(this.panel1);
			this.Name = "AlignCoordinatesEdit";
			this.Size = new Size(700, 600);
			this.Resize += new EventHandler(this.AlignCoordinatesEdit_Resize);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.adjCells)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.posCells)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
