using System;
using System.Drawing;
using System.Windows.Forms;
using Oblelor.VisionControls;


namespace Oblelor.Alignment
{

partial class AlignResultView
{
	private DataGridView		gridView;
	private XyGraph				xyGraph;
	private NumericUpDown		scaleRangeX;
	private GroupBox			groupBox1;
	private RadioButton			part5x5Button;
	private RadioButton			part3x3Button;
	private RadioButton			part1x1Button;
	private GroupScaleEdit		groupScaleEdit;
	private Splitter			splitter1;
	private TabControl			tabControl1;
	private TabPage				tabPage1;
	private TabPage				tabPage2;
	private NumericUpDown		centerY;
	private NumericUpDown		centerX;
	private Label				label1;
	private GroupBox			groupBox3;
	private NumericUpDown		scaleRangeY;
	private NumericUpDown		excludeRange;
	private Label				label2;
	private Label				label3;
	private GroupBox			groupBox2;
	private Label				ngNum;
	private Label				okNum;

	private System.ComponentModel.IContainer components = null;

	private void InitializeComponent()
	{
		FixScale fixScale = new FixScale();
		this.gridView = new System.Windows.Forms.DataGridView();
		this.scaleRangeY = new System.Windows.Forms.NumericUpDown();
		this.scaleRangeX = new System.Windows.Forms.NumericUpDown();
		this.groupBox1 = new System.Windows.Forms.GroupBox();
		this.part5x5Button = new System.Windows.Forms.RadioButton();
		this.part3x3Button = new System.Windows.Forms.RadioButton();
		this.part1x1Button = new System.Windows.Forms.RadioButton();
		this.splitter1 = new System.Windows.Forms.Splitter();
		this.tabControl1 = new System.Windows.Forms.TabControl();
		this.tabPage1 = new System.Windows.Forms.TabPage();
		this.ngNum = new System.Windows.Forms.Label();
		this.okNum = new System.Windows.Forms.Label();
		this.groupBox2 = new System.Windows.Forms.GroupBox();
		this.label3 = new System.Windows.Forms.Label();
		this.excludeRange = new System.Windows.Forms.NumericUpDown();
		this.groupBox3 = new System.Windows.Forms.GroupBox();
		this.label2 = new System.Windows.Forms.Label();
		this.centerX = new System.Windows.Forms.NumericUpDown();
		this.label1 = new System.Windows.Forms.Label();
		this.centerY = new System.Windows.Forms.NumericUpDown();
		this.tabPage2 = new System.Windows.Forms.TabPage();
		this.groupScaleEdit = new GroupScaleEdit();
		this.xyGraph = new Oblelor.VisionControls.XyGraph();
		((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.scaleRangeY)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.scaleRangeX)).BeginInit();
		this.groupBox1.SuspendLayout();
		this.tabControl1.SuspendLayout();
		this.tabPage1.SuspendLayout();
		this.groupBox2.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.excludeRange)).BeginInit();
		this.groupBox3.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.centerX)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.centerY)).BeginInit();
		this.tabPage2.SuspendLayout();
		this.SuspendLayout();
		// 
		// gridView
		// 
		this.gridView.AllowUserToAddRows = false;
		this.gridView.AllowUserToDeleteRows = false;
		this.gridView.AllowUserToResizeRows = false;
		this.gridView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
					| System.Windows.Forms.AnchorStyles.Left) 
					| System.Windows.Forms.AnchorStyles.Right)));
		this.gridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
		this.gridView.Location = new System.Drawing.Point(0, 3);
		this.gridView.Name = "gridView";
		this.gridView.RowTemplate.Height = 21;
		this.gridView.Size = new System.Drawing.Size(569, 273);
		this.gridView.TabIndex = 0;
		// 
		// scaleRangeY
		// 
		this.scaleRangeY.DecimalPlaces = 7;
		this.scaleRangeY.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
		this.scaleRangeY.Increment = new decimal(new int[] {
		1,
		0,
		0,
		458752});
		this.scaleRangeY.Location = new System.Drawing.Point(214, 46);
		this.scaleRangeY.Maximum = new decimal(new int[] {
		2,
		0,
		0,
		0});
		this.scaleRangeY.Name = "scaleRangeY";
		this.scaleRangeY.Size = new System.Drawing.Size(98, 22);
		this.scaleRangeY.TabIndex = 5;
		this.scaleRangeY.Value = new decimal(new int[] {
		1,
		0,
		0,
		327680});
		// 
		// scaleRangeX
		// 
		this.scaleRangeX.DecimalPlaces = 7;
		this.scaleRangeX.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
		this.scaleRangeX.Increment = new decimal(new int[] {
		1,
		0,
		0,
		458752});
		this.scaleRangeX.Location = new System.Drawing.Point(110, 46);
		this.scaleRangeX.Maximum = new decimal(new int[] {
		2,
		0,
		0,
		0});
		this.scaleRangeX.Name = "scaleRangeX";
		this.scaleRangeX.Size = new System.Drawing.Size(98, 22);
		this.scaleRangeX.TabIndex = 4;
		this.scaleRangeX.Value = new decimal(new int[] {
		1,
		0,
		0,
		327680});
		// 
		// groupBox1
		// 
		this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
		this.groupBox1.Controls.Add(this.part5x5Button);
		this.groupBox1.Controls.Add(this.part3x3Button);
		this.groupBox1.Controls.Add(this.part1x1Button);
		this.groupBox1.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
		this.groupBox1.Location = new System.Drawing.Point(334, 365);
		this.groupBox1.Name = "groupBox1";
		this.groupBox1.Size = new System.Drawing.Size(229, 75);
		this.groupBox1.TabIndex = 9;
		this.groupBox1.TabStop = false;
		this.groupBox1.Text = "No of Partitions";
		// 
		// part5x5Button
		// 
		this.part5x5Button.Appearance = System.Windows.Forms.Appearance.Button;
		this.part5x5Button.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
		this.part5x5Button.Location = new System.Drawing.Point(157, 25);
		this.part5x5Button.Name = "part5x5Button";
		this.part5x5Button.Size = new System.Drawing.Size(61, 38);
		this.part5x5Button.TabIndex = 4;
		this.part5x5Button.TabStop = true;
		this.part5x5Button.Text = "5 x 5";
		this.part5x5Button.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		this.part5x5Button.UseVisualStyleBackColor = false;
		this.part5x5Button.CheckedChanged += new System.EventHandler(this.scaleButton_CheckedChanged);
		// 
		// part3x3Button
		// 
		this.part3x3Button.Appearance = System.Windows.Forms.Appearance.Button;
		this.part3x3Button.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
		this.part3x3Button.Location = new System.Drawing.Point(84, 25);
		this.part3x3Button.Name = "part3x3Button";
		this.part3x3Button.Size = new System.Drawing.Size(61, 38);
		this.part3x3Button.TabIndex = 3;
		this.part3x3Button.TabStop = true;
		this.part3x3Button.Text = "3 x 3";
		this.part3x3Button.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		this.part3x3Button.UseVisualStyleBackColor = true;
		this.part3x3Button.CheckedChanged += new System.EventHandler(this.scaleButton_CheckedChanged);
		// 
		// part1x1Button
		// 
		this.part1x1Button.Appearance = System.Windows.Forms.Appearance.Button;
		this.part1x1Button.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
		this.part1x1Button.Location = new System.Drawing.Point(11, 25);
		this.part1x1Button.Name = "part1x1Button";
		this.part1x1Button.Size = new System.Drawing.Size(61, 38);
		this.part1x1Button.TabIndex = 2;
		this.part1x1Button.TabStop = true;
		this.part1x1Button.Text = "1 x 1";
		this.part1x1Button.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		this.part1x1Button.UseVisualStyleBackColor = true;
		this.part1x1Button.CheckedChanged += new System.EventHandler(this.scaleButton_CheckedChanged);
		// 
		// splitter1
		// 
		this.splitter1.Location = new System.Drawing.Point(577, 0);
		this.splitter1.Name = "splitter1";
		this.splitter1.Size = new System.Drawing.Size(5, 481);
		this.splitter1.TabIndex = 12;
		this.splitter1.TabStop = false;
		// 
		// tabControl1
		// 
		this.tabControl1.Controls.Add(this.tabPage1);
		this.tabControl1.Controls.Add(this.tabPage2);
		this.tabControl1.Dock = System.Windows.Forms.DockStyle.Left;
		this.tabControl1.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
		this.tabControl1.Location = new System.Drawing.Point(0, 0);
		this.tabControl1.Name = "tabControl1";
		this.tabControl1.Padding = new System.Drawing.Point(5, 5);
		this.tabControl1.SelectedIndex = 0;
		this.tabControl1.Size = new System.Drawing.Size(577, 481);
		this.tabControl1.TabIndex = 13;
		// 
		// tabPage1
		// 
		this.tabPage1.Controls.Add(this.ngNum);
		this.tabPage1.Controls.Add(this.okNum);
		this.tabPage1.Controls.Add(this.groupBox2);
		this.tabPage1.Controls.Add(this.groupBox3);
		this.tabPage1.Controls.Add(this.gridView);
		this.tabPage1.Controls.Add(this.groupBox1);
		this.tabPage1.Location = new System.Drawing.Point(4, 29);
		this.tabPage1.Name = "tabPage1";
		this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
		this.tabPage1.Size = new System.Drawing.Size(569, 448);
		this.tabPage1.TabIndex = 0;
		this.tabPage1.Text = "Alignment Result";
		this.tabPage1.UseVisualStyleBackColor = true;
		// 
		// ngNum
		// 
		this.ngNum.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
		this.ngNum.AutoSize = true;
		this.ngNum.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
		this.ngNum.Location = new System.Drawing.Point(352, 333);
		this.ngNum.Name = "ngNum";
		this.ngNum.Size = new System.Drawing.Size(54, 15);
		this.ngNum.TabIndex = 17;
		this.ngNum.Text = "NG : 0";
		// 
		// okNum
		// 
		this.okNum.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
		this.okNum.AutoSize = true;
		this.okNum.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
		this.okNum.Location = new System.Drawing.Point(352, 307);
		this.okNum.Name = "okNum";
		this.okNum.Size = new System.Drawing.Size(54, 15);
		this.okNum.TabIndex = 16;
		this.okNum.Text = "OK : 0";
		// 
		// groupBox2
		// 
		this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
		this.groupBox2.Controls.Add(this.label3);
		this.groupBox2.Controls.Add(this.excludeRange);
		this.groupBox2.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
		this.groupBox2.Location = new System.Drawing.Point(6, 365);
		this.groupBox2.Name = "groupBox2";
		this.groupBox2.Size = new System.Drawing.Size(322, 75);
		this.groupBox2.TabIndex = 15;
		this.groupBox2.TabStop = false;
		this.groupBox2.Text = "Excluding Scale";
		// 
		// label3
		// 
		this.label3.AutoSize = true;
		this.label3.Location = new System.Drawing.Point(6, 25);
		this.label3.Name = "label3";
		this.label3.Size = new System.Drawing.Size(92, 15);
		this.label3.TabIndex = 15;
		this.label3.Text = "Range(dx, dy)";
		// 
		// excludeRange
		// 
		this.excludeRange.DecimalPlaces = 7;
		this.excludeRange.Increment = new decimal(new int[] {
		1,
		0,
		0,
		458752});
		this.excludeRange.Location = new System.Drawing.Point(122, 23);
		this.excludeRange.Maximum = new decimal(new int[] {
		5,
		0,
		0,
		0});
		this.excludeRange.Name = "excludeRange";
		this.excludeRange.Size = new System.Drawing.Size(96, 22);
		this.excludeRange.TabIndex = 13;
		this.excludeRange.Value = new decimal(new int[] {
		1,
		0,
		0,
		131072});
		// 
		// groupBox3
		// 
		this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
		this.groupBox3.Controls.Add(this.label2);
		this.groupBox3.Controls.Add(this.centerX);
		this.groupBox3.Controls.Add(this.scaleRangeY);
		this.groupBox3.Controls.Add(this.label1);
		this.groupBox3.Controls.Add(this.centerY);
		this.groupBox3.Controls.Add(this.scaleRangeX);
		this.groupBox3.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
		this.groupBox3.Location = new System.Drawing.Point(6, 282);
		this.groupBox3.Name = "groupBox3";
		this.groupBox3.Size = new System.Drawing.Size(322, 77);
		this.groupBox3.TabIndex = 14;
		this.groupBox3.TabStop = false;
		this.groupBox3.Text = "Grouping Scale";
		// 
		// label2
		// 
		this.label2.AutoSize = true;
		this.label2.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
		this.label2.Location = new System.Drawing.Point(7, 46);
		this.label2.Name = "label2";
		this.label2.Size = new System.Drawing.Size(92, 15);
		this.label2.TabIndex = 14;
		this.label2.Text = "Range(dx, dy)";
		// 
		// centerX
		// 
		this.centerX.DecimalPlaces = 7;
		this.centerX.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
		this.centerX.Increment = new decimal(new int[] {
		1,
		0,
		0,
		458752});
		this.centerX.Location = new System.Drawing.Point(110, 20);
		this.centerX.Maximum = new decimal(new int[] {
		2,
		0,
		0,
		0});
		this.centerX.Name = "centerX";
		this.centerX.Size = new System.Drawing.Size(98, 22);
		this.centerX.TabIndex = 11;
		this.centerX.Value = new decimal(new int[] {
		1,
		0,
		0,
		327680});
		// 
		// label1
		// 
		this.label1.AutoSize = true;
		this.label1.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
		this.label1.Location = new System.Drawing.Point(7, 22);
		this.label1.Name = "label1";
		this.label1.Size = new System.Drawing.Size(83, 15);
		this.label1.TabIndex = 13;
		this.label1.Text = "Center(x, y)";
		// 
		// centerY
		// 
		this.centerY.DecimalPlaces = 7;
		this.centerY.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
		this.centerY.Increment = new decimal(new int[] {
		1,
		0,
		0,
		458752});
		this.centerY.Location = new System.Drawing.Point(214, 20);
		this.centerY.Maximum = new decimal(new int[] {
		2,
		0,
		0,
		0});
		this.centerY.Name = "centerY";
		this.centerY.Size = new System.Drawing.Size(98, 22);
		this.centerY.TabIndex = 12;
		this.centerY.Value = new decimal(new int[] {
		1,
		0,
		0,
		327680});
		// 
		// tabPage2
		// 
		this.tabPage2.Controls.Add(this.groupScaleEdit);
		this.tabPage2.Location = new System.Drawing.Point(4, 29);
		this.tabPage2.Name = "tabPage2";
		this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
		this.tabPage2.Size = new System.Drawing.Size(569, 448);
		this.tabPage2.TabIndex = 1;
		this.tabPage2.Text = "Group Scaling";
		this.tabPage2.UseVisualStyleBackColor = true;
		// 
		// groupScaleEdit
		// 
		this.groupScaleEdit.Dock = System.Windows.Forms.DockStyle.Fill;
		this.groupScaleEdit.FixScales = fixScale;
		this.groupScaleEdit.Location = new System.Drawing.Point(3, 3);
		this.groupScaleEdit.Name = "groupScaleEdit";
		this.groupScaleEdit.Size = new System.Drawing.Size(563, 442);
		this.groupScaleEdit.TabIndex = 0;
		// 
		// xyGraph
		// 
		this.xyGraph.Dock = System.Windows.Forms.DockStyle.Fill;
		this.xyGraph.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
		this.xyGraph.Location = new System.Drawing.Point(582, 0);
		this.xyGraph.Name = "xyGraph";
		this.xyGraph.Size = new System.Drawing.Size(359, 481);
		this.xyGraph.TabIndex = 4;
		// 
		// AlignResultView
		// 
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
		this.Controls.Add(this.xyGraph);
		this.Controls.Add(this.splitter1);
		this.Controls.Add(this.tabControl1);
		this.Name = "AlignResultView";
		this.Size = new System.Drawing.Size(941, 481);
		((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.scaleRangeY)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.scaleRangeX)).EndInit();
		this.groupBox1.ResumeLayout(false);
		this.tabControl1.ResumeLayout(false);
		this.tabPage1.ResumeLayout(false);
		this.tabPage1.PerformLayout();
		this.groupBox2.ResumeLayout(false);
		this.groupBox2.PerformLayout();
		((System.ComponentModel.ISupportInitialize)(this.excludeRange)).EndInit();
		this.groupBox3.ResumeLayout(false);
		this.groupBox3.PerformLayout();
		((System.ComponentModel.ISupportInitialize)(this.centerX)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.centerY)).EndInit();
		this.tabPage2.ResumeLayout(false);
		this.ResumeLayout(false);
	}
}

}
