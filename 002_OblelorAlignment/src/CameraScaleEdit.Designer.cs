namespace Oblelor.Alignment
{
	partial class CameraScaleEdit
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			this.posCells = new System.Windows.Forms.DataGridView();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.xyGraph = new Oblelor.VisionControls.XyGraph();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.yScaleGraph = new Oblelor.VisionControls.XyGraph();
			this.panel1 = new System.Windows.Forms.Panel();
			this.label4 = new System.Windows.Forms.Label();
			this.averageLevel = new System.Windows.Forms.NumericUpDown();
			this.scaleCells = new System.Windows.Forms.DataGridView();
			this.skewCells = new System.Windows.Forms.DataGridView();
			this.yOffset = new System.Windows.Forms.NumericUpDown();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.xOffset = new System.Windows.Forms.NumericUpDown();
			this.splitter1 = new System.Windows.Forms.Splitter();
			((System.ComponentModel.ISupportInitialize)(this.posCells)).BeginInit();
			this.tabControl1.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.averageLevel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.scaleCells)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.skewCells)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.yOffset)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.xOffset)).BeginInit();
			this.SuspendLayout();
			// 
			// posCells
			// 
			this.posCells.AllowUserToAddRows = false;
			this.posCells.AllowUserToDeleteRows = false;
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle1.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.posCells.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
			this.posCells.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle2.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.posCells.DefaultCellStyle = dataGridViewCellStyle2;
			this.posCells.Dock = System.Windows.Forms.DockStyle.Left;
			this.posCells.Location = new System.Drawing.Point(0, 0);
			this.posCells.Name = "posCells";
			this.posCells.ReadOnly = true;
			dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle3.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.posCells.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
			this.posCells.RowHeadersVisible = false;
			this.posCells.RowTemplate.Height = 21;
			this.posCells.Size = new System.Drawing.Size(200, 450);
			this.posCells.TabIndex = 0;
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabPage1);
			this.tabControl1.Controls.Add(this.tabPage2);
			this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl1.Location = new System.Drawing.Point(205, 0);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(495, 450);
			this.tabControl1.TabIndex = 3;
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.xyGraph);
			this.tabPage1.Location = new System.Drawing.Point(4, 22);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage1.Size = new System.Drawing.Size(487, 424);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "Position";
			this.tabPage1.UseVisualStyleBackColor = true;
			// 
			// xyGraph
			// 
			this.xyGraph.Dock = System.Windows.Forms.DockStyle.Fill;
			this.xyGraph.Location = new System.Drawing.Point(3, 3);
			this.xyGraph.Name = "xyGraph";
			this.xyGraph.Size = new System.Drawing.Size(481, 418);
			this.xyGraph.TabIndex = 2;
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.Add(this.yScaleGraph);
			this.tabPage2.Location = new System.Drawing.Point(4, 22);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage2.Size = new System.Drawing.Size(487, 424);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Text = "Scaling";
			this.tabPage2.UseVisualStyleBackColor = true;
			// 
			// yScaleGraph
			// 
			this.yScaleGraph.Dock = System.Windows.Forms.DockStyle.Fill;
			this.yScaleGraph.Location = new System.Drawing.Point(3, 3);
			this.yScaleGraph.Name = "yScaleGraph";
			this.yScaleGraph.Size = new System.Drawing.Size(481, 418);
			this.yScaleGraph.TabIndex = 3;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.label4);
			this.panel1.Controls.Add(this.averageLevel);
			this.panel1.Controls.Add(this.scaleCells);
			this.panel1.Controls.Add(this.skewCells);
			this.panel1.Controls.Add(this.yOffset);
			this.panel1.Controls.Add(this.label3);
			this.panel1.Controls.Add(this.label2);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Controls.Add(this.xOffset);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 450);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(700, 150);
			this.panel1.TabIndex = 4;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(468, 76);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(78, 12);
			this.label4.TabIndex = 13;
			this.label4.Text = "Average Level";
			// 
			// averageLevel
			// 
			this.averageLevel.Location = new System.Drawing.Point(470, 97);
			this.averageLevel.Maximum = new decimal(new int[] {
			5,
			0,
			0,
			0});
			this.averageLevel.Name = "averageLevel";
			this.averageLevel.Size = new System.Drawing.Size(72, 19);
			this.averageLevel.TabIndex = 12;
			this.averageLevel.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.averageLevel.Value = new decimal(new int[] {
			5,
			0,
			0,
			0});
			// 
			// scaleCells
			// 
			this.scaleCells.AllowUserToAddRows = false;
			this.scaleCells.AllowUserToDeleteRows = false;
			this.scaleCells.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.scaleCells.Location = new System.Drawing.Point(12, 36);
			this.scaleCells.Name = "scaleCells";
			this.scaleCells.RowTemplate.Height = 21;
			this.scaleCells.Size = new System.Drawing.Size(217, 105);
			this.scaleCells.TabIndex = 11;
			// 
			// skewCells
			// 
			this.skewCells.AllowUserToAddRows = false;
			this.skewCells.AllowUserToDeleteRows = false;
			this.skewCells.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.skewCells.Location = new System.Drawing.Point(235, 36);
			this.skewCells.Name = "skewCells";
			this.skewCells.RowTemplate.Height = 21;
			this.skewCells.Size = new System.Drawing.Size(217, 105);
			this.skewCells.TabIndex = 10;
			// 
			// yOffset
			// 
			this.yOffset.DecimalPlaces = 3;
			this.yOffset.Increment = new decimal(new int[] {
			1,
			0,
			0,
			196608});
			this.yOffset.Location = new System.Drawing.Point(552, 31);
			this.yOffset.Maximum = new decimal(new int[] {
			5,
			0,
			0,
			0});
			this.yOffset.Minimum = new decimal(new int[] {
			5,
			0,
			0,
			-2147483648});
			this.yOffset.Name = "yOffset";
			this.yOffset.Size = new System.Drawing.Size(72, 19);
			this.yOffset.TabIndex = 9;
			this.yOffset.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(468, 11);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(63, 12);
			this.label3.TabIndex = 5;
			this.label3.Text = "Offset[mm]";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(10, 11);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(33, 12);
			this.label2.TabIndex = 4;
			this.label2.Text = "Scale";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(233, 11);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(70, 12);
			this.label1.TabIndex = 3;
			this.label1.Text = "Skew[dx/dy]";
			// 
			// xOffset
			// 
			this.xOffset.DecimalPlaces = 3;
			this.xOffset.Increment = new decimal(new int[] {
			1,
			0,
			0,
			196608});
			this.xOffset.Location = new System.Drawing.Point(470, 31);
			this.xOffset.Maximum = new decimal(new int[] {
			5,
			0,
			0,
			0});
			this.xOffset.Minimum = new decimal(new int[] {
			5,
			0,
			0,
			-2147483648});
			this.xOffset.Name = "xOffset";
			this.xOffset.Size = new System.Drawing.Size(76, 19);
			this.xOffset.TabIndex = 2;
			this.xOffset.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// splitter1
			// 
			this.splitter1.Location = new System.Drawing.Point(200, 0);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(5, 450);
			this.splitter1.TabIndex = 5;
			this.splitter1.TabStop = false;
			// 
			// CameraScaleEdit
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.splitter1);
			this.Controls.Add(this.posCells);
			this.Controls.Add(this.panel1);
			this.Name = "CameraScaleEdit";
			this.Size = new System.Drawing.Size(700, 600);
			this.Resize += new System.EventHandler(this.CameraScaleEdit_Resize);
			((System.ComponentModel.ISupportInitialize)(this.posCells)).EndInit();
			this.tabControl1.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.tabPage2.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.averageLevel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.scaleCells)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.skewCells)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.yOffset)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.xOffset)).EndInit();
			this.ResumeLayout(false);

		}

		private System.Windows.Forms.DataGridView posCells;
		private Oblelor.VisionControls.XyGraph xyGraph;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.TabPage tabPage2;
		private Oblelor.VisionControls.XyGraph yScaleGraph;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.NumericUpDown xOffset;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.NumericUpDown yOffset;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.DataGridView skewCells;
		private System.Windows.Forms.DataGridView scaleCells;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.NumericUpDown averageLevel;
	}
}
