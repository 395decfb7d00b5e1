namespace Oblelor.VisionControls
{
    partial class LiveDisplayForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LiveDisplayForm));
            this.markDisplay = new MarkDisplay();
            this.toolBar = new Cognex.VisionPro.CogDisplayToolbarV2();
            this.statusBar = new Cognex.VisionPro.CogDisplayStatusBarV2();
            this.liveButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // markDisplay
            // 
            this.markDisplay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.markDisplay.Image = null;
            this.markDisplay.Location = new System.Drawing.Point(0, 25);
            this.markDisplay.MouseMode = Cognex.VisionPro.Display.CogDisplayMouseModeConstants.Pointer;
            this.markDisplay.Name = "markDisplay";
            this.markDisplay.ScrollBarEnable = true;
            this.markDisplay.Size = new System.Drawing.Size(792, 511);
            this.markDisplay.TabIndex = 0;
            // 
            // toolBar
            // 
            this.toolBar.Dock = System.Windows.Forms.DockStyle.Top;
            this.toolBar.Location = new System.Drawing.Point(0, 0);
            this.toolBar.Name = "toolBar";
            this.toolBar.Size = new System.Drawing.Size(792, 25);
            this.toolBar.TabIndex = 5;
            // 
            // statusBar
            // 
            this.statusBar.CoordinateSpaceName = "*\\#";
            this.statusBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.statusBar.Location = new System.Drawing.Point(0, 536);
            this.statusBar.Name = "statusBar";
            this.statusBar.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.statusBar.Size = new System.Drawing.Size(792, 25);
            this.statusBar.TabIndex = 8;
            // 
            // liveButton
            // 
            this.liveButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.liveButton.BackgroundImage = global::Oblelor.VisionControls.Properties.Resources.right;
            this.liveButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.liveButton.Location = new System.Drawing.Point(702, 448);
            this.liveButton.Name = "liveButton";
            this.liveButton.Size = new System.Drawing.Size(55, 55);
            this.liveButton.TabIndex = 9;
            this.liveButton.UseVisualStyleBackColor = true;
            this.liveButton.Click += new System.EventHandler(this.liveButton_Click);
            // 
            // LiveDisplayForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(792, 561);
            this.Controls.Add(this.liveButton);
            this.Controls.Add(this.markDisplay);
            this.Controls.Add(this.statusBar);
            this.Controls.Add(this.toolBar);
            this.Name = "LiveDisplayForm";
            this.Text = "Live Display";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.LiveDisplayForm_FormClosing);
            this.ResumeLayout(false);
        }

        private MarkDisplay markDisplay;
        private Cognex.VisionPro.CogDisplayToolbarV2 toolBar;
        private Cognex.VisionPro.CogDisplayStatusBarV2 statusBar;
        private System.Windows.Forms.Button liveButton;
    }
}
