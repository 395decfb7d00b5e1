/*
 * Holds the fields and constructor of a user control for editing mark-shape settings across up to
 * DISPLAY_NUM display channels. The constructor builds the designer layout, fills the per-channel
 * arrays and sets the controls' starting states: automatic training grain limits, a disabled angle
 * range, edge polarity, and only the free-mark group enabled. It then attaches change handlers
 * through the enable...ChangeEvent(true) helpers and the button, exposure and training-form hooks.
 * Last, it builds a default multi-shape model of three circles and two square polygons. The model,
 * the 200-slot marks array, markNo and the per-channel arrays are state the control's other
 * members share. The public events are declared here for a host to subscribe to.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using Oblelor.McLibs;
using Oblelor.CommonControls;
using Oblelor.SocketLibs;

using FileIO = System.IO.File;
using Cognex.VisionPro;
using Cognex.VisionPro.ImageProcessing;

namespace Oblelor.VisionControls
{
    /// <summary>
    /// MarkShapeEditLS の概要の説明です。
    /// </summary>
    public partial class MarkShapeEditLS : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Sizes the display, dispMarkCenter, effectiveChannels, markResults and maxSharpnessScore
        /// arrays and is the starting value of channelCount. Changing it changes all of them
        /// together, and the constructor's loop follows it too.
        /// </summary>
        private const int                   DISPLAY_NUM = 8;

        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox circularMarkGroup;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Timer timer;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage shapePage;
        private System.Windows.Forms.TabPage cameraPage;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TabPage alignPage1;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Button angleButton;
        /// <summary>
        /// The algorithm choices come from the combo boxes' item lists, which this constructor does
        /// not fill; it leaves trainAlgorithm and runAlgorithm at whatever selection the designer
        /// gives.
        /// </summary>
        private System.Windows.Forms.ComboBox trainAlgorithm;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.ComboBox runAlgorithm;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Panel camSettingPanel;
        private System.Windows.Forms.Panel alignSettingPanel1;
        private System.Windows.Forms.TabPage commonPage;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.CheckBox trainGrainLimitAutoSelect;
        private System.Windows.Forms.GroupBox freeMarkGroup;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.CheckBox scoreUsingClutter;
        private System.Windows.Forms.NumericUpDown acceptThreshold;
        private System.Windows.Forms.NumericUpDown angleHigh;
        private System.Windows.Forms.NumericUpDown angleLow;
        private System.Windows.Forms.NumericUpDown angleNominal;
        private System.Windows.Forms.NumericUpDown scaleNominal;
        private System.Windows.Forms.NumericUpDown scaleHigh;
        private System.Windows.Forms.NumericUpDown scaleLow;
        private System.Windows.Forms.NumericUpDown contrastThreshold;
        private System.Windows.Forms.NumericUpDown exposure;
        private System.Windows.Forms.NumericUpDown contrast;
        private System.Windows.Forms.NumericUpDown brightness;
        private System.Windows.Forms.NumericUpDown trainGrainLimitFine;
        private System.Windows.Forms.NumericUpDown trainGrainLimitCoarse;
        private System.Windows.Forms.NumericUpDown trainElasticity;
        private System.Windows.Forms.NumericUpDown circularMarkRadius;
        private System.Windows.Forms.NumericUpDown circularMarkCollectionsRadius;
        private System.Windows.Forms.NumericUpDown circularMarkNum;
        private System.Windows.Forms.NumericUpDown circularMarkStartDegree;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton camSelectCh1;
        private System.Windows.Forms.RadioButton camSelectCh2;
        private System.Windows.Forms.RadioButton camSelectCh3;
        private System.Windows.Forms.TabPage alignPage2;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.NumericUpDown outsideRegionThreshold;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.TrackBar erodeBar;
        private System.Windows.Forms.TrackBar dilateBar;
        private System.Windows.Forms.TextBox dilateText;
        private System.Windows.Forms.Panel dilateImagePanel;
        private System.Windows.Forms.Panel erodeImagePanel;
        private System.Windows.Forms.TextBox gaussSampleText;
        private System.Windows.Forms.TrackBar gaussSampleBar;
        private System.Windows.Forms.Panel gaussImagePanel;
        private System.Windows.Forms.Panel equalizeImagePanel;
        private System.Windows.Forms.FlowLayoutPanel filterPanel;
        private System.Windows.Forms.Panel erodePanel;
        private System.Windows.Forms.Panel dilatePanel;
        private System.Windows.Forms.Panel gaussPanel;
        private System.Windows.Forms.Panel equalizePanel;
        private System.Windows.Forms.CheckBox equalizeEnable;
        private System.Windows.Forms.Button filterDownButton;
        private System.Windows.Forms.Button filterUpButton;
        private System.Windows.Forms.TextBox erodeText;
        private System.Windows.Forms.Button scaleButton;
        private System.Windows.Forms.GroupBox crossMarkGroup;
        private System.Windows.Forms.NumericUpDown crossMarkSizeY;
        private System.Windows.Forms.NumericUpDown crossMarkHeight;
        private System.Windows.Forms.NumericUpDown crossMarkWidth;
        private System.Windows.Forms.NumericUpDown crossMarkSizeX;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.NumericUpDown blobAreaMax;
        private System.Windows.Forms.NumericUpDown blobAreaMin;
        private System.Windows.Forms.GroupBox groupBox9;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.NumericUpDown blobThreshold;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.NumericUpDown blobMorphologys;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.NumericUpDown blobPerimeterMin;
        private System.Windows.Forms.NumericUpDown blobPerimeterMax;
        private System.Windows.Forms.GroupBox groupBox10;
        private System.Windows.Forms.GroupBox groupBox11;
        private System.Windows.Forms.CheckBox caliperEnable;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.NumericUpDown caliperFilterSize;
        private System.Windows.Forms.NumericUpDown caliperThreshold;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.NumericUpDown caliperLength;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.ComboBox caliperMetod;
        private System.Windows.Forms.ComboBox caliperSearchDirection;
        private System.Windows.Forms.NumericUpDown caliperNum;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.RadioButton circleMarkSelect;
        private System.Windows.Forms.RadioButton crossMarkSelect;
        private System.Windows.Forms.RadioButton circularMarkSelect;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.NumericUpDown fitErrorLimit;
        private System.Windows.Forms.NumericUpDown fitMinimumRate;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.Button scaleYButton;
        private System.Windows.Forms.NumericUpDown scaleYLow;
        private System.Windows.Forms.NumericUpDown scaleYHigh;
        private System.Windows.Forms.Label label49;
        private System.Windows.Forms.NumericUpDown scaleYNominal;
        private System.Windows.Forms.Button scaleXButton;
        private System.Windows.Forms.NumericUpDown scaleXLow;
        private System.Windows.Forms.NumericUpDown scaleXHigh;
        private System.Windows.Forms.Label label48;
        private System.Windows.Forms.NumericUpDown scaleXNominal;
        private System.Windows.Forms.NumericUpDown extractContrastThreshold;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.Label label50;
        private System.Windows.Forms.NumericUpDown extractApproximateTolerance;
        private System.Windows.Forms.NumericUpDown extractPerimeterMax;
        private System.Windows.Forms.NumericUpDown extractPerimeterMin;
        private System.Windows.Forms.NumericUpDown extractConnectTolerance;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.Panel alignSettingPanel2;
        private System.Windows.Forms.Panel addConstantPanel;
        private System.Windows.Forms.Panel addConstantImagePanel;
        private System.Windows.Forms.TextBox addConstantText;
        private System.Windows.Forms.TrackBar addConstantBar;
        private System.Windows.Forms.Panel medianFilterPanel;
        private System.Windows.Forms.Panel medianFilterImagePanel;
        private System.Windows.Forms.CheckBox medianFilterEnable;
        private System.Windows.Forms.RadioButton cornerSelect;
        private System.Windows.Forms.GroupBox cornerGroup;
        private System.Windows.Forms.NumericUpDown cornerStartY;
        private System.Windows.Forms.NumericUpDown cornerStartX;
        private System.Windows.Forms.Label label53;
        private System.Windows.Forms.ComboBox blobPalarity;
        private System.Windows.Forms.Label label51;
        private System.Windows.Forms.NumericUpDown circleRadius;
        private System.Windows.Forms.Label label52;
        private System.Windows.Forms.GroupBox groupBox12;
        private System.Windows.Forms.RadioButton alignMark1Select;
        private System.Windows.Forms.RadioButton alignMark2Select;
        private System.Windows.Forms.RadioButton alignMark3Select;
        private System.Windows.Forms.RadioButton alignMark4Select;
        private System.Windows.Forms.RadioButton measMark1Select;
        private System.Windows.Forms.RadioButton measMark2Select;
        private System.Windows.Forms.RadioButton measMark3Select;
        private System.Windows.Forms.RadioButton measMark4Select;
        private System.Windows.Forms.NumericUpDown cornerEndY;
        private System.Windows.Forms.NumericUpDown cornerEndX;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.GroupBox edgeGroup;
        private System.Windows.Forms.NumericUpDown edgeEndY;
        private System.Windows.Forms.NumericUpDown edgeEndX;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.RadioButton edgePolaritySelect;
        private System.Windows.Forms.RadioButton lightPolaritySelect;
        private System.Windows.Forms.RadioButton darkPolaritySelect;
        private System.Windows.Forms.NumericUpDown edgeStartY;
        private System.Windows.Forms.NumericUpDown edgeStartX;
        private System.Windows.Forms.Label label56;
        private System.Windows.Forms.RadioButton edgeSelect;
        private System.Windows.Forms.GroupBox groupBox13;
        private System.Windows.Forms.GroupBox groupBox14;
        private System.Windows.Forms.CheckBox blobEnable;
        private System.Windows.Forms.CheckBox blobDisplayEnable;
        private System.Windows.Forms.RadioButton measMark5Select;
        private System.Windows.Forms.RadioButton measMark6Select;
        private System.Windows.Forms.RadioButton measMark7Select;
        private System.Windows.Forms.RadioButton measMark8Select;
        private System.Windows.Forms.RadioButton alignMark5Select;
        private System.Windows.Forms.RadioButton alignMark6Select;
        private System.Windows.Forms.RadioButton alignMark7Select;
        private System.Windows.Forms.RadioButton alignMark8Select;
        private System.Windows.Forms.RadioButton matrixMarkSelect;
        private System.Windows.Forms.GroupBox matrixGroup;
        private System.Windows.Forms.NumericUpDown matrixMarkPitchNumY;
        private System.Windows.Forms.NumericUpDown matrixMarkPitchNumX;
        private System.Windows.Forms.NumericUpDown matrixMarkPitchY;
        private System.Windows.Forms.NumericUpDown matrixMarkPitchX;
        private System.Windows.Forms.NumericUpDown matrixMarkRadius;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.Label label54;
        private System.Windows.Forms.NumericUpDown alignMarginX;
        private System.Windows.Forms.NumericUpDown alignMarginY;
        private System.Windows.Forms.Label label55;
        private System.Windows.Forms.RadioButton multiShapeSelect;
        private GroupBox multiCircleGroup;
        private NumericUpDown alignTimeout;
        private Label label57;
        private NumericUpDown alignCenterX;
        private NumericUpDown alignCenterY;
        private GroupBox groupBox16;
        private Label label26;
        private NumericUpDown multiShapeOutsideMinY;
        private NumericUpDown multiShapeOutsideMinX;
        private NumericUpDown multiShapeInsideMinY;
        private NumericUpDown multiShapeInsideMinX;
        private CheckBox trainWithImage;
        private RadioButton camSelectCh4;
        private TableLayoutPanel layoutPanel;
        private NumericUpDown multiShapeOutsideMaxY;
        private NumericUpDown multiShapeOutsideMaxX;
        private NumericUpDown multiShapeInsideMaxY;
        private NumericUpDown multiShapeInsideMaxX;
        private GroupBox groupBox7;
        private Label lightName4;
        private Label lightName3;
        private Label lightName2;
        private TextBox lightValue4;
        private Button lightPosSw;
        private TextBox lightValue3;
        private TextBox lightValue2;
        private TextBox lightValue1;
        private Label lightName1;
        private TextBox lightValue6;
        private TextBox lightValue5;
        private Label lightName6;
        private Label lightName5;
        private HScrollBar lightBar1;
        private HScrollBar lightBar6;
        private HScrollBar lightBar5;
        private HScrollBar lightBar4;
        private HScrollBar lightBar3;
        private HScrollBar lightBar2;
        private CheckBox multiPolygonEnable;
        private CheckBox multiCircleEnable;
        private Label label9;
        private NumericUpDown coarseAcceptThreshold;
        private GroupBox groupBox15;
        private CheckBox sortWithScore;
        private Label label59;
        private GroupBox trainGroup;
        private Button trainShapeCh1Button;
        private Button trainShapeCh2Button;
        private Button trainShapeCh3Button;
        private Button trainShapeCh4Button;
        private Label label20;
        private Label label58;
        private Label label27;
        private ComboBox multiShapeModelSelect;
        private ComboBox comboBox1;
        private Label label60;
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
        private RadioButton camSelectCh6;
        private RadioButton camSelectCh5;
        private NumericUpDown multiCircleRadiusOffset;
        private Label label61;
        private CheckBox lightPower2;
        private CheckBox lightPower1;
        private GroupBox groupBox4;
        private NumericUpDown numericUpDown1;
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Created once with the control and reused. Its Closing event is attached in the
        /// constructor, so that handler runs each time this same form instance closes.
        /// </summary>
        private ShapeTrainForm          shapeTrainEdit = new  ShapeTrainForm();
        /// <summary>
        /// The constructor assigns a new MeasureToolLS to this field again after
        /// InitializeComponent, so the instance the control works with is the one made there.
        /// </summary>
        private MeasureToolLS           measure = new MeasureToolLS();
        /// <summary>
        /// Only the array of 200 references is allocated here, not the shapes. Every entry is null
        /// until code stores a MarkShape in it, so any reader of an entry has to allow for null.
        /// </summary>
        private MarkShape[]             marks = new MarkShape[200];
        /// <summary>
        /// The constructor fills this object with the default model of three circles and two
        /// polygons. Everything else that reads multiShapes starts from that content.
        /// </summary>
        private MultiShapes             multiShapes = new MultiShapes();
        /// <summary>
        /// Starts at 0, the first slot of marks. Valid values run from 0 to 199 if it is used as an
        /// index into that array.
        /// </summary>
        private int                     markNo = 0;

        /// <summary>
        /// Starts equal to DISPLAY_NUM (8), the length of every per-channel array. A larger value
        /// would run past the ends of those arrays when used as a loop bound over them.
        /// </summary>
        private int                     channelCount = DISPLAY_NUM;             // チャンネル数
        /// <summary>
        /// The array holds DISPLAY_NUM references, and the constructor does not create any
        /// MarkDisplay. Each entry stays null until one is assigned.
        /// </summary>
        private MarkDisplay[]           display = new MarkDisplay[DISPLAY_NUM]; // 表示用クラス
        /// <summary>
        /// Each entry is set to (0, 0) in the constructor loop, so no entry is null once
        /// construction ends.
        /// </summary>
        private OblelorPointD[]             dispMarkCenter = new OblelorPointD[DISPLAY_NUM];
        /// <summary>
        /// Each channel starts as not effective; the constructor sets every entry to false
        /// explicitly.
        /// </summary>
        private bool[]                  effectiveChannels = new bool[DISPLAY_NUM];
        /// <summary>
        /// Every entry starts null, because only the array itself is created.
        /// </summary>
        private MarkResults[]           markResults = new MarkResults[DISPLAY_NUM];
        /// <summary>
        /// Starts as an empty list with no mark numbers.
        /// </summary>
        private List<int>               runningMarkNo = new List<int>();
        /// <summary>
        /// Starts with every channel's value at 0.0.
        /// </summary>
        private double[]                maxSharpnessScore = new double[DISPLAY_NUM];

        /// <summary>
        /// Both timer values start at 0 when the control is created.
        /// </summary>
        private int                     timerMode = 0;
        private int                     timerCount = 0;
        /// <summary>
        /// Holds 256 integers, indices 0 through 255, all 0 until code fills them.
        /// </summary>
        private int[]                   pixelMap = new int[256];

        /// <summary>
        /// The three LS events are null until a host subscribes. Code that raises them needs a null
        /// check or must tolerate no subscriber.
        /// </summary>
        public event BrightnessChangeHandlerLS LightChangeRequiredLS;
        public event LightPowerChangeHandlerLS LightPowerChangeLS;
        public event ExposureChangeHandlerLS ExposureChangeRequiredLS;

        // Old
        public event BrightnessChangeHandler LightChangeRequired;

        /// <summary>
        /// InitializeComponent has to run first, because every statement below reads or changes
        /// designer-created controls. Before it runs those fields are null and any access would
        /// throw NullReferenceException.
        /// </summary>
        public MarkShapeEditLS()
        {
            //
            // Windows フォーム デザイナ サポートに必要です。
            //
            InitializeComponent();

            // 計測ツールクラスの初期化
            measure = new MeasureToolLS();

            // One pass per channel, 0 through DISPLAY_NUM - 1, so for DISPLAY_NUM = 8 entries 0 to
            // 7 are reset.
            for (int i = 0; i < DISPLAY_NUM; i++)
            {
                // 変数の初期化
                dispMarkCenter[i] = new OblelorPointD(0, 0);
                // false is already the default for a new bool array. The assignment states the
                // starting state explicitly and repeats it for each of the eight channels.
                effectiveChannels[i] = false;
            }

            // 学習
            trainGrainLimitAutoSelect.Checked = true;
            // Automatic grain-limit selection is checked, and the angle range bounds are disabled.
            // At start only the angle nominal stays editable; something must enable angleLow and
            // angleHigh before the range can be edited.
            angleLow.Enabled = false;
            angleHigh.Enabled = false;

            // マーク
            edgePolaritySelect.Checked = true;

            // 計測
            freeMarkGroup.Enabled = true;
            // The circular, cross, corner and edge groups start disabled, so only the free-mark
            // inputs can be edited until the selection changes them.
            circularMarkGroup.Enabled = false;
            crossMarkGroup.Enabled = false;
            cornerGroup.Enabled = false;
            edgeGroup.Enabled = false;

            // イベント登録
            enableMarkSelectChangeEvent(true);
            // These handlers are attached before the multi-shape defaults are assigned below. Any
            // handler they attach to multiCircleEnable, multiCircleRadiusOffset,
            // multiPolygonEnable or multiShapeModelSelect therefore runs during those assignments,
            // while the model is still only partly built.
            enableCircleParamsChangeEvent(true);
            enableCircularMarkParamsChangeEvent(true);
            enableMatrixMarkParamsChangeEvent(true);
            enableCrossMarkParamsChangeEvent(true);
            enableCornerParamsChangeEvent(true);
            enableEdgeParamsChangeEvent(true);
            enableMultiCircleParamsChangeEvent(true);

            // Both angleButton and scaleButton get their handlers here, not in the designer file.
            // If the designer also attached them, each click would run the handler twice.
            angleButton.Click += new EventHandler(angleButton_Click);
            scaleButton.Click += new EventHandler(scaleButton_Click);
            // scaleButton, scaleXButton and scaleYButton all share scaleButton_Click. Any
            // behaviour specific to one button has to come from the handler's sender argument.
            scaleXButton.Click += new EventHandler(scaleButton_Click);
            scaleYButton.Click += new EventHandler(scaleButton_Click);

            // Each change to the exposure control's value, whether typed by the user or set in
            // code, runs exposure_ValueChanged.
            exposure.ValueChanged += new EventHandler(exposure_ValueChanged);

            // The handler is attached once to the single shapeTrainEdit instance. Creating a new
            // form later without attaching it again would lose this hook.
            shapeTrainEdit.Closing += new EventHandler(shapeTrainEdit_Closing);

            // Multi-circle use starts enabled with a radius offset of 0.0. Both are assigned after
            // the change events above are registered.
            multiCircleEnable.Checked = true;
            multiCircleRadiusOffset.Value = (decimal)0.0;
            // 重複するパターン（Polygon）は先に
            // インデックスが小さいPolygonから使用
            ((MarkShape)multiShapes).InsideRegion = new OblelorRegionD(0, 0, 0, 0);
            ((MarkShape)multiShapes).OutsideRegion = new OblelorRegionD(-1, -1, 1, 1);
            // The three circles share the same first and fourth arguments (0.2 and 0). Only the
            // middle pair differs: (-0.4, 0.4), (0, 0) and (0.4, -0.4). All of these values lie
            // inside the -1..1 span given to OutsideRegion above.
            multiShapes.Circles.Add(new CircleMarkShape(0.2, -0.4, 0.4, 0));
            multiShapes.Circles.Add(new CircleMarkShape(0.2, 0, 0, 0));
            multiShapes.Circles.Add(new CircleMarkShape(0.2, 0.4, -0.4, 0));
            // Polygon use is enabled before the polygons are added. A handler that reads Polygons
            // at this point would find the list still empty.
            multiPolygonEnable.Checked = true;
            // The first polygon is a 0.4 by 0.4 square with corners at x = -0.6..-0.2 and y =
            // -0.6..-0.2. Its four vertices are added in order around the edge, so consecutive
            // entries form its sides.
            multiShapes.Polygons.Add(new PolygonShape());
            multiShapes.Polygons[0].Polarity = 0;
            multiShapes.Polygons[0].Vertices.Add(new OblelorPointD(-0.6, -0.6));
            multiShapes.Polygons[0].Vertices.Add(new OblelorPointD(-0.2, -0.6));
            multiShapes.Polygons[0].Vertices.Add(new OblelorPointD(-0.2, -0.2));
            multiShapes.Polygons[0].Vertices.Add(new OblelorPointD(-0.6, -0.2));
            // Polygons[1] points to this new square only because exactly one polygon was added
            // before it to a freshly built MultiShapes. Inserting another polygon earlier would
            // shift the index and set the wrong shape's Polarity and vertices.
            multiShapes.Polygons.Add(new PolygonShape());
            multiShapes.Polygons[1].Polarity = 0;
            // This square is the first one reflected through the origin: each vertex (x, y)
            // becomes (-x, -y), so it covers x = 0.2..0.6 and y = 0.2..0.6. Vertex (-0.6, -0.6)
            // maps to (0.6, 0.6), and the vertices keep the same order around the edge.
            multiShapes.Polygons[1].Vertices.Add(new OblelorPointD(0.6, 0.6));
            multiShapes.Polygons[1].Vertices.Add(new OblelorPointD(0.2, 0.6));
            multiShapes.Polygons[1].Vertices.Add(new OblelorPointD(0.2, 0.2));
            multiShapes.Polygons[1].Vertices.Add(new OblelorPointD(0.6, 0.2));
            // Setting SelectedIndex to 0 needs at least one item in multiShapeModelSelect by this
            // point. With an empty list it throws ArgumentOutOfRangeException, so the items have
            // to exist by the time InitializeComponent has run.
            multiShapeModelSelect.SelectedIndex = 0;
        }
    }
}
