namespace Oblelor.Alignment
{
    partial class MultiAlignChecker
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.graphPanel = new System.Windows.Forms.Panel();
            this.scatterGraph = new Oblelor.VisionControls.XyGraph();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.lineGraph = new Oblelor.VisionControls.XyGraph();
            this.areaSelect = new System.Windows.Forms.ComboBox();
            this.resultType = new System.Windows.Forms.ComboBox();
            this.scaleBar = new System.Windows.Forms.TrackBar();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.graphScale = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.unitSize = new System.Windows.Forms.NumericUpDown();
            this.offsetBar = new System.Windows.Forms.TrackBar();
            this.graphOffset = new System.Windows.Forms.Label();
            this.unitJE = new System.Windows.Forms.NumericUpDown();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label6 = new System.Windows.Forms.Label();
            this.retryCount = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.areaJE = new System.Windows.Forms.NumericUpDown();
            this.graphPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scaleBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.unitSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.offsetBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.unitJE)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.retryCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.areaJE)).BeginInit();
            this.SuspendLayout();
            // 
            // graphPanel
            // 
            this.graphPanel.Controls.Add(this.scatterGraph);
            this.graphPanel.Controls.Add(this.splitter1);
            this.graphPanel.Controls.Add(this.lineGraph);
            this.graphPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.graphPanel.Location = new System.Drawing.Point(0, 0);
            this.graphPanel.Name = "graphPanel";
            this.graphPanel.Size = new System.Drawing.Size(548, 700);
            this.graphPanel.TabIndex = 3;
            // 
            // scatterGraph
            // 
            this.scatterGraph.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scatterGraph.Location = new System.Drawing.Point(0, 0);
            this.scatterGraph.Name = "scatterGraph";
            this.scatterGraph.Size = new System.Drawing.Size(548, 410);
            this.scatterGraph.TabIndex = 2;
            // 
            // splitter1
            // 
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitter1.Location = new System.Drawing.Point(0, 410);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(548, 7);
            this.splitter1.TabIndex = 1;
            this.splitter1.TabStop = false;
            // 
            // lineGraph
            // 
            this.lineGraph.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lineGraph.Location = new System.Drawing.Point(0, 417);
            this.lineGraph.Name = "lineGraph";
            this.lineGraph.Size = new System.Drawing.Size(548, 283);
            this.lineGraph.TabIndex = 0;
            // 
            // areaSelect
            // 
            this.areaSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.areaSelect.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.areaSelect.FormattingEnabled = true;
            this.areaSelect.Location = new System.Drawing.Point(87, 19);
            this.areaSelect.Name = "areaSelect";
            this.areaSelect.Size = new System.Drawing.Size(84, 24);
            this.areaSelect.TabIndex = 4;
            this.areaSelect.SelectedIndexChanged += new System.EventHandler(this.graph_ValueChanged);
            // 
            // resultType
            // 
            this.resultType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.resultType.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.resultType.FormattingEnabled = true;
            this.resultType.Location = new System.Drawing.Point(87, 49);
            this.resultType.Name = "resultType";
            this.resultType.Size = new System.Drawing.Size(84, 24);
            this.resultType.TabIndex = 5;
            this.resultType.SelectedIndexChanged += new System.EventHandler(this.graph_ValueChanged);
            // 
            // scaleBar
            // 
            this.scaleBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.scaleBar.LargeChange = 1;
            this.scaleBar.Location = new System.Drawing.Point(23, 48);
            this.scaleBar.Maximum = 50;
            this.scaleBar.Minimum = 1;
            this.scaleBar.Name = "scaleBar";
            this.scaleBar.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.scaleBar.Size = new System.Drawing.Size(45, 425);
            this.scaleBar.TabIndex = 10;
            this.scaleBar.TickStyle = System.Windows.Forms.TickStyle.Both;
            this.scaleBar.Value = 1;
            this.scaleBar.ValueChanged += new System.EventHandler(this.graph_ValueChanged);
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label1.Location = new System.Drawing.Point(12, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(40, 16);
            this.label1.TabIndex = 11;
            this.label1.Text = "Area";
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label2.Location = new System.Drawing.Point(12, 53);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(50, 16);
            this.label2.TabIndex = 12;
            this.label2.Text = "Result";
            // 
            // graphScale
            // 
            this.graphScale.AutoSize = true;
            this.graphScale.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.graphScale.Location = new System.Drawing.Point(23, 25);
            this.graphScale.Name = "graphScale";
            this.graphScale.Size = new System.Drawing.Size(43, 16);
            this.graphScale.TabIndex = 13;
            this.graphScale.Text = "0.000";
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label4.Location = new System.Drawing.Point(12, 170);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(68, 16);
            this.label4.TabIndex = 14;
            this.label4.Text = "Unit Size";
            // 
            // unitSize
            // 
            this.unitSize.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.unitSize.DecimalPlaces = 3;
            this.unitSize.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.unitSize.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.unitSize.Location = new System.Drawing.Point(95, 166);
            this.unitSize.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.unitSize.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.unitSize.Name = "unitSize";
            this.unitSize.Size = new System.Drawing.Size(76, 23);
            this.unitSize.TabIndex = 15;
            this.unitSize.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.unitSize.ValueChanged += new System.EventHandler(this.graph_ValueChanged);
            // 
            // offsetBar
            // 
            this.offsetBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.offsetBar.LargeChange = 1;
            this.offsetBar.Location = new System.Drawing.Point(85, 48);
            this.offsetBar.Maximum = 50;
            this.offsetBar.Name = "offsetBar";
            this.offsetBar.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.offsetBar.Size = new System.Drawing.Size(45, 425);
            this.offsetBar.TabIndex = 16;
            this.offsetBar.TickStyle = System.Windows.Forms.TickStyle.Both;
            this.offsetBar.ValueChanged += new System.EventHandler(this.graph_ValueChanged);
            // 
            // graphOffset
            // 
            this.graphOffset.AutoSize = true;
            this.graphOffset.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.graphOffset.Location = new System.Drawing.Point(83, 25);
            this.graphOffset.Name = "graphOffset";
            this.graphOffset.Size = new System.Drawing.Size(48, 16);
            this.graphOffset.TabIndex = 17;
            this.graphOffset.Text = " 0.000";
            // 
            // unitJE
            // 
            this.unitJE.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.unitJE.DecimalPlaces = 3;
            this.unitJE.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.unitJE.Increment = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.unitJE.Location = new System.Drawing.Point(96, 137);
            this.unitJE.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.unitJE.Name = "unitJE";
            this.unitJE.Size = new System.Drawing.Size(75, 23);
            this.unitJE.TabIndex = 18;
            this.unitJE.Value = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.unitJE.ValueChanged += new System.EventHandler(this.graph_ValueChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.offsetBar);
            this.groupBox1.Controls.Add(this.scaleBar);
            this.groupBox1.Controls.Add(this.graphOffset);
            this.groupBox1.Controls.Add(this.graphScale);
            this.groupBox1.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.groupBox1.Location = new System.Drawing.Point(15, 207);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(154, 479);
            this.groupBox1.TabIndex = 19;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Scale, Offset";
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label3.Location = new System.Drawing.Point(12, 110);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(63, 16);
            this.label3.TabIndex = 20;
            this.label3.Text = "Area JE";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.retryCount);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.areaJE);
            this.panel1.Controls.Add(this.unitJE);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.unitSize);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Controls.Add(this.resultType);
            this.panel1.Controls.Add(this.areaSelect);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel1.Location = new System.Drawing.Point(548, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(183, 700);
            this.panel1.TabIndex = 22;
            // 
            // label6
            // 
            this.label6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label6.Location = new System.Drawing.Point(12, 81);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(92, 16);
            this.label6.TabIndex = 24;
            this.label6.Text = "Retry Count";
            // 
            // retryCount
            // 
            this.retryCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.retryCount.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.retryCount.Location = new System.Drawing.Point(114, 79);
            this.retryCount.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.retryCount.Name = "retryCount";
            this.retryCount.Size = new System.Drawing.Size(57, 23);
            this.retryCount.TabIndex = 23;
            this.retryCount.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.retryCount.ValueChanged += new System.EventHandler(this.graph_ValueChanged);
            // 
            // label5
            // 
            this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label5.Location = new System.Drawing.Point(12, 140);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(58, 16);
            this.label5.TabIndex = 22;
            this.label5.Text = "Unit JE";
            // 
            // areaJE
            // 
            this.areaJE.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.areaJE.DecimalPlaces = 3;
            this.areaJE.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.areaJE.Increment = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.areaJE.Location = new System.Drawing.Point(96, 108);
            this.areaJE.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.areaJE.Name = "areaJE";
            this.areaJE.Size = new System.Drawing.Size(75, 23);
            this.areaJE.TabIndex = 21;
            this.areaJE.Value = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.areaJE.ValueChanged += new System.EventHandler(this.graph_ValueChanged);
            // 
            // MultiAlignChecker
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.graphPanel);
            this.Controls.Add(this.panel1);
            this.Name = "MultiAlignChecker";
            this.Size = new System.Drawing.Size(731, 700);
            this.graphPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.scaleBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.unitSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.offsetBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.unitJE)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.retryCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.areaJE)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private VisionControls.XyGraph lineGraph;
        private VisionControls.XyGraph scatterGraph;
        private System.Windows.Forms.Panel graphPanel;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.ComboBox areaSelect;
        private System.Windows.Forms.ComboBox resultType;
        private System.Windows.Forms.TrackBar scaleBar;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label graphScale;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown unitSize;
        private System.Windows.Forms.TrackBar offsetBar;
        private System.Windows.Forms.Label graphOffset;
        private System.Windows.Forms.NumericUpDown unitJE;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.NumericUpDown areaJE;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.NumericUpDown retryCount;
    }
}
