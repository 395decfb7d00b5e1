namespace Oblelor.VisionControls
{
    partial class MarkViewerLS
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
            MarkShapes markShapes1 = new MarkShapes();
            this.display = new MarkDisplay();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.layoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.markViewNumUpDown = new System.Windows.Forms.NumericUpDown();
            this.backDisplayCheckBox = new System.Windows.Forms.CheckBox();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.markViewNumUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // display
            // 
            this.display.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.display.Image = null;
            this.display.Location = new System.Drawing.Point(0, 138);
            this.display.MouseMode = Cognex.VisionPro.Display.CogDisplayMouseModeConstants.Pan;
            this.display.Name = "display";
            this.display.ScrollBarEnable = true;
            this.display.Shapes = markShapes1;
            this.display.Size = new System.Drawing.Size(722, 356);
            this.display.TabIndex = 0;
            this.display.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MarkViewerLS_MouseDown);
            // 
            // splitter1
            // 
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitter1.Location = new System.Drawing.Point(0, 135);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(722, 3);
            this.splitter1.TabIndex = 2;
            this.splitter1.TabStop = false;
            // 
            // layoutPanel
            // 
            this.layoutPanel.ColumnCount = 1;
            this.layoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.layoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.layoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutPanel.Location = new System.Drawing.Point(0, 0);
            this.layoutPanel.Name = "layoutPanel";
            this.layoutPanel.RowCount = 1;
            this.layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.layoutPanel.Size = new System.Drawing.Size(722, 135);
            this.layoutPanel.TabIndex = 3;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.markViewNumUpDown);
            this.panel1.Controls.Add(this.backDisplayCheckBox);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 494);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(722, 31);
            this.panel1.TabIndex = 4;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.Location = new System.Drawing.Point(590, 7);
            this.label1.Name = "label1";
            this.label1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.label1.Size = new System.Drawing.Size(62, 19);
            this.label1.TabIndex = 0;
            this.label1.Text = "MarkNum";
            // 
            // markViewNumUpDown
            // 
            this.markViewNumUpDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.markViewNumUpDown.Location = new System.Drawing.Point(658, 6);
            this.markViewNumUpDown.Name = "markViewNumUpDown";
            this.markViewNumUpDown.Size = new System.Drawing.Size(61, 19);
            this.markViewNumUpDown.TabIndex = 1;
            this.markViewNumUpDown.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.markViewNumUpDown.ValueChanged += new System.EventHandler(this.markViewNumUpDown_ValueChanged);
            // 
            // backDisplayCheckBox
            // 
            this.backDisplayCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.backDisplayCheckBox.Location = new System.Drawing.Point(6, 7);
            this.backDisplayCheckBox.Name = "backDisplayCheckBox";
            this.backDisplayCheckBox.Size = new System.Drawing.Size(76, 18);
            this.backDisplayCheckBox.TabIndex = 0;
            this.backDisplayCheckBox.Text = "Mark";
            this.backDisplayCheckBox.UseVisualStyleBackColor = true;
            this.backDisplayCheckBox.CheckedChanged += new System.EventHandler(this.backDisplayCheckBox_CheckedChanged);
            // 
            // MarkViewerLS
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutPanel);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.display);
            this.Controls.Add(this.panel1);
            this.Name = "MarkViewerLS";
            this.Size = new System.Drawing.Size(722, 525);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MarkViewerLS_MouseDown);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.markViewNumUpDown)).EndInit();
            this.ResumeLayout(false);

        }

        private MarkDisplay display;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.TableLayoutPanel layoutPanel;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.CheckBox backDisplayCheckBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown markViewNumUpDown;
    }
}
