namespace Oblelor.VisionControls
{
    partial class PreAlignView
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
            Oblelor.VisionControls.MarkShapes upperShapes = new Oblelor.VisionControls.MarkShapes();
            Oblelor.VisionControls.MarkShapes lowerShapes = new Oblelor.VisionControls.MarkShapes();
            this.panel = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.mark2Label = new System.Windows.Forms.Label();
            this.mark1Label = new System.Windows.Forms.Label();
            this.y2Label = new System.Windows.Forms.Label();
            this.cam1Label = new System.Windows.Forms.Label();
            this.cam2Label = new System.Windows.Forms.Label();
            this.y1Label = new System.Windows.Forms.Label();
            this.xLabel = new System.Windows.Forms.Label();
            this.measureMessage = new System.Windows.Forms.TextBox();
            this.upperDisplay = new Oblelor.VisionControls.MarkDisplay();
            this.lowerDisplay = new Oblelor.VisionControls.MarkDisplay();
            this.panel.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel
            // 
            this.panel.Controls.Add(this.panel1);
            this.panel.Controls.Add(this.measureMessage);
            this.panel.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel.Location = new System.Drawing.Point(338, 0);
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(417, 465);
            this.panel.TabIndex = 2;
            // 
            // panel1
            // 
            this.panel1.BackgroundImage = Oblelor.VisionControls.Properties.Resources.pre_align;
            this.panel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.panel1.Controls.Add(this.mark2Label);
            this.panel1.Controls.Add(this.mark1Label);
            this.panel1.Controls.Add(this.y2Label);
            this.panel1.Controls.Add(this.cam1Label);
            this.panel1.Controls.Add(this.cam2Label);
            this.panel1.Controls.Add(this.y1Label);
            this.panel1.Controls.Add(this.xLabel);
            this.panel1.Location = new System.Drawing.Point(9, 8);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(400, 400);
            this.panel1.TabIndex = 10;
            // 
            // mark2Label
            // 
            this.mark2Label.AutoSize = true;
            this.mark2Label.BackColor = System.Drawing.Color.Transparent;
            this.mark2Label.Font = new System.Drawing.Font("MS UI Gothic", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.mark2Label.Location = new System.Drawing.Point(100, 68);
            this.mark2Label.Name = "mark2Label";
            this.mark2Label.Size = new System.Drawing.Size(160, 24);
            this.mark2Label.TabIndex = 11;
            this.mark2Label.Text = "M2 = 0.00, 0.00";
            this.mark2Label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // mark1Label
            // 
            this.mark1Label.AutoSize = true;
            this.mark1Label.BackColor = System.Drawing.Color.Transparent;
            this.mark1Label.Font = new System.Drawing.Font("MS UI Gothic", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.mark1Label.Location = new System.Drawing.Point(100, 311);
            this.mark1Label.Name = "mark1Label";
            this.mark1Label.Size = new System.Drawing.Size(160, 24);
            this.mark1Label.TabIndex = 10;
            this.mark1Label.Text = "M1 = 0.00, 0.00";
            this.mark1Label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // y2Label
            // 
            this.y2Label.AutoSize = true;
            this.y2Label.BackColor = System.Drawing.Color.Transparent;
            this.y2Label.Font = new System.Drawing.Font("MS UI Gothic", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.y2Label.Location = new System.Drawing.Point(188, 126);
            this.y2Label.Name = "y2Label";
            this.y2Label.Size = new System.Drawing.Size(92, 24);
            this.y2Label.TabIndex = 6;
            this.y2Label.Text = "V2 = 0.0";
            this.y2Label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cam1Label
            // 
            this.cam1Label.AutoSize = true;
            this.cam1Label.BackColor = System.Drawing.Color.Transparent;
            this.cam1Label.Font = new System.Drawing.Font("MS UI Gothic", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.cam1Label.Location = new System.Drawing.Point(100, 347);
            this.cam1Label.Name = "cam1Label";
            this.cam1Label.Size = new System.Drawing.Size(158, 24);
            this.cam1Label.TabIndex = 8;
            this.cam1Label.Text = "C1 = 0.00, 0.00";
            this.cam1Label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cam2Label
            // 
            this.cam2Label.AutoSize = true;
            this.cam2Label.BackColor = System.Drawing.Color.Transparent;
            this.cam2Label.Font = new System.Drawing.Font("MS UI Gothic", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.cam2Label.Location = new System.Drawing.Point(100, 31);
            this.cam2Label.Name = "cam2Label";
            this.cam2Label.Size = new System.Drawing.Size(158, 24);
            this.cam2Label.TabIndex = 9;
            this.cam2Label.Text = "C2 = 0.00, 0.00";
            this.cam2Label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // y1Label
            // 
            this.y1Label.AutoSize = true;
            this.y1Label.BackColor = System.Drawing.Color.Transparent;
            this.y1Label.Font = new System.Drawing.Font("MS UI Gothic", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.y1Label.Location = new System.Drawing.Point(39, 126);
            this.y1Label.Name = "y1Label";
            this.y1Label.Size = new System.Drawing.Size(92, 24);
            this.y1Label.TabIndex = 5;
            this.y1Label.Text = "V1 = 0.0";
            this.y1Label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // xLabel
            // 
            this.xLabel.AutoSize = true;
            this.xLabel.BackColor = System.Drawing.Color.Transparent;
            this.xLabel.Font = new System.Drawing.Font("MS UI Gothic", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.xLabel.Location = new System.Drawing.Point(130, 227);
            this.xLabel.Name = "xLabel";
            this.xLabel.Size = new System.Drawing.Size(80, 24);
            this.xLabel.TabIndex = 7;
            this.xLabel.Text = "H = 0.0";
            this.xLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // measureMessage
            // 
            this.measureMessage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.measureMessage.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.measureMessage.Location = new System.Drawing.Point(9, 414);
            this.measureMessage.Multiline = true;
            this.measureMessage.Name = "measureMessage";
            this.measureMessage.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.measureMessage.Size = new System.Drawing.Size(400, 43);
            this.measureMessage.TabIndex = 4;
            // 
            // upperDisplay
            // 
            this.upperDisplay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.upperDisplay.Image = null;
            this.upperDisplay.Location = new System.Drawing.Point(0, 0);
            this.upperDisplay.MouseMode = Cognex.VisionPro.Display.CogDisplayMouseModeConstants.Pointer;
            this.upperDisplay.Name = "upperDisplay";
            this.upperDisplay.ScrollBarEnable = true;
            this.upperDisplay.Shapes = upperShapes;
            this.upperDisplay.Size = new System.Drawing.Size(338, 216);
            this.upperDisplay.TabIndex = 1;
            // 
            // lowerDisplay
            // 
            this.lowerDisplay.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lowerDisplay.Image = null;
            this.lowerDisplay.Location = new System.Drawing.Point(0, 216);
            this.lowerDisplay.MouseMode = Cognex.VisionPro.Display.CogDisplayMouseModeConstants.Pointer;
            this.lowerDisplay.Name = "lowerDisplay";
            this.lowerDisplay.ScrollBarEnable = true;
            this.lowerDisplay.Shapes = lowerShapes;
            this.lowerDisplay.Size = new System.Drawing.Size(338, 249);
            this.lowerDisplay.TabIndex = 0;
            // 
            // PreAlignView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.upperDisplay);
            this.Controls.Add(this.lowerDisplay);
            this.Controls.Add(this.panel);
            this.Name = "PreAlignView";
            this.Size = new System.Drawing.Size(755, 465);
            this.Resize += new System.EventHandler(this.CornerAlignView_Resize);
            this.panel.ResumeLayout(false);
            this.panel.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

        private MarkDisplay lowerDisplay;
        private MarkDisplay upperDisplay;
        private System.Windows.Forms.Panel panel;
        private System.Windows.Forms.TextBox measureMessage;
        private System.Windows.Forms.Label xLabel;
        private System.Windows.Forms.Label y2Label;
        private System.Windows.Forms.Label y1Label;
        private System.Windows.Forms.Label cam2Label;
        private System.Windows.Forms.Label cam1Label;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label mark2Label;
        private System.Windows.Forms.Label mark1Label;
    }
}
