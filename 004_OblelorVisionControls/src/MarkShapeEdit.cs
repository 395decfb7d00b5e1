/*
 * A WinForms control for editing the mark shapes and vision parameters of a MeasureTool2D that
 * drives one to four camera channels. The constructor sets the initial control states, attaches
 * the parameter change handlers and fills multiShapes with a default layout of circles and
 * squares. Assigning Tools attaches a tool: it checks the channel count, hooks each channel's
 * capture event, builds one display panel per channel the first time, copies the tool's settings
 * into the controls, installs default circle marks and selects the first align mark.
 * SetEffectiveChannels later changes column widths, and GetMark refreshes the mark model before
 * returning a stored mark.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Configuration;
using System.Windows.Forms;

using Cognex.VisionPro;
using Cognex.VisionPro.Display;
using Cognex.VisionPro.ImageFile;

namespace Oblelor.VisionControls
{
    public partial class MarkShapeEdit : UserControl
    {
        /// <summary>
        /// Upper limit on camera channels; every per-channel array below is sized to it, and the
        /// Tools setter throws for any tool reporting more.
        /// </summary>
        private const int DISPLAY_NUM = 4;
        /// <summary>
        /// Training form; the constructor subscribes its Closing event and the Tools setter hands
        /// it the current tool.
        /// </summary>
        private ShapeTrainForm shapeTrainEdit = new ShapeTrainForm();
        /// <summary>
        /// Replaced by the Tools setter, and set to null when null is assigned to Tools.
        /// </summary>
        private MeasureTool2D measure = new MeasureTool2D();
        /// <summary>
        /// Stored marks with 200 slots, so GetMark accepts indexes 0 to 199; unfilled slots stay
        /// null and make GetMark throw.
        /// </summary>
        private Oblelor.CommonControls.MarkShape[] marks = new Oblelor.CommonControls.MarkShape[200]; // Original marks stored
        /// <summary>
        /// Default multi-shape model; the constructor adds three circles, two square polygons and
        /// the inside and outside regions.
        /// </summary>
        private Oblelor.CommonControls.MultiShapes multiShapes = new Oblelor.CommonControls.MultiShapes();
        private int markNo = 0;
        /// <summary>
        /// Holds 4 until a tool is assigned; after that it is the tool's configured count, from 1
        /// to 4.
        /// </summary>
        private int channelCount = DISPLAY_NUM;
        /// <summary>
        /// Displays are created lazily by the Tools setter; a null display[0] is what tells it the
        /// panel layout has not been built yet.
        /// </summary>
        private MarkDisplay[] display = new MarkDisplay[DISPLAY_NUM];
        /// <summary>
        /// The constructor fills every entry with (0, 0), so no element is null.
        /// </summary>
        private Oblelor.McLibs.OblelorPointD[] dispMarkCenter = new Oblelor.McLibs.OblelorPointD[DISPLAY_NUM];
        /// <summary>
        /// Set true for each configured channel when a tool is assigned and overwritten by
        /// SetEffectiveChannels; entries at or above channelCount keep their old value, false by
        /// default.
        /// </summary>
        private bool[] effectiveChannels = new bool[DISPLAY_NUM];
        public event BrightnessChangeHandler LightChangeRequired;
        public event ExposureChangeHandler ExposureChangeRequired;
        private MarkResults[] markResults = new MarkResults[DISPLAY_NUM];
        private List<int> runningMarkNo = new List<int>();
        private double[] maxSharpnessScore = new double[DISPLAY_NUM];
        private int timerMode = 0;
        private int timerCount = 0;
        /// <summary>
        /// Has 256 entries, so any byte value 0 to 255 is a valid index.
        /// </summary>
        private int[] pixelMap = new int[256];

        /// <summary>
        /// Puts the controls into their initial state and attaches handlers. The common, camera and
        /// align parameter events are not attached here.
        /// </summary>
        public MarkShapeEdit()
        {
            InitializeComponent();

            measure = new MeasureTool2D();
            for (int i = 0; i < DISPLAY_NUM; i++)
            {
                dispMarkCenter[i] = new Oblelor.McLibs.OblelorPointD(0, 0);
            }
            // Automatic grain limits start checked, and the angle range fields start disabled, so
            // only the nominal angle can be edited at first.
            trainGrainLimitAutoSelect.Checked = true;
            angleLow.Enabled = false;
            angleHigh.Enabled = false;

            // Only the free mark group starts enabled; the circular, cross, corner and edge groups
            // start disabled.
            edgePolaritySelect.Checked = true;
            freeMarkGroup.Enabled = true;
            circularMarkGroup.Enabled = false;
            crossMarkGroup.Enabled = false;
            cornerGroup.Enabled = false;
            edgeGroup.Enabled = false;
            enableMarkSelectChangeEvent(true);
            enableCircleParamsChangeEvent(true);
            enableCircularMarkParamsChangeEvent(true);
            enableMatrixMarkParamsChangeEvent(true);
            enableCrossMarkParamsChangeEvent(true);
            enableCornerParamsChangeEvent(true);
            enableEdgeParamsChangeEvent(true);
            enableMultiCircleParamsChangeEvent(true);
            // One handler serves all three scale buttons.
            angleButton.Click += new EventHandler(angleButton_Click);
            scaleButton.Click += new EventHandler(scaleButton_Click);
            scaleXButton.Click += new EventHandler(scaleButton_Click);
            scaleYButton.Click += new EventHandler(scaleButton_Click);
            exposure.ValueChanged += new EventHandler(exposure_ValueChanged);
            shapeTrainEdit.Closing += new EventHandler(shapeTrainEdit_Closing);

            // Default multi-shape model. The outside region spans -1 to 1 on both axes and the
            // inside region has zero size.
            multiCircleEnable.Checked = true;
            multiCircleRadiusOffset.Value = 0.0M;
            multiShapes.InsideRegion = new Oblelor.McLibs.OblelorRegionD(0, 0, 0, 0);
            multiShapes.OutsideRegion = new Oblelor.McLibs.OblelorRegionD(-1, -1, 1, 1);
            // Three circles share the first argument 0.2; the remaining arguments step by 0.4 from
            // (-0.4, 0.4) through (0, 0) to (0.4, -0.4).
            multiShapes.Circles.Add(new Oblelor.CommonControls.CircleMarkShape(0.2, -0.4, 0.4, 0));
            multiShapes.Circles.Add(new Oblelor.CommonControls.CircleMarkShape(0.2, 0, 0, 0));
            multiShapes.Circles.Add(new Oblelor.CommonControls.CircleMarkShape(0.2, 0.4, -0.4, 0));
            multiPolygonEnable.Checked = true;
            // Two squares 0.4 on a side in opposite corners: x and y from -0.6 to -0.2 here, and
            // 0.2 to 0.6 for the second one. Each lists its four vertices in order around the
            // edge.
            multiShapes.Polygons.Add(new Oblelor.CommonControls.PolygonShape());
            multiShapes.Polygons[0].Polarity = 0;
            multiShapes.Polygons[0].Vertices.Add(new Oblelor.McLibs.OblelorPointD(-0.6, -0.6));
            multiShapes.Polygons[0].Vertices.Add(new Oblelor.McLibs.OblelorPointD(-0.2, -0.6));
            multiShapes.Polygons[0].Vertices.Add(new Oblelor.McLibs.OblelorPointD(-0.2, -0.2));
            multiShapes.Polygons[0].Vertices.Add(new Oblelor.McLibs.OblelorPointD(-0.6, -0.2));
            multiShapes.Polygons.Add(new Oblelor.CommonControls.PolygonShape());
            multiShapes.Polygons[1].Polarity = 0;
            multiShapes.Polygons[1].Vertices.Add(new Oblelor.McLibs.OblelorPointD( 0.6,  0.6));
            multiShapes.Polygons[1].Vertices.Add(new Oblelor.McLibs.OblelorPointD( 0.2,  0.6));
            multiShapes.Polygons[1].Vertices.Add(new Oblelor.McLibs.OblelorPointD( 0.2,  0.2));
            multiShapes.Polygons[1].Vertices.Add(new Oblelor.McLibs.OblelorPointD( 0.6,  0.2));
            // Selects the first model entry only after the shapes above exist.
            multiShapeModelSelect.SelectedIndex = 0;
        }
        public MeasureTool2D Tools
        {
            set
            {
                // A null tool detaches the capture handlers from the released tool, clears measure
                // and detaches the common, camera and alignment parameter change events, then
                // selects the circle mark. It returns before any channel or layout work.
                if (value == null)
                {
                    if (measure != null)
                    {
                        // A new delegate can be used for removal because delegate equality
                        // compares the target and method, so this removes the handler that was
                        // added earlier.
                        measure.ImageCaptured -= new ImageCapturedHandler(measure_ImageCaptured);
                        for (int i = 0; i < channelCount; i++)
                        {
                            // Uses the channelCount left by the previous tool, because it is not
                            // updated on this path.
                            measure.Capture[i].CycleCaptureCompleted -= new FreeRunHandler(this.MarkShapeEdit_CycleCaptureCompleted);
                        }
                    }
                    measure = null;
                    enableCommonParamsChangeEvent(false);
                    enableCamParamChangeEvent(false);
                    enableAlignParamChangeEvent(false);
                    circleMarkSelect.Checked = true;
                    return;
                }
                // measure is replaced before the range check, so it already refers to the new tool
                // if the check below throws.
                measure = value;
                channelCount = measure.Config.Common.ChannelCount;
                // Valid counts are 1 to DISPLAY_NUM; for example, 0 or 5 throws before any
                // channel, display or mark state changes.
                if(channelCount <= 0 || DISPLAY_NUM < channelCount){
                    throw new Exception("Bad Number of Camera Channel(" + channelCount + ")");
                }
                for (int i = 0; i < channelCount; i++)
                {
                    effectiveChannels[i] = true;
                }
                // Stops free run on each channel. Removing the handler before adding it leaves
                // exactly one subscription, even when the same tool is assigned again.
                for (int i = 0; i < channelCount; i++)
                {
                    measure.Capture[i].StopFreeRun();
                    measure.Capture[i].CycleCaptureCompleted -= new FreeRunHandler(this.MarkShapeEdit_CycleCaptureCompleted);
                    measure.Capture[i].CycleCaptureCompleted += new FreeRunHandler(this.MarkShapeEdit_CycleCaptureCompleted);

                }
                // The layout is built only while display[0] is null, which means the first
                // non-null tool. Later tools keep the existing panels and the existing enabled
                // state of the camera buttons.
                if (this.display[0] == null)
                {
                    layoutPanel.Controls.Clear();
                    layoutPanel.ColumnStyles.Clear();
                    layoutPanel.ColumnCount = channelCount;
                    for (int i = 0; i < channelCount; i++)
                    {
                        // Columns share the width equally; for example, 3 channels give 33.33
                        // percent each.
                        layoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f / (float)channelCount));
                    }
                    for (int i = 0; i < channelCount; i++)
                    {
                        // Each channel gets its own toolbar and status bar, attached to its
                        // display and placed in the same panel.
                        CogDisplayToolbarV2 tb = new CogDisplayToolbarV2();
                        tb.Dock = DockStyle.Top;
                        tb.Dock = DockStyle.Top;
                        CogDisplayStatusBarV2 sb = new Cognex.VisionPro.CogDisplayStatusBarV2();
                        sb.Dock = System.Windows.Forms.DockStyle.Bottom;
                        sb.CoordinateSpaceName = "*\\#";
                        sb.Dock = System.Windows.Forms.DockStyle.Bottom;
                        sb.RightToLeft = System.Windows.Forms.RightToLeft.No;
                        if (this.display[i] == null)
                        {
                            this.display[i] = new MarkDisplay();
                            this.display[i].Dock = System.Windows.Forms.DockStyle.Fill;
                            // Each display shows the tool's output image for the same channel
                            // index.
                            this.display[i].Image = measure.OutputImages[i];
                            this.display[i].AutoFit = true;
                            this.display[i].MouseMode = CogDisplayMouseModeConstants.Pointer;
                            this.display[i].ScrollBarEnable = true;
                            this.display[i].MouseUp += new MouseEventHandler(display_MouseUp);
                            this.display[i].MouseDown += new MouseEventHandler(display_MouseDown);
                            // Mouse moves go to the same handler as mouse presses.
                            this.display[i].MouseMove += new MouseEventHandler(display_MouseDown);
                            this.display[i].Resize += new EventHandler(Display_Resize);

                            this.display[i].AddToolBar(tb);
                            this.display[i].AddStatusBar(sb);
                        }
                        Panel p = new Panel();
                        p.Dock = DockStyle.Fill;
                        // The Fill display is added first, so the toolbar and status bar added
                        // after it claim their top and bottom edges before the remaining area is
                        // filled.
                        p.Controls.Add(this.display[i]);

                        p.Controls.Add(sb);
                        p.Controls.Add(tb);

                        // Channels are placed from right to left: with 4 channels, channel 0 goes
                        // to column 3 and channel 3 to column 0.
                        layoutPanel.Controls.Add(p, channelCount - i - 1, 0);
                    }
                    // Enables one camera select button per configured channel; the final else
                    // covers 4, since larger counts already threw.
                    if(channelCount == 1){
                        this.camSelectCh1.Enabled = true;
                        this.camSelectCh2.Enabled = false;
                        this.camSelectCh3.Enabled = false;
                        this.camSelectCh4.Enabled = false;
                    }
                    else if (channelCount == 2)
                    {
                        this.camSelectCh1.Enabled = true;
                        this.camSelectCh2.Enabled = true;
                        this.camSelectCh3.Enabled = false;
                        this.camSelectCh4.Enabled = false;
                    }
                    else if (channelCount == 3)
                    {
                        this.camSelectCh1.Enabled = true;
                        this.camSelectCh2.Enabled = true;
                        this.camSelectCh3.Enabled = true;
                        this.camSelectCh4.Enabled = false;
                    }
                    else
                    {
                        this.camSelectCh1.Enabled = true;
                        this.camSelectCh2.Enabled = true;
                        this.camSelectCh3.Enabled = true;
                        this.camSelectCh4.Enabled = true;
                    }
                }
                // Channel 1 becomes the selected channel and is highlighted white on blue; the
                // other buttons get black text on a transparent background.
                camSelectCh1.Checked = true;
                // Channel Color
                camSelectCh1.ForeColor = System.Drawing.Color.White;
                camSelectCh1.BackColor = System.Drawing.Color.Blue;
                camSelectCh2.ForeColor = System.Drawing.Color.Black;
                camSelectCh2.BackColor = System.Drawing.Color.Transparent;
                camSelectCh3.ForeColor = System.Drawing.Color.Black;
                camSelectCh3.BackColor = System.Drawing.Color.Transparent;
                camSelectCh4.ForeColor = System.Drawing.Color.Black;
                camSelectCh4.BackColor = System.Drawing.Color.Transparent;

                // Loads the new tool's common, camera and align settings into the controls before
                // the marks are replaced.
                copyCommonParamsToDisplay();
                copyCamParamsToDisplay();
                copyAlignParamsToDisplay();
                // Default marks: 16 circle marks in slots 0 to 7 and 100 to 107, whose first
                // argument grows by 0.1 from 0.5. For example, i = 3 gives 0.8. All other slots in
                // this array stay null.
                Oblelor.CommonControls.MarkShape[] m = new Oblelor.CommonControls.MarkShape[200];
                for (int i = 0; i < 8; i++)
                {
                    m[i] = new Oblelor.CommonControls.CircleMarkShape(0.5 + (0.1 * i), 0, 0, 0);
                    m[100 + i] = new Oblelor.CommonControls.CircleMarkShape(0.5 + (0.1 * i), 0, 0, 0);
                }
                SetMarks(m);
                shapeTrainEdit.MeasureTool = measure;
                // Unchecking and then rechecking makes CheckedChanged fire even when the button
                // was already checked, so the first align mark is always reloaded.
                alignMark1Select.Checked = false;
                alignMark1Select.Checked = true;
            }
        }
        /// <summary>
        /// Returns 4 before any tool is assigned.
        /// </summary>
        public int ChannelCount
        {
            get
            {
                return channelCount;
            }
        }
        /// <summary>
        /// Set Effective Channels
        /// </summary>
        public void SetEffectiveChannels(bool[] sels)
        {
            // Returns without any change until the layout holds at least channelCount columns, for
            // example before a tool is assigned. sels must have at least channelCount entries.
            if (layoutPanel.ColumnStyles.Count < channelCount)
            {
                return;
            }
            // Counts the selected channels and stores each flag as it goes.
            int effectCount = 0;
            for (int i = 0; i < channelCount; i++)
            {
                if (sels[i] == true)
                {
                    effectCount++;
                }
                effectiveChannels[i] = sels[i];
            }
            // The panel is hidden while column widths change and shown again afterwards.
            layoutPanel.Visible = false;
            for (int i = 0; i < channelCount; i++)
            {
                // With none or all channels selected, the columns are equal in width. The division
                // is integer division, so 3 channels get 33 each, 99 in total.
                if (effectCount == 0 || effectCount == channelCount)
                {
                    // Column indexes are reversed to match the right-to-left placement used by the
                    // Tools setter.
                    layoutPanel.ColumnStyles[channelCount - 1 - i].Width = (float)(100 / channelCount);
                }
                else
                {
                    // Each unselected column gets 10 and the selected columns share what is left.
                    // For example, with 4 channels and 1 selected: (100 - 30) / 1 = 70 plus 3 ×
                    // 10. With 3 channels and 2 selected: (100 - 10) / 2 = 45 each plus 10.
                    if (sels[i] == true)
                    {
                        layoutPanel.ColumnStyles[channelCount - 1 - i].Width = (float)((100 - (10 * (channelCount - effectCount))) / effectCount);
                    }
                    else
                    {
                        layoutPanel.ColumnStyles[channelCount - 1 - i].Width = (float)10;
                    }
                }
            }
            layoutPanel.Visible = true;
        }
        /// <summary>
        /// MarkShape取得
        /// ※各ﾌﾟﾛﾊﾟﾃｨの書き替え後に呼び出して下さい
        /// </summary>
        public Oblelor.CommonControls.MarkShape GetMark(int no)
        {
            // Throws for an index outside 0 to 199, then for an empty slot. Only after both checks
            // does it rebuild the model from the controls and return the stored mark object
            // itself.
            if (no < 0 || marks.Length <= no)
            {
                throw new System.Exception("Wrong Mark Id(" + no + ")");
            }
            if (marks[no] == null)
            {
                throw new System.Exception("Wrong Mark Id(" + no + "), No Mark Setting");
            }
            updateMarkModel();
            return marks[no];
        }

        /// <summary>
        /// Child controls of this form; the constructor, the Tools setter and SetEffectiveChannels
        /// read and set several of them.
        /// </summary>
        private Label label2;
        private GroupBox circularMarkGroup;
        private Label label8;
        private Label label3;
        private Label label1;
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
        private Label label25;
        private Label label24;
        private GroupBox groupBox4;
        private GroupBox freeMarkGroup;
        private Splitter splitter1;
        private CheckBox scoreUsingClutter;
        private NumericUpDown acceptThreshold;
        private NumericUpDown angleHigh;
        private NumericUpDown angleLow;
        private NumericUpDown angleNominal;
        private NumericUpDown scaleNominal;
        private NumericUpDown scaleHigh;
        private NumericUpDown scaleLow;
        private NumericUpDown contrastThreshold;
        private NumericUpDown exposure;
        private NumericUpDown contrast;
        private NumericUpDown brightness;
        private NumericUpDown inputHeight;
        private NumericUpDown inputWidth;
        private NumericUpDown inputOriginY;
        private NumericUpDown inputOriginX;
        private NumericUpDown trainGrainLimitFine;
        private NumericUpDown trainGrainLimitCoarse;
        private NumericUpDown trainElasticity;
        private NumericUpDown circularMarkRadius;
        private NumericUpDown circularMarkCollectionsRadius;
        private NumericUpDown circularMarkNum;
        private NumericUpDown circularMarkStartDegree;
        private GroupBox groupBox1;
        /// <summary>
        /// Camera select buttons, enabled up to the channel count and recolored so the current
        /// channel stands out.
        /// </summary>
        private RadioButton camSelectCh1;
        private RadioButton camSelectCh2;
        private RadioButton camSelectCh3;
        private TabPage alignPage2;
        private Label label39;
        private NumericUpDown outsideRegionThreshold;
        private Label label43;
        private Button inputOriginLeft;
        private Button inputOriginRight;
        private Button inputOriginDown;
        private Button inputOriginUp;
        private Button inputWidthDown;
        private Button inputWidthUp;
        private Button inputHeightDown;
        private Button inputHeightUp;
        private Button inputOriginReset;
        private Button inputSizeReset;
        private GroupBox groupBox5;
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
        private GroupBox crossMarkGroup;
        private NumericUpDown crossMarkSizeY;
        private NumericUpDown crossMarkHeight;
        private NumericUpDown crossMarkWidth;
        private NumericUpDown crossMarkSizeX;
        private Label label28;
        private Label label4;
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
        private RadioButton circleMarkSelect;
        private RadioButton crossMarkSelect;
        private RadioButton circularMarkSelect;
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
        private Panel alignSettingPanel2;
        private Panel addConstantPanel;
        private Panel addConstantImagePanel;
        private TextBox addConstantText;
        private TrackBar addConstantBar;
        private Panel medianFilterPanel;
        private Panel medianFilterImagePanel;
        private CheckBox medianFilterEnable;
        private RadioButton cornerSelect;
        private GroupBox cornerGroup;
        private NumericUpDown cornerStartY;
        private NumericUpDown cornerStartX;
        private Label label53;
        private ComboBox blobPalarity;
        private Label label51;
        private NumericUpDown circleRadius;
        private Label label52;
        private GroupBox groupBox12;
        /// <summary>
        /// Toggled off and on by the Tools setter so its change event always fires.
        /// </summary>
        private RadioButton alignMark1Select;
        private RadioButton alignMark2Select;
        private RadioButton alignMark3Select;
        private RadioButton alignMark4Select;
        private RadioButton measMark1Select;
        private RadioButton measMark2Select;
        private RadioButton measMark3Select;
        private RadioButton measMark4Select;
        private NumericUpDown cornerEndY;
        private NumericUpDown cornerEndX;
        private Label label37;
        private GroupBox edgeGroup;
        private NumericUpDown edgeEndY;
        private NumericUpDown edgeEndX;
        private Label label38;
        private RadioButton edgePolaritySelect;
        private RadioButton lightPolaritySelect;
        private RadioButton darkPolaritySelect;
        private NumericUpDown edgeStartY;
        private NumericUpDown edgeStartX;
        private Label label56;
        private RadioButton edgeSelect;
        private GroupBox groupBox13;
        private GroupBox groupBox14;
        private CheckBox blobEnable;
        private CheckBox blobDisplayEnable;
        private RadioButton measMark5Select;
        private RadioButton measMark6Select;
        private RadioButton measMark7Select;
        private RadioButton measMark8Select;
        private RadioButton alignMark5Select;
        private RadioButton alignMark6Select;
        private RadioButton alignMark7Select;
        private RadioButton alignMark8Select;
        private RadioButton matrixMarkSelect;
        private GroupBox matrixGroup;
        private NumericUpDown matrixMarkPitchNumY;
        private NumericUpDown matrixMarkPitchNumX;
        private NumericUpDown matrixMarkPitchY;
        private NumericUpDown matrixMarkPitchX;
        private NumericUpDown matrixMarkRadius;
        private Label label5;
        private Label label36;
        private Label label41;
        private Label label42;
        private Label label54;
        private NumericUpDown alignMarginX;
        private NumericUpDown alignMarginY;
        private Label label55;
        private RadioButton multiShapeSelect;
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
        /// <summary>
        /// Its columns are created by the Tools setter and resized by SetEffectiveChannels;
        /// SetEffectiveChannels returns early until enough columns exist.
        /// </summary>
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
        private Button lightPowerSw;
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
        /// <summary>
        /// Set to its first entry in the constructor, after the default multi-shape model has been
        /// filled.
        /// </summary>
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
        private NumericUpDown multiCircleRadiusOffset;
        private Label label61;
        /// <summary>
        /// Container for components that need disposal; it stays null unless something is assigned
        /// to it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
    }
}
