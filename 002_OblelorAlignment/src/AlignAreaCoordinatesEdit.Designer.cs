namespace Oblelor.Alignment
{
    partial class AlignAreaCoordinatesEdit
    {
        /// <summary> 
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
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
            this.resultView = new System.Windows.Forms.DataGridView();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.xyGraph = new Oblelor.VisionControls.XyGraph();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pointsViewSelect = new System.Windows.Forms.RadioButton();
            this.gridViewSelect = new System.Windows.Forms.RadioButton();
            this.divLabel = new System.Windows.Forms.Label();
            this.aveLabel = new System.Windows.Forms.Label();
            this.stdevLabel = new System.Windows.Forms.Label();
            this.yRangeLabel = new System.Windows.Forms.Label();
            this.xRangeLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.resultView)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // resultView
            // 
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
            this.resultView.Dock = System.Windows.Forms.DockStyle.Left;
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
            this.resultView.Size = new System.Drawing.Size(241, 537);
            this.resultView.TabIndex = 2;
            // 
            // splitter1
            // 
            this.splitter1.Location = new System.Drawing.Point(241, 0);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(5, 537);
            this.splitter1.TabIndex = 5;
            this.splitter1.TabStop = false;
            this.splitter1.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitter1_SplitterMoved);
            // 
            // xyGraph
            // 
            this.xyGraph.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xyGraph.Location = new System.Drawing.Point(246, 0);
            this.xyGraph.Name = "xyGraph";
            this.xyGraph.Size = new System.Drawing.Size(454, 537);
            this.xyGraph.TabIndex = 4;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.pointsViewSelect);
            this.panel1.Controls.Add(this.gridViewSelect);
            this.panel1.Controls.Add(this.divLabel);
            this.panel1.Controls.Add(this.aveLabel);
            this.panel1.Controls.Add(this.stdevLabel);
            this.panel1.Controls.Add(this.yRangeLabel);
            this.panel1.Controls.Add(this.xRangeLabel);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 537);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(700, 63);
            this.panel1.TabIndex = 6;
            // 
            // pointsViewSelect
            // 
            this.pointsViewSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.pointsViewSelect.Appearance = System.Windows.Forms.Appearance.Button;
            this.pointsViewSelect.BackgroundImage = global::Oblelor.Alignment.Properties.Resources.points;
            this.pointsViewSelect.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pointsViewSelect.Location = new System.Drawing.Point(64, 6);
            this.pointsViewSelect.Name = "pointsViewSelect";
            this.pointsViewSelect.Size = new System.Drawing.Size(50, 50);
            this.pointsViewSelect.TabIndex = 45;
            this.pointsViewSelect.TabStop = true;
            this.pointsViewSelect.UseVisualStyleBackColor = true;
            // 
            // gridViewSelect
            // 
            this.gridViewSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.gridViewSelect.Appearance = System.Windows.Forms.Appearance.Button;
            this.gridViewSelect.BackgroundImage = global::Oblelor.Alignment.Properties.Resources.grid;
            this.gridViewSelect.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.gridViewSelect.Location = new System.Drawing.Point(8, 6);
            this.gridViewSelect.Name = "gridViewSelect";
            this.gridViewSelect.Size = new System.Drawing.Size(50, 50);
            this.gridViewSelect.TabIndex = 44;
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
            this.divLabel.Location = new System.Drawing.Point(196, 19);
            this.divLabel.Name = "divLabel";
            this.divLabel.Size = new System.Drawing.Size(112, 12);
            this.divLabel.TabIndex = 43;
            this.divLabel.Text = "DIV = 0.0100[mm]";
            // 
            // aveLabel
            // 
            this.aveLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.aveLabel.AutoSize = true;
            this.aveLabel.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.aveLabel.ForeColor = System.Drawing.Color.Blue;
            this.aveLabel.Location = new System.Drawing.Point(529, 19);
            this.aveLabel.Name = "aveLabel";
            this.aveLabel.Size = new System.Drawing.Size(116, 12);
            this.aveLabel.TabIndex = 42;
            this.aveLabel.Text = "AVE = 0.0000[mm]";
            // 
            // stdevLabel
            // 
            this.stdevLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.stdevLabel.AutoSize = true;
            this.stdevLabel.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.stdevLabel.ForeColor = System.Drawing.Color.Blue;
            this.stdevLabel.Location = new System.Drawing.Point(529, 41);
            this.stdevLabel.Name = "stdevLabel";
            this.stdevLabel.Size = new System.Drawing.Size(142, 12);
            this.stdevLabel.TabIndex = 41;
            this.stdevLabel.Text = "3 SIGMA = 0.0000[mm]";
            // 
            // yRangeLabel
            // 
            this.yRangeLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.yRangeLabel.AutoSize = true;
            this.yRangeLabel.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.yRangeLabel.ForeColor = System.Drawing.Color.Blue;
            this.yRangeLabel.Location = new System.Drawing.Point(339, 41);
            this.yRangeLabel.Name = "yRangeLabel";
            this.yRangeLabel.Size = new System.Drawing.Size(153, 12);
            this.yRangeLabel.TabIndex = 32;
            this.yRangeLabel.Text = "YR = 0.0000, 0.0000[mm]";
            // 
            // xRangeLabel
            // 
            this.xRangeLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.xRangeLabel.AutoSize = true;
            this.xRangeLabel.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.xRangeLabel.ForeColor = System.Drawing.Color.Blue;
            this.xRangeLabel.Location = new System.Drawing.Point(339, 19);
            this.xRangeLabel.Name = "xRangeLabel";
            this.xRangeLabel.Size = new System.Drawing.Size(153, 12);
            this.xRangeLabel.TabIndex = 31;
            this.xRangeLabel.Text = "XR = 0.0000, 0.0000[mm]";
            // 
            // AlignAreaCoordinatesEdit
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.xyGraph);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.resultView);
            this.Controls.Add(this.panel1);
            this.Name = "AlignAreaCoordinatesEdit";
            this.Size = new System.Drawing.Size(700, 600);
            ((System.ComponentModel.ISupportInitialize)(this.resultView)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
