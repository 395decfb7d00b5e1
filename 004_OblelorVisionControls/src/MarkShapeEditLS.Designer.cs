namespace Oblelor.VisionControls
{
    partial class MarkShapeEditLS
    {
        #region Component Designer generated code

        void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.erodeText = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.circularMarkGroup = new System.Windows.Forms.GroupBox();
            this.circularMarkStartDegree = new System.Windows.Forms.NumericUpDown();
            this.circularMarkCollectionsRadius = new System.Windows.Forms.NumericUpDown();
            this.circularMarkNum = new System.Windows.Forms.NumericUpDown();
            this.circularMarkRadius = new System.Windows.Forms.NumericUpDown();
            this.label8 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.tabControl = new System.Windows.Forms.TabControl();
            this.shapePage = new System.Windows.Forms.TabPage();
            this.trainGroup = new System.Windows.Forms.GroupBox();
            this.trainShapeCh1Button = new System.Windows.Forms.Button();
            this.trainShapeCh2Button = new System.Windows.Forms.Button();
            this.trainShapeCh3Button = new System.Windows.Forms.Button();
            this.trainShapeCh4Button = new System.Windows.Forms.Button();
            this.multiCircleGroup = new System.Windows.Forms.GroupBox();
            this.multiCircleRadiusOffset = new System.Windows.Forms.NumericUpDown();
            this.label61 = new System.Windows.Forms.Label();
            this.multiShapeModelSelect = new System.Windows.Forms.ComboBox();
            this.label58 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.label59 = new System.Windows.Forms.Label();
            this.multiPolygonEnable = new System.Windows.Forms.CheckBox();
            this.multiCircleEnable = new System.Windows.Forms.CheckBox();
            this.multiShapeOutsideMaxY = new System.Windows.Forms.NumericUpDown();
            this.multiShapeOutsideMaxX = new System.Windows.Forms.NumericUpDown();
            this.multiShapeInsideMaxY = new System.Windows.Forms.NumericUpDown();
            this.multiShapeInsideMaxX = new System.Windows.Forms.NumericUpDown();
            this.label26 = new System.Windows.Forms.Label();
            this.multiShapeOutsideMinY = new System.Windows.Forms.NumericUpDown();
            this.multiShapeOutsideMinX = new System.Windows.Forms.NumericUpDown();
            this.multiShapeInsideMinY = new System.Windows.Forms.NumericUpDown();
            this.multiShapeInsideMinX = new System.Windows.Forms.NumericUpDown();
            this.circleMarkSelect = new System.Windows.Forms.RadioButton();
            this.multiShapeSelect = new System.Windows.Forms.RadioButton();
            this.matrixMarkSelect = new System.Windows.Forms.RadioButton();
            this.matrixGroup = new System.Windows.Forms.GroupBox();
            this.matrixMarkPitchNumY = new System.Windows.Forms.NumericUpDown();
            this.matrixMarkPitchNumX = new System.Windows.Forms.NumericUpDown();
            this.matrixMarkPitchY = new System.Windows.Forms.NumericUpDown();
            this.matrixMarkPitchX = new System.Windows.Forms.NumericUpDown();
            this.matrixMarkRadius = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.label36 = new System.Windows.Forms.Label();
            this.label41 = new System.Windows.Forms.Label();
            this.label42 = new System.Windows.Forms.Label();
            this.label54 = new System.Windows.Forms.Label();
            this.groupBox13 = new System.Windows.Forms.GroupBox();
            this.darkPolaritySelect = new System.Windows.Forms.RadioButton();
            this.lightPolaritySelect = new System.Windows.Forms.RadioButton();
            this.edgePolaritySelect = new System.Windows.Forms.RadioButton();
            this.edgeGroup = new System.Windows.Forms.GroupBox();
            this.edgeEndY = new System.Windows.Forms.NumericUpDown();
            this.edgeEndX = new System.Windows.Forms.NumericUpDown();
            this.label38 = new System.Windows.Forms.Label();
            this.edgeStartY = new System.Windows.Forms.NumericUpDown();
            this.edgeStartX = new System.Windows.Forms.NumericUpDown();
            this.label56 = new System.Windows.Forms.Label();
            this.edgeSelect = new System.Windows.Forms.RadioButton();
            this.groupBox12 = new System.Windows.Forms.GroupBox();
            this.measMark5Select = new System.Windows.Forms.RadioButton();
            this.measMark6Select = new System.Windows.Forms.RadioButton();
            this.measMark7Select = new System.Windows.Forms.RadioButton();
            this.measMark8Select = new System.Windows.Forms.RadioButton();
            this.alignMark5Select = new System.Windows.Forms.RadioButton();
            this.alignMark6Select = new System.Windows.Forms.RadioButton();
            this.alignMark7Select = new System.Windows.Forms.RadioButton();
            this.alignMark8Select = new System.Windows.Forms.RadioButton();
            this.measMark1Select = new System.Windows.Forms.RadioButton();
            this.measMark2Select = new System.Windows.Forms.RadioButton();
            this.measMark3Select = new System.Windows.Forms.RadioButton();
            this.measMark4Select = new System.Windows.Forms.RadioButton();
            this.alignMark1Select = new System.Windows.Forms.RadioButton();
            this.alignMark2Select = new System.Windows.Forms.RadioButton();
            this.alignMark3Select = new System.Windows.Forms.RadioButton();
            this.alignMark4Select = new System.Windows.Forms.RadioButton();
            this.crossMarkSelect = new System.Windows.Forms.RadioButton();
            this.cornerSelect = new System.Windows.Forms.RadioButton();
            this.cornerGroup = new System.Windows.Forms.GroupBox();
            this.cornerEndY = new System.Windows.Forms.NumericUpDown();
            this.cornerEndX = new System.Windows.Forms.NumericUpDown();
            this.label37 = new System.Windows.Forms.Label();
            this.cornerStartY = new System.Windows.Forms.NumericUpDown();
            this.cornerStartX = new System.Windows.Forms.NumericUpDown();
            this.label53 = new System.Windows.Forms.Label();
            this.circularMarkSelect = new System.Windows.Forms.RadioButton();
            this.crossMarkGroup = new System.Windows.Forms.GroupBox();
            this.crossMarkSizeY = new System.Windows.Forms.NumericUpDown();
            this.crossMarkHeight = new System.Windows.Forms.NumericUpDown();
            this.crossMarkWidth = new System.Windows.Forms.NumericUpDown();
            this.crossMarkSizeX = new System.Windows.Forms.NumericUpDown();
            this.label28 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.freeMarkGroup = new System.Windows.Forms.GroupBox();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.label60 = new System.Windows.Forms.Label();
            this.circleRadius = new System.Windows.Forms.NumericUpDown();
            this.label52 = new System.Windows.Forms.Label();
            this.commonPage = new System.Windows.Forms.TabPage();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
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
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.lightPower2 = new System.Windows.Forms.CheckBox();
            this.lightPower1 = new System.Windows.Forms.CheckBox();
            this.lightBar6 = new System.Windows.Forms.HScrollBar();
            this.lightBar5 = new System.Windows.Forms.HScrollBar();
            this.lightBar4 = new System.Windows.Forms.HScrollBar();
            this.lightBar3 = new System.Windows.Forms.HScrollBar();
            this.lightBar2 = new System.Windows.Forms.HScrollBar();
            this.lightBar1 = new System.Windows.Forms.HScrollBar();
            this.lightValue6 = new System.Windows.Forms.TextBox();
            this.lightValue5 = new System.Windows.Forms.TextBox();
            this.lightName6 = new System.Windows.Forms.Label();
            this.lightName5 = new System.Windows.Forms.Label();
            this.lightValue4 = new System.Windows.Forms.TextBox();
            this.lightValue3 = new System.Windows.Forms.TextBox();
            this.lightValue2 = new System.Windows.Forms.TextBox();
            this.lightName4 = new System.Windows.Forms.Label();
            this.lightName3 = new System.Windows.Forms.Label();
            this.lightName2 = new System.Windows.Forms.Label();
            this.lightPosSw = new System.Windows.Forms.Button();
            this.lightValue1 = new System.Windows.Forms.TextBox();
            this.lightName1 = new System.Windows.Forms.Label();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.contrast = new System.Windows.Forms.NumericUpDown();
            this.label10 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.exposure = new System.Windows.Forms.NumericUpDown();
            this.brightness = new System.Windows.Forms.NumericUpDown();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.camSelectCh6 = new System.Windows.Forms.RadioButton();
            this.camSelectCh5 = new System.Windows.Forms.RadioButton();
            this.camSelectCh4 = new System.Windows.Forms.RadioButton();
            this.camSelectCh1 = new System.Windows.Forms.RadioButton();
            this.camSelectCh2 = new System.Windows.Forms.RadioButton();
            this.camSelectCh3 = new System.Windows.Forms.RadioButton();
            this.alignPage1 = new System.Windows.Forms.TabPage();
            this.alignSettingPanel1 = new System.Windows.Forms.Panel();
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
            this.alignPage2 = new System.Windows.Forms.TabPage();
            this.alignSettingPanel2 = new System.Windows.Forms.Panel();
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
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.layoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.circularMarkGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.circularMarkStartDegree)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.circularMarkCollectionsRadius)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.circularMarkNum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.circularMarkRadius)).BeginInit();
            this.tabControl.SuspendLayout();
            this.shapePage.SuspendLayout();
            this.trainGroup.SuspendLayout();
            this.multiCircleGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.multiCircleRadiusOffset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.multiShapeOutsideMaxY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.multiShapeOutsideMaxX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.multiShapeInsideMaxY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.multiShapeInsideMaxX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.multiShapeOutsideMinY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.multiShapeOutsideMinX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.multiShapeInsideMinY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.multiShapeInsideMinX)).BeginInit();
            this.matrixGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.matrixMarkPitchNumY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.matrixMarkPitchNumX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.matrixMarkPitchY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.matrixMarkPitchX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.matrixMarkRadius)).BeginInit();
            this.groupBox13.SuspendLayout();
            this.edgeGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edgeEndY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edgeEndX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edgeStartY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edgeStartX)).BeginInit();
            this.groupBox12.SuspendLayout();
            this.cornerGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cornerEndY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cornerEndX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cornerStartY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cornerStartX)).BeginInit();
            this.crossMarkGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.crossMarkSizeY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.crossMarkHeight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.crossMarkWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.crossMarkSizeX)).BeginInit();
            this.freeMarkGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.circleRadius)).BeginInit();
            this.commonPage.SuspendLayout();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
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
            this.groupBox7.SuspendLayout();
            this.groupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.contrast)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.exposure)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.brightness)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.alignPage1.SuspendLayout();
            this.alignSettingPanel1.SuspendLayout();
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
            this.alignPage2.SuspendLayout();
            this.alignSettingPanel2.SuspendLayout();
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
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fitMinimumRate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fitErrorLimit)).BeginInit();
            this.groupBox10.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.caliperNum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.caliperLength)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.caliperFilterSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.caliperThreshold)).BeginInit();
            this.SuspendLayout();
            // 
            // erodeText
            // 
            this.erodeText.BackColor = System.Drawing.Color.White;
            this.erodeText.Location = new System.Drawing.Point(260, 6);
            this.erodeText.Name = "erodeText";
            this.erodeText.ReadOnly = true;
            this.erodeText.Size = new System.Drawing.Size(32, 19);
            this.erodeText.TabIndex = 1;
            this.erodeText.Text = "0";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(5, 17);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(73, 12);
            this.label2.TabIndex = 26;
            this.label2.Text = "Circle R[mm]";
            // 
            // circularMarkGroup
            // 
            this.circularMarkGroup.Controls.Add(this.circularMarkStartDegree);
            this.circularMarkGroup.Controls.Add(this.circularMarkCollectionsRadius);
            this.circularMarkGroup.Controls.Add(this.circularMarkNum);
            this.circularMarkGroup.Controls.Add(this.circularMarkRadius);
            this.circularMarkGroup.Controls.Add(this.label8);
            this.circularMarkGroup.Controls.Add(this.label3);
            this.circularMarkGroup.Controls.Add(this.label1);
            this.circularMarkGroup.Controls.Add(this.label2);
            this.circularMarkGroup.Location = new System.Drawing.Point(7, 182);
            this.circularMarkGroup.Name = "circularMarkGroup";
            this.circularMarkGroup.Size = new System.Drawing.Size(188, 119);
            this.circularMarkGroup.TabIndex = 24;
            this.circularMarkGroup.TabStop = false;
            // 
            // circularMarkStartDegree
            // 
            this.circularMarkStartDegree.DecimalPlaces = 2;
            this.circularMarkStartDegree.Location = new System.Drawing.Point(122, 91);
            this.circularMarkStartDegree.Maximum = new decimal(new int[] {
            180,
            0,
            0,
            0});
            this.circularMarkStartDegree.Minimum = new decimal(new int[] {
            180,
            0,
            0,
            -2147483648});
            this.circularMarkStartDegree.Name = "circularMarkStartDegree";
            this.circularMarkStartDegree.Size = new System.Drawing.Size(55, 19);
            this.circularMarkStartDegree.TabIndex = 56;
            // 
            // circularMarkCollectionsRadius
            // 
            this.circularMarkCollectionsRadius.DecimalPlaces = 3;
            this.circularMarkCollectionsRadius.Increment = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.circularMarkCollectionsRadius.Location = new System.Drawing.Point(122, 65);
            this.circularMarkCollectionsRadius.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.circularMarkCollectionsRadius.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.circularMarkCollectionsRadius.Name = "circularMarkCollectionsRadius";
            this.circularMarkCollectionsRadius.Size = new System.Drawing.Size(55, 19);
            this.circularMarkCollectionsRadius.TabIndex = 55;
            this.circularMarkCollectionsRadius.Value = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            // 
            // circularMarkNum
            // 
            this.circularMarkNum.Location = new System.Drawing.Point(122, 40);
            this.circularMarkNum.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.circularMarkNum.Name = "circularMarkNum";
            this.circularMarkNum.Size = new System.Drawing.Size(55, 19);
            this.circularMarkNum.TabIndex = 54;
            this.circularMarkNum.Value = new decimal(new int[] {
            8,
            0,
            0,
            0});
            // 
            // circularMarkRadius
            // 
            this.circularMarkRadius.DecimalPlaces = 3;
            this.circularMarkRadius.Increment = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.circularMarkRadius.Location = new System.Drawing.Point(122, 15);
            this.circularMarkRadius.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.circularMarkRadius.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.circularMarkRadius.Name = "circularMarkRadius";
            this.circularMarkRadius.Size = new System.Drawing.Size(55, 19);
            this.circularMarkRadius.TabIndex = 53;
            this.circularMarkRadius.Value = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(5, 91);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(96, 12);
            this.label8.TabIndex = 10;
            this.label8.Text = "Start Degree[deg]";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(5, 66);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(100, 12);
            this.label3.TabIndex = 5;
            this.label3.Text = "Collections R[mm]";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(5, 41);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(92, 12);
            this.label1.TabIndex = 3;
            this.label1.Text = "Number of Circle";
            // 
            // timer
            // 
            this.timer.Interval = 10;
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.shapePage);
            this.tabControl.Controls.Add(this.commonPage);
            this.tabControl.Controls.Add(this.cameraPage);
            this.tabControl.Controls.Add(this.alignPage1);
            this.tabControl.Controls.Add(this.alignPage2);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tabControl.Location = new System.Drawing.Point(0, 253);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(1010, 347);
            this.tabControl.TabIndex = 34;
            // 
            // shapePage
            // 
            this.shapePage.Controls.Add(this.trainGroup);
            this.shapePage.Controls.Add(this.multiCircleGroup);
            this.shapePage.Controls.Add(this.circleMarkSelect);
            this.shapePage.Controls.Add(this.multiShapeSelect);
            this.shapePage.Controls.Add(this.matrixMarkSelect);
            this.shapePage.Controls.Add(this.matrixGroup);
            this.shapePage.Controls.Add(this.groupBox13);
            this.shapePage.Controls.Add(this.edgeGroup);
            this.shapePage.Controls.Add(this.edgeSelect);
            this.shapePage.Controls.Add(this.groupBox12);
            this.shapePage.Controls.Add(this.crossMarkSelect);
            this.shapePage.Controls.Add(this.cornerSelect);
            this.shapePage.Controls.Add(this.cornerGroup);
            this.shapePage.Controls.Add(this.circularMarkSelect);
            this.shapePage.Controls.Add(this.crossMarkGroup);
            this.shapePage.Controls.Add(this.freeMarkGroup);
            this.shapePage.Controls.Add(this.circularMarkGroup);
            this.shapePage.Location = new System.Drawing.Point(4, 22);
            this.shapePage.Name = "shapePage";
            this.shapePage.Padding = new System.Windows.Forms.Padding(3);
            this.shapePage.Size = new System.Drawing.Size(1002, 321);
            this.shapePage.TabIndex = 0;
            this.shapePage.Text = "Marks";
            this.shapePage.UseVisualStyleBackColor = true;
            // 
            // trainGroup
            // 
            this.trainGroup.Controls.Add(this.trainShapeCh1Button);
            this.trainGroup.Controls.Add(this.trainShapeCh2Button);
            this.trainGroup.Controls.Add(this.trainShapeCh3Button);
            this.trainGroup.Controls.Add(this.trainShapeCh4Button);
            this.trainGroup.Location = new System.Drawing.Point(820, 7);
            this.trainGroup.Name = "trainGroup";
            this.trainGroup.Size = new System.Drawing.Size(173, 58);
            this.trainGroup.TabIndex = 80;
            this.trainGroup.TabStop = false;
            this.trainGroup.Text = "Train";
            // 
            // trainShapeCh1Button
            // 
            this.trainShapeCh1Button.Location = new System.Drawing.Point(129, 16);
            this.trainShapeCh1Button.Name = "trainShapeCh1Button";
            this.trainShapeCh1Button.Size = new System.Drawing.Size(35, 35);
            this.trainShapeCh1Button.TabIndex = 86;
            this.trainShapeCh1Button.Text = "CH1";
            this.trainShapeCh1Button.Click += new System.EventHandler(this.trainShapeButton_Click);
            // 
            // trainShapeCh2Button
            // 
            this.trainShapeCh2Button.Location = new System.Drawing.Point(88, 16);
            this.trainShapeCh2Button.Name = "trainShapeCh2Button";
            this.trainShapeCh2Button.Size = new System.Drawing.Size(35, 35);
            this.trainShapeCh2Button.TabIndex = 85;
            this.trainShapeCh2Button.Text = "CH2";
            this.trainShapeCh2Button.Click += new System.EventHandler(this.trainShapeButton_Click);
            // 
            // trainShapeCh3Button
            // 
            this.trainShapeCh3Button.Location = new System.Drawing.Point(47, 16);
            this.trainShapeCh3Button.Name = "trainShapeCh3Button";
            this.trainShapeCh3Button.Size = new System.Drawing.Size(35, 35);
            this.trainShapeCh3Button.TabIndex = 84;
            this.trainShapeCh3Button.Text = "CH3";
            this.trainShapeCh3Button.Click += new System.EventHandler(this.trainShapeButton_Click);
            // 
            // trainShapeCh4Button
            // 
            this.trainShapeCh4Button.Location = new System.Drawing.Point(6, 16);
            this.trainShapeCh4Button.Name = "trainShapeCh4Button";
            this.trainShapeCh4Button.Size = new System.Drawing.Size(35, 35);
            this.trainShapeCh4Button.TabIndex = 83;
            this.trainShapeCh4Button.Text = "CH4";
            this.trainShapeCh4Button.Click += new System.EventHandler(this.trainShapeButton_Click);
            // 
            // multiCircleGroup
            // 
            this.multiCircleGroup.Controls.Add(this.multiCircleRadiusOffset);
            this.multiCircleGroup.Controls.Add(this.label61);
            this.multiCircleGroup.Controls.Add(this.multiShapeModelSelect);
            this.multiCircleGroup.Controls.Add(this.label58);
            this.multiCircleGroup.Controls.Add(this.label27);
            this.multiCircleGroup.Controls.Add(this.label20);
            this.multiCircleGroup.Controls.Add(this.label59);
            this.multiCircleGroup.Controls.Add(this.multiPolygonEnable);
            this.multiCircleGroup.Controls.Add(this.multiCircleEnable);
            this.multiCircleGroup.Controls.Add(this.multiShapeOutsideMaxY);
            this.multiCircleGroup.Controls.Add(this.multiShapeOutsideMaxX);
            this.multiCircleGroup.Controls.Add(this.multiShapeInsideMaxY);
            this.multiCircleGroup.Controls.Add(this.multiShapeInsideMaxX);
            this.multiCircleGroup.Controls.Add(this.label26);
            this.multiCircleGroup.Controls.Add(this.multiShapeOutsideMinY);
            this.multiCircleGroup.Controls.Add(this.multiShapeOutsideMinX);
            this.multiCircleGroup.Controls.Add(this.multiShapeInsideMinY);
            this.multiCircleGroup.Controls.Add(this.multiShapeInsideMinX);
            this.multiCircleGroup.Location = new System.Drawing.Point(639, 90);
            this.multiCircleGroup.Name = "multiCircleGroup";
            this.multiCircleGroup.Size = new System.Drawing.Size(352, 211);
            this.multiCircleGroup.TabIndex = 76;
            this.multiCircleGroup.TabStop = false;
            // 
            // multiCircleRadiusOffset
            // 
            this.multiCircleRadiusOffset.DecimalPlaces = 3;
            this.multiCircleRadiusOffset.Increment = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.multiCircleRadiusOffset.Location = new System.Drawing.Point(150, 119);
            this.multiCircleRadiusOffset.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.multiCircleRadiusOffset.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            -2147418112});
            this.multiCircleRadiusOffset.Name = "multiCircleRadiusOffset";
            this.multiCircleRadiusOffset.Size = new System.Drawing.Size(55, 19);
            this.multiCircleRadiusOffset.TabIndex = 88;
            // 
            // label61
            // 
            this.label61.AutoSize = true;
            this.label61.Location = new System.Drawing.Point(8, 123);
            this.label61.Name = "label61";
            this.label61.Size = new System.Drawing.Size(136, 12);
            this.label61.TabIndex = 87;
            this.label61.Text = "Circle Radius Offset[mm]";
            // 
            // multiShapeModelSelect
            // 
            this.multiShapeModelSelect.FormattingEnabled = true;
            this.multiShapeModelSelect.Items.AddRange(new object[] {
            "none",
            "multi-1.vpp",
            "multi-2.vpp",
            "multi-3.vpp",
            "multi-4.vpp"});
            this.multiShapeModelSelect.Location = new System.Drawing.Point(90, 93);
            this.multiShapeModelSelect.Name = "multiShapeModelSelect";
            this.multiShapeModelSelect.Size = new System.Drawing.Size(115, 20);
            this.multiShapeModelSelect.TabIndex = 84;
            // 
            // label58
            // 
            this.label58.AutoSize = true;
            this.label58.Location = new System.Drawing.Point(212, 46);
            this.label58.Name = "label58";
            this.label58.Size = new System.Drawing.Size(11, 12);
            this.label58.TabIndex = 83;
            this.label58.Text = "-";
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(212, 71);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(11, 12);
            this.label27.TabIndex = 82;
            this.label27.Text = "-";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(8, 97);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(71, 12);
            this.label20.TabIndex = 81;
            this.label20.Text = "Model Select";
            // 
            // label59
            // 
            this.label59.AutoSize = true;
            this.label59.Location = new System.Drawing.Point(6, 71);
            this.label59.Name = "label59";
            this.label59.Size = new System.Drawing.Size(70, 12);
            this.label59.TabIndex = 78;
            this.label59.Text = "Outside[mm]";
            // 
            // multiPolygonEnable
            // 
            this.multiPolygonEnable.AutoSize = true;
            this.multiPolygonEnable.Location = new System.Drawing.Point(106, 15);
            this.multiPolygonEnable.Name = "multiPolygonEnable";
            this.multiPolygonEnable.Size = new System.Drawing.Size(102, 16);
            this.multiPolygonEnable.TabIndex = 77;
            this.multiPolygonEnable.Text = "Polygon Enable";
            this.multiPolygonEnable.UseVisualStyleBackColor = true;
            // 
            // multiCircleEnable
            // 
            this.multiCircleEnable.AutoSize = true;
            this.multiCircleEnable.Location = new System.Drawing.Point(8, 15);
            this.multiCircleEnable.Name = "multiCircleEnable";
            this.multiCircleEnable.Size = new System.Drawing.Size(92, 16);
            this.multiCircleEnable.TabIndex = 75;
            this.multiCircleEnable.Text = "Circle Enable";
            this.multiCircleEnable.UseVisualStyleBackColor = true;
            // 
            // multiShapeOutsideMaxY
            // 
            this.multiShapeOutsideMaxY.DecimalPlaces = 1;
            this.multiShapeOutsideMaxY.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.multiShapeOutsideMaxY.Location = new System.Drawing.Point(289, 68);
            this.multiShapeOutsideMaxY.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.multiShapeOutsideMaxY.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            -2147483648});
            this.multiShapeOutsideMaxY.Name = "multiShapeOutsideMaxY";
            this.multiShapeOutsideMaxY.Size = new System.Drawing.Size(55, 19);
            this.multiShapeOutsideMaxY.TabIndex = 72;
            this.multiShapeOutsideMaxY.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // multiShapeOutsideMaxX
            // 
            this.multiShapeOutsideMaxX.DecimalPlaces = 1;
            this.multiShapeOutsideMaxX.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.multiShapeOutsideMaxX.Location = new System.Drawing.Point(229, 68);
            this.multiShapeOutsideMaxX.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.multiShapeOutsideMaxX.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            -2147483648});
            this.multiShapeOutsideMaxX.Name = "multiShapeOutsideMaxX";
            this.multiShapeOutsideMaxX.Size = new System.Drawing.Size(55, 19);
            this.multiShapeOutsideMaxX.TabIndex = 71;
            this.multiShapeOutsideMaxX.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // multiShapeInsideMaxY
            // 
            this.multiShapeInsideMaxY.DecimalPlaces = 1;
            this.multiShapeInsideMaxY.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.multiShapeInsideMaxY.Location = new System.Drawing.Point(289, 43);
            this.multiShapeInsideMaxY.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.multiShapeInsideMaxY.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            -2147483648});
            this.multiShapeInsideMaxY.Name = "multiShapeInsideMaxY";
            this.multiShapeInsideMaxY.Size = new System.Drawing.Size(55, 19);
            this.multiShapeInsideMaxY.TabIndex = 70;
            // 
            // multiShapeInsideMaxX
            // 
            this.multiShapeInsideMaxX.DecimalPlaces = 1;
            this.multiShapeInsideMaxX.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.multiShapeInsideMaxX.Location = new System.Drawing.Point(229, 43);
            this.multiShapeInsideMaxX.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.multiShapeInsideMaxX.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            -2147483648});
            this.multiShapeInsideMaxX.Name = "multiShapeInsideMaxX";
            this.multiShapeInsideMaxX.Size = new System.Drawing.Size(55, 19);
            this.multiShapeInsideMaxX.TabIndex = 69;
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(8, 47);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(61, 12);
            this.label26.TabIndex = 63;
            this.label26.Text = "Inside[mm]";
            // 
            // multiShapeOutsideMinY
            // 
            this.multiShapeOutsideMinY.DecimalPlaces = 1;
            this.multiShapeOutsideMinY.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.multiShapeOutsideMinY.Location = new System.Drawing.Point(150, 68);
            this.multiShapeOutsideMinY.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.multiShapeOutsideMinY.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            -2147483648});
            this.multiShapeOutsideMinY.Name = "multiShapeOutsideMinY";
            this.multiShapeOutsideMinY.Size = new System.Drawing.Size(55, 19);
            this.multiShapeOutsideMinY.TabIndex = 62;
            this.multiShapeOutsideMinY.Value = new decimal(new int[] {
            1,
            0,
            0,
            -2147483648});
            // 
            // multiShapeOutsideMinX
            // 
            this.multiShapeOutsideMinX.DecimalPlaces = 1;
            this.multiShapeOutsideMinX.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.multiShapeOutsideMinX.Location = new System.Drawing.Point(90, 68);
            this.multiShapeOutsideMinX.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.multiShapeOutsideMinX.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            -2147483648});
            this.multiShapeOutsideMinX.Name = "multiShapeOutsideMinX";
            this.multiShapeOutsideMinX.Size = new System.Drawing.Size(55, 19);
            this.multiShapeOutsideMinX.TabIndex = 61;
            this.multiShapeOutsideMinX.Value = new decimal(new int[] {
            1,
            0,
            0,
            -2147483648});
            // 
            // multiShapeInsideMinY
            // 
            this.multiShapeInsideMinY.DecimalPlaces = 1;
            this.multiShapeInsideMinY.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.multiShapeInsideMinY.Location = new System.Drawing.Point(150, 43);
            this.multiShapeInsideMinY.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.multiShapeInsideMinY.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            -2147483648});
            this.multiShapeInsideMinY.Name = "multiShapeInsideMinY";
            this.multiShapeInsideMinY.Size = new System.Drawing.Size(55, 19);
            this.multiShapeInsideMinY.TabIndex = 60;
            // 
            // multiShapeInsideMinX
            // 
            this.multiShapeInsideMinX.DecimalPlaces = 1;
            this.multiShapeInsideMinX.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.multiShapeInsideMinX.Location = new System.Drawing.Point(90, 43);
            this.multiShapeInsideMinX.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.multiShapeInsideMinX.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            -2147483648});
            this.multiShapeInsideMinX.Name = "multiShapeInsideMinX";
            this.multiShapeInsideMinX.Size = new System.Drawing.Size(55, 19);
            this.multiShapeInsideMinX.TabIndex = 59;
            // 
            // circleMarkSelect
            // 
            this.circleMarkSelect.AutoSize = true;
            this.circleMarkSelect.Location = new System.Drawing.Point(7, 74);
            this.circleMarkSelect.Name = "circleMarkSelect";
            this.circleMarkSelect.Size = new System.Drawing.Size(82, 16);
            this.circleMarkSelect.TabIndex = 64;
            this.circleMarkSelect.TabStop = true;
            this.circleMarkSelect.Text = "Circle Mark";
            this.circleMarkSelect.UseVisualStyleBackColor = true;
            // 
            // multiShapeSelect
            // 
            this.multiShapeSelect.AutoSize = true;
            this.multiShapeSelect.Location = new System.Drawing.Point(640, 74);
            this.multiShapeSelect.Name = "multiShapeSelect";
            this.multiShapeSelect.Size = new System.Drawing.Size(89, 16);
            this.multiShapeSelect.TabIndex = 75;
            this.multiShapeSelect.TabStop = true;
            this.multiShapeSelect.Text = "Multi Shapes";
            this.multiShapeSelect.UseVisualStyleBackColor = true;
            // 
            // matrixMarkSelect
            // 
            this.matrixMarkSelect.Location = new System.Drawing.Point(201, 165);
            this.matrixMarkSelect.Name = "matrixMarkSelect";
            this.matrixMarkSelect.Size = new System.Drawing.Size(116, 18);
            this.matrixMarkSelect.TabIndex = 74;
            this.matrixMarkSelect.Text = "Matrix Marks";
            this.matrixMarkSelect.UseVisualStyleBackColor = true;
            // 
            // matrixGroup
            // 
            this.matrixGroup.Controls.Add(this.matrixMarkPitchNumY);
            this.matrixGroup.Controls.Add(this.matrixMarkPitchNumX);
            this.matrixGroup.Controls.Add(this.matrixMarkPitchY);
            this.matrixGroup.Controls.Add(this.matrixMarkPitchX);
            this.matrixGroup.Controls.Add(this.matrixMarkRadius);
            this.matrixGroup.Controls.Add(this.label5);
            this.matrixGroup.Controls.Add(this.label36);
            this.matrixGroup.Controls.Add(this.label41);
            this.matrixGroup.Controls.Add(this.label42);
            this.matrixGroup.Controls.Add(this.label54);
            this.matrixGroup.Enabled = false;
            this.matrixGroup.Location = new System.Drawing.Point(201, 182);
            this.matrixGroup.Name = "matrixGroup";
            this.matrixGroup.Size = new System.Drawing.Size(218, 119);
            this.matrixGroup.TabIndex = 73;
            this.matrixGroup.TabStop = false;
            // 
            // matrixMarkPitchNumY
            // 
            this.matrixMarkPitchNumY.Location = new System.Drawing.Point(165, 64);
            this.matrixMarkPitchNumY.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.matrixMarkPitchNumY.Name = "matrixMarkPitchNumY";
            this.matrixMarkPitchNumY.Size = new System.Drawing.Size(45, 19);
            this.matrixMarkPitchNumY.TabIndex = 58;
            this.matrixMarkPitchNumY.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            // 
            // matrixMarkPitchNumX
            // 
            this.matrixMarkPitchNumX.Location = new System.Drawing.Point(165, 39);
            this.matrixMarkPitchNumX.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.matrixMarkPitchNumX.Name = "matrixMarkPitchNumX";
            this.matrixMarkPitchNumX.Size = new System.Drawing.Size(45, 19);
            this.matrixMarkPitchNumX.TabIndex = 57;
            this.matrixMarkPitchNumX.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            // 
            // matrixMarkPitchY
            // 
            this.matrixMarkPitchY.DecimalPlaces = 3;
            this.matrixMarkPitchY.Increment = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.matrixMarkPitchY.Location = new System.Drawing.Point(90, 65);
            this.matrixMarkPitchY.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.matrixMarkPitchY.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.matrixMarkPitchY.Name = "matrixMarkPitchY";
            this.matrixMarkPitchY.Size = new System.Drawing.Size(55, 19);
            this.matrixMarkPitchY.TabIndex = 56;
            this.matrixMarkPitchY.Value = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            // 
            // matrixMarkPitchX
            // 
            this.matrixMarkPitchX.DecimalPlaces = 3;
            this.matrixMarkPitchX.Increment = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.matrixMarkPitchX.Location = new System.Drawing.Point(90, 40);
            this.matrixMarkPitchX.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.matrixMarkPitchX.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.matrixMarkPitchX.Name = "matrixMarkPitchX";
            this.matrixMarkPitchX.Size = new System.Drawing.Size(55, 19);
            this.matrixMarkPitchX.TabIndex = 55;
            this.matrixMarkPitchX.Value = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            // 
            // matrixMarkRadius
            // 
            this.matrixMarkRadius.DecimalPlaces = 3;
            this.matrixMarkRadius.Increment = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.matrixMarkRadius.Location = new System.Drawing.Point(91, 15);
            this.matrixMarkRadius.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.matrixMarkRadius.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            131072});
            this.matrixMarkRadius.Name = "matrixMarkRadius";
            this.matrixMarkRadius.Size = new System.Drawing.Size(55, 19);
            this.matrixMarkRadius.TabIndex = 54;
            this.matrixMarkRadius.Value = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(5, 17);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(73, 12);
            this.label5.TabIndex = 27;
            this.label5.Text = "Circle R[mm]";
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(148, 64);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(11, 12);
            this.label36.TabIndex = 8;
            this.label36.Text = "x";
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Location = new System.Drawing.Point(148, 39);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(11, 12);
            this.label41.TabIndex = 7;
            this.label41.Text = "x";
            // 
            // label42
            // 
            this.label42.AutoSize = true;
            this.label42.Location = new System.Drawing.Point(5, 66);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(68, 12);
            this.label42.TabIndex = 3;
            this.label42.Text = "Pitch Y[mm]";
            // 
            // label54
            // 
            this.label54.AutoSize = true;
            this.label54.Location = new System.Drawing.Point(5, 41);
            this.label54.Name = "label54";
            this.label54.Size = new System.Drawing.Size(68, 12);
            this.label54.TabIndex = 2;
            this.label54.Text = "Pitch X[mm]";
            // 
            // groupBox13
            // 
            this.groupBox13.Controls.Add(this.darkPolaritySelect);
            this.groupBox13.Controls.Add(this.lightPolaritySelect);
            this.groupBox13.Controls.Add(this.edgePolaritySelect);
            this.groupBox13.Location = new System.Drawing.Point(676, 7);
            this.groupBox13.Name = "groupBox13";
            this.groupBox13.Size = new System.Drawing.Size(136, 58);
            this.groupBox13.TabIndex = 72;
            this.groupBox13.TabStop = false;
            this.groupBox13.Text = "Mark Polarity";
            // 
            // darkPolaritySelect
            // 
            this.darkPolaritySelect.Appearance = System.Windows.Forms.Appearance.Button;
            this.darkPolaritySelect.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.darkPolaritySelect.Image = global::Oblelor.VisionControls.Properties.Resources.black;
            this.darkPolaritySelect.Location = new System.Drawing.Point(91, 17);
            this.darkPolaritySelect.Name = "darkPolaritySelect";
            this.darkPolaritySelect.Size = new System.Drawing.Size(35, 35);
            this.darkPolaritySelect.TabIndex = 63;
            this.darkPolaritySelect.UseVisualStyleBackColor = true;
            this.darkPolaritySelect.CheckedChanged += new System.EventHandler(this.polaritySelect_CheckedChanged);
            // 
            // lightPolaritySelect
            // 
            this.lightPolaritySelect.Appearance = System.Windows.Forms.Appearance.Button;
            this.lightPolaritySelect.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lightPolaritySelect.Image = global::Oblelor.VisionControls.Properties.Resources.white;
            this.lightPolaritySelect.Location = new System.Drawing.Point(8, 17);
            this.lightPolaritySelect.Name = "lightPolaritySelect";
            this.lightPolaritySelect.Size = new System.Drawing.Size(35, 35);
            this.lightPolaritySelect.TabIndex = 64;
            this.lightPolaritySelect.UseVisualStyleBackColor = true;
            this.lightPolaritySelect.CheckedChanged += new System.EventHandler(this.polaritySelect_CheckedChanged);
            // 
            // edgePolaritySelect
            // 
            this.edgePolaritySelect.Appearance = System.Windows.Forms.Appearance.Button;
            this.edgePolaritySelect.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.edgePolaritySelect.Image = global::Oblelor.VisionControls.Properties.Resources.edge;
            this.edgePolaritySelect.Location = new System.Drawing.Point(49, 17);
            this.edgePolaritySelect.Name = "edgePolaritySelect";
            this.edgePolaritySelect.Size = new System.Drawing.Size(35, 35);
            this.edgePolaritySelect.TabIndex = 65;
            this.edgePolaritySelect.UseVisualStyleBackColor = true;
            this.edgePolaritySelect.CheckedChanged += new System.EventHandler(this.polaritySelect_CheckedChanged);
            // 
            // edgeGroup
            // 
            this.edgeGroup.Controls.Add(this.edgeEndY);
            this.edgeGroup.Controls.Add(this.edgeEndX);
            this.edgeGroup.Controls.Add(this.label38);
            this.edgeGroup.Controls.Add(this.edgeStartY);
            this.edgeGroup.Controls.Add(this.edgeStartX);
            this.edgeGroup.Controls.Add(this.label56);
            this.edgeGroup.Enabled = false;
            this.edgeGroup.Location = new System.Drawing.Point(427, 182);
            this.edgeGroup.Name = "edgeGroup";
            this.edgeGroup.Size = new System.Drawing.Size(204, 119);
            this.edgeGroup.TabIndex = 71;
            this.edgeGroup.TabStop = false;
            // 
            // edgeEndY
            // 
            this.edgeEndY.DecimalPlaces = 2;
            this.edgeEndY.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.edgeEndY.Location = new System.Drawing.Point(141, 40);
            this.edgeEndY.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.edgeEndY.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            -2147483648});
            this.edgeEndY.Name = "edgeEndY";
            this.edgeEndY.Size = new System.Drawing.Size(55, 19);
            this.edgeEndY.TabIndex = 68;
            // 
            // edgeEndX
            // 
            this.edgeEndX.DecimalPlaces = 2;
            this.edgeEndX.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.edgeEndX.Location = new System.Drawing.Point(79, 39);
            this.edgeEndX.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.edgeEndX.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            -2147483648});
            this.edgeEndX.Name = "edgeEndX";
            this.edgeEndX.Size = new System.Drawing.Size(55, 19);
            this.edgeEndX.TabIndex = 67;
            this.edgeEndX.Value = new decimal(new int[] {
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
            this.label38.Size = new System.Drawing.Size(50, 12);
            this.label38.TabIndex = 66;
            this.label38.Text = "End[mm]";
            // 
            // edgeStartY
            // 
            this.edgeStartY.DecimalPlaces = 2;
            this.edgeStartY.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.edgeStartY.Location = new System.Drawing.Point(141, 15);
            this.edgeStartY.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.edgeStartY.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            -2147483648});
            this.edgeStartY.Name = "edgeStartY";
            this.edgeStartY.Size = new System.Drawing.Size(55, 19);
            this.edgeStartY.TabIndex = 56;
            // 
            // edgeStartX
            // 
            this.edgeStartX.DecimalPlaces = 2;
            this.edgeStartX.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.edgeStartX.Location = new System.Drawing.Point(79, 15);
            this.edgeStartX.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.edgeStartX.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            -2147483648});
            this.edgeStartX.Name = "edgeStartX";
            this.edgeStartX.Size = new System.Drawing.Size(55, 19);
            this.edgeStartX.TabIndex = 55;
            this.edgeStartX.Value = new decimal(new int[] {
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
            this.label56.Size = new System.Drawing.Size(56, 12);
            this.label56.TabIndex = 2;
            this.label56.Text = "Start[mm]";
            // 
            // edgeSelect
            // 
            this.edgeSelect.AutoSize = true;
            this.edgeSelect.Location = new System.Drawing.Point(431, 165);
            this.edgeSelect.Name = "edgeSelect";
            this.edgeSelect.Size = new System.Drawing.Size(48, 16);
            this.edgeSelect.TabIndex = 70;
            this.edgeSelect.TabStop = true;
            this.edgeSelect.Text = "Edge";
            this.edgeSelect.UseVisualStyleBackColor = true;
            // 
            // groupBox12
            // 
            this.groupBox12.Controls.Add(this.measMark5Select);
            this.groupBox12.Controls.Add(this.measMark6Select);
            this.groupBox12.Controls.Add(this.measMark7Select);
            this.groupBox12.Controls.Add(this.measMark8Select);
            this.groupBox12.Controls.Add(this.alignMark5Select);
            this.groupBox12.Controls.Add(this.alignMark6Select);
            this.groupBox12.Controls.Add(this.alignMark7Select);
            this.groupBox12.Controls.Add(this.alignMark8Select);
            this.groupBox12.Controls.Add(this.measMark1Select);
            this.groupBox12.Controls.Add(this.measMark2Select);
            this.groupBox12.Controls.Add(this.measMark3Select);
            this.groupBox12.Controls.Add(this.measMark4Select);
            this.groupBox12.Controls.Add(this.alignMark1Select);
            this.groupBox12.Controls.Add(this.alignMark2Select);
            this.groupBox12.Controls.Add(this.alignMark3Select);
            this.groupBox12.Controls.Add(this.alignMark4Select);
            this.groupBox12.Location = new System.Drawing.Point(7, 7);
            this.groupBox12.Name = "groupBox12";
            this.groupBox12.Size = new System.Drawing.Size(663, 58);
            this.groupBox12.TabIndex = 69;
            this.groupBox12.TabStop = false;
            this.groupBox12.Text = "Mark Selection";
            // 
            // measMark5Select
            // 
            this.measMark5Select.Appearance = System.Windows.Forms.Appearance.Button;
            this.measMark5Select.Location = new System.Drawing.Point(499, 16);
            this.measMark5Select.Name = "measMark5Select";
            this.measMark5Select.Size = new System.Drawing.Size(35, 35);
            this.measMark5Select.TabIndex = 36;
            this.measMark5Select.Text = "M5";
            this.measMark5Select.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.measMark5Select.UseVisualStyleBackColor = true;
            this.measMark5Select.CheckedChanged += new System.EventHandler(this.alignMarkSelect_CheckedChanged);
            // 
            // measMark6Select
            // 
            this.measMark6Select.Appearance = System.Windows.Forms.Appearance.Button;
            this.measMark6Select.Location = new System.Drawing.Point(539, 16);
            this.measMark6Select.Name = "measMark6Select";
            this.measMark6Select.Size = new System.Drawing.Size(35, 35);
            this.measMark6Select.TabIndex = 37;
            this.measMark6Select.Text = "M6";
            this.measMark6Select.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.measMark6Select.UseVisualStyleBackColor = true;
            this.measMark6Select.CheckedChanged += new System.EventHandler(this.alignMarkSelect_CheckedChanged);
            // 
            // measMark7Select
            // 
            this.measMark7Select.Appearance = System.Windows.Forms.Appearance.Button;
            this.measMark7Select.Location = new System.Drawing.Point(579, 16);
            this.measMark7Select.Name = "measMark7Select";
            this.measMark7Select.Size = new System.Drawing.Size(35, 35);
            this.measMark7Select.TabIndex = 38;
            this.measMark7Select.Text = "M7";
            this.measMark7Select.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.measMark7Select.UseVisualStyleBackColor = true;
            this.measMark7Select.CheckedChanged += new System.EventHandler(this.alignMarkSelect_CheckedChanged);
            // 
            // measMark8Select
            // 
            this.measMark8Select.Appearance = System.Windows.Forms.Appearance.Button;
            this.measMark8Select.Location = new System.Drawing.Point(619, 16);
            this.measMark8Select.Name = "measMark8Select";
            this.measMark8Select.Size = new System.Drawing.Size(35, 35);
            this.measMark8Select.TabIndex = 39;
            this.measMark8Select.Text = "M8";
            this.measMark8Select.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.measMark8Select.UseVisualStyleBackColor = true;
            this.measMark8Select.CheckedChanged += new System.EventHandler(this.alignMarkSelect_CheckedChanged);
            // 
            // alignMark5Select
            // 
            this.alignMark5Select.Appearance = System.Windows.Forms.Appearance.Button;
            this.alignMark5Select.Location = new System.Drawing.Point(168, 16);
            this.alignMark5Select.Name = "alignMark5Select";
            this.alignMark5Select.Size = new System.Drawing.Size(35, 35);
            this.alignMark5Select.TabIndex = 32;
            this.alignMark5Select.Text = "A5";
            this.alignMark5Select.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.alignMark5Select.UseVisualStyleBackColor = true;
            this.alignMark5Select.CheckedChanged += new System.EventHandler(this.alignMarkSelect_CheckedChanged);
            // 
            // alignMark6Select
            // 
            this.alignMark6Select.Appearance = System.Windows.Forms.Appearance.Button;
            this.alignMark6Select.Location = new System.Drawing.Point(208, 16);
            this.alignMark6Select.Name = "alignMark6Select";
            this.alignMark6Select.Size = new System.Drawing.Size(35, 35);
            this.alignMark6Select.TabIndex = 33;
            this.alignMark6Select.Text = "A6";
            this.alignMark6Select.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.alignMark6Select.UseVisualStyleBackColor = true;
            this.alignMark6Select.CheckedChanged += new System.EventHandler(this.alignMarkSelect_CheckedChanged);
            // 
            // alignMark7Select
            // 
            this.alignMark7Select.Appearance = System.Windows.Forms.Appearance.Button;
            this.alignMark7Select.Location = new System.Drawing.Point(248, 16);
            this.alignMark7Select.Name = "alignMark7Select";
            this.alignMark7Select.Size = new System.Drawing.Size(35, 35);
            this.alignMark7Select.TabIndex = 34;
            this.alignMark7Select.Text = "A7";
            this.alignMark7Select.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.alignMark7Select.UseVisualStyleBackColor = true;
            this.alignMark7Select.CheckedChanged += new System.EventHandler(this.alignMarkSelect_CheckedChanged);
            // 
            // alignMark8Select
            // 
            this.alignMark8Select.Appearance = System.Windows.Forms.Appearance.Button;
            this.alignMark8Select.Location = new System.Drawing.Point(288, 16);
            this.alignMark8Select.Name = "alignMark8Select";
            this.alignMark8Select.Size = new System.Drawing.Size(35, 35);
            this.alignMark8Select.TabIndex = 35;
            this.alignMark8Select.Text = "A8";
            this.alignMark8Select.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.alignMark8Select.UseVisualStyleBackColor = true;
            this.alignMark8Select.CheckedChanged += new System.EventHandler(this.alignMarkSelect_CheckedChanged);
            // 
            // measMark1Select
            // 
            this.measMark1Select.Appearance = System.Windows.Forms.Appearance.Button;
            this.measMark1Select.Location = new System.Drawing.Point(339, 16);
            this.measMark1Select.Name = "measMark1Select";
            this.measMark1Select.Size = new System.Drawing.Size(35, 35);
            this.measMark1Select.TabIndex = 28;
            this.measMark1Select.Text = "M1";
            this.measMark1Select.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.measMark1Select.UseVisualStyleBackColor = true;
            this.measMark1Select.CheckedChanged += new System.EventHandler(this.alignMarkSelect_CheckedChanged);
            // 
            // measMark2Select
            // 
            this.measMark2Select.Appearance = System.Windows.Forms.Appearance.Button;
            this.measMark2Select.Location = new System.Drawing.Point(379, 16);
            this.measMark2Select.Name = "measMark2Select";
            this.measMark2Select.Size = new System.Drawing.Size(35, 35);
            this.measMark2Select.TabIndex = 29;
            this.measMark2Select.Text = "M2";
            this.measMark2Select.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.measMark2Select.UseVisualStyleBackColor = true;
            this.measMark2Select.CheckedChanged += new System.EventHandler(this.alignMarkSelect_CheckedChanged);
            // 
            // measMark3Select
            // 
            this.measMark3Select.Appearance = System.Windows.Forms.Appearance.Button;
            this.measMark3Select.Location = new System.Drawing.Point(419, 16);
            this.measMark3Select.Name = "measMark3Select";
            this.measMark3Select.Size = new System.Drawing.Size(35, 35);
            this.measMark3Select.TabIndex = 30;
            this.measMark3Select.Text = "M3";
            this.measMark3Select.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.measMark3Select.UseVisualStyleBackColor = true;
            this.measMark3Select.CheckedChanged += new System.EventHandler(this.alignMarkSelect_CheckedChanged);
            // 
            // measMark4Select
            // 
            this.measMark4Select.Appearance = System.Windows.Forms.Appearance.Button;
            this.measMark4Select.Location = new System.Drawing.Point(459, 16);
            this.measMark4Select.Name = "measMark4Select";
            this.measMark4Select.Size = new System.Drawing.Size(35, 35);
            this.measMark4Select.TabIndex = 31;
            this.measMark4Select.Text = "M4";
            this.measMark4Select.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.measMark4Select.UseVisualStyleBackColor = true;
            this.measMark4Select.CheckedChanged += new System.EventHandler(this.alignMarkSelect_CheckedChanged);
            // 
            // alignMark1Select
            // 
            this.alignMark1Select.Appearance = System.Windows.Forms.Appearance.Button;
            this.alignMark1Select.Location = new System.Drawing.Point(8, 16);
            this.alignMark1Select.Name = "alignMark1Select";
            this.alignMark1Select.Size = new System.Drawing.Size(35, 35);
            this.alignMark1Select.TabIndex = 24;
            this.alignMark1Select.Text = "A1";
            this.alignMark1Select.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.alignMark1Select.UseVisualStyleBackColor = true;
            this.alignMark1Select.CheckedChanged += new System.EventHandler(this.alignMarkSelect_CheckedChanged);
            // 
            // alignMark2Select
            // 
            this.alignMark2Select.Appearance = System.Windows.Forms.Appearance.Button;
            this.alignMark2Select.Location = new System.Drawing.Point(48, 16);
            this.alignMark2Select.Name = "alignMark2Select";
            this.alignMark2Select.Size = new System.Drawing.Size(35, 35);
            this.alignMark2Select.TabIndex = 25;
            this.alignMark2Select.Text = "A2";
            this.alignMark2Select.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.alignMark2Select.UseVisualStyleBackColor = true;
            this.alignMark2Select.CheckedChanged += new System.EventHandler(this.alignMarkSelect_CheckedChanged);
            // 
            // alignMark3Select
            // 
            this.alignMark3Select.Appearance = System.Windows.Forms.Appearance.Button;
            this.alignMark3Select.Location = new System.Drawing.Point(88, 16);
            this.alignMark3Select.Name = "alignMark3Select";
            this.alignMark3Select.Size = new System.Drawing.Size(35, 35);
            this.alignMark3Select.TabIndex = 26;
            this.alignMark3Select.Text = "A3";
            this.alignMark3Select.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.alignMark3Select.UseVisualStyleBackColor = true;
            this.alignMark3Select.CheckedChanged += new System.EventHandler(this.alignMarkSelect_CheckedChanged);
            // 
            // alignMark4Select
            // 
            this.alignMark4Select.Appearance = System.Windows.Forms.Appearance.Button;
            this.alignMark4Select.Location = new System.Drawing.Point(128, 16);
            this.alignMark4Select.Name = "alignMark4Select";
            this.alignMark4Select.Size = new System.Drawing.Size(35, 35);
            this.alignMark4Select.TabIndex = 27;
            this.alignMark4Select.Text = "A4";
            this.alignMark4Select.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.alignMark4Select.UseVisualStyleBackColor = true;
            this.alignMark4Select.CheckedChanged += new System.EventHandler(this.alignMarkSelect_CheckedChanged);
            // 
            // crossMarkSelect
            // 
            this.crossMarkSelect.AutoSize = true;
            this.crossMarkSelect.Location = new System.Drawing.Point(201, 74);
            this.crossMarkSelect.Name = "crossMarkSelect";
            this.crossMarkSelect.Size = new System.Drawing.Size(82, 16);
            this.crossMarkSelect.TabIndex = 66;
            this.crossMarkSelect.TabStop = true;
            this.crossMarkSelect.Text = "Cross Mark";
            this.crossMarkSelect.UseVisualStyleBackColor = true;
            // 
            // cornerSelect
            // 
            this.cornerSelect.AutoSize = true;
            this.cornerSelect.Location = new System.Drawing.Point(431, 74);
            this.cornerSelect.Name = "cornerSelect";
            this.cornerSelect.Size = new System.Drawing.Size(57, 16);
            this.cornerSelect.TabIndex = 68;
            this.cornerSelect.TabStop = true;
            this.cornerSelect.Text = "Corner";
            this.cornerSelect.UseVisualStyleBackColor = true;
            // 
            // cornerGroup
            // 
            this.cornerGroup.Controls.Add(this.cornerEndY);
            this.cornerGroup.Controls.Add(this.cornerEndX);
            this.cornerGroup.Controls.Add(this.label37);
            this.cornerGroup.Controls.Add(this.cornerStartY);
            this.cornerGroup.Controls.Add(this.cornerStartX);
            this.cornerGroup.Controls.Add(this.label53);
            this.cornerGroup.Enabled = false;
            this.cornerGroup.Location = new System.Drawing.Point(429, 90);
            this.cornerGroup.Name = "cornerGroup";
            this.cornerGroup.Size = new System.Drawing.Size(204, 67);
            this.cornerGroup.TabIndex = 67;
            this.cornerGroup.TabStop = false;
            // 
            // cornerEndY
            // 
            this.cornerEndY.DecimalPlaces = 2;
            this.cornerEndY.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.cornerEndY.Location = new System.Drawing.Point(141, 41);
            this.cornerEndY.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.cornerEndY.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            -2147483648});
            this.cornerEndY.Name = "cornerEndY";
            this.cornerEndY.Size = new System.Drawing.Size(55, 19);
            this.cornerEndY.TabIndex = 68;
            this.cornerEndY.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // cornerEndX
            // 
            this.cornerEndX.DecimalPlaces = 2;
            this.cornerEndX.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.cornerEndX.Location = new System.Drawing.Point(79, 41);
            this.cornerEndX.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.cornerEndX.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            -2147483648});
            this.cornerEndX.Name = "cornerEndX";
            this.cornerEndX.Size = new System.Drawing.Size(56, 19);
            this.cornerEndX.TabIndex = 67;
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(5, 41);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(50, 12);
            this.label37.TabIndex = 66;
            this.label37.Text = "End[mm]";
            // 
            // cornerStartY
            // 
            this.cornerStartY.DecimalPlaces = 2;
            this.cornerStartY.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.cornerStartY.Location = new System.Drawing.Point(141, 15);
            this.cornerStartY.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.cornerStartY.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            -2147483648});
            this.cornerStartY.Name = "cornerStartY";
            this.cornerStartY.Size = new System.Drawing.Size(55, 19);
            this.cornerStartY.TabIndex = 56;
            // 
            // cornerStartX
            // 
            this.cornerStartX.DecimalPlaces = 2;
            this.cornerStartX.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.cornerStartX.Location = new System.Drawing.Point(79, 15);
            this.cornerStartX.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.cornerStartX.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            -2147483648});
            this.cornerStartX.Name = "cornerStartX";
            this.cornerStartX.Size = new System.Drawing.Size(56, 19);
            this.cornerStartX.TabIndex = 55;
            this.cornerStartX.Value = new decimal(new int[] {
            1,
            0,
            0,
            -2147483648});
            // 
            // label53
            // 
            this.label53.AutoSize = true;
            this.label53.Location = new System.Drawing.Point(5, 17);
            this.label53.Name = "label53";
            this.label53.Size = new System.Drawing.Size(56, 12);
            this.label53.TabIndex = 2;
            this.label53.Text = "Start[mm]";
            // 
            // circularMarkSelect
            // 
            this.circularMarkSelect.AutoSize = true;
            this.circularMarkSelect.Location = new System.Drawing.Point(7, 166);
            this.circularMarkSelect.Name = "circularMarkSelect";
            this.circularMarkSelect.Size = new System.Drawing.Size(98, 16);
            this.circularMarkSelect.TabIndex = 65;
            this.circularMarkSelect.TabStop = true;
            this.circularMarkSelect.Text = "Circular Marks";
            this.circularMarkSelect.UseVisualStyleBackColor = true;
            // 
            // crossMarkGroup
            // 
            this.crossMarkGroup.Controls.Add(this.crossMarkSizeY);
            this.crossMarkGroup.Controls.Add(this.crossMarkHeight);
            this.crossMarkGroup.Controls.Add(this.crossMarkWidth);
            this.crossMarkGroup.Controls.Add(this.crossMarkSizeX);
            this.crossMarkGroup.Controls.Add(this.label28);
            this.crossMarkGroup.Controls.Add(this.label4);
            this.crossMarkGroup.Enabled = false;
            this.crossMarkGroup.Location = new System.Drawing.Point(201, 90);
            this.crossMarkGroup.Name = "crossMarkGroup";
            this.crossMarkGroup.Size = new System.Drawing.Size(218, 67);
            this.crossMarkGroup.TabIndex = 63;
            this.crossMarkGroup.TabStop = false;
            // 
            // crossMarkSizeY
            // 
            this.crossMarkSizeY.DecimalPlaces = 3;
            this.crossMarkSizeY.Increment = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.crossMarkSizeY.Location = new System.Drawing.Point(155, 13);
            this.crossMarkSizeY.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.crossMarkSizeY.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            131072});
            this.crossMarkSizeY.Name = "crossMarkSizeY";
            this.crossMarkSizeY.Size = new System.Drawing.Size(55, 19);
            this.crossMarkSizeY.TabIndex = 59;
            this.crossMarkSizeY.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // crossMarkHeight
            // 
            this.crossMarkHeight.DecimalPlaces = 3;
            this.crossMarkHeight.Increment = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.crossMarkHeight.Location = new System.Drawing.Point(155, 39);
            this.crossMarkHeight.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.crossMarkHeight.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            131072});
            this.crossMarkHeight.Name = "crossMarkHeight";
            this.crossMarkHeight.Size = new System.Drawing.Size(55, 19);
            this.crossMarkHeight.TabIndex = 56;
            this.crossMarkHeight.Value = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            // 
            // crossMarkWidth
            // 
            this.crossMarkWidth.DecimalPlaces = 3;
            this.crossMarkWidth.Increment = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.crossMarkWidth.Location = new System.Drawing.Point(90, 39);
            this.crossMarkWidth.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.crossMarkWidth.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            131072});
            this.crossMarkWidth.Name = "crossMarkWidth";
            this.crossMarkWidth.Size = new System.Drawing.Size(55, 19);
            this.crossMarkWidth.TabIndex = 55;
            this.crossMarkWidth.Value = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            // 
            // crossMarkSizeX
            // 
            this.crossMarkSizeX.DecimalPlaces = 3;
            this.crossMarkSizeX.Increment = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.crossMarkSizeX.Location = new System.Drawing.Point(91, 13);
            this.crossMarkSizeX.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.crossMarkSizeX.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            131072});
            this.crossMarkSizeX.Name = "crossMarkSizeX";
            this.crossMarkSizeX.Size = new System.Drawing.Size(55, 19);
            this.crossMarkSizeX.TabIndex = 54;
            this.crossMarkSizeX.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(9, 15);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(52, 12);
            this.label28.TabIndex = 27;
            this.label28.Text = "Size[mm]";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(5, 41);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(54, 12);
            this.label4.TabIndex = 2;
            this.label4.Text = "W, H[mm]";
            // 
            // freeMarkGroup
            // 
            this.freeMarkGroup.Controls.Add(this.comboBox1);
            this.freeMarkGroup.Controls.Add(this.label60);
            this.freeMarkGroup.Controls.Add(this.circleRadius);
            this.freeMarkGroup.Controls.Add(this.label52);
            this.freeMarkGroup.Location = new System.Drawing.Point(7, 90);
            this.freeMarkGroup.Name = "freeMarkGroup";
            this.freeMarkGroup.Size = new System.Drawing.Size(188, 67);
            this.freeMarkGroup.TabIndex = 33;
            this.freeMarkGroup.TabStop = false;
            // 
            // comboBox1
            // 
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Items.AddRange(new object[] {
            "none",
            "multi-1.vpp",
            "multi-2.vpp",
            "multi-3.vpp",
            "multi-4.vpp"});
            this.comboBox1.Location = new System.Drawing.Point(96, 38);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(84, 20);
            this.comboBox1.TabIndex = 85;
            this.comboBox1.Visible = false;
            // 
            // label60
            // 
            this.label60.AutoSize = true;
            this.label60.Location = new System.Drawing.Point(9, 42);
            this.label60.Name = "label60";
            this.label60.Size = new System.Drawing.Size(71, 12);
            this.label60.TabIndex = 82;
            this.label60.Text = "Model Select";
            this.label60.Visible = false;
            // 
            // circleRadius
            // 
            this.circleRadius.DecimalPlaces = 3;
            this.circleRadius.Increment = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.circleRadius.Location = new System.Drawing.Point(125, 14);
            this.circleRadius.Maximum = new decimal(new int[] {
            25,
            0,
            0,
            65536});
            this.circleRadius.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.circleRadius.Name = "circleRadius";
            this.circleRadius.Size = new System.Drawing.Size(55, 19);
            this.circleRadius.TabIndex = 54;
            this.circleRadius.Value = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            // 
            // label52
            // 
            this.label52.AutoSize = true;
            this.label52.Location = new System.Drawing.Point(9, 17);
            this.label52.Name = "label52";
            this.label52.Size = new System.Drawing.Size(73, 12);
            this.label52.TabIndex = 27;
            this.label52.Text = "Circle R[mm]";
            // 
            // commonPage
            // 
            this.commonPage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.commonPage.Controls.Add(this.groupBox4);
            this.commonPage.Controls.Add(this.groupBox17);
            this.commonPage.Controls.Add(this.groupBox15);
            this.commonPage.Controls.Add(this.groupBox16);
            this.commonPage.Controls.Add(this.groupBox8);
            this.commonPage.Controls.Add(this.groupBox3);
            this.commonPage.Location = new System.Drawing.Point(4, 22);
            this.commonPage.Name = "commonPage";
            this.commonPage.Size = new System.Drawing.Size(1002, 321);
            this.commonPage.TabIndex = 3;
            this.commonPage.Text = "Common Setting";
            this.commonPage.UseVisualStyleBackColor = true;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.numericUpDown1);
            this.groupBox4.Location = new System.Drawing.Point(6, 269);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(290, 42);
            this.groupBox4.TabIndex = 61;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Approximate Number To Find";
            // 
            // numericUpDown1
            // 
            this.numericUpDown1.DecimalPlaces = 1;
            this.numericUpDown1.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDown1.Location = new System.Drawing.Point(104, 18);
            this.numericUpDown1.Name = "numericUpDown1";
            this.numericUpDown1.Size = new System.Drawing.Size(70, 19);
            this.numericUpDown1.TabIndex = 53;
            this.numericUpDown1.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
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
            this.groupBox17.Location = new System.Drawing.Point(671, 7);
            this.groupBox17.Name = "groupBox17";
            this.groupBox17.Size = new System.Drawing.Size(215, 311);
            this.groupBox17.TabIndex = 60;
            this.groupBox17.TabStop = false;
            this.groupBox17.Text = "Pixel Map";
            // 
            // pixelMapShiftLabel
            // 
            this.pixelMapShiftLabel.AutoSize = true;
            this.pixelMapShiftLabel.Location = new System.Drawing.Point(11, 278);
            this.pixelMapShiftLabel.Name = "pixelMapShiftLabel";
            this.pixelMapShiftLabel.Size = new System.Drawing.Size(49, 12);
            this.pixelMapShiftLabel.TabIndex = 69;
            this.pixelMapShiftLabel.Text = "Shift = 0";
            // 
            // pixelMapShift
            // 
            this.pixelMapShift.LargeChange = 5;
            this.pixelMapShift.Location = new System.Drawing.Point(102, 274);
            this.pixelMapShift.Maximum = 55;
            this.pixelMapShift.Minimum = -50;
            this.pixelMapShift.Name = "pixelMapShift";
            this.pixelMapShift.Size = new System.Drawing.Size(106, 20);
            this.pixelMapShift.TabIndex = 68;
            // 
            // pixelMapDisplay
            // 
            this.pixelMapDisplay.BackColor = System.Drawing.Color.Black;
            this.pixelMapDisplay.Location = new System.Drawing.Point(17, 16);
            this.pixelMapDisplay.Name = "pixelMapDisplay";
            this.pixelMapDisplay.Size = new System.Drawing.Size(180, 180);
            this.pixelMapDisplay.TabIndex = 67;
            this.pixelMapDisplay.Paint += new System.Windows.Forms.PaintEventHandler(this.pixelMap_Paint);
            // 
            // pixelMapSlopeLabel
            // 
            this.pixelMapSlopeLabel.AutoSize = true;
            this.pixelMapSlopeLabel.Location = new System.Drawing.Point(11, 255);
            this.pixelMapSlopeLabel.Name = "pixelMapSlopeLabel";
            this.pixelMapSlopeLabel.Size = new System.Drawing.Size(85, 12);
            this.pixelMapSlopeLabel.TabIndex = 66;
            this.pixelMapSlopeLabel.Text = "Slope[deg] = 45";
            // 
            // pixelMapSlope
            // 
            this.pixelMapSlope.LargeChange = 5;
            this.pixelMapSlope.Location = new System.Drawing.Point(102, 250);
            this.pixelMapSlope.Maximum = 84;
            this.pixelMapSlope.Minimum = 10;
            this.pixelMapSlope.Name = "pixelMapSlope";
            this.pixelMapSlope.Size = new System.Drawing.Size(106, 20);
            this.pixelMapSlope.TabIndex = 65;
            this.pixelMapSlope.Value = 45;
            // 
            // pixelMapHighLabel
            // 
            this.pixelMapHighLabel.AutoSize = true;
            this.pixelMapHighLabel.Location = new System.Drawing.Point(11, 231);
            this.pixelMapHighLabel.Name = "pixelMapHighLabel";
            this.pixelMapHighLabel.Size = new System.Drawing.Size(60, 12);
            this.pixelMapHighLabel.TabIndex = 64;
            this.pixelMapHighLabel.Text = "High = 255";
            // 
            // pixelMapLowLabel
            // 
            this.pixelMapLowLabel.AutoSize = true;
            this.pixelMapLowLabel.Location = new System.Drawing.Point(11, 207);
            this.pixelMapLowLabel.Name = "pixelMapLowLabel";
            this.pixelMapLowLabel.Size = new System.Drawing.Size(45, 12);
            this.pixelMapLowLabel.TabIndex = 63;
            this.pixelMapLowLabel.Text = "Low = 0";
            // 
            // pixelMapHigh
            // 
            this.pixelMapHigh.LargeChange = 5;
            this.pixelMapHigh.Location = new System.Drawing.Point(102, 226);
            this.pixelMapHigh.Maximum = 259;
            this.pixelMapHigh.Name = "pixelMapHigh";
            this.pixelMapHigh.Size = new System.Drawing.Size(106, 20);
            this.pixelMapHigh.TabIndex = 62;
            this.pixelMapHigh.Value = 255;
            // 
            // pixelMapLow
            // 
            this.pixelMapLow.LargeChange = 5;
            this.pixelMapLow.Location = new System.Drawing.Point(102, 202);
            this.pixelMapLow.Maximum = 259;
            this.pixelMapLow.Name = "pixelMapLow";
            this.pixelMapLow.Size = new System.Drawing.Size(106, 20);
            this.pixelMapLow.TabIndex = 61;
            // 
            // groupBox15
            // 
            this.groupBox15.Controls.Add(this.sortWithScore);
            this.groupBox15.Location = new System.Drawing.Point(6, 214);
            this.groupBox15.Name = "groupBox15";
            this.groupBox15.Size = new System.Drawing.Size(290, 49);
            this.groupBox15.TabIndex = 58;
            this.groupBox15.TabStop = false;
            this.groupBox15.Text = "Result Sorting";
            // 
            // sortWithScore
            // 
            this.sortWithScore.AutoSize = true;
            this.sortWithScore.Location = new System.Drawing.Point(15, 20);
            this.sortWithScore.Name = "sortWithScore";
            this.sortWithScore.Size = new System.Drawing.Size(118, 16);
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
            this.trainWithImage.Size = new System.Drawing.Size(168, 16);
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
            this.trainAlgorithm.Size = new System.Drawing.Size(176, 20);
            this.trainAlgorithm.TabIndex = 25;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(13, 22);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(54, 12);
            this.label19.TabIndex = 6;
            this.label19.Text = "Algorithm";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(13, 46);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(53, 12);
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
            this.trainElasticity.Size = new System.Drawing.Size(55, 19);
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
            this.groupBox8.Location = new System.Drawing.Point(302, 7);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(359, 311);
            this.groupBox8.TabIndex = 54;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "Image Filter";
            // 
            // filterDownButton
            // 
            this.filterDownButton.BackgroundImage = global::Oblelor.VisionControls.Properties.Resources.down;
            this.filterDownButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.filterDownButton.Location = new System.Drawing.Point(317, 145);
            this.filterDownButton.Name = "filterDownButton";
            this.filterDownButton.Size = new System.Drawing.Size(30, 30);
            this.filterDownButton.TabIndex = 59;
            this.filterDownButton.UseVisualStyleBackColor = true;
            // 
            // filterUpButton
            // 
            this.filterUpButton.BackgroundImage = global::Oblelor.VisionControls.Properties.Resources.up;
            this.filterUpButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.filterUpButton.Location = new System.Drawing.Point(317, 102);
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
            this.filterPanel.Padding = new System.Windows.Forms.Padding(1, 1, 1, 1);
            this.filterPanel.Size = new System.Drawing.Size(310, 299);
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
            this.erodePanel.Size = new System.Drawing.Size(300, 36);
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
            this.erodeBar.Size = new System.Drawing.Size(215, 45);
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
            this.dilatePanel.Size = new System.Drawing.Size(300, 36);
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
            this.dilateText.Location = new System.Drawing.Point(260, 10);
            this.dilateText.Name = "dilateText";
            this.dilateText.ReadOnly = true;
            this.dilateText.Size = new System.Drawing.Size(32, 19);
            this.dilateText.TabIndex = 30;
            this.dilateText.Text = "0";
            // 
            // dilateBar
            // 
            this.dilateBar.LargeChange = 1;
            this.dilateBar.Location = new System.Drawing.Point(39, 6);
            this.dilateBar.Maximum = 30;
            this.dilateBar.Name = "dilateBar";
            this.dilateBar.Size = new System.Drawing.Size(215, 45);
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
            this.gaussPanel.Size = new System.Drawing.Size(300, 36);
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
            this.gaussSampleText.Location = new System.Drawing.Point(260, 10);
            this.gaussSampleText.Name = "gaussSampleText";
            this.gaussSampleText.ReadOnly = true;
            this.gaussSampleText.Size = new System.Drawing.Size(32, 19);
            this.gaussSampleText.TabIndex = 61;
            this.gaussSampleText.Text = "0";
            // 
            // gaussSampleBar
            // 
            this.gaussSampleBar.LargeChange = 1;
            this.gaussSampleBar.Location = new System.Drawing.Point(39, 6);
            this.gaussSampleBar.Maximum = 24;
            this.gaussSampleBar.Name = "gaussSampleBar";
            this.gaussSampleBar.Size = new System.Drawing.Size(215, 45);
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
            this.equalizePanel.Size = new System.Drawing.Size(300, 36);
            this.equalizePanel.TabIndex = 67;
            this.equalizePanel.Click += new System.EventHandler(this.filterPanel_Click);
            // 
            // equalizeEnable
            // 
            this.equalizeEnable.AutoSize = true;
            this.equalizeEnable.Location = new System.Drawing.Point(268, 12);
            this.equalizeEnable.Name = "equalizeEnable";
            this.equalizeEnable.Size = new System.Drawing.Size(15, 14);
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
            this.addConstantPanel.Size = new System.Drawing.Size(300, 36);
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
            this.addConstantText.Location = new System.Drawing.Point(260, 10);
            this.addConstantText.Name = "addConstantText";
            this.addConstantText.ReadOnly = true;
            this.addConstantText.Size = new System.Drawing.Size(32, 19);
            this.addConstantText.TabIndex = 61;
            this.addConstantText.Text = "0";
            // 
            // addConstantBar
            // 
            this.addConstantBar.LargeChange = 1;
            this.addConstantBar.Location = new System.Drawing.Point(39, 6);
            this.addConstantBar.Maximum = 255;
            this.addConstantBar.Name = "addConstantBar";
            this.addConstantBar.Size = new System.Drawing.Size(215, 45);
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
            this.medianFilterPanel.Size = new System.Drawing.Size(300, 36);
            this.medianFilterPanel.TabIndex = 69;
            this.medianFilterPanel.Click += new System.EventHandler(this.filterPanel_Click);
            // 
            // medianFilterEnable
            // 
            this.medianFilterEnable.AutoSize = true;
            this.medianFilterEnable.Location = new System.Drawing.Point(268, 11);
            this.medianFilterEnable.Name = "medianFilterEnable";
            this.medianFilterEnable.Size = new System.Drawing.Size(15, 14);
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
            this.pixelMapPanel.Size = new System.Drawing.Size(300, 36);
            this.pixelMapPanel.TabIndex = 70;
            // 
            // pixelMapEnable
            // 
            this.pixelMapEnable.AutoSize = true;
            this.pixelMapEnable.Location = new System.Drawing.Point(268, 11);
            this.pixelMapEnable.Name = "pixelMapEnable";
            this.pixelMapEnable.Size = new System.Drawing.Size(15, 14);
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
            this.groupBox3.Location = new System.Drawing.Point(6, 110);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(290, 94);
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
            this.trainGrainLimitFine.Location = new System.Drawing.Point(104, 65);
            this.trainGrainLimitFine.Name = "trainGrainLimitFine";
            this.trainGrainLimitFine.Size = new System.Drawing.Size(70, 19);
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
            this.trainGrainLimitCoarse.Location = new System.Drawing.Point(104, 40);
            this.trainGrainLimitCoarse.Name = "trainGrainLimitCoarse";
            this.trainGrainLimitCoarse.Size = new System.Drawing.Size(70, 19);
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
            this.label23.Size = new System.Drawing.Size(27, 12);
            this.label23.TabIndex = 28;
            this.label23.Text = "Fine";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(13, 42);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(41, 12);
            this.label22.TabIndex = 27;
            this.label22.Text = "Coarse";
            // 
            // trainGrainLimitAutoSelect
            // 
            this.trainGrainLimitAutoSelect.AutoSize = true;
            this.trainGrainLimitAutoSelect.Location = new System.Drawing.Point(15, 18);
            this.trainGrainLimitAutoSelect.Name = "trainGrainLimitAutoSelect";
            this.trainGrainLimitAutoSelect.Size = new System.Drawing.Size(84, 16);
            this.trainGrainLimitAutoSelect.TabIndex = 0;
            this.trainGrainLimitAutoSelect.Text = "Auto Select";
            this.trainGrainLimitAutoSelect.UseVisualStyleBackColor = true;
            this.trainGrainLimitAutoSelect.CheckedChanged += new System.EventHandler(this.trainGrainLimitAutoSelect_CheckedChanged);
            // 
            // cameraPage
            // 
            this.cameraPage.Controls.Add(this.camSettingPanel);
            this.cameraPage.Location = new System.Drawing.Point(4, 22);
            this.cameraPage.Name = "cameraPage";
            this.cameraPage.Padding = new System.Windows.Forms.Padding(3);
            this.cameraPage.Size = new System.Drawing.Size(1002, 321);
            this.cameraPage.TabIndex = 1;
            this.cameraPage.Text = "Camera Settings";
            this.cameraPage.UseVisualStyleBackColor = true;
            // 
            // camSettingPanel
            // 
            this.camSettingPanel.Controls.Add(this.groupBox7);
            this.camSettingPanel.Controls.Add(this.groupBox5);
            this.camSettingPanel.Controls.Add(this.groupBox1);
            this.camSettingPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.camSettingPanel.Location = new System.Drawing.Point(3, 3);
            this.camSettingPanel.Name = "camSettingPanel";
            this.camSettingPanel.Size = new System.Drawing.Size(996, 315);
            this.camSettingPanel.TabIndex = 28;
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.lightPower2);
            this.groupBox7.Controls.Add(this.lightPower1);
            this.groupBox7.Controls.Add(this.lightBar6);
            this.groupBox7.Controls.Add(this.lightBar5);
            this.groupBox7.Controls.Add(this.lightBar4);
            this.groupBox7.Controls.Add(this.lightBar3);
            this.groupBox7.Controls.Add(this.lightBar2);
            this.groupBox7.Controls.Add(this.lightBar1);
            this.groupBox7.Controls.Add(this.lightValue6);
            this.groupBox7.Controls.Add(this.lightValue5);
            this.groupBox7.Controls.Add(this.lightName6);
            this.groupBox7.Controls.Add(this.lightName5);
            this.groupBox7.Controls.Add(this.lightValue4);
            this.groupBox7.Controls.Add(this.lightValue3);
            this.groupBox7.Controls.Add(this.lightValue2);
            this.groupBox7.Controls.Add(this.lightName4);
            this.groupBox7.Controls.Add(this.lightName3);
            this.groupBox7.Controls.Add(this.lightName2);
            this.groupBox7.Controls.Add(this.lightPosSw);
            this.groupBox7.Controls.Add(this.lightValue1);
            this.groupBox7.Controls.Add(this.lightName1);
            this.groupBox7.Location = new System.Drawing.Point(8, 109);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(865, 135);
            this.groupBox7.TabIndex = 62;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "Light";
            this.groupBox7.Visible = false;
            // 
            // lightPower2
            // 
            this.lightPower2.Appearance = System.Windows.Forms.Appearance.Button;
            this.lightPower2.Location = new System.Drawing.Point(6, 48);
            this.lightPower2.Name = "lightPower2";
            this.lightPower2.Size = new System.Drawing.Size(60, 30);
            this.lightPower2.TabIndex = 106;
            this.lightPower2.Text = "OFF";
            this.lightPower2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lightPower2.UseVisualStyleBackColor = true;
            this.lightPower2.CheckedChanged += new System.EventHandler(this.lightPower2_CheckedChanged);
            // 
            // lightPower1
            // 
            this.lightPower1.Appearance = System.Windows.Forms.Appearance.Button;
            this.lightPower1.Location = new System.Drawing.Point(6, 13);
            this.lightPower1.Name = "lightPower1";
            this.lightPower1.Size = new System.Drawing.Size(60, 30);
            this.lightPower1.TabIndex = 105;
            this.lightPower1.Text = "OFF";
            this.lightPower1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lightPower1.UseVisualStyleBackColor = true;
            this.lightPower1.CheckedChanged += new System.EventHandler(this.lightPower1_CheckedChanged);
            // 
            // lightBar6
            // 
            this.lightBar6.Enabled = false;
            this.lightBar6.Location = new System.Drawing.Point(574, 90);
            this.lightBar6.Name = "lightBar6";
            this.lightBar6.Size = new System.Drawing.Size(280, 30);
            this.lightBar6.TabIndex = 101;
            this.lightBar6.Visible = false;
            this.lightBar6.Scroll += new System.Windows.Forms.ScrollEventHandler(this.lightBar_Scroll);
            // 
            // lightBar5
            // 
            this.lightBar5.Enabled = false;
            this.lightBar5.Location = new System.Drawing.Point(574, 52);
            this.lightBar5.Name = "lightBar5";
            this.lightBar5.Size = new System.Drawing.Size(280, 30);
            this.lightBar5.TabIndex = 100;
            this.lightBar5.Visible = false;
            this.lightBar5.Scroll += new System.Windows.Forms.ScrollEventHandler(this.lightBar_Scroll);
            // 
            // lightBar4
            // 
            this.lightBar4.Enabled = false;
            this.lightBar4.Location = new System.Drawing.Point(574, 13);
            this.lightBar4.Name = "lightBar4";
            this.lightBar4.Size = new System.Drawing.Size(280, 30);
            this.lightBar4.TabIndex = 99;
            this.lightBar4.Visible = false;
            this.lightBar4.Scroll += new System.Windows.Forms.ScrollEventHandler(this.lightBar_Scroll);
            // 
            // lightBar3
            // 
            this.lightBar3.Enabled = false;
            this.lightBar3.Location = new System.Drawing.Point(184, 90);
            this.lightBar3.Name = "lightBar3";
            this.lightBar3.Size = new System.Drawing.Size(280, 30);
            this.lightBar3.TabIndex = 98;
            this.lightBar3.Visible = false;
            this.lightBar3.Scroll += new System.Windows.Forms.ScrollEventHandler(this.lightBar_Scroll);
            // 
            // lightBar2
            // 
            this.lightBar2.Enabled = false;
            this.lightBar2.LargeChange = 1;
            this.lightBar2.Location = new System.Drawing.Point(184, 52);
            this.lightBar2.Maximum = 15;
            this.lightBar2.Name = "lightBar2";
            this.lightBar2.Size = new System.Drawing.Size(280, 30);
            this.lightBar2.TabIndex = 97;
            this.lightBar2.Scroll += new System.Windows.Forms.ScrollEventHandler(this.lightBar_Scroll);
            // 
            // lightBar1
            // 
            this.lightBar1.Enabled = false;
            this.lightBar1.LargeChange = 1;
            this.lightBar1.Location = new System.Drawing.Point(184, 13);
            this.lightBar1.Maximum = 15;
            this.lightBar1.Name = "lightBar1";
            this.lightBar1.Size = new System.Drawing.Size(280, 30);
            this.lightBar1.TabIndex = 0;
            this.lightBar1.Scroll += new System.Windows.Forms.ScrollEventHandler(this.lightBar_Scroll);
            // 
            // lightValue6
            // 
            this.lightValue6.Location = new System.Drawing.Point(529, 97);
            this.lightValue6.Name = "lightValue6";
            this.lightValue6.ReadOnly = true;
            this.lightValue6.Size = new System.Drawing.Size(40, 19);
            this.lightValue6.TabIndex = 94;
            this.lightValue6.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.lightValue6.Visible = false;
            // 
            // lightValue5
            // 
            this.lightValue5.Location = new System.Drawing.Point(529, 57);
            this.lightValue5.Name = "lightValue5";
            this.lightValue5.ReadOnly = true;
            this.lightValue5.Size = new System.Drawing.Size(40, 19);
            this.lightValue5.TabIndex = 93;
            this.lightValue5.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.lightValue5.Visible = false;
            // 
            // lightName6
            // 
            this.lightName6.Location = new System.Drawing.Point(464, 96);
            this.lightName6.Name = "lightName6";
            this.lightName6.Size = new System.Drawing.Size(64, 20);
            this.lightName6.TabIndex = 96;
            this.lightName6.Text = "--------";
            this.lightName6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lightName5
            // 
            this.lightName5.Location = new System.Drawing.Point(464, 57);
            this.lightName5.Name = "lightName5";
            this.lightName5.Size = new System.Drawing.Size(64, 20);
            this.lightName5.TabIndex = 95;
            this.lightName5.Text = "--------";
            this.lightName5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lightValue4
            // 
            this.lightValue4.Location = new System.Drawing.Point(529, 19);
            this.lightValue4.Name = "lightValue4";
            this.lightValue4.ReadOnly = true;
            this.lightValue4.Size = new System.Drawing.Size(40, 19);
            this.lightValue4.TabIndex = 83;
            this.lightValue4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.lightValue4.Visible = false;
            // 
            // lightValue3
            // 
            this.lightValue3.Location = new System.Drawing.Point(139, 95);
            this.lightValue3.Name = "lightValue3";
            this.lightValue3.ReadOnly = true;
            this.lightValue3.Size = new System.Drawing.Size(40, 19);
            this.lightValue3.TabIndex = 71;
            this.lightValue3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.lightValue3.Visible = false;
            // 
            // lightValue2
            // 
            this.lightValue2.Location = new System.Drawing.Point(139, 57);
            this.lightValue2.Name = "lightValue2";
            this.lightValue2.ReadOnly = true;
            this.lightValue2.Size = new System.Drawing.Size(40, 19);
            this.lightValue2.TabIndex = 67;
            this.lightValue2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lightName4
            // 
            this.lightName4.Location = new System.Drawing.Point(464, 18);
            this.lightName4.Name = "lightName4";
            this.lightName4.Size = new System.Drawing.Size(64, 20);
            this.lightName4.TabIndex = 86;
            this.lightName4.Text = "--------";
            this.lightName4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lightName3
            // 
            this.lightName3.Location = new System.Drawing.Point(72, 96);
            this.lightName3.Name = "lightName3";
            this.lightName3.Size = new System.Drawing.Size(64, 20);
            this.lightName3.TabIndex = 85;
            this.lightName3.Text = "--------";
            this.lightName3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lightName2
            // 
            this.lightName2.Location = new System.Drawing.Point(72, 57);
            this.lightName2.Name = "lightName2";
            this.lightName2.Size = new System.Drawing.Size(64, 20);
            this.lightName2.TabIndex = 84;
            this.lightName2.Text = "--------";
            this.lightName2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lightPosSw
            // 
            this.lightPosSw.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.lightPosSw.Location = new System.Drawing.Point(6, 83);
            this.lightPosSw.Name = "lightPosSw";
            this.lightPosSw.Size = new System.Drawing.Size(60, 30);
            this.lightPosSw.TabIndex = 73;
            this.lightPosSw.Text = "DOWN";
            this.lightPosSw.UseVisualStyleBackColor = true;
            this.lightPosSw.Visible = false;
            this.lightPosSw.Click += new System.EventHandler(this.lightPosSw_Click);
            // 
            // lightValue1
            // 
            this.lightValue1.Location = new System.Drawing.Point(139, 19);
            this.lightValue1.Name = "lightValue1";
            this.lightValue1.ReadOnly = true;
            this.lightValue1.Size = new System.Drawing.Size(40, 19);
            this.lightValue1.TabIndex = 63;
            this.lightValue1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lightName1
            // 
            this.lightName1.Location = new System.Drawing.Point(72, 18);
            this.lightName1.Name = "lightName1";
            this.lightName1.Size = new System.Drawing.Size(64, 20);
            this.lightName1.TabIndex = 62;
            this.lightName1.Text = "--------";
            this.lightName1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.contrast);
            this.groupBox5.Controls.Add(this.label10);
            this.groupBox5.Controls.Add(this.label12);
            this.groupBox5.Controls.Add(this.label11);
            this.groupBox5.Controls.Add(this.exposure);
            this.groupBox5.Controls.Add(this.brightness);
            this.groupBox5.Location = new System.Drawing.Point(268, 8);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(165, 95);
            this.groupBox5.TabIndex = 59;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Camera";
            // 
            // contrast
            // 
            this.contrast.DecimalPlaces = 2;
            this.contrast.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.contrast.Location = new System.Drawing.Point(95, 70);
            this.contrast.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.contrast.Name = "contrast";
            this.contrast.Size = new System.Drawing.Size(60, 19);
            this.contrast.TabIndex = 52;
            this.contrast.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(10, 21);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(79, 12);
            this.label10.TabIndex = 1;
            this.label10.Text = "Exposure [ms]";
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(10, 72);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(49, 12);
            this.label12.TabIndex = 4;
            this.label12.Text = "Contrast";
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(10, 46);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(60, 12);
            this.label11.TabIndex = 2;
            this.label11.Text = "Brightness";
            // 
            // exposure
            // 
            this.exposure.DecimalPlaces = 3;
            this.exposure.Increment = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.exposure.Location = new System.Drawing.Point(95, 19);
            this.exposure.Maximum = new decimal(new int[] {
            2000,
            0,
            0,
            0});
            this.exposure.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.exposure.Name = "exposure";
            this.exposure.Size = new System.Drawing.Size(60, 19);
            this.exposure.TabIndex = 50;
            this.exposure.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // brightness
            // 
            this.brightness.DecimalPlaces = 2;
            this.brightness.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.brightness.Location = new System.Drawing.Point(95, 44);
            this.brightness.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.brightness.Name = "brightness";
            this.brightness.Size = new System.Drawing.Size(60, 19);
            this.brightness.TabIndex = 51;
            this.brightness.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.camSelectCh6);
            this.groupBox1.Controls.Add(this.camSelectCh5);
            this.groupBox1.Controls.Add(this.camSelectCh4);
            this.groupBox1.Controls.Add(this.camSelectCh1);
            this.groupBox1.Controls.Add(this.camSelectCh2);
            this.groupBox1.Controls.Add(this.camSelectCh3);
            this.groupBox1.Location = new System.Drawing.Point(8, 8);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(250, 95);
            this.groupBox1.TabIndex = 57;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Channel";
            // 
            // camSelectCh6
            // 
            this.camSelectCh6.Appearance = System.Windows.Forms.Appearance.Button;
            this.camSelectCh6.Location = new System.Drawing.Point(8, 21);
            this.camSelectCh6.Name = "camSelectCh6";
            this.camSelectCh6.Size = new System.Drawing.Size(35, 35);
            this.camSelectCh6.TabIndex = 5;
            this.camSelectCh6.Text = "6";
            this.camSelectCh6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.camSelectCh6.UseVisualStyleBackColor = true;
            // 
            // camSelectCh5
            // 
            this.camSelectCh5.Appearance = System.Windows.Forms.Appearance.Button;
            this.camSelectCh5.Location = new System.Drawing.Point(48, 21);
            this.camSelectCh5.Name = "camSelectCh5";
            this.camSelectCh5.Size = new System.Drawing.Size(35, 35);
            this.camSelectCh5.TabIndex = 4;
            this.camSelectCh5.Text = "5";
            this.camSelectCh5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.camSelectCh5.UseVisualStyleBackColor = true;
            // 
            // camSelectCh4
            // 
            this.camSelectCh4.Appearance = System.Windows.Forms.Appearance.Button;
            this.camSelectCh4.Location = new System.Drawing.Point(88, 21);
            this.camSelectCh4.Name = "camSelectCh4";
            this.camSelectCh4.Size = new System.Drawing.Size(35, 35);
            this.camSelectCh4.TabIndex = 3;
            this.camSelectCh4.Text = "4";
            this.camSelectCh4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.camSelectCh4.UseVisualStyleBackColor = true;
            // 
            // camSelectCh1
            // 
            this.camSelectCh1.Appearance = System.Windows.Forms.Appearance.Button;
            this.camSelectCh1.Location = new System.Drawing.Point(208, 21);
            this.camSelectCh1.Name = "camSelectCh1";
            this.camSelectCh1.Size = new System.Drawing.Size(35, 35);
            this.camSelectCh1.TabIndex = 2;
            this.camSelectCh1.Text = "1";
            this.camSelectCh1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.camSelectCh1.UseVisualStyleBackColor = true;
            // 
            // camSelectCh2
            // 
            this.camSelectCh2.Appearance = System.Windows.Forms.Appearance.Button;
            this.camSelectCh2.Location = new System.Drawing.Point(168, 21);
            this.camSelectCh2.Name = "camSelectCh2";
            this.camSelectCh2.Size = new System.Drawing.Size(35, 35);
            this.camSelectCh2.TabIndex = 1;
            this.camSelectCh2.Text = "2";
            this.camSelectCh2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.camSelectCh2.UseVisualStyleBackColor = true;
            // 
            // camSelectCh3
            // 
            this.camSelectCh3.Appearance = System.Windows.Forms.Appearance.Button;
            this.camSelectCh3.Location = new System.Drawing.Point(128, 21);
            this.camSelectCh3.Name = "camSelectCh3";
            this.camSelectCh3.Size = new System.Drawing.Size(35, 35);
            this.camSelectCh3.TabIndex = 0;
            this.camSelectCh3.Text = "3";
            this.camSelectCh3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.camSelectCh3.UseVisualStyleBackColor = true;
            // 
            // alignPage1
            // 
            this.alignPage1.Controls.Add(this.alignSettingPanel1);
            this.alignPage1.Location = new System.Drawing.Point(4, 22);
            this.alignPage1.Name = "alignPage1";
            this.alignPage1.Size = new System.Drawing.Size(1002, 321);
            this.alignPage1.TabIndex = 2;
            this.alignPage1.Text = "Align Settings (1)";
            this.alignPage1.UseVisualStyleBackColor = true;
            // 
            // alignSettingPanel1
            // 
            this.alignSettingPanel1.Controls.Add(this.groupBox14);
            this.alignSettingPanel1.Controls.Add(this.groupBox11);
            this.alignSettingPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.alignSettingPanel1.Location = new System.Drawing.Point(0, 0);
            this.alignSettingPanel1.Name = "alignSettingPanel1";
            this.alignSettingPanel1.Size = new System.Drawing.Size(1002, 321);
            this.alignSettingPanel1.TabIndex = 0;
            // 
            // groupBox14
            // 
            this.groupBox14.Controls.Add(this.blobDisplayEnable);
            this.groupBox14.Location = new System.Drawing.Point(589, 10);
            this.groupBox14.Name = "groupBox14";
            this.groupBox14.Size = new System.Drawing.Size(144, 292);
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
            this.groupBox11.Size = new System.Drawing.Size(566, 292);
            this.groupBox11.TabIndex = 81;
            this.groupBox11.TabStop = false;
            this.groupBox11.Text = "Circle Setting";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(10, 43);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(143, 12);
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
            this.coarseAcceptThreshold.Location = new System.Drawing.Point(218, 40);
            this.coarseAcceptThreshold.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.coarseAcceptThreshold.Name = "coarseAcceptThreshold";
            this.coarseAcceptThreshold.Size = new System.Drawing.Size(60, 19);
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
            this.alignCenterX.Location = new System.Drawing.Point(218, 240);
            this.alignCenterX.Maximum = new decimal(new int[] {
            25,
            0,
            0,
            0});
            this.alignCenterX.Minimum = new decimal(new int[] {
            25,
            0,
            0,
            -2147483648});
            this.alignCenterX.Name = "alignCenterX";
            this.alignCenterX.Size = new System.Drawing.Size(60, 19);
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
            this.alignCenterY.Location = new System.Drawing.Point(286, 241);
            this.alignCenterY.Maximum = new decimal(new int[] {
            25,
            0,
            0,
            0});
            this.alignCenterY.Minimum = new decimal(new int[] {
            25,
            0,
            0,
            -2147483648});
            this.alignCenterY.Name = "alignCenterY";
            this.alignCenterY.Size = new System.Drawing.Size(60, 19);
            this.alignCenterY.TabIndex = 91;
            // 
            // alignTimeout
            // 
            this.alignTimeout.Location = new System.Drawing.Point(218, 265);
            this.alignTimeout.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.alignTimeout.Name = "alignTimeout";
            this.alignTimeout.Size = new System.Drawing.Size(60, 19);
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
            this.label57.Size = new System.Drawing.Size(76, 12);
            this.label57.TabIndex = 88;
            this.label57.Text = "Timeout [sec]";
            // 
            // alignMarginX
            // 
            this.alignMarginX.DecimalPlaces = 2;
            this.alignMarginX.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.alignMarginX.Location = new System.Drawing.Point(352, 240);
            this.alignMarginX.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.alignMarginX.Name = "alignMarginX";
            this.alignMarginX.Size = new System.Drawing.Size(60, 19);
            this.alignMarginX.TabIndex = 86;
            // 
            // alignMarginY
            // 
            this.alignMarginY.DecimalPlaces = 2;
            this.alignMarginY.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.alignMarginY.Location = new System.Drawing.Point(419, 240);
            this.alignMarginY.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.alignMarginY.Name = "alignMarginY";
            this.alignMarginY.Size = new System.Drawing.Size(60, 19);
            this.alignMarginY.TabIndex = 87;
            // 
            // label55
            // 
            this.label55.AutoSize = true;
            this.label55.Location = new System.Drawing.Point(10, 243);
            this.label55.Name = "label55";
            this.label55.Size = new System.Drawing.Size(195, 12);
            this.label55.TabIndex = 85;
            this.label55.Text = "Search Region (Cx, Cy, Dx, Dy) [mm]";
            // 
            // blobEnable
            // 
            this.blobEnable.Location = new System.Drawing.Point(419, 46);
            this.blobEnable.Name = "blobEnable";
            this.blobEnable.Size = new System.Drawing.Size(136, 18);
            this.blobEnable.TabIndex = 84;
            this.blobEnable.Text = "Blob Enable";
            this.blobEnable.UseVisualStyleBackColor = true;
            // 
            // caliperEnable
            // 
            this.caliperEnable.Location = new System.Drawing.Point(419, 75);
            this.caliperEnable.Name = "caliperEnable";
            this.caliperEnable.Size = new System.Drawing.Size(136, 18);
            this.caliperEnable.TabIndex = 38;
            this.caliperEnable.Text = "Circle Caliper Enable";
            this.caliperEnable.UseVisualStyleBackColor = true;
            // 
            // scaleYButton
            // 
            this.scaleYButton.Location = new System.Drawing.Point(299, 216);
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
            this.scaleYLow.Location = new System.Drawing.Point(352, 215);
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
            this.scaleYLow.Size = new System.Drawing.Size(60, 19);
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
            this.scaleYHigh.Location = new System.Drawing.Point(419, 215);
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
            this.scaleYHigh.Size = new System.Drawing.Size(60, 19);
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
            this.label49.Size = new System.Drawing.Size(44, 12);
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
            this.scaleYNominal.Location = new System.Drawing.Point(218, 215);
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
            this.scaleYNominal.Size = new System.Drawing.Size(60, 19);
            this.scaleYNominal.TabIndex = 79;
            this.scaleYNominal.Value = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            // 
            // scaleXButton
            // 
            this.scaleXButton.Location = new System.Drawing.Point(299, 191);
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
            this.scaleXLow.Location = new System.Drawing.Point(352, 190);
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
            this.scaleXLow.Size = new System.Drawing.Size(60, 19);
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
            this.scaleXHigh.Location = new System.Drawing.Point(419, 190);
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
            this.scaleXHigh.Size = new System.Drawing.Size(60, 19);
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
            this.label48.Size = new System.Drawing.Size(44, 12);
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
            this.scaleXNominal.Location = new System.Drawing.Point(218, 190);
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
            this.scaleXNominal.Size = new System.Drawing.Size(60, 19);
            this.scaleXNominal.TabIndex = 74;
            this.scaleXNominal.Value = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            // 
            // scoreUsingClutter
            // 
            this.scoreUsingClutter.Location = new System.Drawing.Point(419, 18);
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
            this.runAlgorithm.Location = new System.Drawing.Point(218, 15);
            this.runAlgorithm.Name = "runAlgorithm";
            this.runAlgorithm.Size = new System.Drawing.Size(126, 20);
            this.runAlgorithm.TabIndex = 27;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(10, 68);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(95, 12);
            this.label17.TabIndex = 11;
            this.label17.Text = "Accept Threshold";
            // 
            // scaleButton
            // 
            this.scaleButton.Location = new System.Drawing.Point(299, 166);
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
            this.label14.Size = new System.Drawing.Size(64, 12);
            this.label14.TabIndex = 12;
            this.label14.Text = "Angle [deg]";
            // 
            // outsideRegionThreshold
            // 
            this.outsideRegionThreshold.DecimalPlaces = 2;
            this.outsideRegionThreshold.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.outsideRegionThreshold.Location = new System.Drawing.Point(218, 115);
            this.outsideRegionThreshold.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.outsideRegionThreshold.Name = "outsideRegionThreshold";
            this.outsideRegionThreshold.Size = new System.Drawing.Size(60, 19);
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
            this.scaleLow.Location = new System.Drawing.Point(352, 165);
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
            this.scaleLow.Size = new System.Drawing.Size(60, 19);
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
            this.label43.Size = new System.Drawing.Size(137, 12);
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
            this.scaleHigh.Location = new System.Drawing.Point(419, 165);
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
            this.scaleHigh.Size = new System.Drawing.Size(60, 19);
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
            this.label39.Size = new System.Drawing.Size(33, 12);
            this.label39.TabIndex = 65;
            this.label39.Text = "Scale";
            // 
            // angleButton
            // 
            this.angleButton.Location = new System.Drawing.Point(299, 141);
            this.angleButton.Name = "angleButton";
            this.angleButton.Size = new System.Drawing.Size(30, 22);
            this.angleButton.TabIndex = 34;
            this.angleButton.Text = ">>";
            this.angleButton.UseVisualStyleBackColor = true;
            // 
            // contrastThreshold
            // 
            this.contrastThreshold.Location = new System.Drawing.Point(218, 90);
            this.contrastThreshold.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.contrastThreshold.Name = "contrastThreshold";
            this.contrastThreshold.Size = new System.Drawing.Size(60, 19);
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
            this.scaleNominal.Location = new System.Drawing.Point(218, 165);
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
            this.scaleNominal.Size = new System.Drawing.Size(60, 19);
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
            this.angleHigh.Location = new System.Drawing.Point(419, 140);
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
            this.angleHigh.Size = new System.Drawing.Size(60, 19);
            this.angleHigh.TabIndex = 53;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(10, 18);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(78, 12);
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
            this.angleLow.Location = new System.Drawing.Point(352, 140);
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
            this.angleLow.Size = new System.Drawing.Size(60, 19);
            this.angleLow.TabIndex = 52;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(10, 93);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(153, 12);
            this.label16.TabIndex = 22;
            this.label16.Text = "Contrast Threshold [0 - 255]";
            // 
            // angleNominal
            // 
            this.angleNominal.DecimalPlaces = 1;
            this.angleNominal.Location = new System.Drawing.Point(218, 140);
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
            this.angleNominal.Size = new System.Drawing.Size(60, 19);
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
            this.acceptThreshold.Location = new System.Drawing.Point(218, 66);
            this.acceptThreshold.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.acceptThreshold.Name = "acceptThreshold";
            this.acceptThreshold.Size = new System.Drawing.Size(60, 19);
            this.acceptThreshold.TabIndex = 50;
            this.acceptThreshold.Value = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            // 
            // alignPage2
            // 
            this.alignPage2.Controls.Add(this.alignSettingPanel2);
            this.alignPage2.Location = new System.Drawing.Point(4, 22);
            this.alignPage2.Name = "alignPage2";
            this.alignPage2.Size = new System.Drawing.Size(1002, 321);
            this.alignPage2.TabIndex = 4;
            this.alignPage2.Text = "Align Settings (2)";
            this.alignPage2.UseVisualStyleBackColor = true;
            // 
            // alignSettingPanel2
            // 
            this.alignSettingPanel2.Controls.Add(this.groupBox6);
            this.alignSettingPanel2.Controls.Add(this.groupBox9);
            this.alignSettingPanel2.Controls.Add(this.groupBox2);
            this.alignSettingPanel2.Controls.Add(this.groupBox10);
            this.alignSettingPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.alignSettingPanel2.Location = new System.Drawing.Point(0, 0);
            this.alignSettingPanel2.Name = "alignSettingPanel2";
            this.alignSettingPanel2.Size = new System.Drawing.Size(1002, 321);
            this.alignSettingPanel2.TabIndex = 84;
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
            this.groupBox6.Location = new System.Drawing.Point(536, 10);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(230, 289);
            this.groupBox6.TabIndex = 83;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Extractor Setting";
            // 
            // extractContrastThreshold
            // 
            this.extractContrastThreshold.DecimalPlaces = 1;
            this.extractContrastThreshold.Location = new System.Drawing.Point(159, 20);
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
            this.extractContrastThreshold.Size = new System.Drawing.Size(60, 19);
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
            this.label13.Size = new System.Drawing.Size(103, 12);
            this.label13.TabIndex = 2;
            this.label13.Text = "Contrast Threshold";
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(6, 50);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(101, 12);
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
            this.extractConnectTolerance.Location = new System.Drawing.Point(159, 48);
            this.extractConnectTolerance.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.extractConnectTolerance.Name = "extractConnectTolerance";
            this.extractConnectTolerance.Size = new System.Drawing.Size(60, 19);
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
            this.extractPerimeterMin.Location = new System.Drawing.Point(159, 76);
            this.extractPerimeterMin.Maximum = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.extractPerimeterMin.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.extractPerimeterMin.Name = "extractPerimeterMin";
            this.extractPerimeterMin.Size = new System.Drawing.Size(60, 19);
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
            this.label33.Size = new System.Drawing.Size(105, 12);
            this.label33.TabIndex = 4;
            this.label33.Text = "Perimeter Limit Min";
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Location = new System.Drawing.Point(6, 106);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(108, 12);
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
            this.extractPerimeterMax.Location = new System.Drawing.Point(159, 104);
            this.extractPerimeterMax.Maximum = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.extractPerimeterMax.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.extractPerimeterMax.Name = "extractPerimeterMax";
            this.extractPerimeterMax.Size = new System.Drawing.Size(60, 19);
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
            this.extractApproximateTolerance.Location = new System.Drawing.Point(159, 132);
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
            this.extractApproximateTolerance.Size = new System.Drawing.Size(60, 19);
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
            this.label50.Size = new System.Drawing.Size(136, 12);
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
            this.groupBox9.Location = new System.Drawing.Point(243, 10);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(283, 289);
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
            this.blobPalarity.Location = new System.Drawing.Point(144, 134);
            this.blobPalarity.Name = "blobPalarity";
            this.blobPalarity.Size = new System.Drawing.Size(97, 20);
            this.blobPalarity.TabIndex = 94;
            // 
            // label51
            // 
            this.label51.AutoSize = true;
            this.label51.Location = new System.Drawing.Point(6, 137);
            this.label51.Name = "label51";
            this.label51.Size = new System.Drawing.Size(71, 12);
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
            this.blobPerimeterMin.Location = new System.Drawing.Point(144, 50);
            this.blobPerimeterMin.Maximum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.blobPerimeterMin.Name = "blobPerimeterMin";
            this.blobPerimeterMin.Size = new System.Drawing.Size(60, 19);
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
            this.blobPerimeterMax.Location = new System.Drawing.Point(212, 49);
            this.blobPerimeterMax.Maximum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.blobPerimeterMax.Name = "blobPerimeterMax";
            this.blobPerimeterMax.Size = new System.Drawing.Size(60, 19);
            this.blobPerimeterMax.TabIndex = 78;
            this.blobPerimeterMax.Value = new decimal(new int[] {
            11,
            0,
            0,
            65536});
            // 
            // blobMorphologys
            // 
            this.blobMorphologys.Location = new System.Drawing.Point(144, 106);
            this.blobMorphologys.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.blobMorphologys.Name = "blobMorphologys";
            this.blobMorphologys.Size = new System.Drawing.Size(60, 19);
            this.blobMorphologys.TabIndex = 80;
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(6, 108);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(122, 12);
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
            this.label7.Size = new System.Drawing.Size(114, 12);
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
            this.blobAreaMin.Location = new System.Drawing.Point(144, 22);
            this.blobAreaMin.Maximum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.blobAreaMin.Name = "blobAreaMin";
            this.blobAreaMin.Size = new System.Drawing.Size(60, 19);
            this.blobAreaMin.TabIndex = 75;
            this.blobAreaMin.Value = new decimal(new int[] {
            9,
            0,
            0,
            65536});
            // 
            // blobThreshold
            // 
            this.blobThreshold.Location = new System.Drawing.Point(144, 78);
            this.blobThreshold.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.blobThreshold.Name = "blobThreshold";
            this.blobThreshold.Size = new System.Drawing.Size(60, 19);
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
            this.blobAreaMax.Location = new System.Drawing.Point(212, 22);
            this.blobAreaMax.Maximum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.blobAreaMax.Name = "blobAreaMax";
            this.blobAreaMax.Size = new System.Drawing.Size(60, 19);
            this.blobAreaMax.TabIndex = 76;
            this.blobAreaMax.Value = new decimal(new int[] {
            11,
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
            this.groupBox2.Location = new System.Drawing.Point(10, 220);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(224, 79);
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
            this.fitMinimumRate.Location = new System.Drawing.Point(153, 44);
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
            this.fitMinimumRate.Size = new System.Drawing.Size(60, 19);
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
            this.label47.Size = new System.Drawing.Size(78, 12);
            this.label47.TabIndex = 82;
            this.label47.Text = "Minimum Rate";
            // 
            // fitErrorLimit
            // 
            this.fitErrorLimit.DecimalPlaces = 3;
            this.fitErrorLimit.Increment = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.fitErrorLimit.Location = new System.Drawing.Point(153, 16);
            this.fitErrorLimit.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.fitErrorLimit.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.fitErrorLimit.Name = "fitErrorLimit";
            this.fitErrorLimit.Size = new System.Drawing.Size(60, 19);
            this.fitErrorLimit.TabIndex = 81;
            this.fitErrorLimit.Value = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            // 
            // label46
            // 
            this.label46.AutoSize = true;
            this.label46.Location = new System.Drawing.Point(8, 18);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(59, 12);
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
            this.groupBox10.Location = new System.Drawing.Point(10, 10);
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.Size = new System.Drawing.Size(224, 193);
            this.groupBox10.TabIndex = 80;
            this.groupBox10.TabStop = false;
            this.groupBox10.Text = "Circle and Line Caliper Setting";
            // 
            // caliperNum
            // 
            this.caliperNum.Location = new System.Drawing.Point(153, 78);
            this.caliperNum.Minimum = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.caliperNum.Name = "caliperNum";
            this.caliperNum.Size = new System.Drawing.Size(60, 19);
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
            this.label45.Size = new System.Drawing.Size(98, 12);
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
            this.caliperSearchDirection.Location = new System.Drawing.Point(140, 21);
            this.caliperSearchDirection.Name = "caliperSearchDirection";
            this.caliperSearchDirection.Size = new System.Drawing.Size(73, 20);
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
            this.caliperMetod.Location = new System.Drawing.Point(117, 162);
            this.caliperMetod.Name = "caliperMetod";
            this.caliperMetod.Size = new System.Drawing.Size(96, 20);
            this.caliperMetod.TabIndex = 92;
            // 
            // label44
            // 
            this.label44.AutoSize = true;
            this.label44.Location = new System.Drawing.Point(12, 165);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(81, 12);
            this.label44.TabIndex = 90;
            this.label44.Text = "Search Method";
            // 
            // caliperLength
            // 
            this.caliperLength.DecimalPlaces = 3;
            this.caliperLength.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.caliperLength.Location = new System.Drawing.Point(153, 50);
            this.caliperLength.Maximum = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.caliperLength.Name = "caliperLength";
            this.caliperLength.Size = new System.Drawing.Size(60, 19);
            this.caliperLength.TabIndex = 88;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(12, 54);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(79, 12);
            this.label18.TabIndex = 87;
            this.label18.Text = "Caliper Length";
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Location = new System.Drawing.Point(12, 24);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(90, 12);
            this.label40.TabIndex = 86;
            this.label40.Text = "Search Direction";
            // 
            // caliperFilterSize
            // 
            this.caliperFilterSize.Location = new System.Drawing.Point(153, 134);
            this.caliperFilterSize.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.caliperFilterSize.Name = "caliperFilterSize";
            this.caliperFilterSize.Size = new System.Drawing.Size(60, 19);
            this.caliperFilterSize.TabIndex = 83;
            // 
            // caliperThreshold
            // 
            this.caliperThreshold.Location = new System.Drawing.Point(153, 106);
            this.caliperThreshold.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.caliperThreshold.Name = "caliperThreshold";
            this.caliperThreshold.Size = new System.Drawing.Size(60, 19);
            this.caliperThreshold.TabIndex = 82;
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(12, 136);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(105, 12);
            this.label34.TabIndex = 81;
            this.label34.Text = "Filter Size in Pixels";
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(12, 108);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(103, 12);
            this.label32.TabIndex = 80;
            this.label32.Text = "Contrast Threshold";
            // 
            // splitter1
            // 
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitter1.Location = new System.Drawing.Point(0, 250);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(1010, 3);
            this.splitter1.TabIndex = 35;
            this.splitter1.TabStop = false;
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
            this.layoutPanel.Size = new System.Drawing.Size(1010, 250);
            this.layoutPanel.TabIndex = 42;
            // 
            // MarkShapeEditLS
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.layoutPanel);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.tabControl);
            this.Name = "MarkShapeEditLS";
            this.Size = new System.Drawing.Size(1010, 600);
            this.circularMarkGroup.ResumeLayout(false);
            this.circularMarkGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.circularMarkStartDegree)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.circularMarkCollectionsRadius)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.circularMarkNum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.circularMarkRadius)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.shapePage.ResumeLayout(false);
            this.shapePage.PerformLayout();
            this.trainGroup.ResumeLayout(false);
            this.multiCircleGroup.ResumeLayout(false);
            this.multiCircleGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.multiCircleRadiusOffset)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.multiShapeOutsideMaxY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.multiShapeOutsideMaxX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.multiShapeInsideMaxY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.multiShapeInsideMaxX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.multiShapeOutsideMinY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.multiShapeOutsideMinX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.multiShapeInsideMinY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.multiShapeInsideMinX)).EndInit();
            this.matrixGroup.ResumeLayout(false);
            this.matrixGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.matrixMarkPitchNumY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.matrixMarkPitchNumX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.matrixMarkPitchY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.matrixMarkPitchX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.matrixMarkRadius)).EndInit();
            this.groupBox13.ResumeLayout(false);
            this.edgeGroup.ResumeLayout(false);
            this.edgeGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edgeEndY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edgeEndX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edgeStartY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edgeStartX)).EndInit();
            this.groupBox12.ResumeLayout(false);
            this.cornerGroup.ResumeLayout(false);
            this.cornerGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cornerEndY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cornerEndX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cornerStartY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cornerStartX)).EndInit();
            this.crossMarkGroup.ResumeLayout(false);
            this.crossMarkGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.crossMarkSizeY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.crossMarkHeight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.crossMarkWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.crossMarkSizeX)).EndInit();
            this.freeMarkGroup.ResumeLayout(false);
            this.freeMarkGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.circleRadius)).EndInit();
            this.commonPage.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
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
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.contrast)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.exposure)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.brightness)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.alignPage1.ResumeLayout(false);
            this.alignSettingPanel1.ResumeLayout(false);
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
            this.alignPage2.ResumeLayout(false);
            this.alignSettingPanel2.ResumeLayout(false);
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
            this.ResumeLayout(false);

        }

        #endregion

    }
}
