/*
 * Windows Forms user control for editing the marks of a two-camera pre-alignment, with one set of
 * editors per channel. The designer creates paired ch1 and ch2 controls; the constructor collects
 * them into two-element arrays so that index 0 is always channel 1 and the bottom display, and
 * index 1 is channel 2 and the top display. The constructor then sets up both mark displays,
 * attaches handlers, and seeds both channels with corner marks that depend on Side. The public
 * fields keep per-channel mark positions, axis values and alignment centers and margins, so a host
 * can read or set them directly.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Oblelor.McLibs;
using Oblelor.CommonControls;
using Cognex.VisionPro.Display;

namespace Oblelor.VisionControls
{
    public partial class PreAlignMarkEdit : UserControl
    {
        public event BrightnessChangeHandler LightChangeRequired;
        public event ExposureChangeHandler ExposureChangeRequired;

        /// <summary>
        /// Compared as an exact, case-sensitive string in the constructor. Any value other than
        /// "LEFT" selects the mirrored corner marks. It takes effect only if it is already set when
        /// the constructor runs.
        /// </summary>
        public string Side = "LEFT";
        public CameraOrigin Camera = new CameraOrigin();

        /// <summary>
        /// One mark display form, created with the control and reused for its whole lifetime. The
        /// constructor attaches its Closing handler and turns editing on before any mark is set.
        /// </summary>
        MarkDisplayForm markEdit = new MarkDisplayForm();
        ShapeTrainForm shapeTrainEdit = new ShapeTrainForm();
        /// <summary>
        /// The constructor reads this instance's OutputImages when it binds the two displays, and
        /// assigns a new MeasureTool2D to the field afterwards.
        /// </summary>
        MeasureTool2D measure = new MeasureTool2D();
        /// <summary>
        /// One slot per channel. Entries start out null, like every reference-type array in this
        /// class, until something assigns them.
        /// </summary>
        MarkShape[] marks = new MarkShape[2];
        MultiShapes multiShapes = new MultiShapes();

        /// <summary>
        /// Filled in the constructor: slot 0 is bottomDisplay and slot 1 is topDisplay. Index-based
        /// loops over channels depend on this order.
        /// </summary>
        MarkDisplay[] display = new MarkDisplay[2];
        /// <summary>
        /// Both entries stay null after construction because no element is assigned here, unlike
        /// dispMarkCenter. Read them only after they are set.
        /// </summary>
        public OblelorPointD[] MarkPosition = new OblelorPointD[2];
        public double AxisH = 0.0;
        /// <summary>
        /// One value per channel, starting at 0.0.
        /// </summary>
        public double[] AxisV = new double[2];
        public double CornerDistance = 0.0;

        /// <summary>
        /// Both entries are set to (0.0, 0.0) in the constructor, so they are never null once
        /// construction has finished.
        /// </summary>
        OblelorPointD[] dispMarkCenter = new OblelorPointD[2];
        /// <summary>
        /// The four align arrays below hold one double per channel, index 0 for channel 1. They are
        /// zero-filled until assigned.
        /// </summary>
        public double[] AlignCenterX = new double[2];
        public double[] AlignCenterY = new double[2];
        public double[] AlignMarginX = new double[2];
        public double[] AlignMarginY = new double[2];
        /// <summary>
        /// One result slot per channel, null until assigned.
        /// </summary>
        MarkResults[] markResults = new MarkResults[2];

        /// <summary>
        /// Both counters start at zero.
        /// </summary>
        int timerMode = 0;
        int timerCount = 0;
        int[] pixelMap = new int[256];
        /// <summary>
        /// Starts empty and grows as strings are added. Nothing in the constructor adds to it.
        /// </summary>
        List<string> messages = new List<string>();

        /// <summary>
        /// These per-channel control arrays let handlers and helpers work on a channel by index and
        /// avoid repeating code for the ch1 and ch2 fields. Each array is filled in the constructor
        /// with the ch1 control at index 0 and the ch2 control at index 1.
        /// </summary>
        RadioButton[] lightPolaritySelect = new RadioButton[2];
        RadioButton[] edgePolaritySelect = new RadioButton[2];
        RadioButton[] darkPolaritySelect = new RadioButton[2];
        RadioButton[] circleSelect = new RadioButton[2];
        RadioButton[] cornerSelect = new RadioButton[2];
        RadioButton[] edgeSelect = new RadioButton[2];
        RadioButton[] multiShapeSelect = new RadioButton[2];
        GroupBox[] freeMarkGroup = new GroupBox[2];
        GroupBox[] cornerGroup = new GroupBox[2];
        GroupBox[] edgeGroup = new GroupBox[2];
        GroupBox[] multiShapeGroup = new GroupBox[2];

        /// <summary>
        /// Numeric editors for circle, corner, edge and multi-shape parameters, grouped by channel
        /// index in the same way as the selection arrays above.
        /// </summary>
        NumericUpDown[] circleRadius = new NumericUpDown[2];
        NumericUpDown[] cornerStartX = new NumericUpDown[2];
        NumericUpDown[] cornerStartY = new NumericUpDown[2];
        NumericUpDown[] cornerEndX = new NumericUpDown[2];
        NumericUpDown[] cornerEndY = new NumericUpDown[2];
        NumericUpDown[] edgeStartX = new NumericUpDown[2];
        NumericUpDown[] edgeStartY = new NumericUpDown[2];
        NumericUpDown[] edgeEndX = new NumericUpDown[2];
        NumericUpDown[] edgeEndY = new NumericUpDown[2];
        NumericUpDown[] multiShapeOutsideMinX = new NumericUpDown[2];
        NumericUpDown[] multiShapeOutsideMinY = new NumericUpDown[2];
        NumericUpDown[] multiShapeOutsideMaxX = new NumericUpDown[2];
        NumericUpDown[] multiShapeOutsideMaxY = new NumericUpDown[2];
        NumericUpDown[] multiShapeInsideMinX = new NumericUpDown[2];
        NumericUpDown[] multiShapeInsideMinY = new NumericUpDown[2];
        NumericUpDown[] multiShapeInsideMaxX = new NumericUpDown[2];
        NumericUpDown[] multiShapeInsideMaxY = new NumericUpDown[2];
        
        CheckBox[] multiCircleEnable = new CheckBox[2];
        CheckBox[] multiPolygonEnable = new CheckBox[2];
        /// <summary>
        /// Per-channel camera settings. The constructor gives both exposure editors one shared
        /// ValueChanged handler.
        /// </summary>
        NumericUpDown[] exposure = new NumericUpDown[2];
        NumericUpDown[] brightness = new NumericUpDown[2];
        NumericUpDown[] contrast = new NumericUpDown[2]; 

        /// <summary>
        /// Two-dimensional arrays indexed [channel, light]. For example, lightBar[1, 0] is
        /// ch2LightBar1 and lightValue[0, 1] is ch1LightValue2.
        /// </summary>
        Label[,] lightName = new Label[2, 2];
        TextBox[,] lightValue = new TextBox[2, 2];
        HScrollBar[,] lightBar = new HScrollBar[2, 2];

        /// <summary>
        /// Container for designer-created components. It is null until InitializeComponent assigns
        /// it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The designer-created fields from here on exist only after InitializeComponent has run.
        /// Before that call, every one of them is null.
        /// </summary>
        private System.Windows.Forms.Timer timer;
        private TabControl tabControl;
        private TabPage shapePage;
        private TabPage cameraPage;
        private Label label10;
        private Label label11;
        private Label label12;
        private TabPage alignPage1;
        private Label label19;
        private Label label17;
        private Button angleButton;
        private ComboBox trainAlgorithm;
        private Label label15;
        private ComboBox runAlgorithm;
        private Label label14;
        private Label label16;
        private Panel camSettingPanel;
        private Panel alignSettingPanel1;
        private TabPage commonPage;
        private Label label21;
        private GroupBox groupBox3;
        private Label label23;
        private Label label22;
        private CheckBox trainGrainLimitAutoSelect;
        private GroupBox ch1FreeMarkGroup;
        private CheckBox scoreUsingClutter;
        private NumericUpDown acceptThreshold;
        private NumericUpDown angleHigh;
        private NumericUpDown angleLow;
        private NumericUpDown angleNominal;
        private NumericUpDown scaleNominal;
        private NumericUpDown scaleHigh;
        private NumericUpDown scaleLow;
        private NumericUpDown contrastThreshold;
        private NumericUpDown ch1Exposure;
        private NumericUpDown ch1Contrast;
        private NumericUpDown ch1Brightness;
        private NumericUpDown trainGrainLimitFine;
        private NumericUpDown trainGrainLimitCoarse;
        private NumericUpDown trainElasticity;
        private Label label39;
        private NumericUpDown outsideRegionThreshold;
        private Label label43;
        private GroupBox groupBox8;
        private TrackBar erodeBar;
        private TrackBar dilateBar;
        private TextBox dilateText;
        private Panel dilateImagePanel;
        private Panel erodeImagePanel;
        private TextBox gaussSampleText;
        private TrackBar gaussSampleBar;
        private Panel gaussImagePanel;
        private Panel equalizeImagePanel;
        private FlowLayoutPanel filterPanel;
        private Panel erodePanel;
        private Panel dilatePanel;
        private Panel gaussPanel;
        private Panel equalizePanel;
        private CheckBox equalizeEnable;
        private Button filterDownButton;
        private Button filterUpButton;
        private TextBox erodeText;
        private Button scaleButton;
        private Label label6;
        private NumericUpDown blobAreaMax;
        private NumericUpDown blobAreaMin;
        private GroupBox groupBox9;
        private Label label7;
        private NumericUpDown blobThreshold;
        private Label label30;
        private NumericUpDown blobMorphologys;
        private Label label31;
        private NumericUpDown blobPerimeterMin;
        private NumericUpDown blobPerimeterMax;
        private GroupBox groupBox10;
        private GroupBox groupBox11;
        private CheckBox caliperEnable;
        private Label label34;
        private Label label32;
        private NumericUpDown caliperFilterSize;
        private NumericUpDown caliperThreshold;
        private Label label40;
        private NumericUpDown caliperLength;
        private Label label18;
        private Label label44;
        private ComboBox caliperMetod;
        private ComboBox caliperSearchDirection;
        private NumericUpDown caliperNum;
        private Label label45;
        private RadioButton ch1CircleSelect;
        private GroupBox groupBox2;
        private Label label46;
        private NumericUpDown fitErrorLimit;
        private NumericUpDown fitMinimumRate;
        private Label label47;
        private Button scaleYButton;
        private NumericUpDown scaleYLow;
        private NumericUpDown scaleYHigh;
        private Label label49;
        private NumericUpDown scaleYNominal;
        private Button scaleXButton;
        private NumericUpDown scaleXLow;
        private NumericUpDown scaleXHigh;
        private Label label48;
        private NumericUpDown scaleXNominal;
        private NumericUpDown extractContrastThreshold;
        private Label label29;
        private Label label13;
        private Label label33;
        private Label label35;
        private Label label50;
        private NumericUpDown extractApproximateTolerance;
        private NumericUpDown extractPerimeterMax;
        private NumericUpDown extractPerimeterMin;
        private NumericUpDown extractConnectTolerance;
        private GroupBox groupBox6;
        private Panel addConstantPanel;
        private Panel addConstantImagePanel;
        private TextBox addConstantText;
        private TrackBar addConstantBar;
        private Panel medianFilterPanel;
        private Panel medianFilterImagePanel;
        private CheckBox medianFilterEnable;
        private RadioButton ch1CornerSelect;
        private GroupBox ch1CornerGroup;
        private NumericUpDown ch1CornerStartY;
        private NumericUpDown ch1CornerStartX;
        private Label label53;
        private ComboBox blobPalarity;
        private Label label51;
        private NumericUpDown ch1CircleRadius;
        private Label label52;
        private NumericUpDown ch1CornerEndY;
        private NumericUpDown ch1CornerEndX;
        private Label label37;
        private GroupBox ch1EdgeGroup;
        private NumericUpDown ch1EdgeEndY;
        private NumericUpDown ch1EdgeEndX;
        private Label label38;
        private RadioButton ch1EdgePolaritySelect;
        private RadioButton ch1LightPolaritySelect;
        private RadioButton ch1DarkPolaritySelect;
        private NumericUpDown ch1EdgeStartY;
        private NumericUpDown ch1EdgeStartX;
        private Label label56;
        private RadioButton ch1EdgeSelect;
        private GroupBox groupBox13;
        private GroupBox groupBox14;
        private CheckBox blobEnable;
        private CheckBox blobDisplayEnable;
        private NumericUpDown alignMarginX;
        private NumericUpDown alignMarginY;
        private Label label55;
        private RadioButton ch1MultiShapeSelect;
        private GroupBox ch1MultiShapeGroup;
        private NumericUpDown alignTimeout;
        private Label label57;
        private NumericUpDown alignCenterX;
        private NumericUpDown alignCenterY;
        private GroupBox groupBox16;
        private Label label26;
        private NumericUpDown ch1MultiShapeOutsideMinY;
        private NumericUpDown ch1MultiShapeOutsideMinX;
        private NumericUpDown ch1MultiShapeInsideMinY;
        private NumericUpDown ch1MultiShapeInsideMinX;
        private CheckBox trainWithImage;
        private NumericUpDown ch1MultiShapeOutsideMaxY;
        private NumericUpDown ch1MultiShapeOutsideMaxX;
        private NumericUpDown ch1MultiShapeInsideMaxY;
        private NumericUpDown ch1MultiShapeInsideMaxX;
        private Label ch1LightName2;
        private Button lightPowerSwitch;
        private TextBox ch1LightValue2;
        private TextBox ch1LightValue1;
        private Label ch1LightName1;
        private HScrollBar ch1LightBar1;
        private HScrollBar ch1LightBar2;
        private CheckBox ch1MultiPolygonEnable;
        private CheckBox ch1MultiCircleEnable;
        private Label label9;
        private NumericUpDown coarseAcceptThreshold;
        private GroupBox groupBox15;
        private CheckBox sortWithScore;
        private Label label59;
        private Label label58;
        private Label label27;
        private GroupBox groupBox17;
        private Label pixelMapSlopeLabel;
        private HScrollBar pixelMapSlope;
        private Label pixelMapHighLabel;
        private Label pixelMapLowLabel;
        private HScrollBar pixelMapHigh;
        private HScrollBar pixelMapLow;
        private Panel pixelMapDisplay;
        private Label pixelMapShiftLabel;
        private HScrollBar pixelMapShift;
        private Panel pixelMapPanel;
        private CheckBox pixelMapEnable;
        private Panel pixelMapImagePanel;
        private MarkDisplay topDisplay;
        private MarkDisplay bottomDisplay;
        private TableLayoutPanel tableLayoutPanel1;
        private Panel preAlignPanel;
        private Label mark2Label;
        private Label mark1Label;
        private Label y2Label;
        private Label cam1Label;
        private Label cam2Label;
        private Label y1Label;
        private Label xLabel;
        private TextBox apreAlignMessage;
        private TabPage statusPage;
        private GroupBox groupBox4;
        private GroupBox groupBox18;
        private GroupBox ch2FreeMarkGroup;
        private NumericUpDown ch2CircleRadius;
        private Label label1;
        private GroupBox ch2MultiShapeGroup;
        private Label label2;
        private Label label3;
        private Label label4;
        private CheckBox ch2MultiPolygonEnable;
        private CheckBox ch2MultiCircleEnable;
        private NumericUpDown ch2MultiShapeOutsideMaxY;
        private NumericUpDown ch2MultiShapeOutsideMaxX;
        private NumericUpDown ch2MultiShapeInsideMaxY;
        private NumericUpDown ch2MultiShapeInsideMaxX;
        private Label label5;
        private NumericUpDown ch2MultiShapeOutsideMinY;
        private NumericUpDown ch2MultiShapeOutsideMinX;
        private NumericUpDown ch2MultiShapeInsideMinY;
        private NumericUpDown ch2MultiShapeInsideMinX;
        private GroupBox ch2CornerGroup;
        private NumericUpDown ch2CornerEndY;
        private NumericUpDown ch2CornerEndX;
        private Label label8;
        private NumericUpDown ch2CornerStartY;
        private NumericUpDown ch2CornerStartX;
        private Label label20;
        private RadioButton ch2CornerSelect;
        private RadioButton ch2CircleSelect;
        private RadioButton ch2EdgeSelect;
        private RadioButton ch2MultiShapeSelect;
        private GroupBox ch2EdgeGroup;
        private NumericUpDown ch2EdgeEndY;
        private NumericUpDown ch2EdgeEndX;
        private Label label24;
        private NumericUpDown ch2EdgeStartY;
        private NumericUpDown ch2EdgeStartX;
        private Label label25;
        private GroupBox groupBox24;
        private RadioButton ch2DarkPolaritySelect;
        private RadioButton ch2LightPolaritySelect;
        private RadioButton ch2EdgePolaritySelect;
        private GroupBox groupBox25;
        private GroupBox groupBox1;
        private HScrollBar ch2LightBar2;
        private NumericUpDown ch2Contrast;
        private HScrollBar ch2LightBar1;
        private Label label28;
        private TextBox ch2LightValue2;
        private Label label36;
        private Label ch2LightName2;
        private Label label41;
        private Label ch2LightName1;
        private NumericUpDown ch2Brightness;
        private TextBox ch2LightValue1;
        private NumericUpDown ch2Exposure;
        private Button bottomEditbutton;
        private Button topEditButton;

        /// <summary>
        /// Builds the control in a fixed order. First the designer controls are created, then they
        /// are gathered into per-channel arrays, then the displays and handlers are configured, and
        /// finally the initial marks are set. Each stage reads fields the earlier stage filled, so
        /// reordering the stages would hit null references.
        /// </summary>
        public PreAlignMarkEdit()
        {
            // Must run first. Every ch1 and ch2 field read below is null until this call creates
            // it.
            InitializeComponent();

            // Index 0 goes to the bottom display and index 1 to the top. All later per-channel
            // loops use this mapping.
            display[0] = bottomDisplay;
            display[1] = topDisplay;
            lightPolaritySelect[0] = ch1LightPolaritySelect;
            lightPolaritySelect[1] = ch2LightPolaritySelect;
            edgePolaritySelect[0] = ch1EdgePolaritySelect;
            edgePolaritySelect[1] = ch2EdgePolaritySelect;
            darkPolaritySelect[0] = ch1DarkPolaritySelect;
            darkPolaritySelect[1] = ch2DarkPolaritySelect;
            circleSelect[0] = ch1CircleSelect;
            circleSelect[1] = ch2CircleSelect;
            cornerSelect[0] = ch1CornerSelect;
            cornerSelect[1] = ch2CornerSelect;
            edgeSelect[0] = ch1EdgeSelect;
            edgeSelect[1] = ch2EdgeSelect;
            multiShapeSelect[0] = ch1MultiShapeSelect;
            multiShapeSelect[1] = ch2MultiShapeSelect;
            freeMarkGroup[0] = ch1FreeMarkGroup;
            freeMarkGroup[1] = ch2FreeMarkGroup;
            cornerGroup[0] = ch1CornerGroup;
            cornerGroup[1] = ch2CornerGroup;
            edgeGroup[0] = ch1EdgeGroup;
            edgeGroup[1] = ch2EdgeGroup;
            multiShapeGroup[0] = ch1MultiShapeGroup;
            multiShapeGroup[1] = ch2MultiShapeGroup;
            circleRadius[0] = ch1CircleRadius;
            circleRadius[1] = ch2CircleRadius;
            cornerStartX[0] = ch1CornerStartX;
            cornerStartX[1] = ch2CornerStartX;
            cornerStartY[0] = ch1CornerStartY;
            cornerStartY[1] = ch2CornerStartY;
            cornerEndX[0] = ch1CornerEndX;
            cornerEndX[1] = ch2CornerEndX;
            cornerEndY[0] = ch1CornerEndY;
            cornerEndY[1] = ch2CornerEndY;
            edgeStartX[0] = ch1EdgeStartX;
            edgeStartX[1] = ch2EdgeStartX;
            edgeStartY[0] = ch1EdgeStartY;
            edgeStartY[1] = ch2EdgeStartY;
            edgeEndX[0] = ch1EdgeEndX;
            edgeEndX[1] = ch2EdgeEndX;
            edgeEndY[0] = ch1EdgeEndY;
            edgeEndY[1] = ch2EdgeEndY;
            multiShapeOutsideMinX[0] = ch1MultiShapeOutsideMinX;
            multiShapeOutsideMinX[1] = ch2MultiShapeOutsideMinX;
            multiShapeOutsideMinY[0] = ch1MultiShapeOutsideMinY;
            multiShapeOutsideMinY[1] = ch2MultiShapeOutsideMinY;
            multiShapeOutsideMaxX[0] = ch1MultiShapeOutsideMaxX;
            multiShapeOutsideMaxX[1] = ch2MultiShapeOutsideMaxX;
            multiShapeOutsideMaxY[0] = ch1MultiShapeOutsideMaxY;
            multiShapeOutsideMaxY[1] = ch2MultiShapeOutsideMaxY;
            multiShapeInsideMinX[0] = ch1MultiShapeInsideMinX;
            multiShapeInsideMinX[1] = ch2MultiShapeInsideMinX;
            multiShapeInsideMinY[0] = ch1MultiShapeInsideMinY;
            multiShapeInsideMinY[1] = ch2MultiShapeInsideMinY;
            multiShapeInsideMaxX[0] = ch1MultiShapeInsideMaxX;
            multiShapeInsideMaxX[1] = ch2MultiShapeInsideMaxX;
            multiShapeInsideMaxY[0] = ch1MultiShapeInsideMaxY;
            multiShapeInsideMaxY[1] = ch2MultiShapeInsideMaxY;
            multiCircleEnable[0] = ch1MultiCircleEnable;
            multiCircleEnable[1] = ch2MultiCircleEnable;
            multiPolygonEnable[0] = ch1MultiPolygonEnable;
            multiPolygonEnable[1] = ch2MultiPolygonEnable;
            exposure[0] = ch1Exposure;
            exposure[1] = ch2Exposure;
            brightness[0] = ch1Brightness;
            brightness[1] = ch2Brightness;
            contrast[0] = ch1Contrast;
            contrast[1] = ch2Contrast;
            // The light controls use the [channel, light] layout. The first index picks ch1 or
            // ch2, and the second picks light 1 or 2 within that channel.
            lightName[0, 0] = ch1LightName1;
            lightName[0, 1] = ch1LightName2;
            lightName[1, 0] = ch2LightName1;
            lightName[1, 1] = ch2LightName2;
            lightValue[0, 0] = ch1LightValue1;
            lightValue[0, 1] = ch1LightValue2;
            lightValue[1, 0] = ch2LightValue1;
            lightValue[1, 1] = ch2LightValue2;
            lightBar[0, 0] = ch1LightBar1;
            lightBar[0, 1] = ch1LightBar2;
            lightBar[1, 0] = ch2LightBar1;
            lightBar[1, 1] = ch2LightBar2;

            // Runs only after display has been filled above. With the slots still null, the first
            // property access would throw.
            for (int c = 0; c < 2; c++)
            {
                // Fill docking makes each display take the whole area of its parent container.
                display[c].Dock = DockStyle.Fill;
                // Channel c's display shows output image c of measure, so the bottom display gets
                // image 0 and the top display gets image 1.
                display[c].Image = measure.OutputImages[c];
                display[c].AutoFit = true;
                display[c].MouseMode = CogDisplayMouseModeConstants.Pointer;
                display[c].ScrollBarEnable = true;
                // Both displays share the same mouse and resize handlers. The handler receives the
                // display that raised the event as sender, which is how it can tell the channels
                // apart.
                display[c].MouseUp += new MouseEventHandler(display_MouseUp);
                display[c].MouseDown += new MouseEventHandler(display_MouseDown);
                display[c].MouseMove += new MouseEventHandler(display_MouseDown);
                display[c].Resize += new EventHandler(Display_Resize);
            }

            measure = new MeasureTool2D();
            // Gives each channel's displayed mark center a starting value of (0.0, 0.0), so later
            // reads find a point rather than null.
            for (int i = 0; i < 2; i++)
            {
                dispMarkCenter[i] = new OblelorPointD(0.0, 0.0);
            }

            // The automatic grain-limit option starts checked and the angle range inputs start
            // disabled. These are the control's default editing state before any user input.
            trainGrainLimitAutoSelect.Checked = true;
            angleLow.Enabled = false;
            angleHigh.Enabled = false;

            // Called with true for the mark selection and for the circle, corner, edge and
            // multi-circle parameter groups. These calls come after every control and array has
            // been set up, so anything they touch is already in place.
            enableMarkSelectChangeEvent(true);
            enableCircleParamsChangeEvent(true);
            enableCornerParamsChangeEvent(true);
            enableEdgeParamsChangeEvent(true);
            enableMultiCircleParamsChangeEvent(true);

            // scaleButton, scaleXButton and scaleYButton all share scaleButton_Click, so that
            // handler gets the clicked button as sender.
            angleButton.Click += new EventHandler(angleButton_Click);
            scaleButton.Click += new EventHandler(scaleButton_Click);
            scaleXButton.Click += new EventHandler(scaleButton_Click);
            scaleYButton.Click += new EventHandler(scaleButton_Click);

            // Both channels' exposure editors share exposure_ValueChanged, so the editor that
            // changed arrives as sender. These subscriptions are made only after the exposure
            // array has been filled.
            exposure[0].ValueChanged += new EventHandler(exposure_ValueChanged);
            exposure[1].ValueChanged += new EventHandler(exposure_ValueChanged);

            // A temporary pair of initial marks, one per channel, handed to SetMarks at the end of
            // construction.
            MarkShape[] markInit = new MarkShape[2];
            // The comparison reads whatever Side holds at this point in construction.
            if (Side == "LEFT")
            {
                // LEFT uses corner arguments (0, 10, 10, 0, 0) for channel 1 and (-10, 0, 0, 10,
                // 0) for channel 2.
                markInit[0] = new CornerShape(0, 10, 10, 0, 0);
                markInit[1] = new CornerShape(-10, 0, 0, 10, 0);
            }
            else
            {
                // The other side is the LEFT pair with every sign flipped and the channels
                // swapped. Negating LEFT channel 2, (-10, 0, 0, 10, 0), gives (10, 0, 0, -10, 0)
                // here for channel 1. Negating LEFT channel 1, (0, 10, 10, 0, 0), gives (0, -10,
                // -10, 0, 0) here for channel 2.
                markInit[0] = new CornerShape(10, 0, 0, -10, 0);
                markInit[1] = new CornerShape(0, -10, -10, 0, 0);
            }

            // The Closing handler is attached and editing is enabled before SetMarks runs, so
            // markEdit is fully configured when the first marks are applied.
            markEdit.Closing += new System.EventHandler(MarkEdit_Closing);
            markEdit.EditEnable = true;

            // Last step of construction. It runs after the displays, control arrays, handlers and
            // markEdit have all been set up, and applies the Side-dependent corner pair to both
            // channels.
            SetMarks(markInit);
        }
    }
}
