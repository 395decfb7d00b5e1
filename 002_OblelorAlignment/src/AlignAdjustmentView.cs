/*
 * A user control that lists pad and ring positions for each grid cell in a table and plots their
 * offsets in a picture. Setting Pad rebuilds the table rows in row-major order and records the
 * grid size. Setting Ring then fills the ring columns of those same rows and redraws, so Pad must
 * be set first, and Ring must have the same dimensions. Redrawing builds a fresh bitmap sized to
 * the picture and divides it into (columns+1) by (rows+1) cells. It then draws the dashed grid,
 * the offset marks and the offset labels, in that order, and resizing the picture redraws as well.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Data;

using Oblelor.McLibs;

namespace Oblelor.Alignment
{
	public class AlignAdjustmentView : System.Windows.Forms.UserControl
	{
		#region Component Designer generated code
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose( bool disposing )
		{
			if ( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.picture = new System.Windows.Forms.PictureBox();
			this.gridView = new System.Windows.Forms.DataGridView();
			this.splitter1 = new System.Windows.Forms.Splitter();
			((System.ComponentModel.ISupportInitialize)(this.picture)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
			this.SuspendLayout();
			// 
			// picture
			// 
			this.picture.BackColor = System.Drawing.Color.FromArgb(0, 0, 100);
			this.picture.Dock = System.Windows.Forms.DockStyle.Fill;
			this.picture.Location = new System.Drawing.Point(243, 0);
			this.picture.Name = "picture";
			this.picture.Size = new System.Drawing.Size(502, 399);
			this.picture.TabIndex = 0;
			this.picture.TabStop = false;
			this.picture.SizeChanged += new System.EventHandler(this.picture_SizeChanged);
			// 
			// gridView
			// 
			this.gridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.gridView.Dock = System.Windows.Forms.DockStyle.Left;
			this.gridView.Location = new System.Drawing.Point(0, 0);
			this.gridView.Name = "gridView";
			this.gridView.RowTemplate.Height = 21;
			this.gridView.Size = new System.Drawing.Size(238, 399);
			this.gridView.TabIndex = 1;
			// 
			// splitter1
			// 
			this.splitter1.Location = new System.Drawing.Point(238, 0);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(5, 399);
			this.splitter1.TabIndex = 3;
			this.splitter1.TabStop = false;
			// 
			// AlignAdjustmentView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.picture);
			this.Controls.Add(this.splitter1);
			this.Controls.Add(this.gridView);
			this.Name = "AlignAdjustmentView";
			this.Size = new System.Drawing.Size(745, 399);
			((System.ComponentModel.ISupportInitialize)(this.picture)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
		
		private System.Windows.Forms.PictureBox picture;
		private System.Windows.Forms.DataGridView gridView;
		private System.Windows.Forms.Splitter splitter1;

		/// <summary>
		/// One table row per grid cell, in the row-major order Pad adds them, which lets Ring and
		/// the drawing code find a cell by index.
		/// </summary>
		private DataTable results = new DataTable();
		/// <summary>
		/// Grid size from the last Pad assignment; Ring checks against it and the layout is based
		/// on it.
		/// </summary>
		private int rowNum, colNum;

		public AlignAdjustmentView()
		{
			InitializeComponent();

			results.Columns.Add( "ROW", System.Type.GetType("System.Int32") );
			results.Columns.Add( "COL", System.Type.GetType("System.Int32") );
			results.Columns.Add( "PAD(X)", System.Type.GetType("System.Double") );
			results.Columns.Add( "PAD(Y)", System.Type.GetType("System.Double") );
			results.Columns.Add( "RING(X)", System.Type.GetType("System.Double") );
			results.Columns.Add( "RING(Y)", System.Type.GetType("System.Double") );

			gridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			gridView.RowHeadersVisible = false;
			gridView.AllowUserToAddRows = false;   // Mono's AllCells auto-size fails on the new-record row, which has no cells
			gridView.DataSource = results;
			gridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;   // after binding: Mono resizes on each bound column and fails before it has cells
			gridView.Columns["COL"].Frozen = true;
			gridView.Columns["PAD(X)"].DefaultCellStyle.Format = "0.000";
			gridView.Columns["PAD(Y)"].DefaultCellStyle.Format = "0.000";
			gridView.Columns["RING(X)"].DefaultCellStyle.Format = "0.000";
			gridView.Columns["RING(Y)"].DefaultCellStyle.Format = "0.000";

			// for demo
			OblelorPointD[,] calcPads = new OblelorPointD[2,3];
			OblelorPointD[,] calcRings = new OblelorPointD[2,3];
			calcPads[0,0] = new OblelorPointD(100, 100);
			calcPads[0,1] = new OblelorPointD(200, 100);
			calcPads[0,2] = new OblelorPointD(300, 100);
			calcPads[1,0] = new OblelorPointD(100, 200);
			calcPads[1,1] = new OblelorPointD(200, 200);
			calcPads[1,2] = new OblelorPointD(300, 200);
			calcRings[0,0] = new OblelorPointD(100.005, 100);
			calcRings[0,1] = new OblelorPointD(200.005, 100.005);
			calcRings[0,2] = new OblelorPointD(300, 100.005);
			calcRings[1,0] = new OblelorPointD(99.995, 200.005);
			calcRings[1,1] = new OblelorPointD(199.995, 200);
			calcRings[1,2] = new OblelorPointD(299.995, 199.995);
			// Pad goes first because it creates the rows and sets the size Ring checks; the sample
			// rings sit up to 0.005 from their pads, shown as 5 after scaling by 1000.
			Pad = calcPads;
			Ring = calcRings;
		}

		public OblelorPointD[,] Pad
		{
			set
			{
				// Clearing drops ring values too, so Ring must be set again after each Pad change;
				// Pad itself does not redraw.
				results.Clear();

				OblelorPointD[,] calcPads = value;

				rowNum = calcPads.GetLength(0);
				colNum = calcPads.GetLength(1);

				for ( int row=0; row<rowNum; row++ )
				{
					for ( int col=0; col<colNum; col++ )
					{
						DataRow dr = results.NewRow();
						dr["ROW"] = row;
						dr["COL"] = col;
						dr["PAD(X)"] = calcPads[row,col].X;
						dr["PAD(Y)"] = calcPads[row,col].Y;

						results.Rows.Add( dr );
					}
				}
			}
		}

		public OblelorPointD[,] Ring
		{
			set
			{
				OblelorPointD[,] calcRings = value;

				// A ring grid whose shape differs from the last Pad grid throws before any row is
				// changed.
				if ( calcRings.GetLength(0) != rowNum || calcRings.GetLength(1) != colNum )
					throw new Exception("Wrong Matrix Number of Ring Data, row = " + calcRings.GetLength(0) + ", column = " + calcRings.GetLength(1));

				for ( int row=0; row<rowNum; row++ )
				{
					for ( int col=0; col<colNum; col++ )
					{
						// row*colNum+col matches Pad's insertion order, e.g. row 1, col 2 of a 2
						// by 3 grid is table row 5.
						results.Rows[row*colNum+col]["RING(X)"] = calcRings[row,col].X;
						results.Rows[row*colNum+col]["RING(Y)"] = calcRings[row,col].Y;
					}
				}

				redraw();
			}
		}

		//---------------------------
		// Draw X-Y Axes mark
		//

		private void drawXYAxes( Graphics gr, float xdiv, float ydiv )
		{
			Pen pen = new Pen(Color.LightBlue);
			pen.DashStyle = DashStyle.Dash;

			float h = picture.Image.Height;
			float w = picture.Image.Width;

			// Lines start one division in and stop before the last pixel, so none lies on the
			// image border.
			for ( float y=ydiv; y<h-1; y+=ydiv )
				gr.DrawLine( pen, 0, y, w, y );

			for ( float x=xdiv; x<w-1; x+=xdiv )
				gr.DrawLine( pen, x, 0, x, h );
		}	

		//------------------------------
		// Draw Transform Data
		//

		private void drawValues( Graphics gr, float xdiv, float ydiv )
		{
			System.Drawing.Font drawFont = new System.Drawing.Font("MS UI Gothic", 10, FontStyle.Bold );
			Brush drawBrush = new SolidBrush(Color.Yellow);

			for ( int i=0; i<results.Rows.Count; i++ )
			{
				// Column c sits (c+1) divisions from the left and row r sits (rowNum-r) divisions
				// from the top, so row 0 is drawn lowest.
				float x = ((int)results.Rows[i]["COL"]+1)*xdiv;
				float y = (rowNum-(int)results.Rows[i]["ROW"])*ydiv;

				// Offsets are ring minus pad times 1000, printed with no decimals, so 0.005
				// becomes 5.
				float dx = (float)(((double)results.Rows[i]["RING(X)"] - (double)results.Rows[i]["PAD(X)"])*1000);
				float dy = (float)(((double)results.Rows[i]["RING(Y)"] - (double)results.Rows[i]["PAD(Y)"])*1000);

				gr.DrawString( dx.ToString("F0")+", "+dy.ToString("F0"), drawFont, drawBrush, x+10, y+10 );
			}
		}

		private void drawMarks( Graphics gr, float xdiv, float ydiv )
		{
			Pen redPen = new Pen(Color.Red);
			Brush fillBrush = new SolidBrush(Color.LightBlue);

			for ( int i=0; i<results.Rows.Count; i++ )
			{
				float x = ((int)results.Rows[i]["COL"]+1)*xdiv;
				float y = (rowNum-(int)results.Rows[i]["ROW"])*ydiv;

				// The same offset is scaled so that 20 units after the ×1000 span one grid
				// division; a 5-unit offset moves the circle a quarter division.
				float dx = (float)(((double)results.Rows[i]["RING(X)"] - (double)results.Rows[i]["PAD(X)"])*1000*xdiv/20.0);
				float dy = (float)(((double)results.Rows[i]["RING(Y)"] - (double)results.Rows[i]["PAD(Y)"])*1000*ydiv/20.0);

				gr.FillEllipse( fillBrush, x-5, y-5, 10, 10 );
				redPen.DashStyle = DashStyle.Solid;
				redPen.Width = 2;
				// The Y offset is subtracted because screen Y grows downward; the circle is
				// centred on the shifted point and the dashed line joins it to the pad dot.
				gr.DrawEllipse( redPen, x+dx-10, y-dy-10, 20, 20 );
				redPen.DashStyle = DashStyle.Dash;
				redPen.Width = 1;
				gr.DrawLine( redPen, x, y, x+dx, y-dy );
			}
		}

		private void redraw()
		{
			// The old bitmap is detached from the picture before it is disposed, so the control
			// never holds a disposed image.
			Image oldImage = picture.Image;
			picture.Image = null;
			if ( oldImage != null )
				oldImage.Dispose();

			// A zero-size picture is left with no image.
			if ( picture.Size.Width==0 || picture.Size.Height==0 )
				return;

			picture.Image = new System.Drawing.Bitmap( picture.Size.Width, picture.Size.Height, System.Drawing.Imaging.PixelFormat.Format32bppRgb);	// 32 bpp: Mono cannot draw on 16 bpp RGB555 and does not paint this 24 bpp one

			Graphics gr = Graphics.FromImage( picture.Image );
			gr.Clear( Color.FromArgb(9,9,99));

			// Integer division truncates first, e.g. a width of 502 with 3 columns gives 502/4 =
			// 125, not 125.5.
			double xdiv = picture.Size.Width/(colNum+1);
			double ydiv = picture.Size.Height/(rowNum+1);

			// Call order sets the layering: the grid is drawn under the marks, and the labels go
			// on top.
			drawXYAxes( gr, (float)xdiv, (float)ydiv );
			drawMarks( gr, (float)xdiv, (float)ydiv );
			drawValues( gr, (float)xdiv, (float)ydiv );
			gr.Dispose();
		}

		private void picture_SizeChanged(object sender, System.EventArgs e)
		{
			redraw();
		}
	}
}
