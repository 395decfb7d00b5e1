using System.Collections.Generic;
namespace Oblelor.VisionControls
{
    using System.Windows.Forms;
    using Cognex.VisionPro;
    using Cognex.VisionPro.CalibFix;
    using Cognex.VisionPro.PMAlign;
    using Cognex.VisionPro.Caliper;
    using Cognex.VisionPro.Blob;
    using Cognex.VisionPro.TwoDSymbol;
    using Cognex.VisionPro.ImageProcessing;

    public partial class MeasureConfigEdit : UserControl
    {
        private TabPage cirFindPage;
        private TabPage alignPage;
        private TabPage checkerCalibPage;
        private TabPage calibPage;

        private TabControl tabControl;
        private CogFindCircleEditV2 findCircleEdit;
        private CogPMAlignEditV2 alignEdit;
        private CogCalibCheckerboardEditV2 calibCheckerEdit;
        private CogCalibNPointToNPointEditV2 calibEdit;

        private List<CogCalibNPointToNPointTool> calibTool = new List<CogCalibNPointToNPointTool>();
        private List<CogCalibCheckerboardTool> calibCheckerTool = new List<CogCalibCheckerboardTool>();
        private List<CogPMAlignTool> alignTool = new List<CogPMAlignTool>();
        private List<CogFindLineTool> findLineTool = new List<CogFindLineTool>();
        private List<CogBlobTool> blobTool = new List<CogBlobTool>();
        private List<CogFindCircleTool> findCircleTool = new List<CogFindCircleTool>();
        private Cog2DSymbolTool symbolTool = null;
        private CogImageSharpnessTool sharpnessTool = null;
        private CogHistogramTool histogramTool = null;

        private System.ComponentModel.IContainer components = null;

        private TabPage barcodePage;
        private Cog2DSymbolEditV2 symbolEdit;
        private TabPage blobPage;
        private CogBlobEditV2 blobEdit;
        private TabPage lineFindPage;
        private CogFindLineEditV2 findLineEdit;
        private TabPage sharpnessPage;
        private CogImageSharpnessEditV2 sharpnessEdit;
        private TabPage histogramPage;
        private CogHistogramEditV2 histogramEdit;

        public MeasureConfigEdit()
        {
            InitializeComponent();

            calibEdit.Visible = false;
            calibCheckerEdit.Visible = false;
            alignEdit.Visible = false;
            findLineEdit.Visible = false;
            blobEdit.Visible = false;
            findCircleEdit.Visible = false;
            symbolEdit.Visible = false;
            sharpnessEdit.Visible = false;
            histogramEdit.Visible = false;

            calibEdit.Visible = true;
            calibCheckerEdit.Visible = true;
            alignEdit.Visible = true;
            findLineEdit.Visible = true;
            blobEdit.Visible = true;
            findCircleEdit.Visible = true;
            symbolEdit.Visible = true;
            sharpnessEdit.Visible = true;
            histogramEdit.Visible = true;
        }

        public void SetTools(MeasureTool2D tools)
        {
            calibTool.Clear();
            calibCheckerTool.Clear();
            alignTool.Clear();
            findLineTool.Clear();
            blobTool.Clear();
            findCircleTool.Clear();

            for (int cnt = 0; cnt < tools.Capture.Length; cnt++)
            {
                if (tools.Capture[cnt] == null) continue;
                calibTool.Add(tools.Capture[cnt].CalibTool);
                calibCheckerTool.Add(tools.Capture[cnt].CalibCheckerTool);
                alignTool.Add(tools.Measure[cnt].AlignTool);
                findLineTool.Add(tools.Measure[cnt].FindLineTool);
                blobTool.Add(tools.Measure[cnt].BlobTool);
                findCircleTool.Add(tools.Measure[cnt].FindCircleTool);
            }
            symbolTool = tools.Barcode.SymbolTool;
            sharpnessTool = tools.Sharpness.SharpnessTool;
            histogramTool = tools.Sharpness.HistgramTool;
        }

        public void SetTools(MeasureToolLS tools)
        {
            calibTool.Clear();
            calibCheckerTool.Clear();
            alignTool.Clear();
            findLineTool.Clear();
            blobTool.Clear();
            findCircleTool.Clear();

            for (int cnt = 0; cnt < tools.Capture.Length; cnt++)
            {
                if (tools.Capture[cnt] == null) continue;
                calibTool.Add(tools.Capture[cnt].CalibTool);
                calibCheckerTool.Add(tools.Capture[cnt].CalibCheckerTool);
                for (int fcnt = 0; fcnt < tools.ThreadCount; fcnt++)
                {
                    alignTool.Add(tools.Measure[cnt, fcnt].AlignTool);
                    findLineTool.Add(tools.Measure[cnt, fcnt].FindLineTool);
                    blobTool.Add(tools.Measure[cnt, fcnt].BlobTool);
                    findCircleTool.Add(tools.Measure[cnt, fcnt].FindCircleTool);
                    break;
                }
            }
            symbolTool = tools.Barcode.SymbolTool;
            sharpnessTool = tools.Sharpness.SharpnessTool;
            histogramTool = tools.Sharpness.HistgramTool;
        }

        public void ClearTools()
        {
            calibTool.Clear();
            calibCheckerTool.Clear();
            alignTool.Clear();
            findLineTool.Clear();
            blobTool.Clear();
            findCircleTool.Clear();

            calibEdit.Subject = null;
            alignEdit.Subject = null;
            findCircleEdit.Subject = null;
            findLineEdit.Subject = null;
            blobEdit.Subject = null;
            symbolEdit.Subject = null;
            sharpnessEdit.Subject = null;
            histogramEdit.Subject = null;
            System.GC.Collect();
        }

        public int Channels
        {
            get
            {
                if (calibTool != null)
                    return calibTool.Count;
                else
                    return 0;
            }
        }

        public void selectChannel(int ch)
        {
            if (ch < calibTool.Count)
                calibEdit.Subject = calibTool[ch];
            if (ch < calibCheckerTool.Count)
                calibCheckerEdit.Subject = calibCheckerTool[ch];
            if (ch < alignTool.Count)
                alignEdit.Subject = alignTool[ch];
            if (ch < findLineTool.Count)
                findLineEdit.Subject = findLineTool[ch];
            if (ch < blobTool.Count)
                blobEdit.Subject = blobTool[ch];
            if (ch < findCircleTool.Count)
                findCircleEdit.Subject = findCircleTool[ch];


            symbolEdit.Subject = symbolTool;

            sharpnessEdit.Subject = sharpnessTool;

            histogramEdit.Subject = histogramTool;
        }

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
            this.cirFindPage = new System.Windows.Forms.TabPage();
            this.findCircleEdit = new Cognex.VisionPro.Caliper.CogFindCircleEditV2();
            this.alignPage = new System.Windows.Forms.TabPage();
            this.alignEdit = new Cognex.VisionPro.PMAlign.CogPMAlignEditV2();
            this.checkerCalibPage = new System.Windows.Forms.TabPage();
            this.calibCheckerEdit = new Cognex.VisionPro.CalibFix.CogCalibCheckerboardEditV2();
            this.calibPage = new System.Windows.Forms.TabPage();
            this.calibEdit = new Cognex.VisionPro.CalibFix.CogCalibNPointToNPointEditV2();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.blobPage = new System.Windows.Forms.TabPage();
            this.blobEdit = new Cognex.VisionPro.Blob.CogBlobEditV2();
            this.lineFindPage = new System.Windows.Forms.TabPage();
            this.findLineEdit = new Cognex.VisionPro.Caliper.CogFindLineEditV2();
            this.barcodePage = new System.Windows.Forms.TabPage();
            this.symbolEdit = new Cognex.VisionPro.TwoDSymbol.Cog2DSymbolEditV2();
            this.sharpnessPage = new System.Windows.Forms.TabPage();
            this.sharpnessEdit = new Cognex.VisionPro.ImageProcessing.CogImageSharpnessEditV2();
            this.histogramPage = new System.Windows.Forms.TabPage();
            this.histogramEdit = new Cognex.VisionPro.ImageProcessing.CogHistogramEditV2();
            this.cirFindPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.findCircleEdit)).BeginInit();
            this.alignPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.alignEdit)).BeginInit();
            this.checkerCalibPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.calibCheckerEdit)).BeginInit();
            this.calibPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.calibEdit)).BeginInit();
            this.tabControl.SuspendLayout();
            this.blobPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.blobEdit)).BeginInit();
            this.lineFindPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.findLineEdit)).BeginInit();
            this.barcodePage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.symbolEdit)).BeginInit();
            this.sharpnessPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sharpnessEdit)).BeginInit();
            this.histogramPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.histogramEdit)).BeginInit();
            this.SuspendLayout();
            // 
            // cirFindPage
            // 
            this.cirFindPage.Controls.Add(this.findCircleEdit);
            this.cirFindPage.Location = new System.Drawing.Point(4, 22);
            this.cirFindPage.Name = "cirFindPage";
            this.cirFindPage.Size = new System.Drawing.Size(755, 498);
            this.cirFindPage.TabIndex = 5;
            this.cirFindPage.Text = "Circle Caliper";
            this.cirFindPage.UseVisualStyleBackColor = true;
            // 
            // findCircleEdit
            // 
            this.findCircleEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.findCircleEdit.Location = new System.Drawing.Point(0, 0);
            this.findCircleEdit.MinimumSize = new System.Drawing.Size(489, 0);
            this.findCircleEdit.Name = "findCircleEdit";
            this.findCircleEdit.Size = new System.Drawing.Size(755, 498);
            this.findCircleEdit.SuspendElectricRuns = false;
            this.findCircleEdit.TabIndex = 0;
            // 
            // alignPage
            // 
            this.alignPage.Controls.Add(this.alignEdit);
            this.alignPage.Location = new System.Drawing.Point(4, 22);
            this.alignPage.Name = "alignPage";
            this.alignPage.Size = new System.Drawing.Size(755, 498);
            this.alignPage.TabIndex = 3;
            this.alignPage.Text = "Alignment";
            this.alignPage.UseVisualStyleBackColor = true;
            // 
            // alignEdit
            // 
            this.alignEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.alignEdit.Location = new System.Drawing.Point(0, 0);
            this.alignEdit.MinimumSize = new System.Drawing.Size(489, 0);
            this.alignEdit.Name = "alignEdit";
            this.alignEdit.Size = new System.Drawing.Size(755, 498);
            this.alignEdit.SuspendElectricRuns = false;
            this.alignEdit.TabIndex = 0;
            // 
            // checkerCalibPage
            // 
            this.checkerCalibPage.Controls.Add(this.calibCheckerEdit);
            this.checkerCalibPage.Location = new System.Drawing.Point(4, 22);
            this.checkerCalibPage.Name = "checkerCalibPage";
            this.checkerCalibPage.Size = new System.Drawing.Size(755, 498);
            this.checkerCalibPage.TabIndex = 8;
            this.checkerCalibPage.Text = "Calibration 2";
            this.checkerCalibPage.UseVisualStyleBackColor = true;
            // 
            // calibCheckerEdit
            // 
            this.calibCheckerEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.calibCheckerEdit.Location = new System.Drawing.Point(0, 0);
            this.calibCheckerEdit.MinimumSize = new System.Drawing.Size(489, 0);
            this.calibCheckerEdit.Name = "calibCheckerEdit";
            this.calibCheckerEdit.Size = new System.Drawing.Size(755, 498);
            this.calibCheckerEdit.SuspendElectricRuns = false;
            this.calibCheckerEdit.TabIndex = 0;
            // 
            // calibPage
            // 
            this.calibPage.Controls.Add(this.calibEdit);
            this.calibPage.Location = new System.Drawing.Point(4, 22);
            this.calibPage.Name = "calibPage";
            this.calibPage.Size = new System.Drawing.Size(755, 498);
            this.calibPage.TabIndex = 2;
            this.calibPage.Text = "Calibration 1";
            this.calibPage.UseVisualStyleBackColor = true;
            // 
            // calibEdit
            // 
            this.calibEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.calibEdit.Location = new System.Drawing.Point(0, 0);
            this.calibEdit.MinimumSize = new System.Drawing.Size(489, 0);
            this.calibEdit.Name = "calibEdit";
            this.calibEdit.Size = new System.Drawing.Size(755, 498);
            this.calibEdit.SuspendElectricRuns = false;
            this.calibEdit.TabIndex = 0;
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.calibPage);
            this.tabControl.Controls.Add(this.checkerCalibPage);
            this.tabControl.Controls.Add(this.blobPage);
            this.tabControl.Controls.Add(this.alignPage);
            this.tabControl.Controls.Add(this.lineFindPage);
            this.tabControl.Controls.Add(this.cirFindPage);
            this.tabControl.Controls.Add(this.barcodePage);
            this.tabControl.Controls.Add(this.sharpnessPage);
            this.tabControl.Controls.Add(this.histogramPage);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(763, 524);
            this.tabControl.TabIndex = 0;
            // 
            // blobPage
            // 
            this.blobPage.Controls.Add(this.blobEdit);
            this.blobPage.Location = new System.Drawing.Point(4, 22);
            this.blobPage.Name = "blobPage";
            this.blobPage.Size = new System.Drawing.Size(755, 498);
            this.blobPage.TabIndex = 10;
            this.blobPage.Text = "Blob";
            this.blobPage.UseVisualStyleBackColor = true;
            // 
            // blobEdit
            // 
            this.blobEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.blobEdit.Location = new System.Drawing.Point(0, 0);
            this.blobEdit.MinimumSize = new System.Drawing.Size(489, 0);
            this.blobEdit.Name = "blobEdit";
            this.blobEdit.Size = new System.Drawing.Size(755, 498);
            this.blobEdit.SuspendElectricRuns = false;
            this.blobEdit.TabIndex = 0;
            // 
            // lineFindPage
            // 
            this.lineFindPage.Controls.Add(this.findLineEdit);
            this.lineFindPage.Location = new System.Drawing.Point(4, 22);
            this.lineFindPage.Name = "lineFindPage";
            this.lineFindPage.Size = new System.Drawing.Size(755, 498);
            this.lineFindPage.TabIndex = 11;
            this.lineFindPage.Text = "Line Caliper";
            this.lineFindPage.UseVisualStyleBackColor = true;
            // 
            // findLineEdit
            // 
            this.findLineEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.findLineEdit.Location = new System.Drawing.Point(0, 0);
            this.findLineEdit.MinimumSize = new System.Drawing.Size(489, 0);
            this.findLineEdit.Name = "findLineEdit";
            this.findLineEdit.Size = new System.Drawing.Size(755, 498);
            this.findLineEdit.SuspendElectricRuns = false;
            this.findLineEdit.TabIndex = 0;
            // 
            // barcodePage
            // 
            this.barcodePage.Controls.Add(this.symbolEdit);
            this.barcodePage.Location = new System.Drawing.Point(4, 22);
            this.barcodePage.Name = "barcodePage";
            this.barcodePage.Size = new System.Drawing.Size(755, 498);
            this.barcodePage.TabIndex = 9;
            this.barcodePage.Text = "Barcode";
            this.barcodePage.UseVisualStyleBackColor = true;
            // 
            // symbolEdit
            // 
            this.symbolEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.symbolEdit.Location = new System.Drawing.Point(0, 0);
            this.symbolEdit.MinimumSize = new System.Drawing.Size(489, 0);
            this.symbolEdit.Name = "symbolEdit";
            this.symbolEdit.Size = new System.Drawing.Size(755, 498);
            this.symbolEdit.SuspendElectricRuns = false;
            this.symbolEdit.TabIndex = 0;
            // 
            // sharpnessPage
            // 
            this.sharpnessPage.Controls.Add(this.sharpnessEdit);
            this.sharpnessPage.Location = new System.Drawing.Point(4, 22);
            this.sharpnessPage.Name = "sharpnessPage";
            this.sharpnessPage.Size = new System.Drawing.Size(755, 498);
            this.sharpnessPage.TabIndex = 12;
            this.sharpnessPage.Text = "Sharpness";
            this.sharpnessPage.UseVisualStyleBackColor = true;
            // 
            // sharpnessEdit
            // 
            this.sharpnessEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sharpnessEdit.Location = new System.Drawing.Point(0, 0);
            this.sharpnessEdit.MinimumSize = new System.Drawing.Size(489, 0);
            this.sharpnessEdit.Name = "sharpnessEdit";
            this.sharpnessEdit.Size = new System.Drawing.Size(755, 498);
            this.sharpnessEdit.SuspendElectricRuns = false;
            this.sharpnessEdit.TabIndex = 0;
            // 
            // histogramPage
            // 
            this.histogramPage.Controls.Add(this.histogramEdit);
            this.histogramPage.Location = new System.Drawing.Point(4, 22);
            this.histogramPage.Name = "histogramPage";
            this.histogramPage.Size = new System.Drawing.Size(755, 498);
            this.histogramPage.TabIndex = 13;
            this.histogramPage.Text = "Histogram";
            this.histogramPage.UseVisualStyleBackColor = true;
            // 
            // histogramEdit
            // 
            this.histogramEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.histogramEdit.Location = new System.Drawing.Point(0, 0);
            this.histogramEdit.MinimumSize = new System.Drawing.Size(489, 0);
            this.histogramEdit.Name = "histogramEdit";
            this.histogramEdit.Size = new System.Drawing.Size(755, 498);
            this.histogramEdit.SuspendElectricRuns = false;
            this.histogramEdit.TabIndex = 0;
            // 
            // MeasureConfigEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControl);
            this.Name = "MeasureConfigEdit";
            this.Size = new System.Drawing.Size(763, 524);
            this.cirFindPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.findCircleEdit)).EndInit();
            this.alignPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.alignEdit)).EndInit();
            this.checkerCalibPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.calibCheckerEdit)).EndInit();
            this.calibPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.calibEdit)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.blobPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.blobEdit)).EndInit();
            this.lineFindPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.findLineEdit)).EndInit();
            this.barcodePage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.symbolEdit)).EndInit();
            this.sharpnessPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sharpnessEdit)).EndInit();
            this.histogramPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.histogramEdit)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
