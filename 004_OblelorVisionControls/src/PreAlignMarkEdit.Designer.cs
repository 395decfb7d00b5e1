namespace Oblelor.VisionControls
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Cognex.VisionPro;
    using Cognex.VisionPro.CalibFix;
    using Cognex.VisionPro.Display;
    using Cognex.VisionPro.ImageFile;
    using Cognex.VisionPro.ImageProcessing;
    using Cognex.VisionPro.Caliper;
    using Cognex.VisionPro.PMAlign;
    using Cognex.VisionPro.Blob;



    public partial class PreAlignMarkEdit : UserControl
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            MarkShapes markShapes1 = new MarkShapes();
            MarkShapes markShapes2 = new MarkShapes();
            this.erodeText = new System.Windows.Forms.TextBox();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.tabControl = new System.Windows.Forms.TabControl();
            this.statusPage = new System.Windows.Forms.TabPage();
            this.apreAlignMessage = new System.Windows.Forms.TextBox();
            this.preAlignPanel = new System.Windows.Forms.Panel();
            this.mark2Label = new System.Windows.Forms.Label();
            this.mark1Label = new System.Windows.Forms.Label();
            this.y2Label = new System.Windows.Forms.Label();
            this.cam1Label = new System.Windows.Forms.Label();
            this.cam2Label = new System.Windows.Forms.Label();
            this.y1Label = new System.Windows.Forms.Label();
            this.xLabel = new System.Windows.Forms.Label();
            this.shapePage = new System.Windows.Forms.TabPage();
            this.groupBox18 = new System.Windows.Forms.GroupBox();
            this.ch2FreeMarkGroup = new System.Windows.Forms.GroupBox();
            this.ch2CircleRadius = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.ch2MultiShapeGroup = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.ch2MultiPolygonEnable = new System.Windows.Forms.CheckBox();
            this.ch2MultiCircleEnable = new System.Windows.Forms.CheckBox();
            this.ch2MultiShapeOutsideMaxY = new System.Windows.Forms.NumericUpDown();
            this.ch2MultiShapeOutsideMaxX = new System.Windows.Forms.NumericUpDown();
            this.ch2MultiShapeInsideMaxY = new System.Windows.Forms.NumericUpDown();
            this.ch2MultiShapeInsideMaxX = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.ch2MultiShapeOutsideMinY = new System.Windows.Forms.NumericUpDown();
            this.ch2MultiShapeOutsideMinX = new System.Windows.Forms.NumericUpDown();
            this.ch2MultiShapeInsideMinY = new System.Windows.Forms.NumericUpDown();
            this.ch2MultiShapeInsideMinX = new System.Windows.Forms.NumericUpDown();
            this.ch2CornerGroup = new System.Windows.Forms.GroupBox();
            this.ch2CornerEndY = new System.Windows.Forms.NumericUpDown();
            this.ch2CornerEndX = new System.Windows.Forms.NumericUpDown();
            this.label8 = new System.Windows.Forms.Label();
            this.ch2CornerStartY = new System.Windows.Forms.NumericUpDown();
            this.ch2CornerStartX = new System.Windows.Forms.NumericUpDown();
            this.label20 = new System.Windows.Forms.Label();
            this.ch2CornerSelect = new System.Windows.Forms.RadioButton();
            this.ch2CircleSelect = new System.Windows.Forms.RadioButton();
            this.ch2EdgeSelect = new System.Windows.Forms.RadioButton();
            this.ch2MultiShapeSelect = new System.Windows.Forms.RadioButton();
            this.ch2EdgeGroup = new System.Windows.Forms.GroupBox();
            this.ch2EdgeEndY = new System.Windows.Forms.NumericUpDown();
            this.ch2EdgeEndX = new System.Windows.Forms.NumericUpDown();
            this.label24 = new System.Windows.Forms.Label();
            this.ch2EdgeStartY = new System.Windows.Forms.NumericUpDown();
            this.ch2EdgeStartX = new System.Windows.Forms.NumericUpDown();
            this.label25 = new System.Windows.Forms.Label();
            this.groupBox24 = new System.Windows.Forms.GroupBox();
            this.ch2DarkPolaritySelect = new System.Windows.Forms.RadioButton();
            this.ch2LightPolaritySelect = new System.Windows.Forms.RadioButton();
            this.ch2EdgePolaritySelect = new System.Windows.Forms.RadioButton();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.ch1FreeMarkGroup = new System.Windows.Forms.GroupBox();
            this.ch1CircleRadius = new System.Windows.Forms.NumericUpDown();
            this.label52 = new System.Windows.Forms.Label();
            this.ch1MultiShapeGroup = new System.Windows.Forms.GroupBox();
            this.label58 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.label59 = new System.Windows.Forms.Label();
            this.ch1MultiPolygonEnable = new System.Windows.Forms.CheckBox();
            this.ch1MultiCircleEnable = new System.Windows.Forms.CheckBox();
            this.ch1MultiShapeOutsideMaxY = new System.Windows.Forms.NumericUpDown();
            this.ch1MultiShapeOutsideMaxX = new System.Windows.Forms.NumericUpDown();
            this.ch1MultiShapeInsideMaxY = new System.Windows.Forms.NumericUpDown();
            this.ch1MultiShapeInsideMaxX = new System.Windows.Forms.NumericUpDown();
            this.label26 = new System.Windows.Forms.Label();
            this.ch1MultiShapeOutsideMinY = new System.Windows.Forms.NumericUpDown();
            this.ch1MultiShapeOutsideMinX = new System.Windows.Forms.NumericUpDown();
            this.ch1MultiShapeInsideMinY = new System.Windows.Forms.NumericUpDown();
            this.ch1MultiShapeInsideMinX = new System.Windows.Forms.NumericUpDown();
            this.ch1CornerGroup = new System.Windows.Forms.GroupBox();
            this.ch1CornerEndY = new System.Windows.Forms.NumericUpDown();
            this.ch1CornerEndX = new System.Windows.Forms.NumericUpDown();
            this.label37 = new System.Windows.Forms.Label();
            this.ch1CornerStartY = new System.Windows.Forms.NumericUpDown();
            this.ch1CornerStartX = new System.Windows.Forms.NumericUpDown();
            this.label53 = new System.Windows.Forms.Label();
            this.ch1CornerSelect = new System.Windows.Forms.RadioButton();
            this.ch1CircleSelect = new System.Windows.Forms.RadioButton();
            this.ch1EdgeSelect = new System.Windows.Forms.RadioButton();
            this.ch1MultiShapeSelect = new System.Windows.Forms.RadioButton();
            this.ch1EdgeGroup = new System.Windows.Forms.GroupBox();
            this.ch1EdgeEndY = new System.Windows.Forms.NumericUpDown();
            this.ch1EdgeEndX = new System.Windows.Forms.NumericUpDown();
            this.label38 = new System.Windows.Forms.Label();
            this.ch1EdgeStartY = new System.Windows.Forms.NumericUpDown();
            this.ch1EdgeStartX = new System.Windows.Forms.NumericUpDown();
            this.label56 = new System.Windows.Forms.Label();
            this.groupBox13 = new System.Windows.Forms.GroupBox();
            this.ch1DarkPolaritySelect = new System.Windows.Forms.RadioButton();
            this.ch1LightPolaritySelect = new System.Windows.Forms.RadioButton();
            this.ch1EdgePolaritySelect = new System.Windows.Forms.RadioButton();
            this.commonPage = new System.Windows.Forms.TabPage();
            this.groupBox17 = new System.Windows.Forms.GroupBox();
            this.pixelMapShiftLabel = new System.Windows.Forms.Label();
            this.pixelMapShift = new System.Windows.Forms.HScrollBar();
            this.pixelMapDisplay = new System.Windows.Forms.Panel();
            this.pixelMapSlopeLabel = new System.Windows.Forms.Label();
            this.pixelMapSlope = new System.Windows.Forms.HScrollBar();
            this.pixelMapHighLabel = new System.Windows.Forms.Label();
            this.pixelMapLowLabel = new System.Windows.Forms.Label();
            this.pixelMapHigh = new System.Windows.Forms.HScrollBar();
            this.pixelMapLow = new System.Windows.Forms.HScrollBar();
            this.groupBox15 = new System.Windows.Forms.GroupBox();
            this.sortWithScore = new System.Windows.Forms.CheckBox();
            this.groupBox16 = new System.Windows.Forms.GroupBox();
            this.trainWithImage = new System.Windows.Forms.CheckBox();
            this.trainAlgorithm = new System.Windows.Forms.ComboBox();
            this.label19 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.trainElasticity = new System.Windows.Forms.NumericUpDown();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.filterDownButton = new System.Windows.Forms.Button();
            this.filterUpButton = new System.Windows.Forms.Button();
            this.filterPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.erodePanel = new System.Windows.Forms.Panel();
            this.erodeImagePanel = new System.Windows.Forms.Panel();
            this.erodeBar = new System.Windows.Forms.TrackBar();
            this.dilatePanel = new System.Windows.Forms.Panel();
            this.dilateImagePanel = new System.Windows.Forms.Panel();
            this.dilateText = new System.Windows.Forms.TextBox();
            this.dilateBar = new System.Windows.Forms.TrackBar();
            this.gaussPanel = new System.Windows.Forms.Panel();
            this.gaussImagePanel = new System.Windows.Forms.Panel();
            this.gaussSampleText = new System.Windows.Forms.TextBox();
            this.gaussSampleBar = new System.Windows.Forms.TrackBar();
            this.equalizePanel = new System.Windows.Forms.Panel();
            this.equalizeEnable = new System.Windows.Forms.CheckBox();
            this.equalizeImagePanel = new System.Windows.Forms.Panel();
            this.addConstantPanel = new System.Windows.Forms.Panel();
            this.addConstantImagePanel = new System.Windows.Forms.Panel();
            this.addConstantText = new System.Windows.Forms.TextBox();
            this.addConstantBar = new System.Windows.Forms.TrackBar();
            this.medianFilterPanel = new System.Windows.Forms.Panel();
            this.medianFilterEnable = new System.Windows.Forms.CheckBox();
            this.medianFilterImagePanel = new System.Windows.Forms.Panel();
            this.pixelMapPanel = new System.Windows.Forms.Panel();
            this.pixelMapEnable = new System.Windows.Forms.CheckBox();
            this.pixelMapImagePanel = new System.Windows.Forms.Panel();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.trainGrainLimitFine = new System.Windows.Forms.NumericUpDown();
            this.trainGrainLimitCoarse = new System.Windows.Forms.NumericUpDown();
            this.label23 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.trainGrainLimitAutoSelect = new System.Windows.Forms.CheckBox();
            this.cameraPage = new System.Windows.Forms.TabPage();
            this.camSettingPanel = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.ch2LightBar2 = new System.Windows.Forms.HScrollBar();
            this.ch2Contrast = new System.Windows.Forms.NumericUpDown();
            this.ch2LightBar1 = new System.Windows.Forms.HScrollBar();
            this.label28 = new System.Windows.Forms.Label();
            this.ch2LightValue2 = new System.Windows.Forms.TextBox();
            this.label36 = new System.Windows.Forms.Label();
            this.ch2LightName2 = new System.Windows.Forms.Label();
            this.label41 = new System.Windows.Forms.Label();
            this.ch2LightName1 = new System.Windows.Forms.Label();
            this.ch2Brightness = new System.Windows.Forms.NumericUpDown();
            this.ch2LightValue1 = new System.Windows.Forms.TextBox();
            this.ch2Exposure = new System.Windows.Forms.NumericUpDown();
            this.groupBox25 = new System.Windows.Forms.GroupBox();
            this.ch1LightBar2 = new System.Windows.Forms.HScrollBar();
            this.ch1Contrast = new System.Windows.Forms.NumericUpDown();
            this.ch1LightBar1 = new System.Windows.Forms.HScrollBar();
            this.ch1LightValue2 = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.ch1LightName2 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.ch1LightValue1 = new System.Windows.Forms.TextBox();
            this.ch1LightName1 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.ch1Brightness = new System.Windows.Forms.NumericUpDown();
            this.ch1Exposure = new System.Windows.Forms.NumericUpDown();
            this.lightPowerSwitch = new System.Windows.Forms.Button();
            this.alignPage1 = new System.Windows.Forms.TabPage();
            this.alignSettingPanel1 = new System.Windows.Forms.Panel();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.extractContrastThreshold = new System.Windows.Forms.NumericUpDown();
            this.label13 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.extractConnectTolerance = new System.Windows.Forms.NumericUpDown();
            this.extractPerimeterMin = new System.Windows.Forms.NumericUpDown();
            this.label33 = new System.Windows.Forms.Label();
            this.label35 = new System.Windows.Forms.Label();
            this.extractPerimeterMax = new System.Windows.Forms.NumericUpDown();
            this.extractApproximateTolerance = new System.Windows.Forms.NumericUpDown();
            this.label50 = new System.Windows.Forms.Label();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.blobPalarity = new System.Windows.Forms.ComboBox();
            this.label51 = new System.Windows.Forms.Label();
            this.blobPerimeterMin = new System.Windows.Forms.NumericUpDown();
            this.label31 = new System.Windows.Forms.Label();
            this.blobPerimeterMax = new System.Windows.Forms.NumericUpDown();
            this.blobMorphologys = new System.Windows.Forms.NumericUpDown();
            this.label30 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.blobAreaMin = new System.Windows.Forms.NumericUpDown();
            this.blobThreshold = new System.Windows.Forms.NumericUpDown();
            this.blobAreaMax = new System.Windows.Forms.NumericUpDown();
            this.groupBox14 = new System.Windows.Forms.GroupBox();
            this.blobDisplayEnable = new System.Windows.Forms.CheckBox();
            this.groupBox11 = new System.Windows.Forms.GroupBox();
            this.label9 = new System.Windows.Forms.Label();
            this.coarseAcceptThreshold = new System.Windows.Forms.NumericUpDown();
            this.alignCenterX = new System.Windows.Forms.NumericUpDown();
            this.alignCenterY = new System.Windows.Forms.NumericUpDown();
            this.alignTimeout = new System.Windows.Forms.NumericUpDown();
            this.label57 = new System.Windows.Forms.Label();
            this.alignMarginX = new System.Windows.Forms.NumericUpDown();
            this.alignMarginY = new System.Windows.Forms.NumericUpDown();
            this.label55 = new System.Windows.Forms.Label();
            this.blobEnable = new System.Windows.Forms.CheckBox();
            this.caliperEnable = new System.Windows.Forms.CheckBox();
            this.scaleYButton = new System.Windows.Forms.Button();
            this.scaleYLow = new System.Windows.Forms.NumericUpDown();
            this.scaleYHigh = new System.Windows.Forms.NumericUpDown();
            this.label49 = new System.Windows.Forms.Label();
            this.scaleYNominal = new System.Windows.Forms.NumericUpDown();
            this.scaleXButton = new System.Windows.Forms.Button();
            this.scaleXLow = new System.Windows.Forms.NumericUpDown();
            this.scaleXHigh = new System.Windows.Forms.NumericUpDown();
            this.label48 = new System.Windows.Forms.Label();
            this.scaleXNominal = new System.Windows.Forms.NumericUpDown();
            this.scoreUsingClutter = new System.Windows.Forms.CheckBox();
            this.runAlgorithm = new System.Windows.Forms.ComboBox();
            this.label17 = new System.Windows.Forms.Label();
            this.scaleButton = new System.Windows.Forms.Button();
            this.label14 = new System.Windows.Forms.Label();
            this.outsideRegionThreshold = new System.Windows.Forms.NumericUpDown();
            this.scaleLow = new System.Windows.Forms.NumericUpDown();
            this.label43 = new System.Windows.Forms.Label();
            this.scaleHigh = new System.Windows.Forms.NumericUpDown();
            this.label39 = new System.Windows.Forms.Label();
            this.angleButton = new System.Windows.Forms.Button();
            this.contrastThreshold = new System.Windows.Forms.NumericUpDown();
            this.scaleNominal = new System.Windows.Forms.NumericUpDown();
            this.angleHigh = new System.Windows.Forms.NumericUpDown();
            this.label15 = new System.Windows.Forms.Label();
            this.angleLow = new System.Windows.Forms.NumericUpDown();
            this.label16 = new System.Windows.Forms.Label();
            this.angleNominal = new System.Windows.Forms.NumericUpDown();
            this.acceptThreshold = new System.Windows.Forms.NumericUpDown();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.fitMinimumRate = new System.Windows.Forms.NumericUpDown();
            this.label47 = new System.Windows.Forms.Label();
            this.fitErrorLimit = new System.Windows.Forms.NumericUpDown();
            this.label46 = new System.Windows.Forms.Label();
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.caliperNum = new System.Windows.Forms.NumericUpDown();
            this.label45 = new System.Windows.Forms.Label();
            this.caliperSearchDirection = new System.Windows.Forms.ComboBox();
            this.caliperMetod = new System.Windows.Forms.ComboBox();
            this.label44 = new System.Windows.Forms.Label();
            this.caliperLength = new System.Windows.Forms.NumericUpDown();
            this.label18 = new System.Windows.Forms.Label();
            this.label40 = new System.Windows.Forms.Label();
            this.caliperFilterSize = new System.Windows.Forms.NumericUpDown();
            this.caliperThreshold = new System.Windows.Forms.NumericUpDown();
            this.label34 = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.bottomEditbutton = new System.Windows.Forms.Button();
            this.topEditButton = new System.Windows.Forms.Button();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.topDisplay = new Oblelor.VisionControls.MarkDisplay();
            this.bottomDisplay = new Oblelor.VisionControls.MarkDisplay();
            this.tabControl.SuspendLayout();
            this.statusPage.SuspendLayout();
            this.preAlignPanel.SuspendLayout();
            this.shapePage.SuspendLayout();
            this.groupBox18.SuspendLayout();
            this.ch2FreeMarkGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ch2CircleRadius)).BeginInit();
            this.ch2MultiShapeGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ch2MultiShapeOutsideMaxY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ch2MultiShapeOutsideMaxX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ch2MultiShapeInsideMaxY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ch2MultiShapeInsideMaxX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ch2MultiShapeOutsideMinY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ch2MultiShapeOutsideMinX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ch2MultiShapeInsideMinY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ch2MultiShapeInsideMinX)).BeginInit();
            this.ch2CornerGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ch2CornerEndY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ch2CornerEndX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ch2CornerStartY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ch2CornerStartX)).BeginInit();
            this.ch2EdgeGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ch2EdgeEndY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ch2EdgeEndX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ch2EdgeStartY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ch2EdgeStartX)).BeginInit();
            this.groupBox24.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.ch1FreeMarkGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ch1CircleRadius)).BeginInit();
            this.ch1MultiShapeGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ch1MultiShapeOutsideMaxY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ch1MultiShapeOutsideMaxX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ch1MultiShapeInsideMaxY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ch1MultiShapeInsideMaxX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ch1MultiShapeOutsideMinY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ch1MultiShapeOutsideMinX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ch1MultiShapeInsideMinY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ch1MultiShapeInsideMinX)).BeginInit();
            this.ch1CornerGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ch1CornerEndY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ch1CornerEndX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ch1CornerStartY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ch1CornerStartX)).BeginInit();
            this.ch1EdgeGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ch1EdgeEndY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ch1EdgeEndX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ch1EdgeStartY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ch1EdgeStartX)).BeginInit();
            this.groupBox13.SuspendLayout();
            this.commonPage.SuspendLayout();
            this.groupBox17.SuspendLayout();
            this.groupBox15.SuspendLayout();
            this.groupBox16.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trainElasticity)).BeginInit();
            this.groupBox8.SuspendLayout();
            this.filterPanel.SuspendLayout();
            this.erodePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.erodeBar)).BeginInit();
            this.dilatePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dilateBar)).BeginInit();
            this.gaussPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gaussSampleBar)).BeginInit();
            this.equalizePanel.SuspendLayout();
            this.addConstantPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.addConstantBar)).BeginInit();
            this.medianFilterPanel.SuspendLayout();
            this.pixelMapPanel.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trainGrainLimitFine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trainGrainLimitCoarse)).BeginInit();
            this.cameraPage.SuspendLayout();
            this.camSettingPanel.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ch2Contrast)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ch2Brightness)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ch2Exposure)).BeginInit();
            this.groupBox25.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ch1Contrast)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ch1Brightness)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ch1Exposure)).BeginInit();
            this.alignPage1.SuspendLayout();
            this.alignSettingPanel1.SuspendLayout();
            this.groupBox6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.extractContrastThreshold)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.extractConnectTolerance)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.extractPerimeterMin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.extractPerimeterMax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.extractApproximateTolerance)).BeginInit();
            this.groupBox9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.blobPerimeterMin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.blobPerimeterMax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.blobMorphologys)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.blobAreaMin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.blobThreshold)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.blobAreaMax)).BeginInit();
            this.groupBox14.SuspendLayout();
            this.groupBox11.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.coarseAcceptThreshold)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.alignCenterX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.alignCenterY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.alignTimeout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.alignMarginX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.alignMarginY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.scaleYLow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.scaleYHigh)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.scaleYNominal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.scaleXLow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.scaleXHigh)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.scaleXNominal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.outsideRegionThreshold)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.scaleLow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.scaleHigh)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.contrastThreshold)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.scaleNominal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.angleHigh)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.angleLow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.angleNominal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.acceptThreshold)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fitMinimumRate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fitErrorLimit)).BeginInit();
            this.groupBox10.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.caliperNum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.caliperLength)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.caliperFilterSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.caliperThreshold)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // erodeText
            // 
            this.erodeText.BackColor = System.Drawing.Color.White;
            this.erodeText.Location = new System.Drawing.Point(378, 8);
            this.erodeText.Name = "erodeText";
            this.erodeText.ReadOnly = true;
            this.erodeText.Size = new System.Drawing.Size(32, 31);
            this.erodeText.TabIndex = 1;
            this.erodeText.Text = "0";
            // 
            // timer
            // 
            this.timer.Interval = 10;
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.statusPage);
            this.tabControl.Controls.Add(this.shapePage);
            this.tabControl.Controls.Add(this.commonPage);
            this.tabControl.Controls.Add(this.cameraPage);
            this.tabControl.Controls.Add(this.alignPage1);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Right;
            this.tabControl.Location = new System.Drawing.Point(451, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(515, 849);
            this.tabControl.TabIndex = 34;
            // 
            // statusPage
            // 
            this.statusPage.Controls.Add(this.apreAlignMessage);
            this.statusPage.Controls.Add(this.preAlignPanel);
            this.statusPage.Location = new System.Drawing.Point(8, 39);
            this.statusPage.Name = "statusPage";
            this.statusPage.Size = new System.Drawing.Size(499, 802);
            this.statusPage.TabIndex = 4;
            this.statusPage.Text = "Status";
            this.statusPage.UseVisualStyleBackColor = true;
            // 
            // apreAlignMessage
            // 
            this.apreAlignMessage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.apreAlignMessage.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.apreAlignMessage.Location = new System.Drawing.Point(33, 410);
            this.apreAlignMessage.Multiline = true;
            this.apreAlignMessage.Name = "apreAlignMessage";
            this.apreAlignMessage.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.apreAlignMessage.Size = new System.Drawing.Size(435, 381);
            this.apreAlignMessage.TabIndex = 12;
            // 
            // preAlignPanel
            // 
            this.preAlignPanel.BackgroundImage = global::Oblelor.VisionControls.Properties.Resources.pre_align;
            this.preAlignPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.preAlignPanel.Controls.Add(this.mark2Label);
            this.preAlignPanel.Controls.Add(this.mark1Label);
            this.preAlignPanel.Controls.Add(this.y2Label);
            this.preAlignPanel.Controls.Add(this.cam1Label);
            this.preAlignPanel.Controls.Add(this.cam2Label);
            this.preAlignPanel.Controls.Add(this.y1Label);
            this.preAlignPanel.Controls.Add(this.xLabel);
            this.preAlignPanel.Location = new System.Drawing.Point(56, 9);
            this.preAlignPanel.Name = "preAlignPanel";
            this.preAlignPanel.Size = new System.Drawing.Size(400, 390);
            this.preAlignPanel.TabIndex = 11;
            // 
            // mark2Label
            // 
            this.mark2Label.AutoSize = true;
            this.mark2Label.BackColor = System.Drawing.Color.Transparent;
            this.mark2Label.Font = new System.Drawing.Font("MS UI Gothic", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.mark2Label.Location = new System.Drawing.Point(100, 68);
            this.mark2Label.Name = "mark2Label";
            this.mark2Label.Size = new System.Drawing.Size(323, 48);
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
            this.mark1Label.Size = new System.Drawing.Size(323, 48);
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
            this.y2Label.Size = new System.Drawing.Size(186, 48);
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
            this.cam1Label.Size = new System.Drawing.Size(319, 48);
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
            this.cam2Label.Size = new System.Drawing.Size(319, 48);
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
            this.y1Label.Size = new System.Drawing.Size(186, 48);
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
            this.xLabel.Size = new System.Drawing.Size(163, 48);
            this.xLabel.TabIndex = 7;
            this.xLabel.Text = "H = 0.0";
            this.xLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // shapePage
            // 
            this.shapePage.Controls.Add(this.groupBox18);
            this.shapePage.Controls.Add(this.groupBox4);
            this.shapePage.Location = new System.Drawing.Point(8, 39);
            this.shapePage.Name = "shapePage";
            this.shapePage.Padding = new System.Windows.Forms.Padding(3);
            this.shapePage.Size = new System.Drawing.Size(499, 802);
            this.shapePage.TabIndex = 0;
            this.shapePage.Text = "Marks";
            this.shapePage.UseVisualStyleBackColor = true;
            // 
            // groupBox18
            // 
            this.groupBox18.Controls.Add(this.ch2FreeMarkGroup);
            this.groupBox18.Controls.Add(this.ch2MultiShapeGroup);
            this.groupBox18.Controls.Add(this.ch2CornerGroup);
            this.groupBox18.Controls.Add(this.ch2CornerSelect);
            this.groupBox18.Controls.Add(this.ch2CircleSelect);
            this.groupBox18.Controls.Add(this.ch2EdgeSelect);
            this.groupBox18.Controls.Add(this.ch2MultiShapeSelect);
            this.groupBox18.Controls.Add(this.ch2EdgeGroup);
            this.groupBox18.Controls.Add(this.groupBox24);
            this.groupBox18.Location = new System.Drawing.Point(14, 9);
            this.groupBox18.Name = "groupBox18";
            this.groupBox18.Size = new System.Drawing.Size(479, 391);
            this.groupBox18.TabIndex = 78;
            this.groupBox18.TabStop = false;
            this.groupBox18.Text = "Upper Mark";
            // 
            // ch2FreeMarkGroup
            // 
            this.ch2FreeMarkGroup.Controls.Add(this.ch2CircleRadius);
            this.ch2FreeMarkGroup.Controls.Add(this.label1);
            this.ch2FreeMarkGroup.Location = new System.Drawing.Point(112, 88);
            this.ch2FreeMarkGroup.Name = "ch2FreeMarkGroup";
            this.ch2FreeMarkGroup.Size = new System.Drawing.Size(355, 43);
            this.ch2FreeMarkGroup.TabIndex = 33;
            this.ch2FreeMarkGroup.TabStop = false;
            // 
            // ch2CircleRadius
            // 
            this.ch2CircleRadius.DecimalPlaces = 1;
            this.ch2CircleRadius.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.ch2CircleRadius.Location = new System.Drawing.Point(150, 15);
            this.ch2CircleRadius.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.ch2CircleRadius.Name = "ch2CircleRadius";
            this.ch2CircleRadius.Size = new System.Drawing.Size(55, 31);
            this.ch2CircleRadius.TabIndex = 54;
            this.ch2CircleRadius.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(142, 24);
            this.label1.TabIndex = 27;
            this.label1.Text = "Circle R[mm]";
            // 
            // ch2MultiShapeGroup
            // 
            this.ch2MultiShapeGroup.Controls.Add(this.label2);
            this.ch2MultiShapeGroup.Controls.Add(this.label3);
            this.ch2MultiShapeGroup.Controls.Add(this.label4);
            this.ch2MultiShapeGroup.Controls.Add(this.ch2MultiPolygonEnable);
            this.ch2MultiShapeGroup.Controls.Add(this.ch2MultiCircleEnable);
            this.ch2MultiShapeGroup.Controls.Add(this.ch2MultiShapeOutsideMaxY);
            this.ch2MultiShapeGroup.Controls.Add(this.ch2MultiShapeOutsideMaxX);
            this.ch2MultiShapeGroup.Controls.Add(this.ch2MultiShapeInsideMaxY);
            this.ch2MultiShapeGroup.Controls.Add(this.ch2MultiShapeInsideMaxX);
            this.ch2MultiShapeGroup.Controls.Add(this.label5);
            this.ch2MultiShapeGroup.Controls.Add(this.ch2MultiShapeOutsideMinY);
            this.ch2MultiShapeGroup.Controls.Add(this.ch2MultiShapeOutsideMinX);
            this.ch2MultiShapeGroup.Controls.Add(this.ch2MultiShapeInsideMinY);
            this.ch2MultiShapeGroup.Controls.Add(this.ch2MultiShapeInsideMinX);
            this.ch2MultiShapeGroup.Location = new System.Drawing.Point(112, 282);
            this.ch2MultiShapeGroup.Name = "ch2MultiShapeGroup";
            this.ch2MultiShapeGroup.Size = new System.Drawing.Size(355, 98);
            this.ch2MultiShapeGroup.TabIndex = 76;
            this.ch2MultiShapeGroup.TabStop = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(212, 46);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(22, 24);
            this.label2.TabIndex = 83;
            this.label2.Text = "-";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(212, 71);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(22, 24);
            this.label3.TabIndex = 82;
            this.label3.Text = "-";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 71);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(139, 24);
            this.label4.TabIndex = 78;
            this.label4.Text = "Outside[mm]";
            // 
            // ch2MultiPolygonEnable
            // 
            this.ch2MultiPolygonEnable.AutoSize = true;
            this.ch2MultiPolygonEnable.Location = new System.Drawing.Point(106, 15);
            this.ch2MultiPolygonEnable.Name = "ch2MultiPolygonEnable";
            this.ch2MultiPolygonEnable.Size = new System.Drawing.Size(193, 28);
            this.ch2MultiPolygonEnable.TabIndex = 77;
            this.ch2MultiPolygonEnable.Text = "Polygon Enable";
            this.ch2MultiPolygonEnable.UseVisualStyleBackColor = true;
            // 
            // ch2MultiCircleEnable
            // 
            this.ch2MultiCircleEnable.AutoSize = true;
            this.ch2MultiCircleEnable.Location = new System.Drawing.Point(8, 15);
            this.ch2MultiCircleEnable.Name = "ch2MultiCircleEnable";
            this.ch2MultiCircleEnable.Size = new System.Drawing.Size(173, 28);
            this.ch2MultiCircleEnable.TabIndex = 75;
            this.ch2MultiCircleEnable.Text = "Circle Enable";
            this.ch2MultiCircleEnable.UseVisualStyleBackColor = true;
            // 
            // ch2MultiShapeOutsideMaxY
            // 
            this.ch2MultiShapeOutsideMaxY.DecimalPlaces = 1;
            this.ch2MultiShapeOutsideMaxY.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.ch2MultiShapeOutsideMaxY.Location = new System.Drawing.Point(289, 68);
            this.ch2MultiShapeOutsideMaxY.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.ch2MultiShapeOutsideMaxY.Minimum = new decimal(new int[] {
            20,
            0,
            0,
            -2147483648});
            this.ch2MultiShapeOutsideMaxY.Name = "ch2MultiShapeOutsideMaxY";
            this.ch2MultiShapeOutsideMaxY.Size = new System.Drawing.Size(55, 31);
            this.ch2MultiShapeOutsideMaxY.TabIndex = 72;
            this.ch2MultiShapeOutsideMaxY.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // ch2MultiShapeOutsideMaxX
            // 
            this.ch2MultiShapeOutsideMaxX.DecimalPlaces = 1;
            this.ch2MultiShapeOutsideMaxX.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.ch2MultiShapeOutsideMaxX.Location = new System.Drawing.Point(229, 68);
            this.ch2MultiShapeOutsideMaxX.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.ch2MultiShapeOutsideMaxX.Minimum = new decimal(new int[] {
            20,
            0,
            0,
            -2147483648});
            this.ch2MultiShapeOutsideMaxX.Name = "ch2MultiShapeOutsideMaxX";
            this.ch2MultiShapeOutsideMaxX.Size = new System.Drawing.Size(55, 31);
            this.ch2MultiShapeOutsideMaxX.TabIndex = 71;
            this.ch2MultiShapeOutsideMaxX.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // ch2MultiShapeInsideMaxY
            // 
            this.ch2MultiShapeInsideMaxY.DecimalPlaces = 1;
            this.ch2MultiShapeInsideMaxY.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.ch2MultiShapeInsideMaxY.Location = new System.Drawing.Point(289, 43);
            this.ch2MultiShapeInsideMaxY.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.ch2MultiShapeInsideMaxY.Minimum = new decimal(new int[] {
            20,
            0,
            0,
            -2147483648});
            this.ch2MultiShapeInsideMaxY.Name = "ch2MultiShapeInsideMaxY";
            this.ch2MultiShapeInsideMaxY.Size = new System.Drawing.Size(55, 31);
            this.ch2MultiShapeInsideMaxY.TabIndex = 70;
            // 
            // ch2MultiShapeInsideMaxX
            // 
            this.ch2MultiShapeInsideMaxX.DecimalPlaces = 1;
            this.ch2MultiShapeInsideMaxX.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.ch2MultiShapeInsideMaxX.Location = new System.Drawing.Point(229, 43);
            this.ch2MultiShapeInsideMaxX.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.ch2MultiShapeInsideMaxX.Minimum = new decimal(new int[] {
            20,
            0,
            0,
            -2147483648});
            this.ch2MultiShapeInsideMaxX.Name = "ch2MultiShapeInsideMaxX";
            this.ch2MultiShapeInsideMaxX.Size = new System.Drawing.Size(55, 31);
            this.ch2MultiShapeInsideMaxX.TabIndex = 69;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(8, 47);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(120, 24);
            this.label5.TabIndex = 63;
            this.label5.Text = "Inside[mm]";
            // 
            // ch2MultiShapeOutsideMinY
            // 
            this.ch2MultiShapeOutsideMinY.DecimalPlaces = 1;
            this.ch2MultiShapeOutsideMinY.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.ch2MultiShapeOutsideMinY.Location = new System.Drawing.Point(150, 68);
            this.ch2MultiShapeOutsideMinY.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.ch2MultiShapeOutsideMinY.Minimum = new decimal(new int[] {
            20,
            0,
            0,
            -2147483648});
            this.ch2MultiShapeOutsideMinY.Name = "ch2MultiShapeOutsideMinY";
            this.ch2MultiShapeOutsideMinY.Size = new System.Drawing.Size(55, 31);
            this.ch2MultiShapeOutsideMinY.TabIndex = 62;
            this.ch2MultiShapeOutsideMinY.Value = new decimal(new int[] {
            1,
            0,
            0,
            -2147483648});
            // 
            // ch2MultiShapeOutsideMinX
            // 
            this.ch2MultiShapeOutsideMinX.DecimalPlaces = 1;
            this.ch2MultiShapeOutsideMinX.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.ch2MultiShapeOutsideMinX.Location = new System.Drawing.Point(90, 68);
            this.ch2MultiShapeOutsideMinX.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.ch2MultiShapeOutsideMinX.Minimum = new decimal(new int[] {
            20,
            0,
            0,
            -2147483648});
            this.ch2MultiShapeOutsideMinX.Name = "ch2MultiShapeOutsideMinX";
            this.ch2MultiShapeOutsideMinX.Size = new System.Drawing.Size(55, 31);
            this.ch2MultiShapeOutsideMinX.TabIndex = 61;
            this.ch2MultiShapeOutsideMinX.Value = new decimal(new int[] {
            1,
            0,
            0,
            -2147483648});
            // 
            // ch2MultiShapeInsideMinY
            // 
            this.ch2MultiShapeInsideMinY.DecimalPlaces = 1;
            this.ch2MultiShapeInsideMinY.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.ch2MultiShapeInsideMinY.Location = new System.Drawing.Point(150, 43);
            this.ch2MultiShapeInsideMinY.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.ch2MultiShapeInsideMinY.Minimum = new decimal(new int[] {
            20,
            0,
            0,
            -2147483648});
            this.ch2MultiShapeInsideMinY.Name = "ch2MultiShapeInsideMinY";
            this.ch2MultiShapeInsideMinY.Size = new System.Drawing.Size(55, 31);
            this.ch2MultiShapeInsideMinY.TabIndex = 60;
            // 
            // ch2MultiShapeInsideMinX
            // 
            this.ch2MultiShapeInsideMinX.DecimalPlaces = 1;
            this.ch2MultiShapeInsideMinX.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.ch2MultiShapeInsideMinX.Location = new System.Drawing.Point(90, 43);
            this.ch2MultiShapeInsideMinX.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.ch2MultiShapeInsideMinX.Minimum = new decimal(new int[] {
            20,
            0,
            0,
            -2147483648});
            this.ch2MultiShapeInsideMinX.Name = "ch2MultiShapeInsideMinX";
            this.ch2MultiShapeInsideMinX.Size = new System.Drawing.Size(55, 31);
            this.ch2MultiShapeInsideMinX.TabIndex = 59;
            // 
            // ch2CornerGroup
            // 
            this.ch2CornerGroup.Controls.Add(this.ch2CornerEndY);
            this.ch2CornerGroup.Controls.Add(this.ch2CornerEndX);
            this.ch2CornerGroup.Controls.Add(this.label8);
            this.ch2CornerGroup.Controls.Add(this.ch2CornerStartY);
            this.ch2CornerGroup.Controls.Add(this.ch2CornerStartX);
            this.ch2CornerGroup.Controls.Add(this.label20);
            this.ch2CornerGroup.Enabled = false;
            this.ch2CornerGroup.Location = new System.Drawing.Point(112, 137);
            this.ch2CornerGroup.Name = "ch2CornerGroup";
            this.ch2CornerGroup.Size = new System.Drawing.Size(355, 67);
            this.ch2CornerGroup.TabIndex = 67;
            this.ch2CornerGroup.TabStop = false;
            // 
            // ch2CornerEndY
            // 
            this.ch2CornerEndY.DecimalPlaces = 1;
            this.ch2CornerEndY.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.ch2CornerEndY.Location = new System.Drawing.Point(152, 41);
            this.ch2CornerEndY.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.ch2CornerEndY.Minimum = new decimal(new int[] {
            20,
            0,
            0,
            -2147483648});
            this.ch2CornerEndY.Name = "ch2CornerEndY";
            this.ch2CornerEndY.Size = new System.Drawing.Size(55, 31);
            this.ch2CornerEndY.TabIndex = 68;
            this.ch2CornerEndY.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // ch2CornerEndX
            // 
            this.ch2CornerEndX.DecimalPlaces = 1;
            this.ch2CornerEndX.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.ch2CornerEndX.Location = new System.Drawing.Point(90, 41);
            this.ch2CornerEndX.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.ch2CornerEndX.Minimum = new decimal(new int[] {
            20,
            0,
            0,
            -2147483648});
            this.ch2CornerEndX.Name = "ch2CornerEndX";
            this.ch2CornerEndX.Size = new System.Drawing.Size(56, 31);
            this.ch2CornerEndX.TabIndex = 67;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(5, 41);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(100, 24);
            this.label8.TabIndex = 66;
            this.label8.Text = "End[mm]";
            // 
            // ch2CornerStartY
            // 
            this.ch2CornerStartY.DecimalPlaces = 1;
            this.ch2CornerStartY.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.ch2CornerStartY.Location = new System.Drawing.Point(152, 15);
            this.ch2CornerStartY.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.ch2CornerStartY.Minimum = new decimal(new int[] {
            20,
            0,
            0,
            -2147483648});
            this.ch2CornerStartY.Name = "ch2CornerStartY";
            this.ch2CornerStartY.Size = new System.Drawing.Size(55, 31);
            this.ch2CornerStartY.TabIndex = 56;
            // 
            // ch2CornerStartX
            // 
            this.ch2CornerStartX.DecimalPlaces = 1;
            this.ch2CornerStartX.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.ch2CornerStartX.Location = new System.Drawing.Point(90, 15);
            this.ch2CornerStartX.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.ch2CornerStartX.Minimum = new decimal(new int[] {
            20,
            0,
            0,
            -2147483648});
            this.ch2CornerStartX.Name = "ch2CornerStartX";
            this.ch2CornerStartX.Size = new System.Drawing.Size(56, 31);
            this.ch2CornerStartX.TabIndex = 55;
            this.ch2CornerStartX.Value = new decimal(new int[] {
            10,
            0,
            0,
            -2147483648});
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(5, 17);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(111, 24);
            this.label20.TabIndex = 2;
            this.label20.Text = "Start[mm]";
            // 
            // ch2CornerSelect
            // 
            this.ch2CornerSelect.AutoSize = true;
            this.ch2CornerSelect.Location = new System.Drawing.Point(10, 146);
            this.ch2CornerSelect.Name = "ch2CornerSelect";
            this.ch2CornerSelect.Size = new System.Drawing.Size(109, 28);
            this.ch2CornerSelect.TabIndex = 68;
            this.ch2CornerSelect.Text = "Corner";
            this.ch2CornerSelect.UseVisualStyleBackColor = true;
            // 
            // ch2CircleSelect
            // 
            this.ch2CircleSelect.AutoSize = true;
            this.ch2CircleSelect.Checked = true;
            this.ch2CircleSelect.Location = new System.Drawing.Point(10, 97);
            this.ch2CircleSelect.Name = "ch2CircleSelect";
            this.ch2CircleSelect.Size = new System.Drawing.Size(154, 28);
            this.ch2CircleSelect.TabIndex = 64;
            this.ch2CircleSelect.TabStop = true;
            this.ch2CircleSelect.Text = "Circle Mark";
            this.ch2CircleSelect.UseVisualStyleBackColor = true;
            // 
            // ch2EdgeSelect
            // 
            this.ch2EdgeSelect.AutoSize = true;
            this.ch2EdgeSelect.Location = new System.Drawing.Point(10, 219);
            this.ch2EdgeSelect.Name = "ch2EdgeSelect";
            this.ch2EdgeSelect.Size = new System.Drawing.Size(90, 28);
            this.ch2EdgeSelect.TabIndex = 70;
            this.ch2EdgeSelect.Text = "Edge";
            this.ch2EdgeSelect.UseVisualStyleBackColor = true;
            // 
            // ch2MultiShapeSelect
            // 
            this.ch2MultiShapeSelect.AutoSize = true;
            this.ch2MultiShapeSelect.Location = new System.Drawing.Point(10, 291);
            this.ch2MultiShapeSelect.Name = "ch2MultiShapeSelect";
            this.ch2MultiShapeSelect.Size = new System.Drawing.Size(168, 28);
            this.ch2MultiShapeSelect.TabIndex = 75;
            this.ch2MultiShapeSelect.Text = "Multi Shapes";
            this.ch2MultiShapeSelect.UseVisualStyleBackColor = true;
            // 
            // ch2EdgeGroup
            // 
            this.ch2EdgeGroup.Controls.Add(this.ch2EdgeEndY);
            this.ch2EdgeGroup.Controls.Add(this.ch2EdgeEndX);
            this.ch2EdgeGroup.Controls.Add(this.label24);
            this.ch2EdgeGroup.Controls.Add(this.ch2EdgeStartY);
            this.ch2EdgeGroup.Controls.Add(this.ch2EdgeStartX);
            this.ch2EdgeGroup.Controls.Add(this.label25);
            this.ch2EdgeGroup.Enabled = false;
            this.ch2EdgeGroup.Location = new System.Drawing.Point(112, 210);
            this.ch2EdgeGroup.Name = "ch2EdgeGroup";
            this.ch2EdgeGroup.Size = new System.Drawing.Size(355, 66);
            this.ch2EdgeGroup.TabIndex = 71;
            this.ch2EdgeGroup.TabStop = false;
            // 
            // ch2EdgeEndY
            // 
            this.ch2EdgeEndY.DecimalPlaces = 1;
            this.ch2EdgeEndY.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.ch2EdgeEndY.Location = new System.Drawing.Point(150, 40);
            this.ch2EdgeEndY.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.ch2EdgeEndY.Minimum = new decimal(new int[] {
            20,
            0,
            0,
            -2147483648});
            this.ch2EdgeEndY.Name = "ch2EdgeEndY";
            this.ch2EdgeEndY.Size = new System.Drawing.Size(55, 31);
            this.ch2EdgeEndY.TabIndex = 68;
            // 
            // ch2EdgeEndX
            // 
            this.ch2EdgeEndX.DecimalPlaces = 1;
            this.ch2EdgeEndX.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.ch2EdgeEndX.Location = new System.Drawing.Point(88, 39);
            this.ch2EdgeEndX.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.ch2EdgeEndX.Minimum = new decimal(new int[] {
            20,
            0,
            0,
            -2147483648});
            this.ch2EdgeEndX.Name = "ch2EdgeEndX";
            this.ch2EdgeEndX.Size = new System.Drawing.Size(55, 31);
            this.ch2EdgeEndX.TabIndex = 67;
            this.ch2EdgeEndX.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(5, 41);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(100, 24);
            this.label24.TabIndex = 66;
            this.label24.Text = "End[mm]";
            // 
            // ch2EdgeStartY
            // 
            this.ch2EdgeStartY.DecimalPlaces = 1;
            this.ch2EdgeStartY.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.ch2EdgeStartY.Location = new System.Drawing.Point(150, 15);
            this.ch2EdgeStartY.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.ch2EdgeStartY.Minimum = new decimal(new int[] {
            20,
            0,
            0,
            -2147483648});
            this.ch2EdgeStartY.Name = "ch2EdgeStartY";
            this.ch2EdgeStartY.Size = new System.Drawing.Size(55, 31);
            this.ch2EdgeStartY.TabIndex = 56;
            // 
            // ch2EdgeStartX
            // 
            this.ch2EdgeStartX.DecimalPlaces = 1;
            this.ch2EdgeStartX.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.ch2EdgeStartX.Location = new System.Drawing.Point(88, 15);
            this.ch2EdgeStartX.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.ch2EdgeStartX.Minimum = new decimal(new int[] {
            20,
            0,
            0,
            -2147483648});
            this.ch2EdgeStartX.Name = "ch2EdgeStartX";
            this.ch2EdgeStartX.Size = new System.Drawing.Size(55, 31);
            this.ch2EdgeStartX.TabIndex = 55;
            this.ch2EdgeStartX.Value = new decimal(new int[] {
            1,
            0,
            0,
            -2147483648});
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(5, 17);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(111, 24);
            this.label25.TabIndex = 2;
            this.label25.Text = "Start[mm]";
            // 
            // groupBox24
            // 
            this.groupBox24.Controls.Add(this.ch2DarkPolaritySelect);
            this.groupBox24.Controls.Add(this.ch2LightPolaritySelect);
            this.groupBox24.Controls.Add(this.ch2EdgePolaritySelect);
            this.groupBox24.Location = new System.Drawing.Point(112, 18);
            this.groupBox24.Name = "groupBox24";
            this.groupBox24.Size = new System.Drawing.Size(159, 64);
            this.groupBox24.TabIndex = 72;
            this.groupBox24.TabStop = false;
            this.groupBox24.Text = "Mark Polarity";
            // 
            // ch2DarkPolaritySelect
            // 
            this.ch2DarkPolaritySelect.Appearance = System.Windows.Forms.Appearance.Button;
            this.ch2DarkPolaritySelect.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ch2DarkPolaritySelect.Image = global::Oblelor.VisionControls.Properties.Resources.black;
            this.ch2DarkPolaritySelect.Location = new System.Drawing.Point(103, 19);
            this.ch2DarkPolaritySelect.Name = "ch2DarkPolaritySelect";
            this.ch2DarkPolaritySelect.Size = new System.Drawing.Size(35, 35);
            this.ch2DarkPolaritySelect.TabIndex = 63;
            this.ch2DarkPolaritySelect.UseVisualStyleBackColor = true;
            this.ch2DarkPolaritySelect.CheckedChanged += new System.EventHandler(this.polaritySelect_CheckedChanged);
            // 
            // ch2LightPolaritySelect
            // 
            this.ch2LightPolaritySelect.Appearance = System.Windows.Forms.Appearance.Button;
            this.ch2LightPolaritySelect.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ch2LightPolaritySelect.Image = global::Oblelor.VisionControls.Properties.Resources.white;
            this.ch2LightPolaritySelect.Location = new System.Drawing.Point(20, 19);
            this.ch2LightPolaritySelect.Name = "ch2LightPolaritySelect";
            this.ch2LightPolaritySelect.Size = new System.Drawing.Size(35, 35);
            this.ch2LightPolaritySelect.TabIndex = 64;
            this.ch2LightPolaritySelect.UseVisualStyleBackColor = true;
            this.ch2LightPolaritySelect.CheckedChanged += new System.EventHandler(this.polaritySelect_CheckedChanged);
            // 
            // ch2EdgePolaritySelect
            // 
            this.ch2EdgePolaritySelect.Appearance = System.Windows.Forms.Appearance.Button;
            this.ch2EdgePolaritySelect.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ch2EdgePolaritySelect.Image = global::Oblelor.VisionControls.Properties.Resources.edge;
            this.ch2EdgePolaritySelect.Location = new System.Drawing.Point(61, 19);
            this.ch2EdgePolaritySelect.Name = "ch2EdgePolaritySelect";
            this.ch2EdgePolaritySelect.Size = new System.Drawing.Size(35, 35);
            this.ch2EdgePolaritySelect.TabIndex = 65;
            this.ch2EdgePolaritySelect.UseVisualStyleBackColor = true;
            this.ch2EdgePolaritySelect.CheckedChanged += new System.EventHandler(this.polaritySelect_CheckedChanged);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.ch1FreeMarkGroup);
            this.groupBox4.Controls.Add(this.ch1MultiShapeGroup);
            this.groupBox4.Controls.Add(this.ch1CornerGroup);
            this.groupBox4.Controls.Add(this.ch1CornerSelect);
            this.groupBox4.Controls.Add(this.ch1CircleSelect);
            this.groupBox4.Controls.Add(this.ch1EdgeSelect);
            this.groupBox4.Controls.Add(this.ch1MultiShapeSelect);
            this.groupBox4.Controls.Add(this.ch1EdgeGroup);
            this.groupBox4.Controls.Add(this.groupBox13);
            this.groupBox4.Location = new System.Drawing.Point(14, 409);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(479, 391);
            this.groupBox4.TabIndex = 77;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Lower Mark";
            // 
            // ch1FreeMarkGroup
            // 
            this.ch1FreeMarkGroup.Controls.Add(this.ch1CircleRadius);
            this.ch1FreeMarkGroup.Controls.Add(this.label52);
            this.ch1FreeMarkGroup.Location = new System.Drawing.Point(112, 88);
            this.ch1FreeMarkGroup.Name = "ch1FreeMarkGroup";
            this.ch1FreeMarkGroup.Size = new System.Drawing.Size(355, 43);
            this.ch1FreeMarkGroup.TabIndex = 33;
            this.ch1FreeMarkGroup.TabStop = false;
            // 
            // ch1CircleRadius
            // 
            this.ch1CircleRadius.DecimalPlaces = 1;
            this.ch1CircleRadius.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.ch1CircleRadius.Location = new System.Drawing.Point(150, 15);
            this.ch1CircleRadius.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.ch1CircleRadius.Name = "ch1CircleRadius";
            this.ch1CircleRadius.Size = new System.Drawing.Size(55, 31);
            this.ch1CircleRadius.TabIndex = 54;
            this.ch1CircleRadius.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            // 
            // label52
            // 
            this.label52.AutoSize = true;
            this.label52.Location = new System.Drawing.Point(9, 17);
            this.label52.Name = "label52";
            this.label52.Size = new System.Drawing.Size(142, 24);
            this.label52.TabIndex = 27;
            this.label52.Text = "Circle R[mm]";
            // 
            // ch1MultiShapeGroup
            // 
            this.ch1MultiShapeGroup.Controls.Add(this.label58);
            this.ch1MultiShapeGroup.Controls.Add(this.label27);
            this.ch1MultiShapeGroup.Controls.Add(this.label59);
            this.ch1MultiShapeGroup.Controls.Add(this.ch1MultiPolygonEnable);
            this.ch1MultiShapeGroup.Controls.Add(this.ch1MultiCircleEnable);
            this.ch1MultiShapeGroup.Controls.Add(this.ch1MultiShapeOutsideMaxY);
            this.ch1MultiShapeGroup.Controls.Add(this.ch1MultiShapeOutsideMaxX);
            this.ch1MultiShapeGroup.Controls.Add(this.ch1MultiShapeInsideMaxY);
            this.ch1MultiShapeGroup.Controls.Add(this.ch1MultiShapeInsideMaxX);
            this.ch1MultiShapeGroup.Controls.Add(this.label26);
            this.ch1MultiShapeGroup.Controls.Add(this.ch1MultiShapeOutsideMinY);
            this.ch1MultiShapeGroup.Controls.Add(this.ch1MultiShapeOutsideMinX);
            this.ch1MultiShapeGroup.Controls.Add(this.ch1MultiShapeInsideMinY);
            this.ch1MultiShapeGroup.Controls.Add(this.ch1MultiShapeInsideMinX);
            this.ch1MultiShapeGroup.Location = new System.Drawing.Point(112, 282);
            this.ch1MultiShapeGroup.Name = "ch1MultiShapeGroup";
            this.ch1MultiShapeGroup.Size = new System.Drawing.Size(355, 98);
            this.ch1MultiShapeGroup.TabIndex = 76;
            this.ch1MultiShapeGroup.TabStop = false;
            // 
            // label58
            // 
            this.label58.AutoSize = true;
            this.label58.Location = new System.Drawing.Point(212, 46);
            this.label58.Name = "label58";
            this.label58.Size = new System.Drawing.Size(22, 24);
            this.label58.TabIndex = 83;
            this.label58.Text = "-";
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(212, 71);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(22, 24);
            this.label27.TabIndex = 82;
            this.label27.Text = "-";
            // 
            // label59
            // 
            this.label59.AutoSize = true;
            this.label59.Location = new System.Drawing.Point(6, 71);
            this.label59.Name = "label59";
            this.label59.Size = new System.Drawing.Size(139, 24);
            this.label59.TabIndex = 78;
            this.label59.Text = "Outside[mm]";
            // 
            // ch1MultiPolygonEnable
            // 
            this.ch1MultiPolygonEnable.AutoSize = true;
            this.ch1MultiPolygonEnable.Location = new System.Drawing.Point(106, 15);
            this.ch1MultiPolygonEnable.Name = "ch1MultiPolygonEnable";
            this.ch1MultiPolygonEnable.Size = new System.Drawing.Size(193, 28);
            this.ch1MultiPolygonEnable.TabIndex = 77;
            this.ch1MultiPolygonEnable.Text = "Polygon Enable";
            this.ch1MultiPolygonEnable.UseVisualStyleBackColor = true;
            // 
            // ch1MultiCircleEnable
            // 
            this.ch1MultiCircleEnable.AutoSize = true;
            this.ch1MultiCircleEnable.Location = new System.Drawing.Point(8, 15);
            this.ch1MultiCircleEnable.Name = "ch1MultiCircleEnable";
            this.ch1MultiCircleEnable.Size = new System.Drawing.Size(173, 28);
            this.ch1MultiCircleEnable.TabIndex = 75;
            this.ch1MultiCircleEnable.Text = "Circle Enable";
            this.ch1MultiCircleEnable.UseVisualStyleBackColor = true;
            // 
            // ch1MultiShapeOutsideMaxY
            // 
            this.ch1MultiShapeOutsideMaxY.DecimalPlaces = 1;
            this.ch1MultiShapeOutsideMaxY.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.ch1MultiShapeOutsideMaxY.Location = new System.Drawing.Point(289, 68);
            this.ch1MultiShapeOutsideMaxY.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.ch1MultiShapeOutsideMaxY.Minimum = new decimal(new int[] {
            20,
            0,
            0,
            -2147483648});
            this.ch1MultiShapeOutsideMaxY.Name = "ch1MultiShapeOutsideMaxY";
            this.ch1MultiShapeOutsideMaxY.Size = new System.Drawing.Size(55, 31);
            this.ch1MultiShapeOutsideMaxY.TabIndex = 72;
            this.ch1MultiShapeOutsideMaxY.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // ch1MultiShapeOutsideMaxX
            // 
            this.ch1MultiShapeOutsideMaxX.DecimalPlaces = 1;
            this.ch1MultiShapeOutsideMaxX.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.ch1MultiShapeOutsideMaxX.Location = new System.Drawing.Point(229, 68);
            this.ch1MultiShapeOutsideMaxX.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.ch1MultiShapeOutsideMaxX.Minimum = new decimal(new int[] {
            20,
            0,
            0,
            -2147483648});
            this.ch1MultiShapeOutsideMaxX.Name = "ch1MultiShapeOutsideMaxX";
            this.ch1MultiShapeOutsideMaxX.Size = new System.Drawing.Size(55, 31);
            this.ch1MultiShapeOutsideMaxX.TabIndex = 71;
            this.ch1MultiShapeOutsideMaxX.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // ch1MultiShapeInsideMaxY
            // 
            this.ch1MultiShapeInsideMaxY.DecimalPlaces = 1;
            this.ch1MultiShapeInsideMaxY.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.ch1MultiShapeInsideMaxY.Location = new System.Drawing.Point(289, 43);
            this.ch1MultiShapeInsideMaxY.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.ch1MultiShapeInsideMaxY.Minimum = new decimal(new int[] {
            20,
            0,
            0,
            -2147483648});
            this.ch1MultiShapeInsideMaxY.Name = "ch1MultiShapeInsideMaxY";
            this.ch1MultiShapeInsideMaxY.Size = new System.Drawing.Size(55, 31);
            this.ch1MultiShapeInsideMaxY.TabIndex = 70;
            // 
            // ch1MultiShapeInsideMaxX
            // 
            this.ch1MultiShapeInsideMaxX.DecimalPlaces = 1;
            this.ch1MultiShapeInsideMaxX.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.ch1MultiShapeInsideMaxX.Location = new System.Drawing.Point(229, 43);
            this.ch1MultiShapeInsideMaxX.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.ch1MultiShapeInsideMaxX.Minimum = new decimal(new int[] {
            20,
            0,
            0,
            -2147483648});
            this.ch1MultiShapeInsideMaxX.Name = "ch1MultiShapeInsideMaxX";
            this.ch1MultiShapeInsideMaxX.Size = new System.Drawing.Size(55, 31);
            this.ch1MultiShapeInsideMaxX.TabIndex = 69;
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(8, 47);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(120, 24);
            this.label26.TabIndex = 63;
            this.label26.Text = "Inside[mm]";
            // 
            // ch1MultiShapeOutsideMinY
            // 
            this.ch1MultiShapeOutsideMinY.DecimalPlaces = 1;
            this.ch1MultiShapeOutsideMinY.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.ch1MultiShapeOutsideMinY.Location = new System.Drawing.Point(150, 68);
            this.ch1MultiShapeOutsideMinY.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.ch1MultiShapeOutsideMinY.Minimum = new decimal(new int[] {
            20,
            0,
            0,
            -2147483648});
            this.ch1MultiShapeOutsideMinY.Name = "ch1MultiShapeOutsideMinY";
            this.ch1MultiShapeOutsideMinY.Size = new System.Drawing.Size(55, 31);
            this.ch1MultiShapeOutsideMinY.TabIndex = 62;
            this.ch1MultiShapeOutsideMinY.Value = new decimal(new int[] {
            1,
            0,
            0,
            -2147483648});
            // 
            // ch1MultiShapeOutsideMinX
            // 
            this.ch1MultiShapeOutsideMinX.DecimalPlaces = 1;
            this.ch1MultiShapeOutsideMinX.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.ch1MultiShapeOutsideMinX.Location = new System.Drawing.Point(90, 68);
            this.ch1MultiShapeOutsideMinX.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.ch1MultiShapeOutsideMinX.Minimum = new decimal(new int[] {
            20,
            0,
            0,
            -2147483648});
            this.ch1MultiShapeOutsideMinX.Name = "ch1MultiShapeOutsideMinX";
            this.ch1MultiShapeOutsideMinX.Size = new System.Drawing.Size(55, 31);
            this.ch1MultiShapeOutsideMinX.TabIndex = 61;
            this.ch1MultiShapeOutsideMinX.Value = new decimal(new int[] {
            1,
            0,
            0,
            -2147483648});
            // 
            // ch1MultiShapeInsideMinY
            // 
            this.ch1MultiShapeInsideMinY.DecimalPlaces = 1;
            this.ch1MultiShapeInsideMinY.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.ch1MultiShapeInsideMinY.Location = new System.Drawing.Point(150, 43);
            this.ch1MultiShapeInsideMinY.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.ch1MultiShapeInsideMinY.Minimum = new decimal(new int[] {
            20,
            0,
            0,
            -2147483648});
            this.ch1MultiShapeInsideMinY.Name = "ch1MultiShapeInsideMinY";
            this.ch1MultiShapeInsideMinY.Size = new System.Drawing.Size(55, 31);
            this.ch1MultiShapeInsideMinY.TabIndex = 60;
            // 
            // ch1MultiShapeInsideMinX
            // 
            this.ch1MultiShapeInsideMinX.DecimalPlaces = 1;
            this.ch1MultiShapeInsideMinX.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.ch1MultiShapeInsideMinX.Location = new System.Drawing.Point(90, 43);
            this.ch1MultiShapeInsideMinX.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.ch1MultiShapeInsideMinX.Minimum = new decimal(new int[] {
            20,
            0,
            0,
            -2147483648});
            this.ch1MultiShapeInsideMinX.Name = "ch1MultiShapeInsideMinX";
            this.ch1MultiShapeInsideMinX.Size = new System.Drawing.Size(55, 31);
            this.ch1MultiShapeInsideMinX.TabIndex = 59;
            // 
            // ch1CornerGroup
            // 
            this.ch1CornerGroup.Controls.Add(this.ch1CornerEndY);
            this.ch1CornerGroup.Controls.Add(this.ch1CornerEndX);
            this.ch1CornerGroup.Controls.Add(this.label37);
            this.ch1CornerGroup.Controls.Add(this.ch1CornerStartY);
            this.ch1CornerGroup.Controls.Add(this.ch1CornerStartX);
            this.ch1CornerGroup.Controls.Add(this.label53);
            this.ch1CornerGroup.Enabled = false;
            this.ch1CornerGroup.Location = new System.Drawing.Point(112, 137);
            this.ch1CornerGroup.Name = "ch1CornerGroup";
            this.ch1CornerGroup.Size = new System.Drawing.Size(355, 67);
            this.ch1CornerGroup.TabIndex = 67;
            this.ch1CornerGroup.TabStop = false;
            // 
            // ch1CornerEndY
            // 
            this.ch1CornerEndY.DecimalPlaces = 1;
            this.ch1CornerEndY.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.ch1CornerEndY.Location = new System.Drawing.Point(152, 41);
            this.ch1CornerEndY.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.ch1CornerEndY.Minimum = new decimal(new int[] {
            20,
            0,
            0,
            -2147483648});
            this.ch1CornerEndY.Name = "ch1CornerEndY";
            this.ch1CornerEndY.Size = new System.Drawing.Size(55, 31);
            this.ch1CornerEndY.TabIndex = 68;
            this.ch1CornerEndY.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // ch1CornerEndX
            // 
            this.ch1CornerEndX.DecimalPlaces = 1;
            this.ch1CornerEndX.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.ch1CornerEndX.Location = new System.Drawing.Point(90, 41);
            this.ch1CornerEndX.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.ch1CornerEndX.Minimum = new decimal(new int[] {
            20,
            0,
            0,
            -2147483648});
            this.ch1CornerEndX.Name = "ch1CornerEndX";
            this.ch1CornerEndX.Size = new System.Drawing.Size(56, 31);
            this.ch1CornerEndX.TabIndex = 67;
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(5, 41);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(100, 24);
            this.label37.TabIndex = 66;
            this.label37.Text = "End[mm]";
            // 
            // ch1CornerStartY
            // 
            this.ch1CornerStartY.DecimalPlaces = 1;
            this.ch1CornerStartY.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.ch1CornerStartY.Location = new System.Drawing.Point(152, 15);
            this.ch1CornerStartY.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.ch1CornerStartY.Minimum = new decimal(new int[] {
            20,
            0,
            0,
            -2147483648});
            this.ch1CornerStartY.Name = "ch1CornerStartY";
            this.ch1CornerStartY.Size = new System.Drawing.Size(55, 31);
            this.ch1CornerStartY.TabIndex = 56;
            // 
            // ch1CornerStartX
            // 
            this.ch1CornerStartX.DecimalPlaces = 1;
            this.ch1CornerStartX.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.ch1CornerStartX.Location = new System.Drawing.Point(90, 15);
            this.ch1CornerStartX.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.ch1CornerStartX.Minimum = new decimal(new int[] {
            20,
            0,
            0,
            -2147483648});
            this.ch1CornerStartX.Name = "ch1CornerStartX";
            this.ch1CornerStartX.Size = new System.Drawing.Size(56, 31);
            this.ch1CornerStartX.TabIndex = 55;
            this.ch1CornerStartX.Value = new decimal(new int[] {
            10,
            0,
            0,
            -2147483648});
            // 
            // label53
            // 
            this.label53.AutoSize = true;
            this.label53.Location = new System.Drawing.Point(5, 17);
            this.label53.Name = "label53";
            this.label53.Size = new System.Drawing.Size(111, 24);
            this.label53.TabIndex = 2;
            this.label53.Text = "Start[mm]";
            // 
            // ch1CornerSelect
            // 
            this.ch1CornerSelect.AutoSize = true;
            this.ch1CornerSelect.Location = new System.Drawing.Point(10, 147);
            this.ch1CornerSelect.Name = "ch1CornerSelect";
            this.ch1CornerSelect.Size = new System.Drawing.Size(109, 28);
            this.ch1CornerSelect.TabIndex = 68;
            this.ch1CornerSelect.Text = "Corner";
            this.ch1CornerSelect.UseVisualStyleBackColor = true;
            // 
            // ch1CircleSelect
            // 
            this.ch1CircleSelect.AutoSize = true;
            this.ch1CircleSelect.Checked = true;
            this.ch1CircleSelect.Location = new System.Drawing.Point(10, 98);
            this.ch1CircleSelect.Name = "ch1CircleSelect";
            this.ch1CircleSelect.Size = new System.Drawing.Size(154, 28);
            this.ch1CircleSelect.TabIndex = 64;
            this.ch1CircleSelect.TabStop = true;
            this.ch1CircleSelect.Text = "Circle Mark";
            this.ch1CircleSelect.UseVisualStyleBackColor = true;
            // 
            // ch1EdgeSelect
            // 
            this.ch1EdgeSelect.AutoSize = true;
            this.ch1EdgeSelect.Location = new System.Drawing.Point(10, 219);
            this.ch1EdgeSelect.Name = "ch1EdgeSelect";
            this.ch1EdgeSelect.Size = new System.Drawing.Size(90, 28);
            this.ch1EdgeSelect.TabIndex = 70;
            this.ch1EdgeSelect.Text = "Edge";
            this.ch1EdgeSelect.UseVisualStyleBackColor = true;
            // 
            // ch1MultiShapeSelect
            // 
            this.ch1MultiShapeSelect.AutoSize = true;
            this.ch1MultiShapeSelect.Location = new System.Drawing.Point(10, 290);
            this.ch1MultiShapeSelect.Name = "ch1MultiShapeSelect";
            this.ch1MultiShapeSelect.Size = new System.Drawing.Size(168, 28);
            this.ch1MultiShapeSelect.TabIndex = 75;
            this.ch1MultiShapeSelect.Text = "Multi Shapes";
            this.ch1MultiShapeSelect.UseVisualStyleBackColor = true;
            // 
            // ch1EdgeGroup
            // 
            this.ch1EdgeGroup.Controls.Add(this.ch1EdgeEndY);
            this.ch1EdgeGroup.Controls.Add(this.ch1EdgeEndX);
            this.ch1EdgeGroup.Controls.Add(this.label38);
            this.ch1EdgeGroup.Controls.Add(this.ch1EdgeStartY);
            this.ch1EdgeGroup.Controls.Add(this.ch1EdgeStartX);
            this.ch1EdgeGroup.Controls.Add(this.label56);
            this.ch1EdgeGroup.Enabled = false;
            this.ch1EdgeGroup.Location = new System.Drawing.Point(112, 210);
            this.ch1EdgeGroup.Name = "ch1EdgeGroup";
            this.ch1EdgeGroup.Size = new System.Drawing.Size(355, 66);
            this.ch1EdgeGroup.TabIndex = 71;
            this.ch1EdgeGroup.TabStop = false;
            // 
            // ch1EdgeEndY
            // 
            this.ch1EdgeEndY.DecimalPlaces = 1;
            this.ch1EdgeEndY.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.ch1EdgeEndY.Location = new System.Drawing.Point(150, 40);
            this.ch1EdgeEndY.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.ch1EdgeEndY.Minimum = new decimal(new int[] {
            20,
            0,
            0,
            -2147483648});
            this.ch1EdgeEndY.Name = "ch1EdgeEndY";
            this.ch1EdgeEndY.Size = new System.Drawing.Size(55, 31);
            this.ch1EdgeEndY.TabIndex = 68;
            // 
            // ch1EdgeEndX
            // 
            this.ch1EdgeEndX.DecimalPlaces = 1;
            this.ch1EdgeEndX.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.ch1EdgeEndX.Location = new System.Drawing.Point(88, 39);
            this.ch1EdgeEndX.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.ch1EdgeEndX.Minimum = new decimal(new int[] {
            20,
            0,
            0,
            -2147483648});
            this.ch1EdgeEndX.Name = "ch1EdgeEndX";
            this.ch1EdgeEndX.Size = new System.Drawing.Size(55, 31);
            this.ch1EdgeEndX.TabIndex = 67;
            this.ch1EdgeEndX.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Location = new System.Drawing.Point(5, 41);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(100, 24);
            this.label38.TabIndex = 66;
            this.label38.Text = "End[mm]";
            // 
            // ch1EdgeStartY
            // 
            this.ch1EdgeStartY.DecimalPlaces = 1;
            this.ch1EdgeStartY.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.ch1EdgeStartY.Location = new System.Drawing.Point(150, 15);
            this.ch1EdgeStartY.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.ch1EdgeStartY.Minimum = new decimal(new int[] {
            20,
            0,
            0,
            -2147483648});
            this.ch1EdgeStartY.Name = "ch1EdgeStartY";
            this.ch1EdgeStartY.Size = new System.Drawing.Size(55, 31);
            this.ch1EdgeStartY.TabIndex = 56;
            // 
            // ch1EdgeStartX
            // 
            this.ch1EdgeStartX.DecimalPlaces = 1;
            this.ch1EdgeStartX.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.ch1EdgeStartX.Location = new System.Drawing.Point(88, 15);
            this.ch1EdgeStartX.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.ch1EdgeStartX.Minimum = new decimal(new int[] {
            20,
            0,
            0,
            -2147483648});
            this.ch1EdgeStartX.Name = "ch1EdgeStartX";
            this.ch1EdgeStartX.Size = new System.Drawing.Size(55, 31);
            this.ch1EdgeStartX.TabIndex = 55;
            this.ch1EdgeStartX.Value = new decimal(new int[] {
            1,
            0,
            0,
            -2147483648});
            // 
            // label56
            // 
            this.label56.AutoSize = true;
            this.label56.Location = new System.Drawing.Point(5, 17);
            this.label56.Name = "label56";
            this.label56.Size = new System.Drawing.Size(111, 24);
            this.label56.TabIndex = 2;
            this.label56.Text = "Start[mm]";
            // 
            // groupBox13
            // 
            this.groupBox13.Controls.Add(this.ch1DarkPolaritySelect);
            this.groupBox13.Controls.Add(this.ch1LightPolaritySelect);
            this.groupBox13.Controls.Add(this.ch1EdgePolaritySelect);
            this.groupBox13.Location = new System.Drawing.Point(112, 18);
            this.groupBox13.Name = "groupBox13";
            this.groupBox13.Size = new System.Drawing.Size(159, 64);
            this.groupBox13.TabIndex = 72;
            this.groupBox13.TabStop = false;
            this.groupBox13.Text = "Mark Polarity";
            // 
            // ch1DarkPolaritySelect
            // 
            this.ch1DarkPolaritySelect.Appearance = System.Windows.Forms.Appearance.Button;
            this.ch1DarkPolaritySelect.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ch1DarkPolaritySelect.Image = global::Oblelor.VisionControls.Properties.Resources.black;
            this.ch1DarkPolaritySelect.Location = new System.Drawing.Point(103, 19);
            this.ch1DarkPolaritySelect.Name = "ch1DarkPolaritySelect";
            this.ch1DarkPolaritySelect.Size = new System.Drawing.Size(35, 35);
            this.ch1DarkPolaritySelect.TabIndex = 63;
            this.ch1DarkPolaritySelect.UseVisualStyleBackColor = true;
            this.ch1DarkPolaritySelect.CheckedChanged += new System.EventHandler(this.polaritySelect_CheckedChanged);
            // 
            // ch1LightPolaritySelect
            // 
            this.ch1LightPolaritySelect.Appearance = System.Windows.Forms.Appearance.Button;
            this.ch1LightPolaritySelect.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ch1LightPolaritySelect.Image = global::Oblelor.VisionControls.Properties.Resources.white;
            this.ch1LightPolaritySelect.Location = new System.Drawing.Point(20, 19);
            this.ch1LightPolaritySelect.Name = "ch1LightPolaritySelect";
            this.ch1LightPolaritySelect.Size = new System.Drawing.Size(35, 35);
            this.ch1LightPolaritySelect.TabIndex = 64;
            this.ch1LightPolaritySelect.UseVisualStyleBackColor = true;
            this.ch1LightPolaritySelect.CheckedChanged += new System.EventHandler(this.polaritySelect_CheckedChanged);
            // 
            // ch1EdgePolaritySelect
            // 
            this.ch1EdgePolaritySelect.Appearance = System.Windows.Forms.Appearance.Button;
            this.ch1EdgePolaritySelect.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ch1EdgePolaritySelect.Image = global::Oblelor.VisionControls.Properties.Resources.edge;
            this.ch1EdgePolaritySelect.Location = new System.Drawing.Point(61, 19);
            this.ch1EdgePolaritySelect.Name = "ch1EdgePolaritySelect";
            this.ch1EdgePolaritySelect.Size = new System.Drawing.Size(35, 35);
            this.ch1EdgePolaritySelect.TabIndex = 65;
            this.ch1EdgePolaritySelect.UseVisualStyleBackColor = true;
            this.ch1EdgePolaritySelect.CheckedChanged += new System.EventHandler(this.polaritySelect_CheckedChanged);
            // 
            // commonPage
            // 
            this.commonPage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.commonPage.Controls.Add(this.groupBox17);
            this.commonPage.Controls.Add(this.groupBox15);
            this.commonPage.Controls.Add(this.groupBox16);
            this.commonPage.Controls.Add(this.groupBox8);
            this.commonPage.Controls.Add(this.groupBox3);
            this.commonPage.Location = new System.Drawing.Point(8, 39);
            this.commonPage.Name = "commonPage";
            this.commonPage.Size = new System.Drawing.Size(499, 802);
            this.commonPage.TabIndex = 3;
            this.commonPage.Text = "Common Setting";
            this.commonPage.UseVisualStyleBackColor = true;
            // 
            // groupBox17
            // 
            this.groupBox17.Controls.Add(this.pixelMapShiftLabel);
            this.groupBox17.Controls.Add(this.pixelMapShift);
            this.groupBox17.Controls.Add(this.pixelMapDisplay);
            this.groupBox17.Controls.Add(this.pixelMapSlopeLabel);
            this.groupBox17.Controls.Add(this.pixelMapSlope);
            this.groupBox17.Controls.Add(this.pixelMapHighLabel);
            this.groupBox17.Controls.Add(this.pixelMapLowLabel);
            this.groupBox17.Controls.Add(this.pixelMapHigh);
            this.groupBox17.Controls.Add(this.pixelMapLow);
            this.groupBox17.Location = new System.Drawing.Point(9, 479);
            this.groupBox17.Name = "groupBox17";
            this.groupBox17.Size = new System.Drawing.Size(487, 213);
            this.groupBox17.TabIndex = 60;
            this.groupBox17.TabStop = false;
            this.groupBox17.Text = "Pixel Map";
            // 
            // pixelMapShiftLabel
            // 
            this.pixelMapShiftLabel.AutoSize = true;
            this.pixelMapShiftLabel.Location = new System.Drawing.Point(204, 109);
            this.pixelMapShiftLabel.Name = "pixelMapShiftLabel";
            this.pixelMapShiftLabel.Size = new System.Drawing.Size(94, 24);
            this.pixelMapShiftLabel.TabIndex = 69;
            this.pixelMapShiftLabel.Text = "Shift = 0";
            // 
            // pixelMapShift
            // 
            this.pixelMapShift.LargeChange = 5;
            this.pixelMapShift.Location = new System.Drawing.Point(295, 105);
            this.pixelMapShift.Maximum = 55;
            this.pixelMapShift.Minimum = -50;
            this.pixelMapShift.Name = "pixelMapShift";
            this.pixelMapShift.Size = new System.Drawing.Size(179, 20);
            this.pixelMapShift.TabIndex = 68;
            // 
            // pixelMapDisplay
            // 
            this.pixelMapDisplay.BackColor = System.Drawing.Color.Black;
            this.pixelMapDisplay.Location = new System.Drawing.Point(13, 18);
            this.pixelMapDisplay.Name = "pixelMapDisplay";
            this.pixelMapDisplay.Size = new System.Drawing.Size(180, 180);
            this.pixelMapDisplay.TabIndex = 67;
            this.pixelMapDisplay.Paint += new System.Windows.Forms.PaintEventHandler(this.pixelMap_Paint);
            // 
            // pixelMapSlopeLabel
            // 
            this.pixelMapSlopeLabel.AutoSize = true;
            this.pixelMapSlopeLabel.Location = new System.Drawing.Point(204, 83);
            this.pixelMapSlopeLabel.Name = "pixelMapSlopeLabel";
            this.pixelMapSlopeLabel.Size = new System.Drawing.Size(166, 24);
            this.pixelMapSlopeLabel.TabIndex = 66;
            this.pixelMapSlopeLabel.Text = "Slope[deg] = 45";
            // 
            // pixelMapSlope
            // 
            this.pixelMapSlope.LargeChange = 5;
            this.pixelMapSlope.Location = new System.Drawing.Point(295, 78);
            this.pixelMapSlope.Maximum = 84;
            this.pixelMapSlope.Minimum = 10;
            this.pixelMapSlope.Name = "pixelMapSlope";
            this.pixelMapSlope.Size = new System.Drawing.Size(179, 20);
            this.pixelMapSlope.TabIndex = 65;
            this.pixelMapSlope.Value = 45;
            // 
            // pixelMapHighLabel
            // 
            this.pixelMapHighLabel.AutoSize = true;
            this.pixelMapHighLabel.Location = new System.Drawing.Point(204, 56);
            this.pixelMapHighLabel.Name = "pixelMapHighLabel";
            this.pixelMapHighLabel.Size = new System.Drawing.Size(115, 24);
            this.pixelMapHighLabel.TabIndex = 64;
            this.pixelMapHighLabel.Text = "High = 255";
            // 
            // pixelMapLowLabel
            // 
            this.pixelMapLowLabel.AutoSize = true;
            this.pixelMapLowLabel.Location = new System.Drawing.Point(204, 29);
            this.pixelMapLowLabel.Name = "pixelMapLowLabel";
            this.pixelMapLowLabel.Size = new System.Drawing.Size(89, 24);
            this.pixelMapLowLabel.TabIndex = 63;
            this.pixelMapLowLabel.Text = "Low = 0";
            // 
            // pixelMapHigh
            // 
            this.pixelMapHigh.LargeChange = 5;
            this.pixelMapHigh.Location = new System.Drawing.Point(295, 51);
            this.pixelMapHigh.Maximum = 259;
            this.pixelMapHigh.Name = "pixelMapHigh";
            this.pixelMapHigh.Size = new System.Drawing.Size(179, 20);
            this.pixelMapHigh.TabIndex = 62;
            this.pixelMapHigh.Value = 255;
            // 
            // pixelMapLow
            // 
            this.pixelMapLow.LargeChange = 5;
            this.pixelMapLow.Location = new System.Drawing.Point(295, 24);
            this.pixelMapLow.Maximum = 259;
            this.pixelMapLow.Name = "pixelMapLow";
            this.pixelMapLow.Size = new System.Drawing.Size(179, 20);
            this.pixelMapLow.TabIndex = 61;
            // 
            // groupBox15
            // 
            this.groupBox15.Controls.Add(this.sortWithScore);
            this.groupBox15.Location = new System.Drawing.Point(6, 107);
            this.groupBox15.Name = "groupBox15";
            this.groupBox15.Size = new System.Drawing.Size(490, 49);
            this.groupBox15.TabIndex = 58;
            this.groupBox15.TabStop = false;
            this.groupBox15.Text = "Result Sorting";
            // 
            // sortWithScore
            // 
            this.sortWithScore.AutoSize = true;
            this.sortWithScore.Location = new System.Drawing.Point(15, 20);
            this.sortWithScore.Name = "sortWithScore";
            this.sortWithScore.Size = new System.Drawing.Size(225, 28);
            this.sortWithScore.TabIndex = 55;
            this.sortWithScore.Text = "Sorting with Score";
            this.sortWithScore.UseVisualStyleBackColor = true;
            // 
            // groupBox16
            // 
            this.groupBox16.Controls.Add(this.trainWithImage);
            this.groupBox16.Controls.Add(this.trainAlgorithm);
            this.groupBox16.Controls.Add(this.label19);
            this.groupBox16.Controls.Add(this.label21);
            this.groupBox16.Controls.Add(this.trainElasticity);
            this.groupBox16.Location = new System.Drawing.Point(6, 7);
            this.groupBox16.Name = "groupBox16";
            this.groupBox16.Size = new System.Drawing.Size(290, 94);
            this.groupBox16.TabIndex = 57;
            this.groupBox16.TabStop = false;
            this.groupBox16.Text = "Train Parameters";
            // 
            // trainWithImage
            // 
            this.trainWithImage.AutoSize = true;
            this.trainWithImage.Location = new System.Drawing.Point(15, 70);
            this.trainWithImage.Name = "trainWithImage";
            this.trainWithImage.Size = new System.Drawing.Size(317, 28);
            this.trainWithImage.TabIndex = 54;
            this.trainWithImage.Text = "Train with Calibration Image";
            this.trainWithImage.UseVisualStyleBackColor = true;
            // 
            // trainAlgorithm
            // 
            this.trainAlgorithm.FormattingEnabled = true;
            this.trainAlgorithm.Items.AddRange(new object[] {
            "PatMax",
            "PatQuick",
            "PatFlex",
            "PatMax & PatQuick",
            "PatMax - High Sensitivity"});
            this.trainAlgorithm.Location = new System.Drawing.Point(104, 19);
            this.trainAlgorithm.Name = "trainAlgorithm";
            this.trainAlgorithm.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.trainAlgorithm.Size = new System.Drawing.Size(176, 32);
            this.trainAlgorithm.TabIndex = 25;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(13, 22);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(104, 24);
            this.label19.TabIndex = 6;
            this.label19.Text = "Algorithm";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(13, 46);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(100, 24);
            this.label21.TabIndex = 26;
            this.label21.Text = "Elasticity";
            // 
            // trainElasticity
            // 
            this.trainElasticity.DecimalPlaces = 1;
            this.trainElasticity.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.trainElasticity.Location = new System.Drawing.Point(225, 45);
            this.trainElasticity.Name = "trainElasticity";
            this.trainElasticity.Size = new System.Drawing.Size(55, 31);
            this.trainElasticity.TabIndex = 53;
            this.trainElasticity.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.filterDownButton);
            this.groupBox8.Controls.Add(this.filterUpButton);
            this.groupBox8.Controls.Add(this.filterPanel);
            this.groupBox8.Location = new System.Drawing.Point(6, 162);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(490, 311);
            this.groupBox8.TabIndex = 54;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "Image Filter";
            // 
            // filterDownButton
            // 
            this.filterDownButton.BackgroundImage = global::Oblelor.VisionControls.Properties.Resources.down;
            this.filterDownButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.filterDownButton.Location = new System.Drawing.Point(450, 168);
            this.filterDownButton.Name = "filterDownButton";
            this.filterDownButton.Size = new System.Drawing.Size(30, 30);
            this.filterDownButton.TabIndex = 59;
            this.filterDownButton.UseVisualStyleBackColor = true;
            // 
            // filterUpButton
            // 
            this.filterUpButton.BackgroundImage = global::Oblelor.VisionControls.Properties.Resources.up;
            this.filterUpButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.filterUpButton.Location = new System.Drawing.Point(450, 125);
            this.filterUpButton.Name = "filterUpButton";
            this.filterUpButton.Size = new System.Drawing.Size(30, 30);
            this.filterUpButton.TabIndex = 58;
            this.filterUpButton.UseVisualStyleBackColor = true;
            // 
            // filterPanel
            // 
            this.filterPanel.Controls.Add(this.erodePanel);
            this.filterPanel.Controls.Add(this.dilatePanel);
            this.filterPanel.Controls.Add(this.gaussPanel);
            this.filterPanel.Controls.Add(this.equalizePanel);
            this.filterPanel.Controls.Add(this.addConstantPanel);
            this.filterPanel.Controls.Add(this.medianFilterPanel);
            this.filterPanel.Controls.Add(this.pixelMapPanel);
            this.filterPanel.Location = new System.Drawing.Point(3, 12);
            this.filterPanel.Name = "filterPanel";
            this.filterPanel.Padding = new System.Windows.Forms.Padding(1);
            this.filterPanel.Size = new System.Drawing.Size(433, 299);
            this.filterPanel.TabIndex = 55;
            // 
            // erodePanel
            // 
            this.erodePanel.BackColor = System.Drawing.Color.LightGray;
            this.erodePanel.Controls.Add(this.erodeImagePanel);
            this.erodePanel.Controls.Add(this.erodeBar);
            this.erodePanel.Controls.Add(this.erodeText);
            this.erodePanel.Location = new System.Drawing.Point(4, 4);
            this.erodePanel.Name = "erodePanel";
            this.erodePanel.Size = new System.Drawing.Size(419, 36);
            this.erodePanel.TabIndex = 64;
            this.erodePanel.Click += new System.EventHandler(this.filterPanel_Click);
            // 
            // erodeImagePanel
            // 
            this.erodeImagePanel.BackgroundImage = global::Oblelor.VisionControls.Properties.Resources.erode;
            this.erodeImagePanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.erodeImagePanel.Location = new System.Drawing.Point(3, 3);
            this.erodeImagePanel.Name = "erodeImagePanel";
            this.erodeImagePanel.Size = new System.Drawing.Size(30, 30);
            this.erodeImagePanel.TabIndex = 56;
            this.erodeImagePanel.Click += new System.EventHandler(this.filterPanel_Click);
            // 
            // erodeBar
            // 
            this.erodeBar.LargeChange = 1;
            this.erodeBar.Location = new System.Drawing.Point(39, 6);
            this.erodeBar.Maximum = 30;
            this.erodeBar.Name = "erodeBar";
            this.erodeBar.Size = new System.Drawing.Size(333, 90);
            this.erodeBar.TabIndex = 0;
            this.erodeBar.TickFrequency = 2;
            // 
            // dilatePanel
            // 
            this.dilatePanel.BackColor = System.Drawing.Color.LightGray;
            this.dilatePanel.Controls.Add(this.dilateImagePanel);
            this.dilatePanel.Controls.Add(this.dilateText);
            this.dilatePanel.Controls.Add(this.dilateBar);
            this.dilatePanel.Location = new System.Drawing.Point(4, 46);
            this.dilatePanel.Name = "dilatePanel";
            this.dilatePanel.Size = new System.Drawing.Size(419, 36);
            this.dilatePanel.TabIndex = 65;
            this.dilatePanel.Click += new System.EventHandler(this.filterPanel_Click);
            // 
            // dilateImagePanel
            // 
            this.dilateImagePanel.BackgroundImage = global::Oblelor.VisionControls.Properties.Resources.dilate;
            this.dilateImagePanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.dilateImagePanel.Location = new System.Drawing.Point(3, 3);
            this.dilateImagePanel.Name = "dilateImagePanel";
            this.dilateImagePanel.Size = new System.Drawing.Size(30, 30);
            this.dilateImagePanel.TabIndex = 55;
            this.dilateImagePanel.Click += new System.EventHandler(this.filterPanel_Click);
            // 
            // dilateText
            // 
            this.dilateText.BackColor = System.Drawing.Color.White;
            this.dilateText.Location = new System.Drawing.Point(378, 8);
            this.dilateText.Name = "dilateText";
            this.dilateText.ReadOnly = true;
            this.dilateText.Size = new System.Drawing.Size(32, 31);
            this.dilateText.TabIndex = 30;
            this.dilateText.Text = "0";
            // 
            // dilateBar
            // 
            this.dilateBar.LargeChange = 1;
            this.dilateBar.Location = new System.Drawing.Point(39, 6);
            this.dilateBar.Maximum = 30;
            this.dilateBar.Name = "dilateBar";
            this.dilateBar.Size = new System.Drawing.Size(333, 90);
            this.dilateBar.TabIndex = 31;
            this.dilateBar.TickFrequency = 2;
            // 
            // gaussPanel
            // 
            this.gaussPanel.BackColor = System.Drawing.Color.LightGray;
            this.gaussPanel.Controls.Add(this.gaussImagePanel);
            this.gaussPanel.Controls.Add(this.gaussSampleText);
            this.gaussPanel.Controls.Add(this.gaussSampleBar);
            this.gaussPanel.Location = new System.Drawing.Point(4, 88);
            this.gaussPanel.Name = "gaussPanel";
            this.gaussPanel.Size = new System.Drawing.Size(419, 36);
            this.gaussPanel.TabIndex = 66;
            this.gaussPanel.Click += new System.EventHandler(this.filterPanel_Click);
            // 
            // gaussImagePanel
            // 
            this.gaussImagePanel.BackgroundImage = global::Oblelor.VisionControls.Properties.Resources.gauss;
            this.gaussImagePanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.gaussImagePanel.Location = new System.Drawing.Point(3, 3);
            this.gaussImagePanel.Name = "gaussImagePanel";
            this.gaussImagePanel.Size = new System.Drawing.Size(30, 30);
            this.gaussImagePanel.TabIndex = 62;
            this.gaussImagePanel.Click += new System.EventHandler(this.filterPanel_Click);
            // 
            // gaussSampleText
            // 
            this.gaussSampleText.BackColor = System.Drawing.Color.White;
            this.gaussSampleText.Location = new System.Drawing.Point(378, 9);
            this.gaussSampleText.Name = "gaussSampleText";
            this.gaussSampleText.ReadOnly = true;
            this.gaussSampleText.Size = new System.Drawing.Size(32, 31);
            this.gaussSampleText.TabIndex = 61;
            this.gaussSampleText.Text = "0";
            // 
            // gaussSampleBar
            // 
            this.gaussSampleBar.LargeChange = 1;
            this.gaussSampleBar.Location = new System.Drawing.Point(39, 6);
            this.gaussSampleBar.Maximum = 24;
            this.gaussSampleBar.Name = "gaussSampleBar";
            this.gaussSampleBar.Size = new System.Drawing.Size(333, 90);
            this.gaussSampleBar.TabIndex = 60;
            this.gaussSampleBar.TickFrequency = 2;
            // 
            // equalizePanel
            // 
            this.equalizePanel.BackColor = System.Drawing.Color.LightGray;
            this.equalizePanel.Controls.Add(this.equalizeEnable);
            this.equalizePanel.Controls.Add(this.equalizeImagePanel);
            this.equalizePanel.Location = new System.Drawing.Point(4, 130);
            this.equalizePanel.Name = "equalizePanel";
            this.equalizePanel.Size = new System.Drawing.Size(419, 36);
            this.equalizePanel.TabIndex = 67;
            this.equalizePanel.Click += new System.EventHandler(this.filterPanel_Click);
            // 
            // equalizeEnable
            // 
            this.equalizeEnable.AutoSize = true;
            this.equalizeEnable.Location = new System.Drawing.Point(386, 11);
            this.equalizeEnable.Name = "equalizeEnable";
            this.equalizeEnable.Size = new System.Drawing.Size(28, 27);
            this.equalizeEnable.TabIndex = 58;
            this.equalizeEnable.UseVisualStyleBackColor = true;
            // 
            // equalizeImagePanel
            // 
            this.equalizeImagePanel.BackgroundImage = global::Oblelor.VisionControls.Properties.Resources.equalize;
            this.equalizeImagePanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.equalizeImagePanel.Location = new System.Drawing.Point(3, 3);
            this.equalizeImagePanel.Name = "equalizeImagePanel";
            this.equalizeImagePanel.Size = new System.Drawing.Size(30, 30);
            this.equalizeImagePanel.TabIndex = 63;
            this.equalizeImagePanel.Click += new System.EventHandler(this.filterPanel_Click);
            // 
            // addConstantPanel
            // 
            this.addConstantPanel.BackColor = System.Drawing.Color.LightGray;
            this.addConstantPanel.Controls.Add(this.addConstantImagePanel);
            this.addConstantPanel.Controls.Add(this.addConstantText);
            this.addConstantPanel.Controls.Add(this.addConstantBar);
            this.addConstantPanel.Location = new System.Drawing.Point(4, 172);
            this.addConstantPanel.Name = "addConstantPanel";
            this.addConstantPanel.Size = new System.Drawing.Size(419, 36);
            this.addConstantPanel.TabIndex = 68;
            this.addConstantPanel.Click += new System.EventHandler(this.filterPanel_Click);
            // 
            // addConstantImagePanel
            // 
            this.addConstantImagePanel.BackgroundImage = global::Oblelor.VisionControls.Properties.Resources.constant;
            this.addConstantImagePanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.addConstantImagePanel.Location = new System.Drawing.Point(3, 3);
            this.addConstantImagePanel.Name = "addConstantImagePanel";
            this.addConstantImagePanel.Size = new System.Drawing.Size(30, 30);
            this.addConstantImagePanel.TabIndex = 62;
            this.addConstantImagePanel.Click += new System.EventHandler(this.filterPanel_Click);
            // 
            // addConstantText
            // 
            this.addConstantText.BackColor = System.Drawing.Color.White;
            this.addConstantText.Location = new System.Drawing.Point(378, 8);
            this.addConstantText.Name = "addConstantText";
            this.addConstantText.ReadOnly = true;
            this.addConstantText.Size = new System.Drawing.Size(32, 31);
            this.addConstantText.TabIndex = 61;
            this.addConstantText.Text = "0";
            // 
            // addConstantBar
            // 
            this.addConstantBar.LargeChange = 1;
            this.addConstantBar.Location = new System.Drawing.Point(39, 6);
            this.addConstantBar.Maximum = 255;
            this.addConstantBar.Name = "addConstantBar";
            this.addConstantBar.Size = new System.Drawing.Size(333, 90);
            this.addConstantBar.TabIndex = 60;
            this.addConstantBar.TickFrequency = 2;
            // 
            // medianFilterPanel
            // 
            this.medianFilterPanel.BackColor = System.Drawing.Color.LightGray;
            this.medianFilterPanel.Controls.Add(this.medianFilterEnable);
            this.medianFilterPanel.Controls.Add(this.medianFilterImagePanel);
            this.medianFilterPanel.Location = new System.Drawing.Point(4, 214);
            this.medianFilterPanel.Name = "medianFilterPanel";
            this.medianFilterPanel.Size = new System.Drawing.Size(419, 36);
            this.medianFilterPanel.TabIndex = 69;
            this.medianFilterPanel.Click += new System.EventHandler(this.filterPanel_Click);
            // 
            // medianFilterEnable
            // 
            this.medianFilterEnable.AutoSize = true;
            this.medianFilterEnable.Location = new System.Drawing.Point(384, 11);
            this.medianFilterEnable.Name = "medianFilterEnable";
            this.medianFilterEnable.Size = new System.Drawing.Size(28, 27);
            this.medianFilterEnable.TabIndex = 63;
            this.medianFilterEnable.UseVisualStyleBackColor = true;
            // 
            // medianFilterImagePanel
            // 
            this.medianFilterImagePanel.BackgroundImage = global::Oblelor.VisionControls.Properties.Resources.median;
            this.medianFilterImagePanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.medianFilterImagePanel.Location = new System.Drawing.Point(3, 3);
            this.medianFilterImagePanel.Name = "medianFilterImagePanel";
            this.medianFilterImagePanel.Size = new System.Drawing.Size(30, 30);
            this.medianFilterImagePanel.TabIndex = 62;
            this.medianFilterImagePanel.Click += new System.EventHandler(this.filterPanel_Click);
            // 
            // pixelMapPanel
            // 
            this.pixelMapPanel.BackColor = System.Drawing.Color.LightGray;
            this.pixelMapPanel.Controls.Add(this.pixelMapEnable);
            this.pixelMapPanel.Controls.Add(this.pixelMapImagePanel);
            this.pixelMapPanel.Location = new System.Drawing.Point(4, 256);
            this.pixelMapPanel.Name = "pixelMapPanel";
            this.pixelMapPanel.Size = new System.Drawing.Size(419, 36);
            this.pixelMapPanel.TabIndex = 70;
            // 
            // pixelMapEnable
            // 
            this.pixelMapEnable.AutoSize = true;
            this.pixelMapEnable.Location = new System.Drawing.Point(383, 10);
            this.pixelMapEnable.Name = "pixelMapEnable";
            this.pixelMapEnable.Size = new System.Drawing.Size(28, 27);
            this.pixelMapEnable.TabIndex = 63;
            this.pixelMapEnable.UseVisualStyleBackColor = true;
            // 
            // pixelMapImagePanel
            // 
            this.pixelMapImagePanel.BackgroundImage = global::Oblelor.VisionControls.Properties.Resources.pixelmap;
            this.pixelMapImagePanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pixelMapImagePanel.Location = new System.Drawing.Point(3, 3);
            this.pixelMapImagePanel.Name = "pixelMapImagePanel";
            this.pixelMapImagePanel.Size = new System.Drawing.Size(30, 30);
            this.pixelMapImagePanel.TabIndex = 62;
            this.pixelMapImagePanel.Click += new System.EventHandler(this.filterPanel_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.trainGrainLimitFine);
            this.groupBox3.Controls.Add(this.trainGrainLimitCoarse);
            this.groupBox3.Controls.Add(this.label23);
            this.groupBox3.Controls.Add(this.label22);
            this.groupBox3.Controls.Add(this.trainGrainLimitAutoSelect);
            this.groupBox3.Location = new System.Drawing.Point(304, 7);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(192, 94);
            this.groupBox3.TabIndex = 28;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Train Feature Grain Limit";
            // 
            // trainGrainLimitFine
            // 
            this.trainGrainLimitFine.DecimalPlaces = 1;
            this.trainGrainLimitFine.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.trainGrainLimitFine.Location = new System.Drawing.Point(109, 65);
            this.trainGrainLimitFine.Name = "trainGrainLimitFine";
            this.trainGrainLimitFine.Size = new System.Drawing.Size(70, 31);
            this.trainGrainLimitFine.TabIndex = 52;
            this.trainGrainLimitFine.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // trainGrainLimitCoarse
            // 
            this.trainGrainLimitCoarse.DecimalPlaces = 1;
            this.trainGrainLimitCoarse.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.trainGrainLimitCoarse.Location = new System.Drawing.Point(109, 40);
            this.trainGrainLimitCoarse.Name = "trainGrainLimitCoarse";
            this.trainGrainLimitCoarse.Size = new System.Drawing.Size(70, 31);
            this.trainGrainLimitCoarse.TabIndex = 51;
            this.trainGrainLimitCoarse.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(14, 68);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(52, 24);
            this.label23.TabIndex = 28;
            this.label23.Text = "Fine";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(13, 42);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(80, 24);
            this.label22.TabIndex = 27;
            this.label22.Text = "Coarse";
            // 
            // trainGrainLimitAutoSelect
            // 
            this.trainGrainLimitAutoSelect.AutoSize = true;
            this.trainGrainLimitAutoSelect.Location = new System.Drawing.Point(15, 18);
            this.trainGrainLimitAutoSelect.Name = "trainGrainLimitAutoSelect";
            this.trainGrainLimitAutoSelect.Size = new System.Drawing.Size(159, 28);
            this.trainGrainLimitAutoSelect.TabIndex = 0;
            this.trainGrainLimitAutoSelect.Text = "Auto Select";
            this.trainGrainLimitAutoSelect.UseVisualStyleBackColor = true;
            this.trainGrainLimitAutoSelect.CheckedChanged += new System.EventHandler(this.trainGrainLimitAutoSelect_CheckedChanged);
            // 
            // cameraPage
            // 
            this.cameraPage.Controls.Add(this.camSettingPanel);
            this.cameraPage.Location = new System.Drawing.Point(8, 39);
            this.cameraPage.Name = "cameraPage";
            this.cameraPage.Padding = new System.Windows.Forms.Padding(3);
            this.cameraPage.Size = new System.Drawing.Size(499, 802);
            this.cameraPage.TabIndex = 1;
            this.cameraPage.Text = "Camera Settings";
            this.cameraPage.UseVisualStyleBackColor = true;
            // 
            // camSettingPanel
            // 
            this.camSettingPanel.Controls.Add(this.groupBox1);
            this.camSettingPanel.Controls.Add(this.groupBox25);
            this.camSettingPanel.Controls.Add(this.lightPowerSwitch);
            this.camSettingPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.camSettingPanel.Location = new System.Drawing.Point(3, 3);
            this.camSettingPanel.Name = "camSettingPanel";
            this.camSettingPanel.Size = new System.Drawing.Size(493, 796);
            this.camSettingPanel.TabIndex = 28;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.ch2LightBar2);
            this.groupBox1.Controls.Add(this.ch2Contrast);
            this.groupBox1.Controls.Add(this.ch2LightBar1);
            this.groupBox1.Controls.Add(this.label28);
            this.groupBox1.Controls.Add(this.ch2LightValue2);
            this.groupBox1.Controls.Add(this.label36);
            this.groupBox1.Controls.Add(this.ch2LightName2);
            this.groupBox1.Controls.Add(this.label41);
            this.groupBox1.Controls.Add(this.ch2LightName1);
            this.groupBox1.Controls.Add(this.ch2Brightness);
            this.groupBox1.Controls.Add(this.ch2LightValue1);
            this.groupBox1.Controls.Add(this.ch2Exposure);
            this.groupBox1.Location = new System.Drawing.Point(13, 9);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(476, 131);
            this.groupBox1.TabIndex = 64;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Upper Camera";
            // 
            // ch2LightBar2
            // 
            this.ch2LightBar2.Enabled = false;
            this.ch2LightBar2.Location = new System.Drawing.Point(136, 88);
            this.ch2LightBar2.Name = "ch2LightBar2";
            this.ch2LightBar2.Size = new System.Drawing.Size(326, 30);
            this.ch2LightBar2.TabIndex = 97;
            this.ch2LightBar2.Scroll += new System.Windows.Forms.ScrollEventHandler(this.lightBar_Scroll);
            // 
            // ch2Contrast
            // 
            this.ch2Contrast.DecimalPlaces = 2;
            this.ch2Contrast.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.ch2Contrast.Location = new System.Drawing.Point(402, 18);
            this.ch2Contrast.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.ch2Contrast.Name = "ch2Contrast";
            this.ch2Contrast.Size = new System.Drawing.Size(60, 31);
            this.ch2Contrast.TabIndex = 52;
            this.ch2Contrast.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // ch2LightBar1
            // 
            this.ch2LightBar1.Enabled = false;
            this.ch2LightBar1.Location = new System.Drawing.Point(136, 49);
            this.ch2LightBar1.Name = "ch2LightBar1";
            this.ch2LightBar1.Size = new System.Drawing.Size(326, 30);
            this.ch2LightBar1.TabIndex = 0;
            this.ch2LightBar1.Scroll += new System.Windows.Forms.ScrollEventHandler(this.lightBar_Scroll);
            // 
            // label28
            // 
            this.label28.Location = new System.Drawing.Point(12, 20);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(79, 12);
            this.label28.TabIndex = 1;
            this.label28.Text = "Exposure [ms]";
            // 
            // ch2LightValue2
            // 
            this.ch2LightValue2.Location = new System.Drawing.Point(81, 94);
            this.ch2LightValue2.Name = "ch2LightValue2";
            this.ch2LightValue2.ReadOnly = true;
            this.ch2LightValue2.Size = new System.Drawing.Size(40, 31);
            this.ch2LightValue2.TabIndex = 67;
            this.ch2LightValue2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label36
            // 
            this.label36.Location = new System.Drawing.Point(347, 20);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(49, 12);
            this.label36.TabIndex = 4;
            this.label36.Text = "Contrast";
            // 
            // ch2LightName2
            // 
            this.ch2LightName2.Location = new System.Drawing.Point(9, 94);
            this.ch2LightName2.Name = "ch2LightName2";
            this.ch2LightName2.Size = new System.Drawing.Size(64, 20);
            this.ch2LightName2.TabIndex = 84;
            this.ch2LightName2.Text = "--------";
            this.ch2LightName2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label41
            // 
            this.label41.Location = new System.Drawing.Point(190, 20);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(60, 12);
            this.label41.TabIndex = 2;
            this.label41.Text = "Brightness";
            // 
            // ch2LightName1
            // 
            this.ch2LightName1.Location = new System.Drawing.Point(9, 55);
            this.ch2LightName1.Name = "ch2LightName1";
            this.ch2LightName1.Size = new System.Drawing.Size(64, 20);
            this.ch2LightName1.TabIndex = 62;
            this.ch2LightName1.Text = "--------";
            this.ch2LightName1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ch2Brightness
            // 
            this.ch2Brightness.DecimalPlaces = 2;
            this.ch2Brightness.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.ch2Brightness.Location = new System.Drawing.Point(254, 18);
            this.ch2Brightness.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.ch2Brightness.Name = "ch2Brightness";
            this.ch2Brightness.Size = new System.Drawing.Size(60, 31);
            this.ch2Brightness.TabIndex = 51;
            this.ch2Brightness.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // ch2LightValue1
            // 
            this.ch2LightValue1.Location = new System.Drawing.Point(81, 56);
            this.ch2LightValue1.Name = "ch2LightValue1";
            this.ch2LightValue1.ReadOnly = true;
            this.ch2LightValue1.Size = new System.Drawing.Size(40, 31);
            this.ch2LightValue1.TabIndex = 63;
            this.ch2LightValue1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ch2Exposure
            // 
            this.ch2Exposure.DecimalPlaces = 3;
            this.ch2Exposure.Increment = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.ch2Exposure.Location = new System.Drawing.Point(97, 18);
            this.ch2Exposure.Maximum = new decimal(new int[] {
            2000,
            0,
            0,
            0});
            this.ch2Exposure.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.ch2Exposure.Name = "ch2Exposure";
            this.ch2Exposure.Size = new System.Drawing.Size(60, 31);
            this.ch2Exposure.TabIndex = 50;
            this.ch2Exposure.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // groupBox25
            // 
            this.groupBox25.Controls.Add(this.ch1LightBar2);
            this.groupBox25.Controls.Add(this.ch1Contrast);
            this.groupBox25.Controls.Add(this.ch1LightBar1);
            this.groupBox25.Controls.Add(this.ch1LightValue2);
            this.groupBox25.Controls.Add(this.label10);
            this.groupBox25.Controls.Add(this.ch1LightName2);
            this.groupBox25.Controls.Add(this.label12);
            this.groupBox25.Controls.Add(this.ch1LightValue1);
            this.groupBox25.Controls.Add(this.ch1LightName1);
            this.groupBox25.Controls.Add(this.label11);
            this.groupBox25.Controls.Add(this.ch1Brightness);
            this.groupBox25.Controls.Add(this.ch1Exposure);
            this.groupBox25.Location = new System.Drawing.Point(13, 146);
            this.groupBox25.Name = "groupBox25";
            this.groupBox25.Size = new System.Drawing.Size(476, 137);
            this.groupBox25.TabIndex = 63;
            this.groupBox25.TabStop = false;
            this.groupBox25.Text = "Lower Camera";
            // 
            // ch1LightBar2
            // 
            this.ch1LightBar2.Enabled = false;
            this.ch1LightBar2.Location = new System.Drawing.Point(136, 94);
            this.ch1LightBar2.Name = "ch1LightBar2";
            this.ch1LightBar2.Size = new System.Drawing.Size(326, 30);
            this.ch1LightBar2.TabIndex = 97;
            this.ch1LightBar2.Scroll += new System.Windows.Forms.ScrollEventHandler(this.lightBar_Scroll);
            // 
            // ch1Contrast
            // 
            this.ch1Contrast.DecimalPlaces = 2;
            this.ch1Contrast.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.ch1Contrast.Location = new System.Drawing.Point(402, 28);
            this.ch1Contrast.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.ch1Contrast.Name = "ch1Contrast";
            this.ch1Contrast.Size = new System.Drawing.Size(60, 31);
            this.ch1Contrast.TabIndex = 52;
            this.ch1Contrast.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // ch1LightBar1
            // 
            this.ch1LightBar1.Enabled = false;
            this.ch1LightBar1.Location = new System.Drawing.Point(136, 55);
            this.ch1LightBar1.Name = "ch1LightBar1";
            this.ch1LightBar1.Size = new System.Drawing.Size(326, 30);
            this.ch1LightBar1.TabIndex = 0;
            this.ch1LightBar1.Scroll += new System.Windows.Forms.ScrollEventHandler(this.lightBar_Scroll);
            // 
            // ch1LightValue2
            // 
            this.ch1LightValue2.Location = new System.Drawing.Point(81, 100);
            this.ch1LightValue2.Name = "ch1LightValue2";
            this.ch1LightValue2.ReadOnly = true;
            this.ch1LightValue2.Size = new System.Drawing.Size(40, 31);
            this.ch1LightValue2.TabIndex = 67;
            this.ch1LightValue2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(12, 31);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(79, 12);
            this.label10.TabIndex = 1;
            this.label10.Text = "Exposure [ms]";
            // 
            // ch1LightName2
            // 
            this.ch1LightName2.Location = new System.Drawing.Point(9, 100);
            this.ch1LightName2.Name = "ch1LightName2";
            this.ch1LightName2.Size = new System.Drawing.Size(64, 20);
            this.ch1LightName2.TabIndex = 84;
            this.ch1LightName2.Text = "--------";
            this.ch1LightName2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(347, 31);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(49, 12);
            this.label12.TabIndex = 4;
            this.label12.Text = "Contrast";
            // 
            // ch1LightValue1
            // 
            this.ch1LightValue1.Location = new System.Drawing.Point(81, 62);
            this.ch1LightValue1.Name = "ch1LightValue1";
            this.ch1LightValue1.ReadOnly = true;
            this.ch1LightValue1.Size = new System.Drawing.Size(40, 31);
            this.ch1LightValue1.TabIndex = 63;
            this.ch1LightValue1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ch1LightName1
            // 
            this.ch1LightName1.Location = new System.Drawing.Point(9, 61);
            this.ch1LightName1.Name = "ch1LightName1";
            this.ch1LightName1.Size = new System.Drawing.Size(64, 20);
            this.ch1LightName1.TabIndex = 62;
            this.ch1LightName1.Text = "--------";
            this.ch1LightName1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(190, 31);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(60, 12);
            this.label11.TabIndex = 2;
            this.label11.Text = "Brightness";
            // 
            // ch1Brightness
            // 
            this.ch1Brightness.DecimalPlaces = 2;
            this.ch1Brightness.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.ch1Brightness.Location = new System.Drawing.Point(254, 28);
            this.ch1Brightness.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.ch1Brightness.Name = "ch1Brightness";
            this.ch1Brightness.Size = new System.Drawing.Size(60, 31);
            this.ch1Brightness.TabIndex = 51;
            this.ch1Brightness.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // ch1Exposure
            // 
            this.ch1Exposure.DecimalPlaces = 3;
            this.ch1Exposure.Increment = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.ch1Exposure.Location = new System.Drawing.Point(97, 29);
            this.ch1Exposure.Maximum = new decimal(new int[] {
            2000,
            0,
            0,
            0});
            this.ch1Exposure.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.ch1Exposure.Name = "ch1Exposure";
            this.ch1Exposure.Size = new System.Drawing.Size(60, 31);
            this.ch1Exposure.TabIndex = 50;
            this.ch1Exposure.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // lightPowerSwitch
            // 
            this.lightPowerSwitch.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.lightPowerSwitch.Location = new System.Drawing.Point(415, 298);
            this.lightPowerSwitch.Name = "lightPowerSwitch";
            this.lightPowerSwitch.Size = new System.Drawing.Size(60, 30);
            this.lightPowerSwitch.TabIndex = 72;
            this.lightPowerSwitch.Text = "OFF";
            this.lightPowerSwitch.UseVisualStyleBackColor = false;
            this.lightPowerSwitch.Click += new System.EventHandler(this.lightPowerSw_Click);
            // 
            // alignPage1
            // 
            this.alignPage1.Controls.Add(this.alignSettingPanel1);
            this.alignPage1.Location = new System.Drawing.Point(8, 39);
            this.alignPage1.Name = "alignPage1";
            this.alignPage1.Size = new System.Drawing.Size(499, 802);
            this.alignPage1.TabIndex = 2;
            this.alignPage1.Text = "Align Settings";
            this.alignPage1.UseVisualStyleBackColor = true;
            // 
            // alignSettingPanel1
            // 
            this.alignSettingPanel1.Controls.Add(this.groupBox6);
            this.alignSettingPanel1.Controls.Add(this.groupBox9);
            this.alignSettingPanel1.Controls.Add(this.groupBox14);
            this.alignSettingPanel1.Controls.Add(this.groupBox11);
            this.alignSettingPanel1.Controls.Add(this.groupBox2);
            this.alignSettingPanel1.Controls.Add(this.groupBox10);
            this.alignSettingPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.alignSettingPanel1.Location = new System.Drawing.Point(0, 0);
            this.alignSettingPanel1.Name = "alignSettingPanel1";
            this.alignSettingPanel1.Size = new System.Drawing.Size(499, 802);
            this.alignSettingPanel1.TabIndex = 0;
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.extractContrastThreshold);
            this.groupBox6.Controls.Add(this.label13);
            this.groupBox6.Controls.Add(this.label29);
            this.groupBox6.Controls.Add(this.extractConnectTolerance);
            this.groupBox6.Controls.Add(this.extractPerimeterMin);
            this.groupBox6.Controls.Add(this.label33);
            this.groupBox6.Controls.Add(this.label35);
            this.groupBox6.Controls.Add(this.extractPerimeterMax);
            this.groupBox6.Controls.Add(this.extractApproximateTolerance);
            this.groupBox6.Controls.Add(this.label50);
            this.groupBox6.Location = new System.Drawing.Point(230, 565);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(265, 162);
            this.groupBox6.TabIndex = 83;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Extractor Setting";
            // 
            // extractContrastThreshold
            // 
            this.extractContrastThreshold.DecimalPlaces = 1;
            this.extractContrastThreshold.Location = new System.Drawing.Point(195, 22);
            this.extractContrastThreshold.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.extractContrastThreshold.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.extractContrastThreshold.Name = "extractContrastThreshold";
            this.extractContrastThreshold.Size = new System.Drawing.Size(60, 31);
            this.extractContrastThreshold.TabIndex = 1;
            this.extractContrastThreshold.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(6, 24);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(201, 24);
            this.label13.TabIndex = 2;
            this.label13.Text = "Contrast Threshold";
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(6, 50);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(199, 24);
            this.label29.TabIndex = 3;
            this.label29.Text = "Connect Tolerance";
            // 
            // extractConnectTolerance
            // 
            this.extractConnectTolerance.DecimalPlaces = 3;
            this.extractConnectTolerance.Increment = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.extractConnectTolerance.Location = new System.Drawing.Point(195, 50);
            this.extractConnectTolerance.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.extractConnectTolerance.Name = "extractConnectTolerance";
            this.extractConnectTolerance.Size = new System.Drawing.Size(60, 31);
            this.extractConnectTolerance.TabIndex = 10;
            this.extractConnectTolerance.Value = new decimal(new int[] {
            3,
            0,
            0,
            196608});
            // 
            // extractPerimeterMin
            // 
            this.extractPerimeterMin.DecimalPlaces = 3;
            this.extractPerimeterMin.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.extractPerimeterMin.Location = new System.Drawing.Point(195, 78);
            this.extractPerimeterMin.Maximum = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.extractPerimeterMin.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.extractPerimeterMin.Name = "extractPerimeterMin";
            this.extractPerimeterMin.Size = new System.Drawing.Size(60, 31);
            this.extractPerimeterMin.TabIndex = 11;
            this.extractPerimeterMin.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(6, 77);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(206, 24);
            this.label33.TabIndex = 4;
            this.label33.Text = "Perimeter Limit Min";
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Location = new System.Drawing.Point(6, 106);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(211, 24);
            this.label35.TabIndex = 5;
            this.label35.Text = "Perimeter Limit Max";
            // 
            // extractPerimeterMax
            // 
            this.extractPerimeterMax.DecimalPlaces = 3;
            this.extractPerimeterMax.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.extractPerimeterMax.Location = new System.Drawing.Point(195, 106);
            this.extractPerimeterMax.Maximum = new decimal(new int[] {
            600,
            0,
            0,
            0});
            this.extractPerimeterMax.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.extractPerimeterMax.Name = "extractPerimeterMax";
            this.extractPerimeterMax.Size = new System.Drawing.Size(60, 31);
            this.extractPerimeterMax.TabIndex = 12;
            this.extractPerimeterMax.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
            // 
            // extractApproximateTolerance
            // 
            this.extractApproximateTolerance.DecimalPlaces = 3;
            this.extractApproximateTolerance.Increment = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.extractApproximateTolerance.Location = new System.Drawing.Point(195, 134);
            this.extractApproximateTolerance.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.extractApproximateTolerance.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.extractApproximateTolerance.Name = "extractApproximateTolerance";
            this.extractApproximateTolerance.Size = new System.Drawing.Size(60, 31);
            this.extractApproximateTolerance.TabIndex = 14;
            this.extractApproximateTolerance.Value = new decimal(new int[] {
            3,
            0,
            0,
            196608});
            // 
            // label50
            // 
            this.label50.AutoSize = true;
            this.label50.Location = new System.Drawing.Point(6, 134);
            this.label50.Name = "label50";
            this.label50.Size = new System.Drawing.Size(263, 24);
            this.label50.TabIndex = 7;
            this.label50.Text = "Approximation  Tolerance";
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(this.blobPalarity);
            this.groupBox9.Controls.Add(this.label51);
            this.groupBox9.Controls.Add(this.blobPerimeterMin);
            this.groupBox9.Controls.Add(this.label31);
            this.groupBox9.Controls.Add(this.blobPerimeterMax);
            this.groupBox9.Controls.Add(this.blobMorphologys);
            this.groupBox9.Controls.Add(this.label30);
            this.groupBox9.Controls.Add(this.label6);
            this.groupBox9.Controls.Add(this.label7);
            this.groupBox9.Controls.Add(this.blobAreaMin);
            this.groupBox9.Controls.Add(this.blobThreshold);
            this.groupBox9.Controls.Add(this.blobAreaMax);
            this.groupBox9.Location = new System.Drawing.Point(231, 366);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(264, 193);
            this.groupBox9.TabIndex = 79;
            this.groupBox9.TabStop = false;
            this.groupBox9.Text = "Blob Setting";
            // 
            // blobPalarity
            // 
            this.blobPalarity.AutoCompleteCustomSource.AddRange(new string[] {
            "Best Trained",
            "PatMax",
            "PatQuick",
            "PatFlex"});
            this.blobPalarity.FormattingEnabled = true;
            this.blobPalarity.Items.AddRange(new object[] {
            "Dark Blobs",
            "Light Blobs"});
            this.blobPalarity.Location = new System.Drawing.Point(127, 137);
            this.blobPalarity.Name = "blobPalarity";
            this.blobPalarity.Size = new System.Drawing.Size(97, 32);
            this.blobPalarity.TabIndex = 94;
            // 
            // label51
            // 
            this.label51.AutoSize = true;
            this.label51.Location = new System.Drawing.Point(6, 137);
            this.label51.Name = "label51";
            this.label51.Size = new System.Drawing.Size(136, 24);
            this.label51.TabIndex = 95;
            this.label51.Text = "Blob Polarity";
            // 
            // blobPerimeterMin
            // 
            this.blobPerimeterMin.DecimalPlaces = 2;
            this.blobPerimeterMin.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.blobPerimeterMin.Location = new System.Drawing.Point(127, 53);
            this.blobPerimeterMin.Maximum = new decimal(new int[] {
            600,
            0,
            0,
            0});
            this.blobPerimeterMin.Name = "blobPerimeterMin";
            this.blobPerimeterMin.Size = new System.Drawing.Size(60, 31);
            this.blobPerimeterMin.TabIndex = 77;
            this.blobPerimeterMin.Value = new decimal(new int[] {
            9,
            0,
            0,
            65536});
            // 
            // label31
            // 
            this.label31.Location = new System.Drawing.Point(6, 51);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(134, 14);
            this.label31.TabIndex = 81;
            this.label31.Text = "Perimeter Range";
            // 
            // blobPerimeterMax
            // 
            this.blobPerimeterMax.DecimalPlaces = 2;
            this.blobPerimeterMax.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.blobPerimeterMax.Location = new System.Drawing.Point(195, 52);
            this.blobPerimeterMax.Maximum = new decimal(new int[] {
            600,
            0,
            0,
            0});
            this.blobPerimeterMax.Name = "blobPerimeterMax";
            this.blobPerimeterMax.Size = new System.Drawing.Size(60, 31);
            this.blobPerimeterMax.TabIndex = 78;
            this.blobPerimeterMax.Value = new decimal(new int[] {
            11,
            0,
            0,
            65536});
            // 
            // blobMorphologys
            // 
            this.blobMorphologys.Location = new System.Drawing.Point(127, 109);
            this.blobMorphologys.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.blobMorphologys.Name = "blobMorphologys";
            this.blobMorphologys.Size = new System.Drawing.Size(60, 31);
            this.blobMorphologys.TabIndex = 80;
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(6, 108);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(238, 24);
            this.label30.TabIndex = 79;
            this.label30.Text = "Morphology Operations";
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(6, 25);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(66, 14);
            this.label6.TabIndex = 74;
            this.label6.Text = "Area Range";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(6, 80);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(220, 24);
            this.label7.TabIndex = 78;
            this.label7.Text = "Brightness Threshold";
            // 
            // blobAreaMin
            // 
            this.blobAreaMin.DecimalPlaces = 2;
            this.blobAreaMin.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.blobAreaMin.Location = new System.Drawing.Point(127, 25);
            this.blobAreaMin.Maximum = new decimal(new int[] {
            600,
            0,
            0,
            0});
            this.blobAreaMin.Name = "blobAreaMin";
            this.blobAreaMin.Size = new System.Drawing.Size(60, 31);
            this.blobAreaMin.TabIndex = 75;
            this.blobAreaMin.Value = new decimal(new int[] {
            9,
            0,
            0,
            65536});
            // 
            // blobThreshold
            // 
            this.blobThreshold.Location = new System.Drawing.Point(127, 81);
            this.blobThreshold.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.blobThreshold.Name = "blobThreshold";
            this.blobThreshold.Size = new System.Drawing.Size(60, 31);
            this.blobThreshold.TabIndex = 77;
            // 
            // blobAreaMax
            // 
            this.blobAreaMax.DecimalPlaces = 2;
            this.blobAreaMax.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.blobAreaMax.Location = new System.Drawing.Point(195, 25);
            this.blobAreaMax.Maximum = new decimal(new int[] {
            600,
            0,
            0,
            0});
            this.blobAreaMax.Name = "blobAreaMax";
            this.blobAreaMax.Size = new System.Drawing.Size(60, 31);
            this.blobAreaMax.TabIndex = 76;
            this.blobAreaMax.Value = new decimal(new int[] {
            11,
            0,
            0,
            65536});
            // 
            // groupBox14
            // 
            this.groupBox14.Controls.Add(this.blobDisplayEnable);
            this.groupBox14.Location = new System.Drawing.Point(12, 308);
            this.groupBox14.Name = "groupBox14";
            this.groupBox14.Size = new System.Drawing.Size(483, 52);
            this.groupBox14.TabIndex = 82;
            this.groupBox14.TabStop = false;
            this.groupBox14.Text = "Edge / Corner Setting";
            // 
            // blobDisplayEnable
            // 
            this.blobDisplayEnable.Location = new System.Drawing.Point(15, 22);
            this.blobDisplayEnable.Name = "blobDisplayEnable";
            this.blobDisplayEnable.Size = new System.Drawing.Size(136, 18);
            this.blobDisplayEnable.TabIndex = 39;
            this.blobDisplayEnable.Text = "Display Blobs";
            this.blobDisplayEnable.UseVisualStyleBackColor = true;
            // 
            // groupBox11
            // 
            this.groupBox11.Controls.Add(this.label9);
            this.groupBox11.Controls.Add(this.coarseAcceptThreshold);
            this.groupBox11.Controls.Add(this.alignCenterX);
            this.groupBox11.Controls.Add(this.alignCenterY);
            this.groupBox11.Controls.Add(this.alignTimeout);
            this.groupBox11.Controls.Add(this.label57);
            this.groupBox11.Controls.Add(this.alignMarginX);
            this.groupBox11.Controls.Add(this.alignMarginY);
            this.groupBox11.Controls.Add(this.label55);
            this.groupBox11.Controls.Add(this.blobEnable);
            this.groupBox11.Controls.Add(this.caliperEnable);
            this.groupBox11.Controls.Add(this.scaleYButton);
            this.groupBox11.Controls.Add(this.scaleYLow);
            this.groupBox11.Controls.Add(this.scaleYHigh);
            this.groupBox11.Controls.Add(this.label49);
            this.groupBox11.Controls.Add(this.scaleYNominal);
            this.groupBox11.Controls.Add(this.scaleXButton);
            this.groupBox11.Controls.Add(this.scaleXLow);
            this.groupBox11.Controls.Add(this.scaleXHigh);
            this.groupBox11.Controls.Add(this.label48);
            this.groupBox11.Controls.Add(this.scaleXNominal);
            this.groupBox11.Controls.Add(this.scoreUsingClutter);
            this.groupBox11.Controls.Add(this.runAlgorithm);
            this.groupBox11.Controls.Add(this.label17);
            this.groupBox11.Controls.Add(this.scaleButton);
            this.groupBox11.Controls.Add(this.label14);
            this.groupBox11.Controls.Add(this.outsideRegionThreshold);
            this.groupBox11.Controls.Add(this.scaleLow);
            this.groupBox11.Controls.Add(this.label43);
            this.groupBox11.Controls.Add(this.scaleHigh);
            this.groupBox11.Controls.Add(this.label39);
            this.groupBox11.Controls.Add(this.angleButton);
            this.groupBox11.Controls.Add(this.contrastThreshold);
            this.groupBox11.Controls.Add(this.scaleNominal);
            this.groupBox11.Controls.Add(this.angleHigh);
            this.groupBox11.Controls.Add(this.label15);
            this.groupBox11.Controls.Add(this.angleLow);
            this.groupBox11.Controls.Add(this.label16);
            this.groupBox11.Controls.Add(this.angleNominal);
            this.groupBox11.Controls.Add(this.acceptThreshold);
            this.groupBox11.Location = new System.Drawing.Point(12, 10);
            this.groupBox11.Name = "groupBox11";
            this.groupBox11.Size = new System.Drawing.Size(483, 292);
            this.groupBox11.TabIndex = 81;
            this.groupBox11.TabStop = false;
            this.groupBox11.Text = "Circle Setting";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(10, 43);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(277, 24);
            this.label9.TabIndex = 93;
            this.label9.Text = "Accept Threshold (Coarse)";
            // 
            // coarseAcceptThreshold
            // 
            this.coarseAcceptThreshold.DecimalPlaces = 2;
            this.coarseAcceptThreshold.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.coarseAcceptThreshold.Location = new System.Drawing.Point(212, 40);
            this.coarseAcceptThreshold.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.coarseAcceptThreshold.Name = "coarseAcceptThreshold";
            this.coarseAcceptThreshold.Size = new System.Drawing.Size(60, 31);
            this.coarseAcceptThreshold.TabIndex = 92;
            this.coarseAcceptThreshold.Value = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            // 
            // alignCenterX
            // 
            this.alignCenterX.DecimalPlaces = 1;
            this.alignCenterX.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.alignCenterX.Location = new System.Drawing.Point(212, 240);
            this.alignCenterX.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.alignCenterX.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            -2147483648});
            this.alignCenterX.Name = "alignCenterX";
            this.alignCenterX.Size = new System.Drawing.Size(60, 31);
            this.alignCenterX.TabIndex = 90;
            // 
            // alignCenterY
            // 
            this.alignCenterY.DecimalPlaces = 1;
            this.alignCenterY.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.alignCenterY.Location = new System.Drawing.Point(280, 240);
            this.alignCenterY.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.alignCenterY.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            -2147483648});
            this.alignCenterY.Name = "alignCenterY";
            this.alignCenterY.Size = new System.Drawing.Size(60, 31);
            this.alignCenterY.TabIndex = 91;
            // 
            // alignTimeout
            // 
            this.alignTimeout.Location = new System.Drawing.Point(212, 265);
            this.alignTimeout.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.alignTimeout.Name = "alignTimeout";
            this.alignTimeout.Size = new System.Drawing.Size(60, 31);
            this.alignTimeout.TabIndex = 89;
            this.alignTimeout.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // label57
            // 
            this.label57.AutoSize = true;
            this.label57.Location = new System.Drawing.Point(10, 268);
            this.label57.Name = "label57";
            this.label57.Size = new System.Drawing.Size(149, 24);
            this.label57.TabIndex = 88;
            this.label57.Text = "Timeout [sec]";
            // 
            // alignMarginX
            // 
            this.alignMarginX.DecimalPlaces = 1;
            this.alignMarginX.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.alignMarginX.Location = new System.Drawing.Point(346, 240);
            this.alignMarginX.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.alignMarginX.Name = "alignMarginX";
            this.alignMarginX.Size = new System.Drawing.Size(60, 31);
            this.alignMarginX.TabIndex = 86;
            // 
            // alignMarginY
            // 
            this.alignMarginY.DecimalPlaces = 1;
            this.alignMarginY.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.alignMarginY.Location = new System.Drawing.Point(413, 240);
            this.alignMarginY.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.alignMarginY.Name = "alignMarginY";
            this.alignMarginY.Size = new System.Drawing.Size(60, 31);
            this.alignMarginY.TabIndex = 87;
            // 
            // label55
            // 
            this.label55.AutoSize = true;
            this.label55.Location = new System.Drawing.Point(10, 243);
            this.label55.Name = "label55";
            this.label55.Size = new System.Drawing.Size(377, 24);
            this.label55.TabIndex = 85;
            this.label55.Text = "Search Region (Cx, Cy, Dx, Dy) [mm]";
            // 
            // blobEnable
            // 
            this.blobEnable.Location = new System.Drawing.Point(339, 76);
            this.blobEnable.Name = "blobEnable";
            this.blobEnable.Size = new System.Drawing.Size(136, 18);
            this.blobEnable.TabIndex = 84;
            this.blobEnable.Text = "Blob Enable";
            this.blobEnable.UseVisualStyleBackColor = true;
            // 
            // caliperEnable
            // 
            this.caliperEnable.Location = new System.Drawing.Point(339, 105);
            this.caliperEnable.Name = "caliperEnable";
            this.caliperEnable.Size = new System.Drawing.Size(136, 18);
            this.caliperEnable.TabIndex = 38;
            this.caliperEnable.Text = "Circle Caliper Enable";
            this.caliperEnable.UseVisualStyleBackColor = true;
            // 
            // scaleYButton
            // 
            this.scaleYButton.Location = new System.Drawing.Point(293, 216);
            this.scaleYButton.Name = "scaleYButton";
            this.scaleYButton.Size = new System.Drawing.Size(30, 22);
            this.scaleYButton.TabIndex = 83;
            this.scaleYButton.Text = ">>";
            this.scaleYButton.UseVisualStyleBackColor = true;
            // 
            // scaleYLow
            // 
            this.scaleYLow.DecimalPlaces = 3;
            this.scaleYLow.Increment = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.scaleYLow.Location = new System.Drawing.Point(346, 215);
            this.scaleYLow.Maximum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.scaleYLow.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.scaleYLow.Name = "scaleYLow";
            this.scaleYLow.Size = new System.Drawing.Size(60, 31);
            this.scaleYLow.TabIndex = 80;
            this.scaleYLow.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // scaleYHigh
            // 
            this.scaleYHigh.DecimalPlaces = 3;
            this.scaleYHigh.Increment = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.scaleYHigh.Location = new System.Drawing.Point(413, 215);
            this.scaleYHigh.Maximum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.scaleYHigh.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.scaleYHigh.Name = "scaleYHigh";
            this.scaleYHigh.Size = new System.Drawing.Size(60, 31);
            this.scaleYHigh.TabIndex = 81;
            this.scaleYHigh.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label49
            // 
            this.label49.AutoSize = true;
            this.label49.Location = new System.Drawing.Point(10, 218);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(85, 24);
            this.label49.TabIndex = 82;
            this.label49.Text = "Scale Y";
            // 
            // scaleYNominal
            // 
            this.scaleYNominal.DecimalPlaces = 3;
            this.scaleYNominal.Increment = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.scaleYNominal.Location = new System.Drawing.Point(212, 215);
            this.scaleYNominal.Maximum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.scaleYNominal.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.scaleYNominal.Name = "scaleYNominal";
            this.scaleYNominal.Size = new System.Drawing.Size(60, 31);
            this.scaleYNominal.TabIndex = 79;
            this.scaleYNominal.Value = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            // 
            // scaleXButton
            // 
            this.scaleXButton.Location = new System.Drawing.Point(293, 191);
            this.scaleXButton.Name = "scaleXButton";
            this.scaleXButton.Size = new System.Drawing.Size(30, 22);
            this.scaleXButton.TabIndex = 78;
            this.scaleXButton.Text = ">>";
            this.scaleXButton.UseVisualStyleBackColor = true;
            // 
            // scaleXLow
            // 
            this.scaleXLow.DecimalPlaces = 3;
            this.scaleXLow.Increment = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.scaleXLow.Location = new System.Drawing.Point(346, 190);
            this.scaleXLow.Maximum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.scaleXLow.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.scaleXLow.Name = "scaleXLow";
            this.scaleXLow.Size = new System.Drawing.Size(60, 31);
            this.scaleXLow.TabIndex = 75;
            this.scaleXLow.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // scaleXHigh
            // 
            this.scaleXHigh.DecimalPlaces = 3;
            this.scaleXHigh.Increment = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.scaleXHigh.Location = new System.Drawing.Point(413, 190);
            this.scaleXHigh.Maximum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.scaleXHigh.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.scaleXHigh.Name = "scaleXHigh";
            this.scaleXHigh.Size = new System.Drawing.Size(60, 31);
            this.scaleXHigh.TabIndex = 76;
            this.scaleXHigh.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label48
            // 
            this.label48.AutoSize = true;
            this.label48.Location = new System.Drawing.Point(10, 193);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(85, 24);
            this.label48.TabIndex = 77;
            this.label48.Text = "Scale X";
            // 
            // scaleXNominal
            // 
            this.scaleXNominal.DecimalPlaces = 3;
            this.scaleXNominal.Increment = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.scaleXNominal.Location = new System.Drawing.Point(212, 190);
            this.scaleXNominal.Maximum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.scaleXNominal.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.scaleXNominal.Name = "scaleXNominal";
            this.scaleXNominal.Size = new System.Drawing.Size(60, 31);
            this.scaleXNominal.TabIndex = 74;
            this.scaleXNominal.Value = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            // 
            // scoreUsingClutter
            // 
            this.scoreUsingClutter.Location = new System.Drawing.Point(339, 48);
            this.scoreUsingClutter.Name = "scoreUsingClutter";
            this.scoreUsingClutter.Size = new System.Drawing.Size(136, 18);
            this.scoreUsingClutter.TabIndex = 37;
            this.scoreUsingClutter.Text = "Score Using Clutter";
            this.scoreUsingClutter.UseVisualStyleBackColor = true;
            // 
            // runAlgorithm
            // 
            this.runAlgorithm.AutoCompleteCustomSource.AddRange(new string[] {
            "Best Trained",
            "PatMax",
            "PatQuick",
            "PatFlex"});
            this.runAlgorithm.FormattingEnabled = true;
            this.runAlgorithm.Items.AddRange(new object[] {
            "Best Trained",
            "PatMax",
            "PatQuick",
            "PatFlex"});
            this.runAlgorithm.Location = new System.Drawing.Point(212, 15);
            this.runAlgorithm.Name = "runAlgorithm";
            this.runAlgorithm.Size = new System.Drawing.Size(126, 32);
            this.runAlgorithm.TabIndex = 27;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(10, 68);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(186, 24);
            this.label17.TabIndex = 11;
            this.label17.Text = "Accept Threshold";
            // 
            // scaleButton
            // 
            this.scaleButton.Location = new System.Drawing.Point(293, 166);
            this.scaleButton.Name = "scaleButton";
            this.scaleButton.Size = new System.Drawing.Size(30, 22);
            this.scaleButton.TabIndex = 73;
            this.scaleButton.Text = ">>";
            this.scaleButton.UseVisualStyleBackColor = true;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(10, 143);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(123, 24);
            this.label14.TabIndex = 12;
            this.label14.Text = "Angle [deg]";
            // 
            // outsideRegionThreshold
            // 
            this.outsideRegionThreshold.DecimalPlaces = 1;
            this.outsideRegionThreshold.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.outsideRegionThreshold.Location = new System.Drawing.Point(212, 115);
            this.outsideRegionThreshold.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.outsideRegionThreshold.Name = "outsideRegionThreshold";
            this.outsideRegionThreshold.Size = new System.Drawing.Size(60, 31);
            this.outsideRegionThreshold.TabIndex = 72;
            // 
            // scaleLow
            // 
            this.scaleLow.DecimalPlaces = 3;
            this.scaleLow.Increment = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.scaleLow.Location = new System.Drawing.Point(346, 165);
            this.scaleLow.Maximum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.scaleLow.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.scaleLow.Name = "scaleLow";
            this.scaleLow.Size = new System.Drawing.Size(60, 31);
            this.scaleLow.TabIndex = 55;
            this.scaleLow.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label43
            // 
            this.label43.AutoSize = true;
            this.label43.Location = new System.Drawing.Point(10, 118);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(266, 24);
            this.label43.TabIndex = 71;
            this.label43.Text = "Outside Region Threshold";
            // 
            // scaleHigh
            // 
            this.scaleHigh.DecimalPlaces = 3;
            this.scaleHigh.Increment = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.scaleHigh.Location = new System.Drawing.Point(413, 165);
            this.scaleHigh.Maximum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.scaleHigh.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.scaleHigh.Name = "scaleHigh";
            this.scaleHigh.Size = new System.Drawing.Size(60, 31);
            this.scaleHigh.TabIndex = 56;
            this.scaleHigh.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Location = new System.Drawing.Point(10, 168);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(64, 24);
            this.label39.TabIndex = 65;
            this.label39.Text = "Scale";
            // 
            // angleButton
            // 
            this.angleButton.Location = new System.Drawing.Point(293, 141);
            this.angleButton.Name = "angleButton";
            this.angleButton.Size = new System.Drawing.Size(30, 22);
            this.angleButton.TabIndex = 34;
            this.angleButton.Text = ">>";
            this.angleButton.UseVisualStyleBackColor = true;
            // 
            // contrastThreshold
            // 
            this.contrastThreshold.Location = new System.Drawing.Point(212, 90);
            this.contrastThreshold.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.contrastThreshold.Name = "contrastThreshold";
            this.contrastThreshold.Size = new System.Drawing.Size(60, 31);
            this.contrastThreshold.TabIndex = 57;
            this.contrastThreshold.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // scaleNominal
            // 
            this.scaleNominal.DecimalPlaces = 3;
            this.scaleNominal.Increment = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.scaleNominal.Location = new System.Drawing.Point(212, 165);
            this.scaleNominal.Maximum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.scaleNominal.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.scaleNominal.Name = "scaleNominal";
            this.scaleNominal.Size = new System.Drawing.Size(60, 31);
            this.scaleNominal.TabIndex = 54;
            this.scaleNominal.Value = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            // 
            // angleHigh
            // 
            this.angleHigh.DecimalPlaces = 1;
            this.angleHigh.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.angleHigh.Location = new System.Drawing.Point(413, 140);
            this.angleHigh.Maximum = new decimal(new int[] {
            180,
            0,
            0,
            0});
            this.angleHigh.Minimum = new decimal(new int[] {
            180,
            0,
            0,
            -2147483648});
            this.angleHigh.Name = "angleHigh";
            this.angleHigh.Size = new System.Drawing.Size(60, 31);
            this.angleHigh.TabIndex = 53;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(10, 18);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(150, 24);
            this.label15.TabIndex = 26;
            this.label15.Text = "Run Algorithm";
            // 
            // angleLow
            // 
            this.angleLow.DecimalPlaces = 1;
            this.angleLow.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.angleLow.Location = new System.Drawing.Point(346, 140);
            this.angleLow.Maximum = new decimal(new int[] {
            180,
            0,
            0,
            0});
            this.angleLow.Minimum = new decimal(new int[] {
            180,
            0,
            0,
            -2147483648});
            this.angleLow.Name = "angleLow";
            this.angleLow.Size = new System.Drawing.Size(60, 31);
            this.angleLow.TabIndex = 52;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(10, 93);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(298, 24);
            this.label16.TabIndex = 22;
            this.label16.Text = "Contrast Threshold [0 - 255]";
            // 
            // angleNominal
            // 
            this.angleNominal.DecimalPlaces = 1;
            this.angleNominal.Location = new System.Drawing.Point(212, 140);
            this.angleNominal.Maximum = new decimal(new int[] {
            180,
            0,
            0,
            0});
            this.angleNominal.Minimum = new decimal(new int[] {
            180,
            0,
            0,
            -2147483648});
            this.angleNominal.Name = "angleNominal";
            this.angleNominal.Size = new System.Drawing.Size(60, 31);
            this.angleNominal.TabIndex = 51;
            // 
            // acceptThreshold
            // 
            this.acceptThreshold.DecimalPlaces = 2;
            this.acceptThreshold.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.acceptThreshold.Location = new System.Drawing.Point(212, 66);
            this.acceptThreshold.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.acceptThreshold.Name = "acceptThreshold";
            this.acceptThreshold.Size = new System.Drawing.Size(60, 31);
            this.acceptThreshold.TabIndex = 50;
            this.acceptThreshold.Value = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.fitMinimumRate);
            this.groupBox2.Controls.Add(this.label47);
            this.groupBox2.Controls.Add(this.fitErrorLimit);
            this.groupBox2.Controls.Add(this.label46);
            this.groupBox2.Location = new System.Drawing.Point(12, 565);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(209, 162);
            this.groupBox2.TabIndex = 82;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Circle and Line Fitting Setting";
            // 
            // fitMinimumRate
            // 
            this.fitMinimumRate.DecimalPlaces = 1;
            this.fitMinimumRate.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.fitMinimumRate.Location = new System.Drawing.Point(140, 44);
            this.fitMinimumRate.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            65536});
            this.fitMinimumRate.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.fitMinimumRate.Name = "fitMinimumRate";
            this.fitMinimumRate.Size = new System.Drawing.Size(60, 31);
            this.fitMinimumRate.TabIndex = 83;
            this.fitMinimumRate.Value = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            // 
            // label47
            // 
            this.label47.AutoSize = true;
            this.label47.Location = new System.Drawing.Point(8, 46);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(151, 24);
            this.label47.TabIndex = 82;
            this.label47.Text = "Minimum Rate";
            // 
            // fitErrorLimit
            // 
            this.fitErrorLimit.DecimalPlaces = 1;
            this.fitErrorLimit.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.fitErrorLimit.Location = new System.Drawing.Point(140, 16);
            this.fitErrorLimit.Maximum = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.fitErrorLimit.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.fitErrorLimit.Name = "fitErrorLimit";
            this.fitErrorLimit.Size = new System.Drawing.Size(60, 31);
            this.fitErrorLimit.TabIndex = 81;
            this.fitErrorLimit.Value = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            // 
            // label46
            // 
            this.label46.AutoSize = true;
            this.label46.Location = new System.Drawing.Point(8, 18);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(116, 24);
            this.label46.TabIndex = 79;
            this.label46.Text = "Error Limit";
            // 
            // groupBox10
            // 
            this.groupBox10.Controls.Add(this.caliperNum);
            this.groupBox10.Controls.Add(this.label45);
            this.groupBox10.Controls.Add(this.caliperSearchDirection);
            this.groupBox10.Controls.Add(this.caliperMetod);
            this.groupBox10.Controls.Add(this.label44);
            this.groupBox10.Controls.Add(this.caliperLength);
            this.groupBox10.Controls.Add(this.label18);
            this.groupBox10.Controls.Add(this.label40);
            this.groupBox10.Controls.Add(this.caliperFilterSize);
            this.groupBox10.Controls.Add(this.caliperThreshold);
            this.groupBox10.Controls.Add(this.label34);
            this.groupBox10.Controls.Add(this.label32);
            this.groupBox10.Location = new System.Drawing.Point(12, 366);
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.Size = new System.Drawing.Size(209, 193);
            this.groupBox10.TabIndex = 80;
            this.groupBox10.TabStop = false;
            this.groupBox10.Text = "Circle and Line Caliper Setting";
            // 
            // caliperNum
            // 
            this.caliperNum.Location = new System.Drawing.Point(140, 78);
            this.caliperNum.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.caliperNum.Name = "caliperNum";
            this.caliperNum.Size = new System.Drawing.Size(60, 31);
            this.caliperNum.TabIndex = 95;
            this.caliperNum.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            // 
            // label45
            // 
            this.label45.AutoSize = true;
            this.label45.Location = new System.Drawing.Point(12, 80);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(189, 24);
            this.label45.TabIndex = 94;
            this.label45.Text = "Number of Caliper";
            // 
            // caliperSearchDirection
            // 
            this.caliperSearchDirection.AutoCompleteCustomSource.AddRange(new string[] {
            "Best Trained",
            "PatMax",
            "PatQuick",
            "PatFlex"});
            this.caliperSearchDirection.FormattingEnabled = true;
            this.caliperSearchDirection.Items.AddRange(new object[] {
            "Inward",
            "Outward"});
            this.caliperSearchDirection.Location = new System.Drawing.Point(127, 21);
            this.caliperSearchDirection.Name = "caliperSearchDirection";
            this.caliperSearchDirection.Size = new System.Drawing.Size(73, 32);
            this.caliperSearchDirection.TabIndex = 93;
            // 
            // caliperMetod
            // 
            this.caliperMetod.AutoCompleteCustomSource.AddRange(new string[] {
            "Best Trained",
            "PatMax",
            "PatQuick",
            "PatFlex"});
            this.caliperMetod.FormattingEnabled = true;
            this.caliperMetod.Items.AddRange(new object[] {
            "From Edge",
            "Max Contrast"});
            this.caliperMetod.Location = new System.Drawing.Point(104, 162);
            this.caliperMetod.Name = "caliperMetod";
            this.caliperMetod.Size = new System.Drawing.Size(96, 32);
            this.caliperMetod.TabIndex = 92;
            // 
            // label44
            // 
            this.label44.AutoSize = true;
            this.label44.Location = new System.Drawing.Point(12, 165);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(160, 24);
            this.label44.TabIndex = 90;
            this.label44.Text = "Search Method";
            // 
            // caliperLength
            // 
            this.caliperLength.DecimalPlaces = 1;
            this.caliperLength.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.caliperLength.Location = new System.Drawing.Point(140, 50);
            this.caliperLength.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.caliperLength.Name = "caliperLength";
            this.caliperLength.Size = new System.Drawing.Size(60, 31);
            this.caliperLength.TabIndex = 88;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(12, 54);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(154, 24);
            this.label18.TabIndex = 87;
            this.label18.Text = "Caliper Length";
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Location = new System.Drawing.Point(12, 24);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(176, 24);
            this.label40.TabIndex = 86;
            this.label40.Text = "Search Direction";
            // 
            // caliperFilterSize
            // 
            this.caliperFilterSize.Location = new System.Drawing.Point(140, 134);
            this.caliperFilterSize.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.caliperFilterSize.Name = "caliperFilterSize";
            this.caliperFilterSize.Size = new System.Drawing.Size(60, 31);
            this.caliperFilterSize.TabIndex = 83;
            // 
            // caliperThreshold
            // 
            this.caliperThreshold.Location = new System.Drawing.Point(140, 106);
            this.caliperThreshold.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.caliperThreshold.Name = "caliperThreshold";
            this.caliperThreshold.Size = new System.Drawing.Size(60, 31);
            this.caliperThreshold.TabIndex = 82;
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(12, 136);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(200, 24);
            this.label34.TabIndex = 81;
            this.label34.Text = "Filter Size in Pixels";
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(12, 108);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(201, 24);
            this.label32.TabIndex = 80;
            this.label32.Text = "Contrast Threshold";
            // 
            // bottomEditbutton
            // 
            this.bottomEditbutton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bottomEditbutton.Location = new System.Drawing.Point(404, 427);
            this.bottomEditbutton.Name = "bottomEditbutton";
            this.bottomEditbutton.Size = new System.Drawing.Size(44, 419);
            this.bottomEditbutton.TabIndex = 14;
            this.bottomEditbutton.Text = "EDIT";
            this.bottomEditbutton.UseVisualStyleBackColor = true;
            this.bottomEditbutton.Click += new System.EventHandler(this.editButton_Click);
            // 
            // topEditButton
            // 
            this.topEditButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.topEditButton.Location = new System.Drawing.Point(404, 3);
            this.topEditButton.Name = "topEditButton";
            this.topEditButton.Size = new System.Drawing.Size(44, 418);
            this.topEditButton.TabIndex = 13;
            this.topEditButton.Text = "EDIT";
            this.topEditButton.UseVisualStyleBackColor = true;
            this.topEditButton.Click += new System.EventHandler(this.editButton_Click);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableLayoutPanel1.Controls.Add(this.bottomEditbutton, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.topDisplay, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.topEditButton, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.bottomDisplay, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(451, 849);
            this.tableLayoutPanel1.TabIndex = 46;
            // 
            // topDisplay
            // 
            this.topDisplay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.topDisplay.Image = null;
            this.topDisplay.Location = new System.Drawing.Point(3, 3);
            this.topDisplay.MouseMode = Cognex.VisionPro.Display.CogDisplayMouseModeConstants.Pointer;
            this.topDisplay.Name = "topDisplay";
            this.topDisplay.ScrollBarEnable = true;
            this.topDisplay.Shapes = markShapes1;
            this.topDisplay.Size = new System.Drawing.Size(395, 418);
            this.topDisplay.TabIndex = 43;
            // 
            // bottomDisplay
            // 
            this.bottomDisplay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bottomDisplay.Image = null;
            this.bottomDisplay.Location = new System.Drawing.Point(3, 427);
            this.bottomDisplay.MouseMode = Cognex.VisionPro.Display.CogDisplayMouseModeConstants.Pointer;
            this.bottomDisplay.Name = "bottomDisplay";
            this.bottomDisplay.ScrollBarEnable = true;
            this.bottomDisplay.Shapes = markShapes2;
            this.bottomDisplay.Size = new System.Drawing.Size(395, 419);
            this.bottomDisplay.TabIndex = 44;
            // 
            // PreAlignMarkEdit
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.tabControl);
            this.Name = "voideditButton_Click";
            this.Size = new System.Drawing.Size(966, 849);
            this.tabControl.ResumeLayout(false);
            this.statusPage.ResumeLayout(false);
            this.statusPage.PerformLayout();
            this.preAlignPanel.ResumeLayout(false);
            this.preAlignPanel.PerformLayout();
            this.shapePage.ResumeLayout(false);
            this.groupBox18.ResumeLayout(false);
            this.groupBox18.PerformLayout();
            this.ch2FreeMarkGroup.ResumeLayout(false);
            this.ch2FreeMarkGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ch2CircleRadius)).EndInit();
            this.ch2MultiShapeGroup.ResumeLayout(false);
            this.ch2MultiShapeGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ch2MultiShapeOutsideMaxY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ch2MultiShapeOutsideMaxX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ch2MultiShapeInsideMaxY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ch2MultiShapeInsideMaxX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ch2MultiShapeOutsideMinY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ch2MultiShapeOutsideMinX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ch2MultiShapeInsideMinY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ch2MultiShapeInsideMinX)).EndInit();
            this.ch2CornerGroup.ResumeLayout(false);
            this.ch2CornerGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ch2CornerEndY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ch2CornerEndX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ch2CornerStartY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ch2CornerStartX)).EndInit();
            this.ch2EdgeGroup.ResumeLayout(false);
            this.ch2EdgeGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ch2EdgeEndY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ch2EdgeEndX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ch2EdgeStartY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ch2EdgeStartX)).EndInit();
            this.groupBox24.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.ch1FreeMarkGroup.ResumeLayout(false);
            this.ch1FreeMarkGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ch1CircleRadius)).EndInit();
            this.ch1MultiShapeGroup.ResumeLayout(false);
            this.ch1MultiShapeGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ch1MultiShapeOutsideMaxY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ch1MultiShapeOutsideMaxX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ch1MultiShapeInsideMaxY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ch1MultiShapeInsideMaxX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ch1MultiShapeOutsideMinY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ch1MultiShapeOutsideMinX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ch1MultiShapeInsideMinY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ch1MultiShapeInsideMinX)).EndInit();
            this.ch1CornerGroup.ResumeLayout(false);
            this.ch1CornerGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ch1CornerEndY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ch1CornerEndX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ch1CornerStartY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ch1CornerStartX)).EndInit();
            this.ch1EdgeGroup.ResumeLayout(false);
            this.ch1EdgeGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ch1EdgeEndY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ch1EdgeEndX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ch1EdgeStartY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ch1EdgeStartX)).EndInit();
            this.groupBox13.ResumeLayout(false);
            this.commonPage.ResumeLayout(false);
            this.groupBox17.ResumeLayout(false);
            this.groupBox17.PerformLayout();
            this.groupBox15.ResumeLayout(false);
            this.groupBox15.PerformLayout();
            this.groupBox16.ResumeLayout(false);
            this.groupBox16.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trainElasticity)).EndInit();
            this.groupBox8.ResumeLayout(false);
            this.filterPanel.ResumeLayout(false);
            this.erodePanel.ResumeLayout(false);
            this.erodePanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.erodeBar)).EndInit();
            this.dilatePanel.ResumeLayout(false);
            this.dilatePanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dilateBar)).EndInit();
            this.gaussPanel.ResumeLayout(false);
            this.gaussPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gaussSampleBar)).EndInit();
            this.equalizePanel.ResumeLayout(false);
            this.equalizePanel.PerformLayout();
            this.addConstantPanel.ResumeLayout(false);
            this.addConstantPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.addConstantBar)).EndInit();
            this.medianFilterPanel.ResumeLayout(false);
            this.medianFilterPanel.PerformLayout();
            this.pixelMapPanel.ResumeLayout(false);
            this.pixelMapPanel.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trainGrainLimitFine)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trainGrainLimitCoarse)).EndInit();
            this.cameraPage.ResumeLayout(false);
            this.camSettingPanel.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ch2Contrast)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ch2Brightness)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ch2Exposure)).EndInit();
            this.groupBox25.ResumeLayout(false);
            this.groupBox25.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ch1Contrast)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ch1Brightness)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ch1Exposure)).EndInit();
            this.alignPage1.ResumeLayout(false);
            this.alignSettingPanel1.ResumeLayout(false);
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.extractContrastThreshold)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.extractConnectTolerance)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.extractPerimeterMin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.extractPerimeterMax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.extractApproximateTolerance)).EndInit();
            this.groupBox9.ResumeLayout(false);
            this.groupBox9.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.blobPerimeterMin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.blobPerimeterMax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.blobMorphologys)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.blobAreaMin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.blobThreshold)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.blobAreaMax)).EndInit();
            this.groupBox14.ResumeLayout(false);
            this.groupBox11.ResumeLayout(false);
            this.groupBox11.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.coarseAcceptThreshold)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.alignCenterX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.alignCenterY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.alignTimeout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.alignMarginX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.alignMarginY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.scaleYLow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.scaleYHigh)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.scaleYNominal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.scaleXLow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.scaleXHigh)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.scaleXNominal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.outsideRegionThreshold)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.scaleLow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.scaleHigh)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.contrastThreshold)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.scaleNominal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.angleHigh)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.angleLow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.angleNominal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.acceptThreshold)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fitMinimumRate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fitErrorLimit)).EndInit();
            this.groupBox10.ResumeLayout(false);
            this.groupBox10.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.caliperNum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.caliperLength)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.caliperFilterSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.caliperThreshold)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }


        #endregion
    }
}
