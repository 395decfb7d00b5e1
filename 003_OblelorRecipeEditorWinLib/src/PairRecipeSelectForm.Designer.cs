namespace Oblelor.RecipeEditorWinLib {
    partial class PairRecipeSelectForm {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PairRecipeSelectForm));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.openStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.newStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.saveStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.saveAsStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.closeStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.optDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.textEditorUseMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.topRecipeViewButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.botRecipeViewButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.basePanel = new System.Windows.Forms.Panel();
            this.dataGridView = new System.Windows.Forms.DataGridView();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.label2 = new System.Windows.Forms.Label();
            this.modeRadioButton1 = new System.Windows.Forms.RadioButton();
            this.modeRadioButton2 = new System.Windows.Forms.RadioButton();
            this.modeRadioButton3 = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.nameTextBox = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.toolStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.basePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.flowLayoutPanel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.AutoSize = false;
            this.toolStrip1.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openStripButton,
            this.toolStripSeparator1,
            this.newStripButton,
            this.toolStripSeparator4,
            this.saveStripButton,
            this.toolStripSeparator2,
            this.saveAsStripButton,
            this.toolStripSeparator3,
            this.closeStripButton,
            this.toolStripSeparator5,
            this.optDropDownButton,
            this.toolStripSeparator6,
            this.topRecipeViewButton,
            this.toolStripSeparator7,
            this.botRecipeViewButton,
            this.toolStripSeparator8});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Padding = new System.Windows.Forms.Padding(0, 0, 2, 0);
            this.toolStrip1.Size = new System.Drawing.Size(794, 32);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // openStripButton
            // 
            this.openStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.openStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.openStripButton.Name = "openStripButton";
            this.openStripButton.Size = new System.Drawing.Size(67, 29);
            this.openStripButton.Text = "開く(&O)";
            this.openStripButton.ToolTipText = "ペアレシピファイルをオープンします。";
            this.openStripButton.Click += new System.EventHandler(this.openButton_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 32);
            // 
            // newStripButton
            // 
            this.newStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.newStripButton.Image = ((System.Drawing.Image)(resources.GetObject("newStripButton.Image")));
            this.newStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.newStripButton.Name = "newStripButton";
            this.newStripButton.Size = new System.Drawing.Size(113, 29);
            this.newStripButton.Text = "新規作成(&N)";
            this.newStripButton.ToolTipText = "ペアレシピファイルを新規作成します。";
            this.newStripButton.Click += new System.EventHandler(this.newStripButton_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 32);
            // 
            // saveStripButton
            // 
            this.saveStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.saveStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.saveStripButton.Name = "saveStripButton";
            this.saveStripButton.Size = new System.Drawing.Size(74, 29);
            this.saveStripButton.Text = "保存(&S)";
            this.saveStripButton.ToolTipText = "編集中のペアレシピファイルを保存します。";
            this.saveStripButton.Click += new System.EventHandler(this.saveStripButton_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 32);
            // 
            // saveAsStripButton
            // 
            this.saveAsStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.saveAsStripButton.Image = ((System.Drawing.Image)(resources.GetObject("saveAsStripButton.Image")));
            this.saveAsStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.saveAsStripButton.Name = "saveAsStripButton";
            this.saveAsStripButton.Size = new System.Drawing.Size(125, 29);
            this.saveAsStripButton.Text = "別名保存...(&A)";
            this.saveAsStripButton.ToolTipText = "編集中のペアレシピファイルを名前を指定して保存します。";
            this.saveAsStripButton.Click += new System.EventHandler(this.saveAsStripButton_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 32);
            // 
            // closeStripButton
            // 
            this.closeStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.closeStripButton.Image = ((System.Drawing.Image)(resources.GetObject("closeStripButton.Image")));
            this.closeStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.closeStripButton.Name = "closeStripButton";
            this.closeStripButton.Size = new System.Drawing.Size(85, 29);
            this.closeStripButton.Text = "閉じる(&C)";
            this.closeStripButton.ToolTipText = "パネルを閉じて終了します。";
            this.closeStripButton.Click += new System.EventHandler(this.closeStripButton_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 32);
            // 
            // optDropDownButton
            // 
            this.optDropDownButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.optDropDownButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.textEditorUseMenuItem});
            this.optDropDownButton.Image = ((System.Drawing.Image)(resources.GetObject("optDropDownButton.Image")));
            this.optDropDownButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.optDropDownButton.Name = "optDropDownButton";
            this.optDropDownButton.Size = new System.Drawing.Size(84, 29);
            this.optDropDownButton.Text = "設定(&P)";
            // 
            // textEditorUseMenuItem
            // 
            this.textEditorUseMenuItem.Checked = global::Oblelor.RecipeEditorWinLib.Properties.Settings.Default.TextEditorUse;
            this.textEditorUseMenuItem.CheckOnClick = true;
            this.textEditorUseMenuItem.Name = "textEditorUseMenuItem";
            this.textEditorUseMenuItem.Size = new System.Drawing.Size(243, 24);
            this.textEditorUseMenuItem.Text = "テキストエディタを使用";
            this.textEditorUseMenuItem.CheckedChanged += new System.EventHandler(this.textEditorUseMenuItem_CheckedChanged);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(6, 32);
            // 
            // topRecipeViewButton
            // 
            this.topRecipeViewButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.topRecipeViewButton.Image = ((System.Drawing.Image)(resources.GetObject("topRecipeViewButton.Image")));
            this.topRecipeViewButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.topRecipeViewButton.Name = "topRecipeViewButton";
            this.topRecipeViewButton.Size = new System.Drawing.Size(51, 29);
            this.topRecipeViewButton.Tag = "Top";
            this.topRecipeViewButton.Text = "上流";
            this.topRecipeViewButton.Click += new System.EventHandler(this.topRecipeViewButton_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(6, 32);
            // 
            // botRecipeViewButton
            // 
            this.botRecipeViewButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.botRecipeViewButton.Image = ((System.Drawing.Image)(resources.GetObject("botRecipeViewButton.Image")));
            this.botRecipeViewButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.botRecipeViewButton.Name = "botRecipeViewButton";
            this.botRecipeViewButton.Size = new System.Drawing.Size(51, 29);
            this.botRecipeViewButton.Tag = "Bot";
            this.botRecipeViewButton.Text = "下流";
            this.botRecipeViewButton.Click += new System.EventHandler(this.topRecipeViewButton_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(6, 32);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 421);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Padding = new System.Windows.Forms.Padding(2, 0, 23, 0);
            this.statusStrip1.Size = new System.Drawing.Size(794, 22);
            this.statusStrip1.TabIndex = 2;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(0, 17);
            // 
            // basePanel
            // 
            this.basePanel.Controls.Add(this.dataGridView);
            this.basePanel.Controls.Add(this.flowLayoutPanel1);
            this.basePanel.Controls.Add(this.groupBox1);
            this.basePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.basePanel.Location = new System.Drawing.Point(0, 32);
            this.basePanel.Margin = new System.Windows.Forms.Padding(5);
            this.basePanel.Name = "basePanel";
            this.basePanel.Padding = new System.Windows.Forms.Padding(8);
            this.basePanel.Size = new System.Drawing.Size(794, 389);
            this.basePanel.TabIndex = 3;
            // 
            // dataGridView
            // 
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AllowUserToDeleteRows = false;
            this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView.Location = new System.Drawing.Point(8, 120);
            this.dataGridView.Margin = new System.Windows.Forms.Padding(5);
            this.dataGridView.MultiSelect = false;
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.RowHeadersVisible = false;
            this.dataGridView.RowTemplate.Height = 21;
            this.dataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView.Size = new System.Drawing.Size(778, 261);
            this.dataGridView.TabIndex = 1;
            this.toolTip.SetToolTip(this.dataGridView, "レシピファイルの構成情報です。ファイル名をダブルクリックすると、操作可能になります。");
            this.dataGridView.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellDoubleClick);
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.flowLayoutPanel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.flowLayoutPanel1.Controls.Add(this.label2);
            this.flowLayoutPanel1.Controls.Add(this.modeRadioButton1);
            this.flowLayoutPanel1.Controls.Add(this.modeRadioButton2);
            this.flowLayoutPanel1.Controls.Add(this.modeRadioButton3);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(8, 71);
            this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(5);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(778, 49);
            this.flowLayoutPanel1.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(5, 0);
            this.label2.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(0, 19);
            this.label2.TabIndex = 3;
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // modeRadioButton1
            // 
            this.modeRadioButton1.Appearance = System.Windows.Forms.Appearance.Button;
            this.modeRadioButton1.Checked = true;
            this.modeRadioButton1.Location = new System.Drawing.Point(15, 5);
            this.modeRadioButton1.Margin = new System.Windows.Forms.Padding(5);
            this.modeRadioButton1.Name = "modeRadioButton1";
            this.modeRadioButton1.Size = new System.Drawing.Size(90, 40);
            this.modeRadioButton1.TabIndex = 0;
            this.modeRadioButton1.TabStop = true;
            this.modeRadioButton1.Tag = "Confirm";
            this.modeRadioButton1.Text = "確認";
            this.modeRadioButton1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip.SetToolTip(this.modeRadioButton1, "レシピ情報の確認をするモードです。");
            this.modeRadioButton1.UseVisualStyleBackColor = true;
            this.modeRadioButton1.CheckedChanged += new System.EventHandler(this.editRadioButton_CheckedChanged);
            // 
            // modeRadioButton2
            // 
            this.modeRadioButton2.Appearance = System.Windows.Forms.Appearance.Button;
            this.modeRadioButton2.Location = new System.Drawing.Point(115, 5);
            this.modeRadioButton2.Margin = new System.Windows.Forms.Padding(5);
            this.modeRadioButton2.Name = "modeRadioButton2";
            this.modeRadioButton2.Size = new System.Drawing.Size(90, 40);
            this.modeRadioButton2.TabIndex = 1;
            this.modeRadioButton2.Tag = "Change";
            this.modeRadioButton2.Text = "入れ替え";
            this.modeRadioButton2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip.SetToolTip(this.modeRadioButton2, "レシピファイルの変更を行うモードです。");
            this.modeRadioButton2.UseVisualStyleBackColor = true;
            this.modeRadioButton2.CheckedChanged += new System.EventHandler(this.editRadioButton_CheckedChanged);
            // 
            // modeRadioButton3
            // 
            this.modeRadioButton3.Appearance = System.Windows.Forms.Appearance.Button;
            this.modeRadioButton3.Location = new System.Drawing.Point(215, 5);
            this.modeRadioButton3.Margin = new System.Windows.Forms.Padding(5);
            this.modeRadioButton3.Name = "modeRadioButton3";
            this.modeRadioButton3.Size = new System.Drawing.Size(90, 40);
            this.modeRadioButton3.TabIndex = 2;
            this.modeRadioButton3.Tag = "Edit";
            this.modeRadioButton3.Text = "編集";
            this.modeRadioButton3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip.SetToolTip(this.modeRadioButton3, "レシピファイルの編集を行うモードです。");
            this.modeRadioButton3.UseVisualStyleBackColor = true;
            this.modeRadioButton3.CheckedChanged += new System.EventHandler(this.editRadioButton_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.nameTextBox);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.groupBox1.Location = new System.Drawing.Point(8, 8);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(5);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(5);
            this.groupBox1.Size = new System.Drawing.Size(778, 63);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // nameTextBox
            // 
            this.nameTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.nameTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.nameTextBox.Location = new System.Drawing.Point(169, 21);
            this.nameTextBox.Margin = new System.Windows.Forms.Padding(5);
            this.nameTextBox.Name = "nameTextBox";
            this.nameTextBox.ReadOnly = true;
            this.nameTextBox.Size = new System.Drawing.Size(599, 26);
            this.nameTextBox.TabIndex = 1;
            this.toolTip.SetToolTip(this.nameTextBox, "編集中のペアレシピファイル名です。");
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 24);
            this.label1.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(147, 19);
            this.label1.TabIndex = 0;
            this.label1.Text = "ペアレシピファイル :";
            // 
            // PairRecipeSelectForm
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(794, 443);
            this.Controls.Add(this.basePanel);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.toolStrip1);
            this.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Location = new System.Drawing.Point(10, 10);
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "PairRecipeSelectForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ペアレシピ編集パネル";
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.PairRecipeSelectForm_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.PairRecipeSelectForm_DragEnter);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PairRecipeSelectForm_FormClosing);
            this.Resize += new System.EventHandler(this.PairRecipeSelectForm_Resize);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.basePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton openStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton saveStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.Panel basePanel;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.DataGridView dataGridView;
        private System.Windows.Forms.TextBox nameTextBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.ToolStripButton saveAsStripButton;
        private System.Windows.Forms.RadioButton modeRadioButton1;
        private System.Windows.Forms.RadioButton modeRadioButton2;
        private System.Windows.Forms.RadioButton modeRadioButton3;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton newStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton closeStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.ToolStripDropDownButton optDropDownButton;
        private System.Windows.Forms.ToolStripMenuItem textEditorUseMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripButton topRecipeViewButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripButton botRecipeViewButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
    }
}
