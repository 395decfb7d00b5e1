namespace Oblelor.RecipeEditorWinLib
{
    partial class PositionCfgEditorForm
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

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            Oblelor.RecipeFile.OblelorPositionCfgFile oblelorPositionCfgFile = new Oblelor.RecipeFile.OblelorPositionCfgFile();
            this.cfgEditor = new Oblelor.RecipeEditorWinLib.PositionCfgEditor();
            this.SuspendLayout();
            // 
            // cfgEditor
            // 
            this.cfgEditor.Config = oblelorPositionCfgFile;
            this.cfgEditor.Dock  = System.Windows.Forms.DockStyle.Fill;
            this.cfgEditor.Font  = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.cfgEditor.Location = new System.Drawing.Point(0, 74);
            this.cfgEditor.Margin   = new System.Windows.Forms.Padding(5);
            this.cfgEditor.Name     = "cfgEditor";
            this.cfgEditor.Size     = new System.Drawing.Size(584, 492);
            this.cfgEditor.TabIndex = 3;
            // 
            // PositionCfgEditorForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 19F);
            this.ClientSize = new System.Drawing.Size(584, 566);
            this.Controls.Add(this.cfgEditor);
            this.Location = new System.Drawing.Point(10, 10);
            this.Margin = new System.Windows.Forms.Padding(8);
            this.Name = "PositionCfgEditorForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Controls.SetChildIndex(this.cfgEditor, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
