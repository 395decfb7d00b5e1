using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Oblelor.VisionControls {
    /// <summary>
    /// MarkDisplayForm　のデザイン
    /// </summary>
    public partial class MarkDisplayForm : System.Windows.Forms.Form {

        #region フィールド

        #region  Windows フォーム デザイナで生成されたコード

        // メモ : 以下のプロシージャは Windows フォーム デザイナで必要です。
        // Windows フォーム デザイナを使って変更してください。

        private System.Windows.Forms.Button measureButton;
        private System.Windows.Forms.Label rmsErrorLabel;
        private System.Windows.Forms.Label caliperNumLabel;
        private System.Windows.Forms.RadioButton circleSelect;
        private System.Windows.Forms.RadioButton circleCaliperSelect;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button okButton;
        private Cognex.VisionPro.CogDisplayStatusBarV2 statusBar;
        private Cognex.VisionPro.CogDisplayToolbarV2 toolBar;
        private MarkDisplay markDisplay;
        private System.Windows.Forms.Label filterSizeLabel;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.HScrollBar angleStartScrollBar;
        private System.Windows.Forms.HScrollBar angleSpanScrollBar;
        private System.Windows.Forms.HScrollBar xSizeScrollBar;
        private System.Windows.Forms.Label angleSpanLabel;
        private System.Windows.Forms.Label angleStartLabel;
        private System.Windows.Forms.Label xSizeLabel;
        private System.Windows.Forms.HScrollBar caliperNumScrollBar;
        private System.Windows.Forms.HScrollBar caliperWidthScrollBar;
        private System.Windows.Forms.HScrollBar caliperLengthScrollBar;
        private System.Windows.Forms.Label caliperWidthLabel;
        private System.Windows.Forms.Label caliperLengthLabel;
        private System.Windows.Forms.GroupBox searchDirectionGroup;
        private System.Windows.Forms.RadioButton inwardSelect;
        private System.Windows.Forms.RadioButton outwardSelect;
        private System.Windows.Forms.GroupBox shapeTypeGroup;
        private System.Windows.Forms.GroupBox searchModeGroup;
        private System.Windows.Forms.RadioButton maxContrastSelect;
        private System.Windows.Forms.RadioButton firstEdgeSelect;
        private System.Windows.Forms.GroupBox edgePolarityGroup;
        private System.Windows.Forms.RadioButton darkToLightSelect;
        private System.Windows.Forms.RadioButton outlineSelect;
        private System.Windows.Forms.RadioButton lightToDarkSelect;
        private System.Windows.Forms.HScrollBar filterSizeScrollBar;
        private System.Windows.Forms.HScrollBar rmsErrorScrollBar;
        private System.Windows.Forms.HScrollBar contrastThresholdScrollBar;
        private System.Windows.Forms.Label contrastThresholdLabel;
        private System.Windows.Forms.Button upButton;
        private System.Windows.Forms.Button downButton;
        private System.Windows.Forms.Button leftButton;
        private System.Windows.Forms.Button rightButton;
        private System.Windows.Forms.Panel displayPanel;
        private System.Windows.Forms.Button downLargeButton;
        private System.Windows.Forms.Button upLargeButton;
        private System.Windows.Forms.Button leftLargeButton;
        private System.Windows.Forms.Button rightLargeButton;
        private System.Windows.Forms.Button deleteResultButton;
        private System.Windows.Forms.Button addModelButton;
        private System.Windows.Forms.RadioButton cornerRBSelect;
        private System.Windows.Forms.RadioButton cornerLBSelect;
        private System.Windows.Forms.RadioButton cornerRTSelect;
        private System.Windows.Forms.RadioButton cornerLTSelect;
        private System.Windows.Forms.HScrollBar xOffsetScrollBar;
        private System.Windows.Forms.Label xOffsetLabel;
        private System.Windows.Forms.HScrollBar yOffsetScrollBar;
        private System.Windows.Forms.Label yOffsetLabel;
        private System.Windows.Forms.RadioButton edgeBottomSelect;
        private System.Windows.Forms.RadioButton edgeRightSelect;
        private System.Windows.Forms.RadioButton edgeLeftSelect;
        private System.Windows.Forms.RadioButton edgeTopSelect;
        private System.Windows.Forms.RadioButton rectangleCaliperSelect;
        private System.Windows.Forms.RadioButton rectangleSelect;
        private System.Windows.Forms.HScrollBar ySizeScrollBar;
        private System.Windows.Forms.Label ySizeLabel;
        private System.ComponentModel.IContainer components = null;

        #endregion // Windows フォーム デザイナで生成されたコード

        #endregion フィールド

        #region メソッド
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MarkDisplayForm));
            MarkShapes markDisplayShapes = new MarkShapes();
            this.contrastThresholdLabel = new System.Windows.Forms.Label();
            this.rmsErrorLabel = new System.Windows.Forms.Label();
            this.filterSizeLabel = new System.Windows.Forms.Label();
            this.angleSpanLabel = new System.Windows.Forms.Label();
            this.angleStartLabel = new System.Windows.Forms.Label();
            this.xSizeLabel = new System.Windows.Forms.Label();
            this.xSizeScrollBar = new System.Windows.Forms.HScrollBar();
            this.angleStartScrollBar = new System.Windows.Forms.HScrollBar();
            this.angleSpanScrollBar = new System.Windows.Forms.HScrollBar();
            this.caliperNumLabel = new System.Windows.Forms.Label();
            this.cancelButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.measureButton = new System.Windows.Forms.Button();
            this.statusBar = new Cognex.VisionPro.CogDisplayStatusBarV2();
            this.toolBar = new Cognex.VisionPro.CogDisplayToolbarV2();
            this.panel2 = new System.Windows.Forms.Panel();
            this.ySizeScrollBar = new System.Windows.Forms.HScrollBar();
            this.ySizeLabel = new System.Windows.Forms.Label();
            this.xOffsetScrollBar = new System.Windows.Forms.HScrollBar();
            this.xOffsetLabel = new System.Windows.Forms.Label();
            this.yOffsetScrollBar = new System.Windows.Forms.HScrollBar();
            this.yOffsetLabel = new System.Windows.Forms.Label();
            this.filterSizeScrollBar = new System.Windows.Forms.HScrollBar();
            this.searchDirectionGroup = new System.Windows.Forms.GroupBox();
            this.inwardSelect = new System.Windows.Forms.RadioButton();
            this.outwardSelect = new System.Windows.Forms.RadioButton();
            this.edgePolarityGroup = new System.Windows.Forms.GroupBox();
            this.darkToLightSelect = new System.Windows.Forms.RadioButton();
            this.outlineSelect = new System.Windows.Forms.RadioButton();
            this.lightToDarkSelect = new System.Windows.Forms.RadioButton();
            this.rmsErrorScrollBar = new System.Windows.Forms.HScrollBar();
            this.shapeTypeGroup = new System.Windows.Forms.GroupBox();
            this.rectangleSelect = new System.Windows.Forms.RadioButton();
            this.rectangleCaliperSelect = new System.Windows.Forms.RadioButton();
            this.edgeBottomSelect = new System.Windows.Forms.RadioButton();
            this.edgeRightSelect = new System.Windows.Forms.RadioButton();
            this.edgeLeftSelect = new System.Windows.Forms.RadioButton();
            this.edgeTopSelect = new System.Windows.Forms.RadioButton();
            this.cornerRBSelect = new System.Windows.Forms.RadioButton();
            this.circleSelect = new System.Windows.Forms.RadioButton();
            this.cornerLBSelect = new System.Windows.Forms.RadioButton();
            this.cornerRTSelect = new System.Windows.Forms.RadioButton();
            this.circleCaliperSelect = new System.Windows.Forms.RadioButton();
            this.cornerLTSelect = new System.Windows.Forms.RadioButton();
            this.contrastThresholdScrollBar = new System.Windows.Forms.HScrollBar();
            this.searchModeGroup = new System.Windows.Forms.GroupBox();
            this.maxContrastSelect = new System.Windows.Forms.RadioButton();
            this.firstEdgeSelect = new System.Windows.Forms.RadioButton();
            this.deleteResultButton = new System.Windows.Forms.Button();
            this.addModelButton = new System.Windows.Forms.Button();
            this.caliperNumScrollBar = new System.Windows.Forms.HScrollBar();
            this.caliperLengthScrollBar = new System.Windows.Forms.HScrollBar();
            this.caliperLengthLabel = new System.Windows.Forms.Label();
            this.caliperWidthLabel = new System.Windows.Forms.Label();
            this.caliperWidthScrollBar = new System.Windows.Forms.HScrollBar();
            this.displayPanel = new System.Windows.Forms.Panel();
            this.downLargeButton = new System.Windows.Forms.Button();
            this.upLargeButton = new System.Windows.Forms.Button();
            this.leftLargeButton = new System.Windows.Forms.Button();
            this.rightLargeButton = new System.Windows.Forms.Button();
            this.rightButton = new System.Windows.Forms.Button();
            this.leftButton = new System.Windows.Forms.Button();
            this.upButton = new System.Windows.Forms.Button();
            this.downButton = new System.Windows.Forms.Button();
            this.markDisplay = new Oblelor.VisionControls.MarkDisplay();
            this.panel2.SuspendLayout();
            this.searchDirectionGroup.SuspendLayout();
            this.edgePolarityGroup.SuspendLayout();
            this.shapeTypeGroup.SuspendLayout();
            this.searchModeGroup.SuspendLayout();
            this.displayPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // contrastThresholdLabel
            // 
            this.contrastThresholdLabel.AutoSize = true;
            this.contrastThresholdLabel.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.contrastThresholdLabel.Location = new System.Drawing.Point(12, 585);
            this.contrastThresholdLabel.Name = "contrastThresholdLabel";
            this.contrastThresholdLabel.Size = new System.Drawing.Size(135, 13);
            this.contrastThresholdLabel.TabIndex = 69;
            this.contrastThresholdLabel.Text = "Contrast Threshold";
            // 
            // rmsErrorLabel
            // 
            this.rmsErrorLabel.AutoSize = true;
            this.rmsErrorLabel.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.rmsErrorLabel.Location = new System.Drawing.Point(12, 626);
            this.rmsErrorLabel.Name = "rmsErrorLabel";
            this.rmsErrorLabel.Size = new System.Drawing.Size(105, 13);
            this.rmsErrorLabel.TabIndex = 61;
            this.rmsErrorLabel.Text = "Max RMS Error";
            // 
            // filterSizeLabel
            // 
            this.filterSizeLabel.AutoSize = true;
            this.filterSizeLabel.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.filterSizeLabel.Location = new System.Drawing.Point(12, 667);
            this.filterSizeLabel.Name = "filterSizeLabel";
            this.filterSizeLabel.Size = new System.Drawing.Size(137, 13);
            this.filterSizeLabel.TabIndex = 98;
            this.filterSizeLabel.Text = "Filter Size in Pixels";
            // 
            // angleSpanLabel
            // 
            this.angleSpanLabel.AutoSize = true;
            this.angleSpanLabel.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.angleSpanLabel.Location = new System.Drawing.Point(12, 421);
            this.angleSpanLabel.Name = "angleSpanLabel";
            this.angleSpanLabel.Size = new System.Drawing.Size(79, 13);
            this.angleSpanLabel.TabIndex = 109;
            this.angleSpanLabel.Text = "Angle Span";
            // 
            // angleStartLabel
            // 
            this.angleStartLabel.AutoSize = true;
            this.angleStartLabel.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.angleStartLabel.Location = new System.Drawing.Point(12, 380);
            this.angleStartLabel.Name = "angleStartLabel";
            this.angleStartLabel.Size = new System.Drawing.Size(82, 13);
            this.angleStartLabel.TabIndex = 108;
            this.angleStartLabel.Text = "Angle Start";
            // 
            // xSizeLabel
            // 
            this.xSizeLabel.AutoSize = true;
            this.xSizeLabel.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.xSizeLabel.Location = new System.Drawing.Point(12, 216);
            this.xSizeLabel.Name = "xSizeLabel";
            this.xSizeLabel.Size = new System.Drawing.Size(49, 13);
            this.xSizeLabel.TabIndex = 107;
            this.xSizeLabel.Text = "X Size";
            // 
            // xSizeScrollBar
            // 
            this.xSizeScrollBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.xSizeScrollBar.LargeChange = 100;
            this.xSizeScrollBar.Location = new System.Drawing.Point(12, 232);
            this.xSizeScrollBar.Maximum = 3099;
            this.xSizeScrollBar.Minimum = 20;
            this.xSizeScrollBar.Name = "xSizeScrollBar";
            this.xSizeScrollBar.Size = new System.Drawing.Size(412, 22);
            this.xSizeScrollBar.TabIndex = 101;
            this.xSizeScrollBar.Value = 100;
            // 
            // angleStartScrollBar
            // 
            this.angleStartScrollBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.angleStartScrollBar.LargeChange = 1;
            this.angleStartScrollBar.Location = new System.Drawing.Point(12, 396);
            this.angleStartScrollBar.Maximum = 360;
            this.angleStartScrollBar.Minimum = -360;
            this.angleStartScrollBar.Name = "angleStartScrollBar";
            this.angleStartScrollBar.Size = new System.Drawing.Size(412, 22);
            this.angleStartScrollBar.TabIndex = 104;
            this.angleStartScrollBar.Value = 1;
            // 
            // angleSpanScrollBar
            // 
            this.angleSpanScrollBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.angleSpanScrollBar.LargeChange = 1;
            this.angleSpanScrollBar.Location = new System.Drawing.Point(12, 437);
            this.angleSpanScrollBar.Maximum = 360;
            this.angleSpanScrollBar.Minimum = 10;
            this.angleSpanScrollBar.Name = "angleSpanScrollBar";
            this.angleSpanScrollBar.Size = new System.Drawing.Size(412, 22);
            this.angleSpanScrollBar.TabIndex = 103;
            this.angleSpanScrollBar.Value = 10;
            // 
            // caliperNumLabel
            // 
            this.caliperNumLabel.AutoSize = true;
            this.caliperNumLabel.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.caliperNumLabel.Location = new System.Drawing.Point(12, 462);
            this.caliperNumLabel.Name = "caliperNumLabel";
            this.caliperNumLabel.Size = new System.Drawing.Size(125, 13);
            this.caliperNumLabel.TabIndex = 59;
            this.caliperNumLabel.Text = "Number of Caliper";
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.cancelButton.Location = new System.Drawing.Point(350, 715);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(80, 40);
            this.cancelButton.TabIndex = 85;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.okButton.Location = new System.Drawing.Point(265, 715);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(80, 40);
            this.okButton.TabIndex = 84;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // measureButton
            // 
            this.measureButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.measureButton.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.measureButton.Location = new System.Drawing.Point(179, 715);
            this.measureButton.Name = "measureButton";
            this.measureButton.Size = new System.Drawing.Size(80, 40);
            this.measureButton.TabIndex = 70;
            this.measureButton.Text = "Measure";
            this.measureButton.UseVisualStyleBackColor = true;
            this.measureButton.Click += new System.EventHandler(this.measureButton_Click);
            // 
            // statusBar
            // 
            this.statusBar.AutoSize = true;
            this.statusBar.CoordinateSpaceName = "*\\#";
            this.statusBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.statusBar.Location = new System.Drawing.Point(0, 737);
            this.statusBar.Name = "statusBar";
            this.statusBar.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.statusBar.Size = new System.Drawing.Size(567, 24);
            this.statusBar.TabIndex = 2;
            // 
            // toolBar
            // 
            this.toolBar.AutoSize = true;
            this.toolBar.Dock = System.Windows.Forms.DockStyle.Top;
            this.toolBar.Location = new System.Drawing.Point(0, 0);
            this.toolBar.Name = "toolBar";
            this.toolBar.Size = new System.Drawing.Size(567, 25);
            this.toolBar.TabIndex = 3;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.ySizeScrollBar);
            this.panel2.Controls.Add(this.ySizeLabel);
            this.panel2.Controls.Add(this.xOffsetScrollBar);
            this.panel2.Controls.Add(this.xOffsetLabel);
            this.panel2.Controls.Add(this.yOffsetScrollBar);
            this.panel2.Controls.Add(this.yOffsetLabel);
            this.panel2.Controls.Add(this.caliperNumLabel);
            this.panel2.Controls.Add(this.filterSizeScrollBar);
            this.panel2.Controls.Add(this.searchDirectionGroup);
            this.panel2.Controls.Add(this.angleSpanScrollBar);
            this.panel2.Controls.Add(this.xSizeScrollBar);
            this.panel2.Controls.Add(this.angleStartScrollBar);
            this.panel2.Controls.Add(this.edgePolarityGroup);
            this.panel2.Controls.Add(this.rmsErrorScrollBar);
            this.panel2.Controls.Add(this.shapeTypeGroup);
            this.panel2.Controls.Add(this.angleStartLabel);
            this.panel2.Controls.Add(this.contrastThresholdScrollBar);
            this.panel2.Controls.Add(this.searchModeGroup);
            this.panel2.Controls.Add(this.angleSpanLabel);
            this.panel2.Controls.Add(this.deleteResultButton);
            this.panel2.Controls.Add(this.filterSizeLabel);
            this.panel2.Controls.Add(this.addModelButton);
            this.panel2.Controls.Add(this.caliperNumScrollBar);
            this.panel2.Controls.Add(this.measureButton);
            this.panel2.Controls.Add(this.rmsErrorLabel);
            this.panel2.Controls.Add(this.okButton);
            this.panel2.Controls.Add(this.caliperLengthScrollBar);
            this.panel2.Controls.Add(this.cancelButton);
            this.panel2.Controls.Add(this.caliperLengthLabel);
            this.panel2.Controls.Add(this.xSizeLabel);
            this.panel2.Controls.Add(this.caliperWidthLabel);
            this.panel2.Controls.Add(this.caliperWidthScrollBar);
            this.panel2.Controls.Add(this.contrastThresholdLabel);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel2.Location = new System.Drawing.Point(567, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(437, 761);
            this.panel2.TabIndex = 5;
            // 
            // ySizeScrollBar
            // 
            this.ySizeScrollBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ySizeScrollBar.LargeChange = 100;
            this.ySizeScrollBar.Location = new System.Drawing.Point(12, 273);
            this.ySizeScrollBar.Maximum = 3099;
            this.ySizeScrollBar.Minimum = 20;
            this.ySizeScrollBar.Name = "ySizeScrollBar";
            this.ySizeScrollBar.Size = new System.Drawing.Size(412, 22);
            this.ySizeScrollBar.TabIndex = 133;
            this.ySizeScrollBar.Value = 100;
            // 
            // ySizeLabel
            // 
            this.ySizeLabel.AutoSize = true;
            this.ySizeLabel.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ySizeLabel.Location = new System.Drawing.Point(12, 257);
            this.ySizeLabel.Name = "ySizeLabel";
            this.ySizeLabel.Size = new System.Drawing.Size(49, 13);
            this.ySizeLabel.TabIndex = 134;
            this.ySizeLabel.Text = "Y Size";
            // 
            // xOffsetScrollBar
            // 
            this.xOffsetScrollBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.xOffsetScrollBar.LargeChange = 100;
            this.xOffsetScrollBar.Location = new System.Drawing.Point(12, 314);
            this.xOffsetScrollBar.Maximum = 10099;
            this.xOffsetScrollBar.Minimum = 100;
            this.xOffsetScrollBar.Name = "xOffsetScrollBar";
            this.xOffsetScrollBar.Size = new System.Drawing.Size(412, 22);
            this.xOffsetScrollBar.TabIndex = 131;
            this.xOffsetScrollBar.Value = 100;
            // 
            // xOffsetLabel
            // 
            this.xOffsetLabel.AutoSize = true;
            this.xOffsetLabel.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.xOffsetLabel.Location = new System.Drawing.Point(12, 298);
            this.xOffsetLabel.Name = "xOffsetLabel";
            this.xOffsetLabel.Size = new System.Drawing.Size(62, 13);
            this.xOffsetLabel.TabIndex = 132;
            this.xOffsetLabel.Text = "X Offset";
            // 
            // yOffsetScrollBar
            // 
            this.yOffsetScrollBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.yOffsetScrollBar.LargeChange = 100;
            this.yOffsetScrollBar.Location = new System.Drawing.Point(12, 355);
            this.yOffsetScrollBar.Maximum = 10099;
            this.yOffsetScrollBar.Minimum = 100;
            this.yOffsetScrollBar.Name = "yOffsetScrollBar";
            this.yOffsetScrollBar.Size = new System.Drawing.Size(412, 22);
            this.yOffsetScrollBar.TabIndex = 129;
            this.yOffsetScrollBar.Value = 100;
            // 
            // yOffsetLabel
            // 
            this.yOffsetLabel.AutoSize = true;
            this.yOffsetLabel.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.yOffsetLabel.Location = new System.Drawing.Point(12, 339);
            this.yOffsetLabel.Name = "yOffsetLabel";
            this.yOffsetLabel.Size = new System.Drawing.Size(62, 13);
            this.yOffsetLabel.TabIndex = 130;
            this.yOffsetLabel.Text = "Y Offset";
            // 
            // filterSizeScrollBar
            // 
            this.filterSizeScrollBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.filterSizeScrollBar.LargeChange = 1;
            this.filterSizeScrollBar.Location = new System.Drawing.Point(12, 683);
            this.filterSizeScrollBar.Maximum = 20;
            this.filterSizeScrollBar.Minimum = 1;
            this.filterSizeScrollBar.Name = "filterSizeScrollBar";
            this.filterSizeScrollBar.Size = new System.Drawing.Size(412, 22);
            this.filterSizeScrollBar.TabIndex = 121;
            this.filterSizeScrollBar.Value = 1;
            // 
            // searchDirectionGroup
            // 
            this.searchDirectionGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.searchDirectionGroup.Controls.Add(this.inwardSelect);
            this.searchDirectionGroup.Controls.Add(this.outwardSelect);
            this.searchDirectionGroup.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.searchDirectionGroup.Location = new System.Drawing.Point(127, 139);
            this.searchDirectionGroup.Name = "searchDirectionGroup";
            this.searchDirectionGroup.Size = new System.Drawing.Size(123, 70);
            this.searchDirectionGroup.TabIndex = 116;
            this.searchDirectionGroup.TabStop = false;
            this.searchDirectionGroup.Text = "Direction";
            // 
            // inwardSelect
            // 
            this.inwardSelect.Appearance = System.Windows.Forms.Appearance.Button;
            this.inwardSelect.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.inwardSelect.Image = global::Oblelor.VisionControls.Properties.Resources.inward;
            this.inwardSelect.Location = new System.Drawing.Point(8, 15);
            this.inwardSelect.Name = "inwardSelect";
            this.inwardSelect.Size = new System.Drawing.Size(50, 50);
            this.inwardSelect.TabIndex = 74;
            this.inwardSelect.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.inwardSelect.UseVisualStyleBackColor = true;
            this.inwardSelect.CheckedChanged += new System.EventHandler(this.searchDirectionSelect_CheckedChanged);
            // 
            // outwardSelect
            // 
            this.outwardSelect.Appearance = System.Windows.Forms.Appearance.Button;
            this.outwardSelect.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.outwardSelect.Image = global::Oblelor.VisionControls.Properties.Resources.outward;
            this.outwardSelect.Location = new System.Drawing.Point(64, 14);
            this.outwardSelect.Name = "outwardSelect";
            this.outwardSelect.Size = new System.Drawing.Size(50, 50);
            this.outwardSelect.TabIndex = 73;
            this.outwardSelect.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.outwardSelect.UseVisualStyleBackColor = true;
            this.outwardSelect.CheckedChanged += new System.EventHandler(this.searchDirectionSelect_CheckedChanged);
            // 
            // edgePolarityGroup
            // 
            this.edgePolarityGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.edgePolarityGroup.Controls.Add(this.darkToLightSelect);
            this.edgePolarityGroup.Controls.Add(this.outlineSelect);
            this.edgePolarityGroup.Controls.Add(this.lightToDarkSelect);
            this.edgePolarityGroup.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.edgePolarityGroup.Location = new System.Drawing.Point(256, 140);
            this.edgePolarityGroup.Name = "edgePolarityGroup";
            this.edgePolarityGroup.Size = new System.Drawing.Size(174, 69);
            this.edgePolarityGroup.TabIndex = 117;
            this.edgePolarityGroup.TabStop = false;
            this.edgePolarityGroup.Text = "Polarity";
            // 
            // darkToLightSelect
            // 
            this.darkToLightSelect.Appearance = System.Windows.Forms.Appearance.Button;
            this.darkToLightSelect.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.darkToLightSelect.Image = global::Oblelor.VisionControls.Properties.Resources.dark2light;
            this.darkToLightSelect.Location = new System.Drawing.Point(118, 15);
            this.darkToLightSelect.Name = "darkToLightSelect";
            this.darkToLightSelect.Size = new System.Drawing.Size(50, 50);
            this.darkToLightSelect.TabIndex = 75;
            this.darkToLightSelect.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.darkToLightSelect.UseVisualStyleBackColor = true;
            this.darkToLightSelect.CheckedChanged += new System.EventHandler(this.edgePolaritySelect_CheckedChanged);
            // 
            // outlineSelect
            // 
            this.outlineSelect.Appearance = System.Windows.Forms.Appearance.Button;
            this.outlineSelect.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.outlineSelect.Image = global::Oblelor.VisionControls.Properties.Resources.dontcare;
            this.outlineSelect.Location = new System.Drawing.Point(6, 15);
            this.outlineSelect.Name = "outlineSelect";
            this.outlineSelect.Size = new System.Drawing.Size(50, 50);
            this.outlineSelect.TabIndex = 74;
            this.outlineSelect.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.outlineSelect.UseVisualStyleBackColor = true;
            this.outlineSelect.CheckedChanged += new System.EventHandler(this.edgePolaritySelect_CheckedChanged);
            // 
            // lightToDarkSelect
            // 
            this.lightToDarkSelect.Appearance = System.Windows.Forms.Appearance.Button;
            this.lightToDarkSelect.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lightToDarkSelect.Image = global::Oblelor.VisionControls.Properties.Resources.light2dark;
            this.lightToDarkSelect.Location = new System.Drawing.Point(62, 15);
            this.lightToDarkSelect.Name = "lightToDarkSelect";
            this.lightToDarkSelect.Size = new System.Drawing.Size(50, 50);
            this.lightToDarkSelect.TabIndex = 73;
            this.lightToDarkSelect.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lightToDarkSelect.UseVisualStyleBackColor = true;
            this.lightToDarkSelect.CheckedChanged += new System.EventHandler(this.edgePolaritySelect_CheckedChanged);
            // 
            // rmsErrorScrollBar
            // 
            this.rmsErrorScrollBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rmsErrorScrollBar.LargeChange = 1;
            this.rmsErrorScrollBar.Location = new System.Drawing.Point(12, 642);
            this.rmsErrorScrollBar.Maximum = 10;
            this.rmsErrorScrollBar.Minimum = 1;
            this.rmsErrorScrollBar.Name = "rmsErrorScrollBar";
            this.rmsErrorScrollBar.Size = new System.Drawing.Size(412, 22);
            this.rmsErrorScrollBar.TabIndex = 120;
            this.rmsErrorScrollBar.Value = 1;
            // 
            // shapeTypeGroup
            // 
            this.shapeTypeGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.shapeTypeGroup.Controls.Add(this.rectangleSelect);
            this.shapeTypeGroup.Controls.Add(this.rectangleCaliperSelect);
            this.shapeTypeGroup.Controls.Add(this.edgeBottomSelect);
            this.shapeTypeGroup.Controls.Add(this.edgeRightSelect);
            this.shapeTypeGroup.Controls.Add(this.edgeLeftSelect);
            this.shapeTypeGroup.Controls.Add(this.edgeTopSelect);
            this.shapeTypeGroup.Controls.Add(this.cornerRBSelect);
            this.shapeTypeGroup.Controls.Add(this.circleSelect);
            this.shapeTypeGroup.Controls.Add(this.cornerLBSelect);
            this.shapeTypeGroup.Controls.Add(this.cornerRTSelect);
            this.shapeTypeGroup.Controls.Add(this.circleCaliperSelect);
            this.shapeTypeGroup.Controls.Add(this.cornerLTSelect);
            this.shapeTypeGroup.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.shapeTypeGroup.Location = new System.Drawing.Point(7, 6);
            this.shapeTypeGroup.Name = "shapeTypeGroup";
            this.shapeTypeGroup.Size = new System.Drawing.Size(422, 130);
            this.shapeTypeGroup.TabIndex = 115;
            this.shapeTypeGroup.TabStop = false;
            this.shapeTypeGroup.Text = "Shape Type";
            // 
            // rectangleSelect
            // 
            this.rectangleSelect.Appearance = System.Windows.Forms.Appearance.Button;
            this.rectangleSelect.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.rectangleSelect.Image = global::Oblelor.VisionControls.Properties.Resources.rect;
            this.rectangleSelect.Location = new System.Drawing.Point(59, 16);
            this.rectangleSelect.Name = "rectangleSelect";
            this.rectangleSelect.Size = new System.Drawing.Size(50, 50);
            this.rectangleSelect.TabIndex = 123;
            this.rectangleSelect.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rectangleSelect.UseVisualStyleBackColor = true;
            this.rectangleSelect.CheckedChanged += new System.EventHandler(this.shapeSelect_CheckedChanged);
            // 
            // rectangleCaliperSelect
            // 
            this.rectangleCaliperSelect.Appearance = System.Windows.Forms.Appearance.Button;
            this.rectangleCaliperSelect.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.rectangleCaliperSelect.Image = ((System.Drawing.Image)(resources.GetObject("rectangleCaliperSelect.Image")));
            this.rectangleCaliperSelect.Location = new System.Drawing.Point(59, 70);
            this.rectangleCaliperSelect.Name = "rectangleCaliperSelect";
            this.rectangleCaliperSelect.Size = new System.Drawing.Size(50, 50);
            this.rectangleCaliperSelect.TabIndex = 122;
            this.rectangleCaliperSelect.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rectangleCaliperSelect.UseVisualStyleBackColor = true;
            this.rectangleCaliperSelect.CheckedChanged += new System.EventHandler(this.shapeSelect_CheckedChanged);
            // 
            // edgeBottomSelect
            // 
            this.edgeBottomSelect.Appearance = System.Windows.Forms.Appearance.Button;
            this.edgeBottomSelect.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.edgeBottomSelect.Image = global::Oblelor.VisionControls.Properties.Resources.edge_d;
            this.edgeBottomSelect.Location = new System.Drawing.Point(275, 70);
            this.edgeBottomSelect.Name = "edgeBottomSelect";
            this.edgeBottomSelect.Size = new System.Drawing.Size(50, 50);
            this.edgeBottomSelect.TabIndex = 121;
            this.edgeBottomSelect.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.edgeBottomSelect.UseVisualStyleBackColor = true;
            this.edgeBottomSelect.CheckedChanged += new System.EventHandler(this.shapeSelect_CheckedChanged);
            // 
            // edgeRightSelect
            // 
            this.edgeRightSelect.Appearance = System.Windows.Forms.Appearance.Button;
            this.edgeRightSelect.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.edgeRightSelect.Image = global::Oblelor.VisionControls.Properties.Resources.edge_r;
            this.edgeRightSelect.Location = new System.Drawing.Point(275, 16);
            this.edgeRightSelect.Name = "edgeRightSelect";
            this.edgeRightSelect.Size = new System.Drawing.Size(50, 50);
            this.edgeRightSelect.TabIndex = 120;
            this.edgeRightSelect.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.edgeRightSelect.UseVisualStyleBackColor = true;
            this.edgeRightSelect.CheckedChanged += new System.EventHandler(this.shapeSelect_CheckedChanged);
            // 
            // edgeLeftSelect
            // 
            this.edgeLeftSelect.Appearance = System.Windows.Forms.Appearance.Button;
            this.edgeLeftSelect.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.edgeLeftSelect.Image = global::Oblelor.VisionControls.Properties.Resources.edge_l;
            this.edgeLeftSelect.Location = new System.Drawing.Point(221, 70);
            this.edgeLeftSelect.Name = "edgeLeftSelect";
            this.edgeLeftSelect.Size = new System.Drawing.Size(50, 50);
            this.edgeLeftSelect.TabIndex = 119;
            this.edgeLeftSelect.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.edgeLeftSelect.UseVisualStyleBackColor = true;
            this.edgeLeftSelect.CheckedChanged += new System.EventHandler(this.shapeSelect_CheckedChanged);
            // 
            // edgeTopSelect
            // 
            this.edgeTopSelect.Appearance = System.Windows.Forms.Appearance.Button;
            this.edgeTopSelect.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.edgeTopSelect.Image = global::Oblelor.VisionControls.Properties.Resources.edge_u;
            this.edgeTopSelect.Location = new System.Drawing.Point(221, 16);
            this.edgeTopSelect.Name = "edgeTopSelect";
            this.edgeTopSelect.Size = new System.Drawing.Size(50, 50);
            this.edgeTopSelect.TabIndex = 118;
            this.edgeTopSelect.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.edgeTopSelect.UseVisualStyleBackColor = true;
            this.edgeTopSelect.CheckedChanged += new System.EventHandler(this.shapeSelect_CheckedChanged);
            // 
            // cornerRBSelect
            // 
            this.cornerRBSelect.Appearance = System.Windows.Forms.Appearance.Button;
            this.cornerRBSelect.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.cornerRBSelect.Image = global::Oblelor.VisionControls.Properties.Resources.corner_rd;
            this.cornerRBSelect.Location = new System.Drawing.Point(167, 70);
            this.cornerRBSelect.Name = "cornerRBSelect";
            this.cornerRBSelect.Size = new System.Drawing.Size(50, 50);
            this.cornerRBSelect.TabIndex = 117;
            this.cornerRBSelect.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cornerRBSelect.UseVisualStyleBackColor = true;
            this.cornerRBSelect.CheckedChanged += new System.EventHandler(this.shapeSelect_CheckedChanged);
            // 
            // circleSelect
            // 
            this.circleSelect.Appearance = System.Windows.Forms.Appearance.Button;
            this.circleSelect.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.circleSelect.Image = global::Oblelor.VisionControls.Properties.Resources.circle;
            this.circleSelect.Location = new System.Drawing.Point(5, 16);
            this.circleSelect.Name = "circleSelect";
            this.circleSelect.Size = new System.Drawing.Size(50, 50);
            this.circleSelect.TabIndex = 74;
            this.circleSelect.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.circleSelect.UseVisualStyleBackColor = true;
            this.circleSelect.CheckedChanged += new System.EventHandler(this.shapeSelect_CheckedChanged);
            // 
            // cornerLBSelect
            // 
            this.cornerLBSelect.Appearance = System.Windows.Forms.Appearance.Button;
            this.cornerLBSelect.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.cornerLBSelect.Image = global::Oblelor.VisionControls.Properties.Resources.corner_ld;
            this.cornerLBSelect.Location = new System.Drawing.Point(113, 70);
            this.cornerLBSelect.Name = "cornerLBSelect";
            this.cornerLBSelect.Size = new System.Drawing.Size(50, 50);
            this.cornerLBSelect.TabIndex = 117;
            this.cornerLBSelect.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cornerLBSelect.UseVisualStyleBackColor = true;
            this.cornerLBSelect.CheckedChanged += new System.EventHandler(this.shapeSelect_CheckedChanged);
            // 
            // cornerRTSelect
            // 
            this.cornerRTSelect.Appearance = System.Windows.Forms.Appearance.Button;
            this.cornerRTSelect.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.cornerRTSelect.Image = global::Oblelor.VisionControls.Properties.Resources.corner_ru;
            this.cornerRTSelect.Location = new System.Drawing.Point(167, 16);
            this.cornerRTSelect.Name = "cornerRTSelect";
            this.cornerRTSelect.Size = new System.Drawing.Size(50, 50);
            this.cornerRTSelect.TabIndex = 74;
            this.cornerRTSelect.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cornerRTSelect.UseVisualStyleBackColor = true;
            this.cornerRTSelect.CheckedChanged += new System.EventHandler(this.shapeSelect_CheckedChanged);
            // 
            // circleCaliperSelect
            // 
            this.circleCaliperSelect.Appearance = System.Windows.Forms.Appearance.Button;
            this.circleCaliperSelect.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.circleCaliperSelect.Image = global::Oblelor.VisionControls.Properties.Resources.caliper;
            this.circleCaliperSelect.Location = new System.Drawing.Point(5, 70);
            this.circleCaliperSelect.Name = "circleCaliperSelect";
            this.circleCaliperSelect.Size = new System.Drawing.Size(50, 50);
            this.circleCaliperSelect.TabIndex = 73;
            this.circleCaliperSelect.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.circleCaliperSelect.UseVisualStyleBackColor = true;
            this.circleCaliperSelect.CheckedChanged += new System.EventHandler(this.shapeSelect_CheckedChanged);
            // 
            // cornerLTSelect
            // 
            this.cornerLTSelect.Appearance = System.Windows.Forms.Appearance.Button;
            this.cornerLTSelect.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.cornerLTSelect.Image = global::Oblelor.VisionControls.Properties.Resources.corner_lu;
            this.cornerLTSelect.Location = new System.Drawing.Point(113, 16);
            this.cornerLTSelect.Name = "cornerLTSelect";
            this.cornerLTSelect.Size = new System.Drawing.Size(50, 50);
            this.cornerLTSelect.TabIndex = 73;
            this.cornerLTSelect.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cornerLTSelect.UseVisualStyleBackColor = true;
            this.cornerLTSelect.CheckedChanged += new System.EventHandler(this.shapeSelect_CheckedChanged);
            // 
            // contrastThresholdScrollBar
            // 
            this.contrastThresholdScrollBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.contrastThresholdScrollBar.LargeChange = 1;
            this.contrastThresholdScrollBar.Location = new System.Drawing.Point(12, 601);
            this.contrastThresholdScrollBar.Maximum = 20;
            this.contrastThresholdScrollBar.Minimum = 1;
            this.contrastThresholdScrollBar.Name = "contrastThresholdScrollBar";
            this.contrastThresholdScrollBar.Size = new System.Drawing.Size(412, 22);
            this.contrastThresholdScrollBar.TabIndex = 128;
            this.contrastThresholdScrollBar.Value = 1;
            // 
            // searchModeGroup
            // 
            this.searchModeGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.searchModeGroup.Controls.Add(this.maxContrastSelect);
            this.searchModeGroup.Controls.Add(this.firstEdgeSelect);
            this.searchModeGroup.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.searchModeGroup.Location = new System.Drawing.Point(1, 139);
            this.searchModeGroup.Name = "searchModeGroup";
            this.searchModeGroup.Size = new System.Drawing.Size(120, 70);
            this.searchModeGroup.TabIndex = 118;
            this.searchModeGroup.TabStop = false;
            this.searchModeGroup.Text = "Contrast";
            // 
            // maxContrastSelect
            // 
            this.maxContrastSelect.Appearance = System.Windows.Forms.Appearance.Button;
            this.maxContrastSelect.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.maxContrastSelect.Image = global::Oblelor.VisionControls.Properties.Resources.maxcontrast;
            this.maxContrastSelect.Location = new System.Drawing.Point(62, 14);
            this.maxContrastSelect.Name = "maxContrastSelect";
            this.maxContrastSelect.Size = new System.Drawing.Size(50, 50);
            this.maxContrastSelect.TabIndex = 74;
            this.maxContrastSelect.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.maxContrastSelect.UseVisualStyleBackColor = true;
            this.maxContrastSelect.CheckedChanged += new System.EventHandler(this.searchModeSelect_CheckedChanged);
            // 
            // firstEdgeSelect
            // 
            this.firstEdgeSelect.Appearance = System.Windows.Forms.Appearance.Button;
            this.firstEdgeSelect.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.firstEdgeSelect.Image = global::Oblelor.VisionControls.Properties.Resources.fromedge;
            this.firstEdgeSelect.Location = new System.Drawing.Point(6, 14);
            this.firstEdgeSelect.Name = "firstEdgeSelect";
            this.firstEdgeSelect.Size = new System.Drawing.Size(50, 50);
            this.firstEdgeSelect.TabIndex = 73;
            this.firstEdgeSelect.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.firstEdgeSelect.UseVisualStyleBackColor = true;
            this.firstEdgeSelect.CheckedChanged += new System.EventHandler(this.searchModeSelect_CheckedChanged);
            // 
            // deleteResultButton
            // 
            this.deleteResultButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.deleteResultButton.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.deleteResultButton.Location = new System.Drawing.Point(93, 715);
            this.deleteResultButton.Name = "deleteResultButton";
            this.deleteResultButton.Size = new System.Drawing.Size(80, 40);
            this.deleteResultButton.TabIndex = 120;
            this.deleteResultButton.Text = "- Result";
            this.deleteResultButton.UseVisualStyleBackColor = true;
            this.deleteResultButton.Click += new System.EventHandler(this.deleteResultButton_Click);
            // 
            // addModelButton
            // 
            this.addModelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.addModelButton.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.addModelButton.Location = new System.Drawing.Point(7, 715);
            this.addModelButton.Name = "addModelButton";
            this.addModelButton.Size = new System.Drawing.Size(80, 40);
            this.addModelButton.TabIndex = 119;
            this.addModelButton.Text = "+ Model";
            this.addModelButton.UseVisualStyleBackColor = true;
            this.addModelButton.Click += new System.EventHandler(this.addModelButton_Click);
            // 
            // caliperNumScrollBar
            // 
            this.caliperNumScrollBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.caliperNumScrollBar.LargeChange = 2;
            this.caliperNumScrollBar.Location = new System.Drawing.Point(12, 478);
            this.caliperNumScrollBar.Maximum = 51;
            this.caliperNumScrollBar.Minimum = 3;
            this.caliperNumScrollBar.Name = "caliperNumScrollBar";
            this.caliperNumScrollBar.Size = new System.Drawing.Size(412, 22);
            this.caliperNumScrollBar.TabIndex = 110;
            this.caliperNumScrollBar.Value = 3;
            // 
            // caliperLengthScrollBar
            // 
            this.caliperLengthScrollBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.caliperLengthScrollBar.LargeChange = 100;
            this.caliperLengthScrollBar.Location = new System.Drawing.Point(12, 519);
            this.caliperLengthScrollBar.Maximum = 1099;
            this.caliperLengthScrollBar.Minimum = 20;
            this.caliperLengthScrollBar.Name = "caliperLengthScrollBar";
            this.caliperLengthScrollBar.Size = new System.Drawing.Size(412, 22);
            this.caliperLengthScrollBar.TabIndex = 111;
            this.caliperLengthScrollBar.Value = 100;
            // 
            // caliperLengthLabel
            // 
            this.caliperLengthLabel.AutoSize = true;
            this.caliperLengthLabel.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.caliperLengthLabel.Location = new System.Drawing.Point(12, 503);
            this.caliperLengthLabel.Name = "caliperLengthLabel";
            this.caliperLengthLabel.Size = new System.Drawing.Size(103, 13);
            this.caliperLengthLabel.TabIndex = 113;
            this.caliperLengthLabel.Text = "Caliper Length";
            // 
            // caliperWidthLabel
            // 
            this.caliperWidthLabel.AutoSize = true;
            this.caliperWidthLabel.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.caliperWidthLabel.Location = new System.Drawing.Point(12, 544);
            this.caliperWidthLabel.Name = "caliperWidthLabel";
            this.caliperWidthLabel.Size = new System.Drawing.Size(94, 13);
            this.caliperWidthLabel.TabIndex = 114;
            this.caliperWidthLabel.Text = "Caliper Width";
            // 
            // caliperWidthScrollBar
            // 
            this.caliperWidthScrollBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.caliperWidthScrollBar.LargeChange = 100;
            this.caliperWidthScrollBar.Location = new System.Drawing.Point(12, 560);
            this.caliperWidthScrollBar.Maximum = 899;
            this.caliperWidthScrollBar.Minimum = 10;
            this.caliperWidthScrollBar.Name = "caliperWidthScrollBar";
            this.caliperWidthScrollBar.Size = new System.Drawing.Size(412, 22);
            this.caliperWidthScrollBar.TabIndex = 112;
            this.caliperWidthScrollBar.Value = 100;
            // 
            // displayPanel
            // 
            this.displayPanel.Controls.Add(this.downLargeButton);
            this.displayPanel.Controls.Add(this.upLargeButton);
            this.displayPanel.Controls.Add(this.leftLargeButton);
            this.displayPanel.Controls.Add(this.rightLargeButton);
            this.displayPanel.Controls.Add(this.rightButton);
            this.displayPanel.Controls.Add(this.leftButton);
            this.displayPanel.Controls.Add(this.upButton);
            this.displayPanel.Controls.Add(this.downButton);
            this.displayPanel.Controls.Add(this.markDisplay);
            this.displayPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.displayPanel.Location = new System.Drawing.Point(0, 25);
            this.displayPanel.Name = "displayPanel";
            this.displayPanel.Size = new System.Drawing.Size(567, 712);
            this.displayPanel.TabIndex = 10;
            this.displayPanel.Resize += new System.EventHandler(this.displayPanel_Resize);
            // 
            // downLargeButton
            // 
            this.downLargeButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.downLargeButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.downLargeButton.Image = global::Oblelor.VisionControls.Properties.Resources.down2;
            this.downLargeButton.Location = new System.Drawing.Point(78, 225);
            this.downLargeButton.Name = "downLargeButton";
            this.downLargeButton.Size = new System.Drawing.Size(50, 50);
            this.downLargeButton.TabIndex = 13;
            // 
            // upLargeButton
            // 
            this.upLargeButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.upLargeButton.Image = global::Oblelor.VisionControls.Properties.Resources.up2;
            this.upLargeButton.Location = new System.Drawing.Point(78, 56);
            this.upLargeButton.Name = "upLargeButton";
            this.upLargeButton.Size = new System.Drawing.Size(50, 50);
            this.upLargeButton.TabIndex = 12;
            this.upLargeButton.UseVisualStyleBackColor = true;
            // 
            // leftLargeButton
            // 
            this.leftLargeButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.leftLargeButton.Image = global::Oblelor.VisionControls.Properties.Resources.left2;
            this.leftLargeButton.Location = new System.Drawing.Point(22, 112);
            this.leftLargeButton.Name = "leftLargeButton";
            this.leftLargeButton.Size = new System.Drawing.Size(50, 50);
            this.leftLargeButton.TabIndex = 11;
            this.leftLargeButton.UseVisualStyleBackColor = true;
            // 
            // rightLargeButton
            // 
            this.rightLargeButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.rightLargeButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.rightLargeButton.Image = global::Oblelor.VisionControls.Properties.Resources.right2;
            this.rightLargeButton.Location = new System.Drawing.Point(186, 112);
            this.rightLargeButton.Name = "rightLargeButton";
            this.rightLargeButton.Size = new System.Drawing.Size(50, 50);
            this.rightLargeButton.TabIndex = 10;
            // 
            // rightButton
            // 
            this.rightButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.rightButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.rightButton.Image = global::Oblelor.VisionControls.Properties.Resources.right;
            this.rightButton.Location = new System.Drawing.Point(186, 168);
            this.rightButton.Name = "rightButton";
            this.rightButton.Size = new System.Drawing.Size(50, 50);
            this.rightButton.TabIndex = 9;
            // 
            // leftButton
            // 
            this.leftButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.leftButton.Image = global::Oblelor.VisionControls.Properties.Resources.left;
            this.leftButton.Location = new System.Drawing.Point(22, 168);
            this.leftButton.Name = "leftButton";
            this.leftButton.Size = new System.Drawing.Size(50, 50);
            this.leftButton.TabIndex = 8;
            this.leftButton.UseVisualStyleBackColor = true;
            // 
            // upButton
            // 
            this.upButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.upButton.Image = global::Oblelor.VisionControls.Properties.Resources.up;
            this.upButton.Location = new System.Drawing.Point(134, 56);
            this.upButton.Name = "upButton";
            this.upButton.Size = new System.Drawing.Size(50, 50);
            this.upButton.TabIndex = 6;
            this.upButton.UseVisualStyleBackColor = true;
            // 
            // downButton
            // 
            this.downButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.downButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.downButton.Image = global::Oblelor.VisionControls.Properties.Resources.down;
            this.downButton.Location = new System.Drawing.Point(134, 225);
            this.downButton.Name = "downButton";
            this.downButton.Size = new System.Drawing.Size(50, 50);
            this.downButton.TabIndex = 7;
            // 
            // markDisplay
            // 
            this.markDisplay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.markDisplay.Image = null;
            this.markDisplay.Location = new System.Drawing.Point(0, 0);
            this.markDisplay.MouseMode = Cognex.VisionPro.Display.CogDisplayMouseModeConstants.Pointer;
            this.markDisplay.Name = "markDisplay";
            this.markDisplay.ScrollBarEnable = true;
            this.markDisplay.Shapes = markDisplayShapes;
            this.markDisplay.Size = new System.Drawing.Size(567, 712);
            this.markDisplay.TabIndex = 4;
            this.markDisplay.MouseDown += new System.Windows.Forms.MouseEventHandler(this.markDisplay_MouseMove);
            this.markDisplay.MouseMove += new System.Windows.Forms.MouseEventHandler(this.markDisplay_MouseMove);
            // 
            // MarkDisplayForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1004, 761);
            this.Controls.Add(this.displayPanel);
            this.Controls.Add(this.toolBar);
            this.Controls.Add(this.statusBar);
            this.Controls.Add(this.panel2);
            this.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Name = "MarkDisplayForm";
            this.Text = "Display";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MarkDisplayForm_FormClosing);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.searchDirectionGroup.ResumeLayout(false);
            this.edgePolarityGroup.ResumeLayout(false);
            this.shapeTypeGroup.ResumeLayout(false);
            this.searchModeGroup.ResumeLayout(false);
            this.displayPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
