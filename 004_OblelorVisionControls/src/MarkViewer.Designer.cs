using Oblelor.CommonControls;

namespace Oblelor.VisionControls
{
    partial class MarkViewer
    {
        /// <summary>Required designer variable.</summary>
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

        private void InitializeComponent()
        {
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.markPanel = new System.Windows.Forms.Panel();
            this.layoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.markPosition = new XyGraph();
            this.markPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitter1
            // 
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitter1.Location = new System.Drawing.Point(0, 196);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(694, 3);
            this.splitter1.TabIndex = 13;
            this.splitter1.TabStop = false;
            // 
            // markPanel
            // 
            this.markPanel.Controls.Add(this.layoutPanel);
            this.markPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.markPanel.Location = new System.Drawing.Point(0, 0);
            this.markPanel.Name = "markPanel";
            this.markPanel.Size = new System.Drawing.Size(694, 196);
            this.markPanel.TabIndex = 16;
            // 
            // layoutPanel
            // 
            this.layoutPanel.ColumnCount = 1;
            this.layoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.layoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutPanel.Location = new System.Drawing.Point(0, 0);
            this.layoutPanel.Name = "layoutPanel";
            this.layoutPanel.RowCount = 1;
            this.layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.layoutPanel.Size = new System.Drawing.Size(694, 196);
            this.layoutPanel.TabIndex = 21;
            // 
            // markPosition
            // 
            this.markPosition.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.markPosition.Dock = System.Windows.Forms.DockStyle.Fill;
            this.markPosition.Location = new System.Drawing.Point(0, 199);
            this.markPosition.Name = "markPosition";
            this.markPosition.Size = new System.Drawing.Size(694, 370);
            this.markPosition.TabIndex = 10;
            this.markPosition.MouseDownOnGraph += new XyGraph.XyGraphEventHander(this.markPosition_MouseDownOnGraph);
            // 
            // MarkViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.markPosition);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.markPanel);
            this.Name = "MarkViewer";
            this.Size = new System.Drawing.Size(694, 569);
            this.SizeChanged += new System.EventHandler(this.MarkViewer_SizeChanged);
            this.markPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.Panel markPanel;
        private XyGraph markPosition;
        private System.Windows.Forms.TableLayoutPanel layoutPanel;
    }
}
