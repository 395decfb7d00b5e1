namespace Oblelor.Alignment
{
    partial class FixScaleEdit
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
            this.xScaleGridView = new System.Windows.Forms.DataGridView();
            this.yScaleGridView = new System.Windows.Forms.DataGridView();
            this.selScaleX = new System.Windows.Forms.RadioButton();
            this.selScaleY = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.updateButton = new System.Windows.Forms.Button();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.fixScaleCombo = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.baseLength = new System.Windows.Forms.NumericUpDown();
            this.minLength = new System.Windows.Forms.NumericUpDown();
            this.maxLength = new System.Windows.Forms.NumericUpDown();
            this.incLength = new System.Windows.Forms.NumericUpDown();
            this.minScale = new System.Windows.Forms.NumericUpDown();
            this.maxScale = new System.Windows.Forms.NumericUpDown();
            this.incScale = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.xScaleGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.yScaleGridView)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.baseLength)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.minLength)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxLength)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.incLength)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.minScale)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxScale)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.incScale)).BeginInit();
            this.SuspendLayout();
            // 
            // xScaleGridView
            // 
            this.xScaleGridView.AllowUserToAddRows = false;
            this.xScaleGridView.AllowUserToDeleteRows = false;
            this.xScaleGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.xScaleGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xScaleGridView.Location = new System.Drawing.Point(3, 3);
            this.xScaleGridView.Name = "xScaleGridView";
            this.xScaleGridView.ReadOnly = true;
            this.xScaleGridView.RowHeadersVisible = false;
            this.xScaleGridView.RowTemplate.Height = 21;
            this.xScaleGridView.Size = new System.Drawing.Size(164, 323);
            this.xScaleGridView.TabIndex = 0;
            // 
            // yScaleGridView
            // 
            this.yScaleGridView.AllowUserToAddRows = false;
            this.yScaleGridView.AllowUserToDeleteRows = false;
            this.yScaleGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.yScaleGridView.Location = new System.Drawing.Point(173, 3);
            this.yScaleGridView.Name = "yScaleGridView";
            this.yScaleGridView.ReadOnly = true;
            this.yScaleGridView.RowHeadersVisible = false;
            this.yScaleGridView.RowTemplate.Height = 21;
            this.yScaleGridView.Size = new System.Drawing.Size(164, 323);
            this.yScaleGridView.TabIndex = 1;
            // 
            // selScaleX
            // 
            this.selScaleX.AutoSize = true;
            this.selScaleX.Checked = true;
            this.selScaleX.Location = new System.Drawing.Point(5, 4);
            this.selScaleX.Name = "selScaleX";
            this.selScaleX.Size = new System.Drawing.Size(62, 16);
            this.selScaleX.TabIndex = 4;
            this.selScaleX.TabStop = true;
            this.selScaleX.Text = "Scale X";
            this.selScaleX.UseVisualStyleBackColor = true;
            this.selScaleX.CheckedChanged += new System.EventHandler(this.selScaleX_CheckedChanged);
            // 
            // selScaleY
            // 
            this.selScaleY.AutoSize = true;
            this.selScaleY.Location = new System.Drawing.Point(5, 29);
            this.selScaleY.Name = "selScaleY";
            this.selScaleY.Size = new System.Drawing.Size(62, 16);
            this.selScaleY.TabIndex = 5;
            this.selScaleY.Text = "Scale Y";
            this.selScaleY.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 59);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(69, 12);
            this.label1.TabIndex = 7;
            this.label1.Text = "Base Length";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 104);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(88, 12);
            this.label2.TabIndex = 8;
            this.label2.Text = "Minimum Length";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(3, 149);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(91, 12);
            this.label3.TabIndex = 9;
            this.label3.Text = "Maximum Length";
            // 
            // updateButton
            // 
            this.updateButton.Location = new System.Drawing.Point(120, 254);
            this.updateButton.Name = "updateButton";
            this.updateButton.Size = new System.Drawing.Size(90, 20);
            this.updateButton.TabIndex = 11;
            this.updateButton.Text = "Update";
            this.updateButton.UseVisualStyleBackColor = true;
            this.updateButton.Click += new System.EventHandler(this.updateButton_Click);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.yScaleGridView, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.xScaleGridView, 0, 0);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(225, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(340, 329);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // fixScaleCombo
            // 
            this.fixScaleCombo.FormattingEnabled = true;
            this.fixScaleCombo.Items.AddRange(new object[] {
            "Low",
            "Middle",
            "High"});
            this.fixScaleCombo.Location = new System.Drawing.Point(5, 254);
            this.fixScaleCombo.Name = "fixScaleCombo";
            this.fixScaleCombo.Size = new System.Drawing.Size(89, 20);
            this.fixScaleCombo.TabIndex = 12;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(3, 194);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(107, 12);
            this.label4.TabIndex = 17;
            this.label4.Text = "Length of Increment";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(3, 239);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(32, 12);
            this.label5.TabIndex = 18;
            this.label5.Text = "Mode";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(118, 104);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(82, 12);
            this.label6.TabIndex = 19;
            this.label6.Text = "Minimum Scale";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(118, 149);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(85, 12);
            this.label7.TabIndex = 20;
            this.label7.Text = "Maximum Scale";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(118, 194);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(101, 12);
            this.label8.TabIndex = 21;
            this.label8.Text = "Scale of Increment";
            // 
            // baseLength
            // 
            this.baseLength.DecimalPlaces = 3;
            this.baseLength.Increment = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.baseLength.Location = new System.Drawing.Point(5, 74);
            this.baseLength.Maximum = new decimal(new int[] {
            630,
            0,
            0,
            0});
            this.baseLength.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.baseLength.Name = "baseLength";
            this.baseLength.Size = new System.Drawing.Size(90, 19);
            this.baseLength.TabIndex = 22;
            this.baseLength.Value = new decimal(new int[] {
            500,
            0,
            0,
            0});
            // 
            // minLength
            // 
            this.minLength.DecimalPlaces = 3;
            this.minLength.Increment = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.minLength.Location = new System.Drawing.Point(5, 119);
            this.minLength.Maximum = new decimal(new int[] {
            630,
            0,
            0,
            0});
            this.minLength.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.minLength.Name = "minLength";
            this.minLength.Size = new System.Drawing.Size(90, 19);
            this.minLength.TabIndex = 23;
            this.minLength.Value = new decimal(new int[] {
            499,
            0,
            0,
            0});
            // 
            // maxLength
            // 
            this.maxLength.DecimalPlaces = 3;
            this.maxLength.Increment = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.maxLength.Location = new System.Drawing.Point(5, 164);
            this.maxLength.Maximum = new decimal(new int[] {
            630,
            0,
            0,
            0});
            this.maxLength.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.maxLength.Name = "maxLength";
            this.maxLength.Size = new System.Drawing.Size(90, 19);
            this.maxLength.TabIndex = 24;
            this.maxLength.Value = new decimal(new int[] {
            501,
            0,
            0,
            0});
            // 
            // incLength
            // 
            this.incLength.DecimalPlaces = 3;
            this.incLength.Increment = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.incLength.Location = new System.Drawing.Point(5, 209);
            this.incLength.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.incLength.Name = "incLength";
            this.incLength.Size = new System.Drawing.Size(90, 19);
            this.incLength.TabIndex = 25;
            this.incLength.Value = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            // 
            // minScale
            // 
            this.minScale.DecimalPlaces = 8;
            this.minScale.Increment = new decimal(new int[] {
            1,
            0,
            0,
            393216});
            this.minScale.Location = new System.Drawing.Point(120, 119);
            this.minScale.Maximum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.minScale.Name = "minScale";
            this.minScale.Size = new System.Drawing.Size(90, 19);
            this.minScale.TabIndex = 26;
            this.minScale.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // maxScale
            // 
            this.maxScale.DecimalPlaces = 8;
            this.maxScale.Increment = new decimal(new int[] {
            1,
            0,
            0,
            393216});
            this.maxScale.Location = new System.Drawing.Point(120, 164);
            this.maxScale.Maximum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.maxScale.Name = "maxScale";
            this.maxScale.Size = new System.Drawing.Size(90, 19);
            this.maxScale.TabIndex = 27;
            this.maxScale.Value = new decimal(new int[] {
            10,
            0,
            0,
            65536});
            // 
            // incScale
            // 
            this.incScale.DecimalPlaces = 8;
            this.incScale.Increment = new decimal(new int[] {
            1,
            0,
            0,
            393216});
            this.incScale.Location = new System.Drawing.Point(120, 209);
            this.incScale.Maximum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.incScale.Name = "incScale";
            this.incScale.Size = new System.Drawing.Size(90, 19);
            this.incScale.TabIndex = 28;
            this.incScale.Value = new decimal(new int[] {
            10,
            0,
            0,
            65536});
            // 
            // FixScaleEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label6);
            this.Controls.Add(this.incScale);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.selScaleX);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.maxScale);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.selScaleY);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.minScale);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.incLength);
            this.Controls.Add(this.fixScaleCombo);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.baseLength);
            this.Controls.Add(this.maxLength);
            this.Controls.Add(this.updateButton);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.minLength);
            this.Name = "FixScaleEdit";
            this.Size = new System.Drawing.Size(565, 329);
            ((System.ComponentModel.ISupportInitialize)(this.xScaleGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.yScaleGridView)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.baseLength)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.minLength)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxLength)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.incLength)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.minScale)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxScale)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.incScale)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.DataGridView xScaleGridView;
        private System.Windows.Forms.DataGridView yScaleGridView;
        private System.Windows.Forms.RadioButton selScaleX;
        private System.Windows.Forms.RadioButton selScaleY;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button updateButton;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.ComboBox fixScaleCombo;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.NumericUpDown baseLength;
        private System.Windows.Forms.NumericUpDown minLength;
        private System.Windows.Forms.NumericUpDown maxLength;
        private System.Windows.Forms.NumericUpDown incLength;
        private System.Windows.Forms.NumericUpDown minScale;
        private System.Windows.Forms.NumericUpDown maxScale;
        private System.Windows.Forms.NumericUpDown incScale;
    }
}
