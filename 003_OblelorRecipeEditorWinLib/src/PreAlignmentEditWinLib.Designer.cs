namespace Oblelor.RecipeEditorWinLib
{
    partial class PreAlignmentEditWinLib
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.addButton = new System.Windows.Forms.Button();
            this.delButton = new System.Windows.Forms.Button();
            this.gridView = new System.Windows.Forms.DataGridView();
            this.loadButton = new System.Windows.Forms.Button();
            this.saveButton = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.button1 = new System.Windows.Forms.Button();
            this.clearButton = new System.Windows.Forms.Button();
            this.settingName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.preMarkSize = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cam1Spot = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cam1Ring = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cam2Spot = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cam2Ring = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cam1XOffset = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cam1YOffset = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cam2XOffset = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cam2YOffset = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cam1CenterX = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cam1CenterY = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cam2CenterX = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cam2CenterY = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cam1MarginX = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cam1MarginY = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cam2MarginX = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cam2MarginY = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.preDimmerFile = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // addButton
            // 
            this.addButton.Location = new System.Drawing.Point(5, 3);
            this.addButton.Name = "addButton";
            this.addButton.Size = new System.Drawing.Size(75, 23);
            this.addButton.TabIndex = 1;
            this.addButton.Text = "Add";
            this.addButton.UseVisualStyleBackColor = true;
            this.addButton.Click += new System.EventHandler(this.addButton_Click);
            // 
            // delButton
            // 
            this.delButton.Location = new System.Drawing.Point(5, 32);
            this.delButton.Name = "delButton";
            this.delButton.Size = new System.Drawing.Size(75, 23);
            this.delButton.TabIndex = 2;
            this.delButton.Text = "Delete";
            this.delButton.UseVisualStyleBackColor = true;
            this.delButton.Click += new System.EventHandler(this.delButton_Click);
            // 
            // gridView
            // 
            this.gridView.AllowUserToAddRows = false;
            this.gridView.AllowUserToDeleteRows = false;
            this.gridView.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.gridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.settingName,
            this.preMarkSize,
            this.cam1Spot,
            this.cam1Ring,
            this.cam2Spot,
            this.cam2Ring,
            this.cam1XOffset,
            this.cam1YOffset,
            this.cam2XOffset,
            this.cam2YOffset,
            this.cam1CenterX,
            this.cam1CenterY,
            this.cam2CenterX,
            this.cam2CenterY,
            this.cam1MarginX,
            this.cam1MarginY,
            this.cam2MarginX,
            this.cam2MarginY,
            this.preDimmerFile});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridView.DefaultCellStyle = dataGridViewCellStyle2;
            this.gridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridView.Location = new System.Drawing.Point(0, 0);
            this.gridView.MultiSelect = false;
            this.gridView.Name = "gridView";
            this.gridView.RowTemplate.Height = 21;
            this.gridView.Size = new System.Drawing.Size(580, 271);
            this.gridView.TabIndex = 3;
            this.gridView.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.gridView_CellBeginEdit);
            this.gridView.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridView_CellEndEdit);
            this.gridView.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.gridView_DataError);
            // 
            // loadButton
            // 
            this.loadButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.loadButton.Location = new System.Drawing.Point(5, 216);
            this.loadButton.Name = "loadButton";
            this.loadButton.Size = new System.Drawing.Size(75, 23);
            this.loadButton.TabIndex = 4;
            this.loadButton.Text = "Load";
            this.loadButton.UseVisualStyleBackColor = true;
            this.loadButton.Click += new System.EventHandler(this.loadButton_Click);
            // 
            // saveButton
            // 
            this.saveButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.saveButton.Location = new System.Drawing.Point(5, 245);
            this.saveButton.Name = "saveButton";
            this.saveButton.Size = new System.Drawing.Size(75, 23);
            this.saveButton.TabIndex = 5;
            this.saveButton.Text = "Save";
            this.saveButton.UseVisualStyleBackColor = true;
            this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.button1);
            this.panel1.Controls.Add(this.clearButton);
            this.panel1.Controls.Add(this.addButton);
            this.panel1.Controls.Add(this.saveButton);
            this.panel1.Controls.Add(this.delButton);
            this.panel1.Controls.Add(this.loadButton);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel1.Location = new System.Drawing.Point(580, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(83, 271);
            this.panel1.TabIndex = 6;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(5, 186);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 7;
            this.button1.Text = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Visible = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // clearButton
            // 
            this.clearButton.Location = new System.Drawing.Point(5, 61);
            this.clearButton.Name = "clearButton";
            this.clearButton.Size = new System.Drawing.Size(75, 23);
            this.clearButton.TabIndex = 6;
            this.clearButton.Text = "Clear list";
            this.clearButton.UseVisualStyleBackColor = true;
            this.clearButton.Click += new System.EventHandler(this.clearButton_Click);
            // 
            // settingName
            // 
            this.settingName.HeaderText = "Name";
            this.settingName.MaxInputLength = 32;
            this.settingName.Name = "settingName";
            this.settingName.Width = 150;
            // 
            // preMarkSize
            // 
            this.preMarkSize.HeaderText = "preMarkSize";
            this.preMarkSize.MaxInputLength = 4;
            this.preMarkSize.Name = "preMarkSize";
            this.preMarkSize.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.preMarkSize.Width = 50;
            // 
            // cam1Spot
            // 
            this.cam1Spot.HeaderText = "cam1-Spot";
            this.cam1Spot.MaxInputLength = 3;
            this.cam1Spot.Name = "cam1Spot";
            this.cam1Spot.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.cam1Spot.Width = 50;
            // 
            // cam1Ring
            // 
            this.cam1Ring.HeaderText = "cam1-Ring";
            this.cam1Ring.MaxInputLength = 3;
            this.cam1Ring.Name = "cam1Ring";
            this.cam1Ring.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.cam1Ring.Width = 50;
            // 
            // cam2Spot
            // 
            this.cam2Spot.HeaderText = "cam2-Spot";
            this.cam2Spot.MaxInputLength = 3;
            this.cam2Spot.Name = "cam2Spot";
            this.cam2Spot.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.cam2Spot.Width = 50;
            // 
            // cam2Ring
            // 
            this.cam2Ring.HeaderText = "cam2-Ring";
            this.cam2Ring.MaxInputLength = 3;
            this.cam2Ring.Name = "cam2Ring";
            this.cam2Ring.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.cam2Ring.Width = 50;
            // 
            // cam1XOffset
            // 
            this.cam1XOffset.HeaderText = "cam1-XOffset";
            this.cam1XOffset.MaxInputLength = 5;
            this.cam1XOffset.Name = "cam1XOffSet";
            this.cam1XOffset.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.cam1XOffset.Width = 50;
            // 
            // cam1YOffset
            // 
            this.cam1YOffset.HeaderText = "cam1-YOffset";
            this.cam1YOffset.MaxInputLength = 5;
            this.cam1YOffset.Name = "cam1YOffSet";
            this.cam1YOffset.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.cam1YOffset.Width = 50;
            // 
            // cam2XOffset
            // 
            this.cam2XOffset.HeaderText = "cam2-XOffset";
            this.cam2XOffset.MaxInputLength = 5;
            this.cam2XOffset.Name = "cam2XOffSet";
            this.cam2XOffset.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.cam2XOffset.Width = 50;
            // 
            // cam2YOffset
            // 
            this.cam2YOffset.HeaderText = "cam2-YOffset";
            this.cam2YOffset.MaxInputLength = 5;
            this.cam2YOffset.Name = "cam2YOffSet";
            this.cam2YOffset.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.cam2YOffset.Width = 50;
            // 
            // cam1CenterX
            // 
            this.cam1CenterX.HeaderText = "cam1-CenterX";
            this.cam1CenterX.MaxInputLength = 5;
            this.cam1CenterX.Name = "cam1CenterX";
            this.cam1CenterX.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.cam1CenterX.Width = 50;
            // 
            // cam1CenterY
            // 
            this.cam1CenterY.HeaderText = "cam1-CenterY";
            this.cam1CenterY.MaxInputLength = 5;
            this.cam1CenterY.Name = "cam1CenterY";
            this.cam1CenterY.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.cam1CenterY.Width = 50;
            // 
            // cam2CenterX
            // 
            this.cam2CenterX.HeaderText = "cam2-CenterX";
            this.cam2CenterX.MaxInputLength = 5;
            this.cam2CenterX.Name = "cam2CenterX";
            this.cam2CenterX.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.cam2CenterX.Width = 50;
            // 
            // cam2CenterY
            // 
            this.cam2CenterY.HeaderText = "cam2-CenterY";
            this.cam2CenterY.MaxInputLength = 5;
            this.cam2CenterY.Name = "cam2CenterY";
            this.cam2CenterY.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.cam2CenterY.Width = 50;
            // 
            // cam1MarginX
            // 
            this.cam1MarginX.HeaderText = "cam1-MarginX";
            this.cam1MarginX.MaxInputLength = 5;
            this.cam1MarginX.Name = "cam1MarginX";
            this.cam1MarginX.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.cam1MarginX.Width = 50;
            // 
            // cam1MarginY
            // 
            this.cam1MarginY.HeaderText = "cam1-MarginY";
            this.cam1MarginY.MaxInputLength = 5;
            this.cam1MarginY.Name = "cam1MarginY";
            this.cam1MarginY.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.cam1MarginY.Width = 50;
            // 
            // cam2MarginX
            // 
            this.cam2MarginX.HeaderText = "cam2-MarginX";
            this.cam2MarginX.MaxInputLength = 5;
            this.cam2MarginX.Name = "cam2MarginX";
            this.cam2MarginX.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.cam2MarginX.Width = 50;
            // 
            // cam2MarginY
            // 
            this.cam2MarginY.HeaderText = "cam2-MarginY";
            this.cam2MarginY.MaxInputLength = 5;
            this.cam2MarginY.Name = "cam2MarginY";
            this.cam2MarginY.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.cam2MarginY.Width = 50;
            // 
            // preDimmerFile
            // 
            this.preDimmerFile.HeaderText = "preDimmerFile";
            this.preDimmerFile.Name = "preDimmerFile";
            // 
            // PreAlignmentEditWinLib
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridView);
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Name = "PreAlignmentEditWinLib";
            this.Size = new System.Drawing.Size(663, 271);
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Button addButton;
        private System.Windows.Forms.Button delButton;
        private System.Windows.Forms.DataGridView gridView;
        private System.Windows.Forms.Button loadButton;
        private System.Windows.Forms.Button saveButton;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.DataGridViewTextBoxColumn settingName;
        private System.Windows.Forms.DataGridViewTextBoxColumn preMarkSize;
        private System.Windows.Forms.DataGridViewTextBoxColumn cam1Spot;
        private System.Windows.Forms.DataGridViewTextBoxColumn cam1Ring;
        private System.Windows.Forms.DataGridViewTextBoxColumn cam2Spot;
        private System.Windows.Forms.DataGridViewTextBoxColumn cam2Ring;
        private System.Windows.Forms.DataGridViewTextBoxColumn cam1XOffset;
        private System.Windows.Forms.DataGridViewTextBoxColumn cam1YOffset;
        private System.Windows.Forms.DataGridViewTextBoxColumn cam2XOffset;
        private System.Windows.Forms.DataGridViewTextBoxColumn cam2YOffset;
        private System.Windows.Forms.DataGridViewTextBoxColumn cam1CenterX;
        private System.Windows.Forms.DataGridViewTextBoxColumn cam1CenterY;
        private System.Windows.Forms.DataGridViewTextBoxColumn cam2CenterX;
        private System.Windows.Forms.DataGridViewTextBoxColumn cam2CenterY;
        private System.Windows.Forms.DataGridViewTextBoxColumn cam1MarginX;
        private System.Windows.Forms.DataGridViewTextBoxColumn cam1MarginY;
        private System.Windows.Forms.DataGridViewTextBoxColumn cam2MarginX;
        private System.Windows.Forms.DataGridViewTextBoxColumn cam2MarginY;
        private System.Windows.Forms.DataGridViewTextBoxColumn preDimmerFile;
        private System.Windows.Forms.Button clearButton;
        private System.Windows.Forms.Button button1;
    }
}
