namespace Oblelor.Alignment
{
  partial class PlotPositionEdit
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
      this.resultView = new System.Windows.Forms.DataGridView();
      this.offsetLabel = new System.Windows.Forms.Label();
      this.splitContainer1 = new System.Windows.Forms.SplitContainer();
      this.xyGraph = new Oblelor.VisionControls.XyGraph();
      this.xRangeLabel = new System.Windows.Forms.Label();
      this.yRangeLabel = new System.Windows.Forms.Label();
      this.pointsViewSelect = new System.Windows.Forms.RadioButton();
      this.gridViewSelect = new System.Windows.Forms.RadioButton();
      this.divLabel = new System.Windows.Forms.Label();
      this.stdevLabel = new System.Windows.Forms.Label();
      this.aveLabel = new System.Windows.Forms.Label();
      ((System.ComponentModel.ISupportInitialize)(this.resultView)).BeginInit();
      this.splitContainer1.Panel1.SuspendLayout();
      this.splitContainer1.Panel2.SuspendLayout();
      this.splitContainer1.SuspendLayout();
      this.SuspendLayout();
      // 
      // resultView
      // 
      this.resultView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.resultView.Dock = System.Windows.Forms.DockStyle.Fill;
      this.resultView.Location = new System.Drawing.Point(0, 0);
      this.resultView.Name = "resultView";
      this.resultView.RowTemplate.Height = 21;
      this.resultView.Size = new System.Drawing.Size(239, 528);
      this.resultView.TabIndex = 1;
      // 
      // offsetLabel
      // 
      this.offsetLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.offsetLabel.AutoSize = true;
      this.offsetLabel.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
      this.offsetLabel.ForeColor = System.Drawing.Color.Blue;
      this.offsetLabel.Location = new System.Drawing.Point(169, 571);
      this.offsetLabel.Name = "offsetLabel";
      this.offsetLabel.Size = new System.Drawing.Size(161, 12);
      this.offsetLabel.TabIndex = 32;
      this.offsetLabel.Text = "OFF = 0.0000, 0.0000[mm]";
      // 
      // splitContainer1
      // 
      this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.splitContainer1.Location = new System.Drawing.Point(3, 3);
      this.splitContainer1.Name = "splitContainer1";
      // 
      // splitContainer1.Panel1
      // 
      this.splitContainer1.Panel1.Controls.Add(this.resultView);
      // 
      // splitContainer1.Panel2
      // 
      this.splitContainer1.Panel2.Controls.Add(this.xyGraph);
      this.splitContainer1.Size = new System.Drawing.Size(694, 528);
      this.splitContainer1.SplitterDistance = 239;
      this.splitContainer1.TabIndex = 33;
      // 
      // xyGraph
      // 
      this.xyGraph.Dock = System.Windows.Forms.DockStyle.Fill;
      this.xyGraph.Location = new System.Drawing.Point(0, 0);
      this.xyGraph.Name = "xyGraph";
      this.xyGraph.Size = new System.Drawing.Size(451, 528);
      this.xyGraph.TabIndex = 4;
      // 
      // xRangeLabel
      // 
      this.xRangeLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.xRangeLabel.AutoSize = true;
      this.xRangeLabel.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
      this.xRangeLabel.ForeColor = System.Drawing.Color.Blue;
      this.xRangeLabel.Location = new System.Drawing.Point(352, 549);
      this.xRangeLabel.Name = "xRangeLabel";
      this.xRangeLabel.Size = new System.Drawing.Size(153, 12);
      this.xRangeLabel.TabIndex = 34;
      this.xRangeLabel.Text = "XR = 0.0000, 0.0000[mm]";
      // 
      // yRangeLabel
      // 
      this.yRangeLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.yRangeLabel.AutoSize = true;
      this.yRangeLabel.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
      this.yRangeLabel.ForeColor = System.Drawing.Color.Blue;
      this.yRangeLabel.Location = new System.Drawing.Point(352, 571);
      this.yRangeLabel.Name = "yRangeLabel";
      this.yRangeLabel.Size = new System.Drawing.Size(153, 12);
      this.yRangeLabel.TabIndex = 35;
      this.yRangeLabel.Text = "YR = 0.0000, 0.0000[mm]";
      // 
      // pointsViewSelect
      // 
      this.pointsViewSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.pointsViewSelect.Appearance = System.Windows.Forms.Appearance.Button;
      this.pointsViewSelect.BackgroundImage = global::Oblelor.Alignment.Properties.Resources.points;
      this.pointsViewSelect.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
      this.pointsViewSelect.Location = new System.Drawing.Point(66, 540);
      this.pointsViewSelect.Name = "pointsViewSelect";
      this.pointsViewSelect.Size = new System.Drawing.Size(50, 50);
      this.pointsViewSelect.TabIndex = 37;
      this.pointsViewSelect.TabStop = true;
      this.pointsViewSelect.UseVisualStyleBackColor = true;
      // 
      // gridViewSelect
      // 
      this.gridViewSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.gridViewSelect.Appearance = System.Windows.Forms.Appearance.Button;
      this.gridViewSelect.BackgroundImage = global::Oblelor.Alignment.Properties.Resources.grid;
      this.gridViewSelect.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
      this.gridViewSelect.Location = new System.Drawing.Point(10, 540);
      this.gridViewSelect.Name = "gridViewSelect";
      this.gridViewSelect.Size = new System.Drawing.Size(50, 50);
      this.gridViewSelect.TabIndex = 36;
      this.gridViewSelect.TabStop = true;
      this.gridViewSelect.UseVisualStyleBackColor = true;
      this.gridViewSelect.CheckedChanged += new System.EventHandler(this.gridViewSelect_CheckedChanged);
      // 
      // divLabel
      // 
      this.divLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.divLabel.AutoSize = true;
      this.divLabel.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
      this.divLabel.ForeColor = System.Drawing.Color.Blue;
      this.divLabel.Location = new System.Drawing.Point(169, 549);
      this.divLabel.Name = "divLabel";
      this.divLabel.Size = new System.Drawing.Size(112, 12);
      this.divLabel.TabIndex = 38;
      this.divLabel.Text = "DIV = 0.0100[mm]";
      // 
      // stdevLabel
      // 
      this.stdevLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.stdevLabel.AutoSize = true;
      this.stdevLabel.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
      this.stdevLabel.ForeColor = System.Drawing.Color.Blue;
      this.stdevLabel.Location = new System.Drawing.Point(528, 571);
      this.stdevLabel.Name = "stdevLabel";
      this.stdevLabel.Size = new System.Drawing.Size(142, 12);
      this.stdevLabel.TabIndex = 39;
      this.stdevLabel.Text = "3 SIGMA = 0.0000[mm]";
      // 
      // aveLabel
      // 
      this.aveLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.aveLabel.AutoSize = true;
      this.aveLabel.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
      this.aveLabel.ForeColor = System.Drawing.Color.Blue;
      this.aveLabel.Location = new System.Drawing.Point(527, 549);
      this.aveLabel.Name = "aveLabel";
      this.aveLabel.Size = new System.Drawing.Size(116, 12);
      this.aveLabel.TabIndex = 40;
      this.aveLabel.Text = "AVE = 0.0000[mm]";
      // 
      // PlotPositionEdit
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.Controls.Add(this.aveLabel);
      this.Controls.Add(this.stdevLabel);
      this.Controls.Add(this.divLabel);
      this.Controls.Add(this.pointsViewSelect);
      this.Controls.Add(this.gridViewSelect);
      this.Controls.Add(this.yRangeLabel);
      this.Controls.Add(this.xRangeLabel);
      this.Controls.Add(this.splitContainer1);
      this.Controls.Add(this.offsetLabel);
      this.Name = "PlotPositionEdit";
      this.Size = new System.Drawing.Size(700, 600);
      ((System.ComponentModel.ISupportInitialize)(this.resultView)).EndInit();
      this.splitContainer1.Panel1.ResumeLayout(false);
      this.splitContainer1.Panel2.ResumeLayout(false);
      this.splitContainer1.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    private System.Windows.Forms.DataGridView resultView;
    private System.Windows.Forms.Label offsetLabel;
    private System.Windows.Forms.SplitContainer splitContainer1;
    private System.Windows.Forms.Label xRangeLabel;
    private System.Windows.Forms.Label yRangeLabel;
    private System.Windows.Forms.RadioButton gridViewSelect;
    private System.Windows.Forms.RadioButton pointsViewSelect;
    private System.Windows.Forms.Label divLabel;
    private System.Windows.Forms.Label stdevLabel;
    private System.Windows.Forms.Label aveLabel;
    private Oblelor.VisionControls.XyGraph xyGraph;

  }
}
