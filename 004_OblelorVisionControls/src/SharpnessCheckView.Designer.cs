namespace Oblelor.VisionControls
{
    partial class SharpnessCheckView
    {
        /// <summary> 
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SharpnessCheckView));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.sharpnessGraph = new Oblelor.VisionControls.XyGraph();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.stdevGraph = new Oblelor.VisionControls.XyGraph();
            this.resultsGridView = new System.Windows.Forms.DataGridView();
            this.yPosLabel = new System.Windows.Forms.Label();
            this.xPosLabel = new System.Windows.Forms.Label();
            this.xPosSelect = new System.Windows.Forms.TrackBar();
            this.yPosSelect = new System.Windows.Forms.TrackBar();
            this.headSelect = new System.Windows.Forms.TrackBar();
            this.headLabel = new System.Windows.Forms.Label();
            this.offsetsGridView = new System.Windows.Forms.DataGridView();
            this.panel1 = new System.Windows.Forms.Panel();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.panel3 = new System.Windows.Forms.Panel();
            this.displayPanel = new System.Windows.Forms.Panel();
            this.sharpnessDisplay = new Oblelor.VisionControls.MarkDisplay();
            this.histogramDisplay = new Oblelor.VisionControls.MarkDisplay();
            this.splitter2 = new System.Windows.Forms.Splitter();
            this.splitter3 = new System.Windows.Forms.Splitter();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.resultsGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xPosSelect)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.yPosSelect)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.headSelect)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.offsetsGridView)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.displayPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.tabControl1.Location = new System.Drawing.Point(285, 256);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(437, 232);
            this.tabControl1.TabIndex = 5;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.sharpnessGraph);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(429, 206);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Sharpness";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // sharpnessGraph
            // 
            this.sharpnessGraph.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sharpnessGraph.Location = new System.Drawing.Point(3, 3);
            this.sharpnessGraph.Name = "sharpnessGraph";
            this.sharpnessGraph.Size = new System.Drawing.Size(423, 200);
            this.sharpnessGraph.TabIndex = 1;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.stdevGraph);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(434, 167);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Standard Deviation";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // stdevGraph
            // 
            this.stdevGraph.Dock = System.Windows.Forms.DockStyle.Fill;
            this.stdevGraph.Location = new System.Drawing.Point(3, 3);
            this.stdevGraph.Name = "stdevGraph";
            this.stdevGraph.Size = new System.Drawing.Size(428, 161);
            this.stdevGraph.TabIndex = 2;
            // 
            // resultsGridView
            // 
            this.resultsGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.resultsGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.resultsGridView.Location = new System.Drawing.Point(0, 236);
            this.resultsGridView.Name = "resultsGridView";
            this.resultsGridView.RowTemplate.Height = 21;
            this.resultsGridView.Size = new System.Drawing.Size(278, 93);
            this.resultsGridView.TabIndex = 6;
            // 
            // yPosLabel
            // 
            this.yPosLabel.AutoSize = true;
            this.yPosLabel.Location = new System.Drawing.Point(5, 127);
            this.yPosLabel.Name = "yPosLabel";
            this.yPosLabel.Size = new System.Drawing.Size(52, 12);
            this.yPosLabel.TabIndex = 15;
            this.yPosLabel.Text = "Y = 0.000";
            // 
            // xPosLabel
            // 
            this.xPosLabel.AutoSize = true;
            this.xPosLabel.Location = new System.Drawing.Point(5, 79);
            this.xPosLabel.Name = "xPosLabel";
            this.xPosLabel.Size = new System.Drawing.Size(52, 12);
            this.xPosLabel.TabIndex = 14;
            this.xPosLabel.Text = "X = 0.000";
            // 
            // xPosSelect
            // 
            this.xPosSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.xPosSelect.LargeChange = 1;
            this.xPosSelect.Location = new System.Drawing.Point(67, 62);
            this.xPosSelect.Maximum = 8;
            this.xPosSelect.Minimum = 1;
            this.xPosSelect.Name = "xPosSelect";
            this.xPosSelect.Size = new System.Drawing.Size(205, 45);
            this.xPosSelect.TabIndex = 12;
            this.xPosSelect.TickStyle = System.Windows.Forms.TickStyle.Both;
            this.xPosSelect.Value = 1;
            this.xPosSelect.ValueChanged += new System.EventHandler(this.headSelect_ValueChanged);
            // 
            // yPosSelect
            // 
            this.yPosSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.yPosSelect.LargeChange = 1;
            this.yPosSelect.Location = new System.Drawing.Point(67, 111);
            this.yPosSelect.Maximum = 8;
            this.yPosSelect.Minimum = 1;
            this.yPosSelect.Name = "yPosSelect";
            this.yPosSelect.Size = new System.Drawing.Size(205, 45);
            this.yPosSelect.TabIndex = 13;
            this.yPosSelect.TickStyle = System.Windows.Forms.TickStyle.Both;
            this.yPosSelect.Value = 1;
            this.yPosSelect.ValueChanged += new System.EventHandler(this.headSelect_ValueChanged);
            // 
            // headSelect
            // 
            this.headSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.headSelect.LargeChange = 1;
            this.headSelect.Location = new System.Drawing.Point(67, 13);
            this.headSelect.Maximum = 7;
            this.headSelect.Name = "headSelect";
            this.headSelect.Size = new System.Drawing.Size(205, 45);
            this.headSelect.TabIndex = 10;
            this.headSelect.TickStyle = System.Windows.Forms.TickStyle.Both;
            this.headSelect.ValueChanged += new System.EventHandler(this.headSelect_ValueChanged);
            // 
            // headLabel
            // 
            this.headLabel.AutoSize = true;
            this.headLabel.Location = new System.Drawing.Point(5, 31);
            this.headLabel.Name = "headLabel";
            this.headLabel.Size = new System.Drawing.Size(33, 12);
            this.headLabel.TabIndex = 11;
            this.headLabel.Text = "H = 1";
            // 
            // offsetsGridView
            // 
            this.offsetsGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.offsetsGridView.Dock = System.Windows.Forms.DockStyle.Top;
            this.offsetsGridView.Location = new System.Drawing.Point(0, 0);
            this.offsetsGridView.Name = "offsetsGridView";
            this.offsetsGridView.RowTemplate.Height = 21;
            this.offsetsGridView.Size = new System.Drawing.Size(278, 229);
            this.offsetsGridView.TabIndex = 9;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.resultsGridView);
            this.panel1.Controls.Add(this.splitter1);
            this.panel1.Controls.Add(this.offsetsGridView);
            this.panel1.Controls.Add(this.panel3);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(278, 488);
            this.panel1.TabIndex = 17;
            // 
            // splitter1
            // 
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitter1.Location = new System.Drawing.Point(0, 229);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(278, 7);
            this.splitter1.TabIndex = 22;
            this.splitter1.TabStop = false;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.xPosSelect);
            this.panel3.Controls.Add(this.headLabel);
            this.panel3.Controls.Add(this.headSelect);
            this.panel3.Controls.Add(this.yPosSelect);
            this.panel3.Controls.Add(this.xPosLabel);
            this.panel3.Controls.Add(this.yPosLabel);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel3.Location = new System.Drawing.Point(0, 329);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(278, 159);
            this.panel3.TabIndex = 21;
            // 
            // displayPanel
            // 
            this.displayPanel.Controls.Add(this.sharpnessDisplay);
            this.displayPanel.Controls.Add(this.histogramDisplay);
            this.displayPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.displayPanel.Location = new System.Drawing.Point(285, 0);
            this.displayPanel.Name = "displayPanel";
            this.displayPanel.Size = new System.Drawing.Size(437, 249);
            this.displayPanel.TabIndex = 18;
            this.displayPanel.Resize += new System.EventHandler(this.displayPanel_Resize);
            // 
            // sharpnessDisplay
            // 
            this.sharpnessDisplay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sharpnessDisplay.Image = null;
            this.sharpnessDisplay.Location = new System.Drawing.Point(0, 0);
            this.sharpnessDisplay.MouseMode = Cognex.VisionPro.Display.CogDisplayMouseModeConstants.Pan;
            this.sharpnessDisplay.Name = "sharpnessDisplay";
            this.sharpnessDisplay.ScrollBarEnable = true;
            this.sharpnessDisplay.Size = new System.Drawing.Size(217, 249);
            this.sharpnessDisplay.TabIndex = 0;
            // 
            // histogramDisplay
            // 
            this.histogramDisplay.Dock = System.Windows.Forms.DockStyle.Right;
            this.histogramDisplay.Image = null;
            this.histogramDisplay.Location = new System.Drawing.Point(217, 0);
            this.histogramDisplay.MouseMode = Cognex.VisionPro.Display.CogDisplayMouseModeConstants.Pan;
            this.histogramDisplay.Name = "histogramDisplay";
            this.histogramDisplay.ScrollBarEnable = true;
            this.histogramDisplay.Size = new System.Drawing.Size(220, 249);
            this.histogramDisplay.TabIndex = 2;
            // 
            // splitter2
            // 
            this.splitter2.Location = new System.Drawing.Point(278, 0);
            this.splitter2.Name = "splitter2";
            this.splitter2.Size = new System.Drawing.Size(7, 488);
            this.splitter2.TabIndex = 19;
            this.splitter2.TabStop = false;
            // 
            // splitter3
            // 
            this.splitter3.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitter3.Location = new System.Drawing.Point(285, 249);
            this.splitter3.Name = "splitter3";
            this.splitter3.Size = new System.Drawing.Size(437, 7);
            this.splitter3.TabIndex = 20;
            this.splitter3.TabStop = false;
            // 
            // SharpnessCheckView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.splitter3);
            this.Controls.Add(this.displayPanel);
            this.Controls.Add(this.splitter2);
            this.Controls.Add(this.panel1);
            this.Name = "SharpnessCheckView";
            this.Size = new System.Drawing.Size(722, 488);
            this.Resize += new System.EventHandler(this.sharpnessCheckView_Resize);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.resultsGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xPosSelect)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.yPosSelect)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.headSelect)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.offsetsGridView)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.displayPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private MarkDisplay sharpnessDisplay;
        private XyGraph sharpnessGraph;
        private MarkDisplay histogramDisplay;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TabPage tabPage1;
        private XyGraph stdevGraph;
        private System.Windows.Forms.DataGridView resultsGridView;
        private System.Windows.Forms.DataGridView offsetsGridView;
        private System.Windows.Forms.TrackBar headSelect;
        private System.Windows.Forms.Label headLabel;
        private System.Windows.Forms.TrackBar yPosSelect;
        private System.Windows.Forms.TrackBar xPosSelect;
        private System.Windows.Forms.Label yPosLabel;
        private System.Windows.Forms.Label xPosLabel;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel displayPanel;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.Splitter splitter2;
        private System.Windows.Forms.Splitter splitter3;

    }
}
