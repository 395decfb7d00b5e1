/*
 * Provides an interactive editor in which the user places a measurement model on a VisionPro
 * image, runs it, and collects the measured marks. Radio buttons choose the shape kind, the edge
 * search method, the search direction and the polarity. Scroll bars hold sizes, offsets and
 * caliper settings, with lengths stored as integer thousandths of a millimetre. redrawModel turns
 * these values into pixel geometry on one find-circle tool, four find-line tools and two plain
 * shapes, and draws them over the stored history. The visibility of the move buttons doubles as
 * the editing state: adding a model shows them, while measuring, a failed measurement or a new
 * image hides them, and redraws from handlers and measuring only run while they are visible. Each
 * successful measurement appends its shapes and results to a history list; closing hides the form
 * instead, so callers read Updated and the accumulated results when the Closing event fires.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Oblelor.McLibs;
using Cognex.VisionPro;
using Cognex.VisionPro.Caliper;
using Cognex.VisionPro.Display;

namespace Oblelor.VisionControls
{
    /// <summary>
    /// MarkDisplay　form.
    /// </summary>
    public partial class MarkDisplayForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Shape kinds offered by the editor. SelectedShape maps each member to one radio button,
        /// and any value without its own case, Circle included, selects the plain circle button.
        /// </summary>
        public enum ShapeType
        {
            Circle = 0,
            CircleCaliper = 1,
            Rectangle = 2,
            RectangleCaliper = 3,
            CornerCaliperTopLeft = 4,
            CornerCaliperBottomLeft = 5,
            CornerCaliperTopRight = 6,
            CornerCaliperBottomRight = 7,
            LineCaliperLeft = 8,
            LineCaliperRight = 9,
            LineCaliperTop = 10,
            LineCaliperBottom = 11,
        }

        /// <summary>
        /// Edge selection methods. In redrawModel, FirstEdge installs a position scorer and
        /// MaxContrast installs a contrast scorer on every caliper tool the shape uses.
        /// </summary>
        public enum MethodType
        {
            FirstEdge = 0,
            MaxContrast = 1,
        }

        /// <summary>
        /// Caliper search side. Inward becomes the VisionPro inward constant for the circle tool
        /// and +90 degrees for the line tools; Outward becomes the outward constant or -90 degrees.
        /// </summary>
        public enum SearchDirection
        {
            Inward = 0,
            Outward = 1,
        }

        /// <summary>
        /// Edge polarity choice. None selects the button that redrawModel maps to DontCare, which
        /// is also the result when neither directional button is checked.
        /// </summary>
        public enum Polarity
        {
            None = 0,
            LightToDark = 1 ,
            DarkToLight = 2 ,
        }

        /// <summary>
        /// Holds the drawing shapes and results of one measurement as a pair. measureResults keeps
        /// these entries in the order the measurements were made, and AllShapes and AllResults
        /// flatten them for the display.
        /// </summary>
        private class MeasureResults
        {
            public MarkShapes Shapes = new MarkShapes();
            public MarkResults Results = new MarkResults();
            /// <summary>
            /// Adds the given items one at a time, in order, into this entry's own collections.
            /// Both arguments must be non-null, because their Count is read.
            /// </summary>
            public MeasureResults(MarkShapes shapes, MarkResults results)
            {
                for (int i = 0; i < shapes.Count; i++)
                {
                    this.Shapes.Add(shapes[i]);
                }
                for (int i = 0; i < results.Count; i++)
                {
                    this.Results.Add(results[i]);
                }
            }
        }

        #region Events

        /// <summary>
        /// Raised from the FormClosing handler just before the form hides. At that moment Updated
        /// tells the listener whether the results changed, which is why okButton_Click resets
        /// Updated only after Close returns.
        /// </summary>
        public event System.EventHandler Closing;

        #endregion Events


        #region フィールド

        public int RowNo = 0;
        public int ColumnNo = 0;
        public int MarkRowNo = 0;
        public int MarkColumnNo = 0;
        /// <summary>
        /// Millimetre shift subtracted from the X coordinate of every result that
        /// measureButton_Click produces; Y is stored as measured.
        /// </summary>
        public double DelayShift = 0;
        /// <summary>
        /// Set when a measurement is added or removed, and by OK when the history holds at least
        /// two entries. Cleared by Cancel and after OK finishes closing, so Closing listeners see
        /// the value that applied during the close.
        /// </summary>
        public bool Updated = false;
        /// <summary>
        /// Millimetres per pixel. Scroll values are thousandths of a millimetre, so a pixel length
        /// is value * 0.001 / resolution: for example, X Size 1500 at resolution 0.002 gives 750
        /// pixels. Results convert back to millimetres by multiplying pixel values by this field.
        /// </summary>
        private double resolution = 0.001;
        /// <summary>
        /// The single find-circle tool used for every circle-caliper measurement. The mouse handler
        /// and move buttons move its center; scroll bars and redrawModel set its other parameters.
        /// </summary>
        private CogFindCircleTool circleCaliper = new CogFindCircleTool();
        /// <summary>
        /// Line tools. The corner shapes use indices 0 and 1, the single-edge shapes use index 0,
        /// and the rectangle caliper uses all four, one per side, winding around the rectangle.
        /// </summary>
        private CogFindLineTool[] lineCaliper = new CogFindLineTool[4];
        /// <summary>
        /// Plain circle model. Its center also serves as the anchor point (x, y) from which
        /// redrawModel lays out every line-caliper segment.
        /// </summary>
        private Cognex.VisionPro.CogCircle circleShape = new Cognex.VisionPro.CogCircle();
        /// <summary>
        /// Plain rectangle model, drawn and measured only for the rectangle shape. The mouse
        /// handler and + Model set its center, and the angle scroll bar sets its rotation.
        /// </summary>
        private Cognex.VisionPro.CogRectangleAffine rectangleShape = new Cognex.VisionPro.CogRectangleAffine();
        /// <summary>
        /// History of successful measurements. Only measureButton_Click appends to it,
        /// deleteResultButton_Click removes the newest entry, and SetResults replaces the whole
        /// list.
        /// </summary>
        private System.Collections.Generic.List<MeasureResults> measureResults = new System.Collections.Generic.List<MeasureResults>();

        #endregion フィールド

        #region コンストラクタ

        /// <summary>
        /// Builds the controls, links the display to its toolbar and status bar, sets up default
        /// tool geometry, selects the default buttons and scroll values, and attaches the scroll
        /// and move handlers last.
        /// </summary>
        public MarkDisplayForm()
        {
            //
            // Windows フォーム デザイナでサポートされているコードです。
            //
            InitializeComponent();
            // GrowAndShrink lets the toolbar fit its buttons before it is handed to the display
            // below.
            toolBar.AutoSize = true;
            toolBar.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            // Hands the designer-created toolbar and status bar to the display control so that it
            // drives them.
            this.markDisplay.AddToolBar(this.toolBar);
            this.markDisplay.AddStatusBar(this.statusBar);
            this.markDisplay.AutoFit = true;

            // Default expected arc: centered at the origin, with a radius of 0.5 mm in pixels (500
            // at the default resolution of 0.001) and a full 0 to 360 degree sweep. Interactive is
            // off, so the arc is placed only through the mouse handler and the move buttons.
            circleCaliper.RunParams.ExpectedCircularArc.SetCenterRadiusAngleStartAngleSpan(
                0/resolution, 0/resolution, 0.5/resolution,
                Cognex.VisionPro.CogMisc.DegToRad(0),
                Cognex.VisionPro.CogMisc.DegToRad(360)); 
            circleCaliper.RunParams.ExpectedCircularArc.Interactive = false;
            // The array is created with four null slots. Every tool must be constructed here,
            // before redrawModel, the Image setter or the mouse handler index into the array.
            for (int i = 0; i < 4; i++)
            {
                lineCaliper[i] = new CogFindLineTool();
                lineCaliper[i].RunParams.ExpectedLineSegment.Interactive = false;
            }
            // Same default placement as the arc: a 1 mm diameter circle and a 1 mm square at the
            // origin, with all degrees of freedom enabled but dragging switched off.
            this.circleShape.CenterX = 0 / resolution;
            this.circleShape.CenterY = 0 / resolution;
            this.circleShape.Radius = 0.5 / resolution;
            this.circleShape.GraphicDOFEnable = Cognex.VisionPro.CogCircleDOFConstants.All;
            this.circleShape.Interactive = false;
            this.rectangleShape.CenterX = 0 / resolution;
            this.rectangleShape.CenterY = 0 / resolution;
            this.rectangleShape.SideXLength = 1.0 / resolution;
            this.rectangleShape.SideYLength = 1.0 / resolution;
            this.rectangleShape.GraphicDOFEnable = Cognex.VisionPro.CogRectangleAffineDOFConstants.All;
            this.rectangleShape.Interactive = false;

            // Setting these fires the CheckedChanged handlers wired in the designer. They colour
            // the selected buttons and enable the controls that belong to the circle caliper.
            this.circleCaliperSelect.Checked = true;
            this.firstEdgeSelect.Checked = true;
            this.inwardSelect.Checked = true;
            this.outlineSelect.Checked = true;

            // Labels are written by hand because the ValueChanged handlers are attached only
            // further down, so none of these scroll assignments updates a label or the tools.
            // Values are thousandths of a millimetre: 1000 reads as 1.000 mm.
            this.xSizeLabel.Text = "X Size = 1.000 [mm]";
            this.xSizeScrollBar.Value = 1000;
            this.ySizeLabel.Text = "Y Size = 1.000 [mm]";
            this.ySizeScrollBar.Value = 1000;
            this.angleStartLabel.Text = "Angle Start = 0 [degree]";
            this.angleStartScrollBar.Value = 0;
            this.angleSpanLabel.Text = "Angle Span = 360 [degree]";
            this.angleSpanScrollBar.Value = 360;
            this.xOffsetLabel.Text = "X Offset = 0.000 [mm]";
            this.xOffsetScrollBar.Value = 3000;
            this.yOffsetLabel.Text = "Y Offset = 0.000 [mm]";
            this.yOffsetScrollBar.Value = 500;
            this.caliperNumLabel.Text = "Number of Caliper = 20";
            this.caliperNumScrollBar.Value = 20;
            this.caliperWidthLabel.Text = "Caliper Width = 0.100 [mm]";
            this.caliperWidthScrollBar.Value = 100;
            this.caliperLengthLabel.Text = "Caliper Length = 0.500 [mm]";
            this.caliperLengthScrollBar.Value = 300;
            this.contrastThresholdLabel.Text = "Contrast Threshold = 10";
            this.contrastThresholdScrollBar.Value = 10;
            this.rmsErrorLabel.Text = "Max RMS Error = 0.005 [mm]";
            this.rmsErrorScrollBar.Value = 5;
            this.filterSizeLabel.Text = "Filter Size in Pixels = 2";
            this.filterSizeScrollBar.Value = 2;

            // Lays out the move buttons for the current panel size, then hides them so the form
            // starts outside editing mode.
            setButtonPosition();
            setMoveButtonVisible(false);

            // All twelve scroll bars share one handler that branches on the sender. Attaching it
            // after the defaults above keeps those assignments from relabelling or redrawing.
            xSizeScrollBar.ValueChanged += new System.EventHandler(scrollBar_ValueChanged);
            ySizeScrollBar.ValueChanged += new System.EventHandler(scrollBar_ValueChanged);
            angleStartScrollBar.ValueChanged += new System.EventHandler(scrollBar_ValueChanged);
            angleSpanScrollBar.ValueChanged += new System.EventHandler(scrollBar_ValueChanged);
            xOffsetScrollBar.ValueChanged += new System.EventHandler(scrollBar_ValueChanged);
            yOffsetScrollBar.ValueChanged += new System.EventHandler(scrollBar_ValueChanged);
            caliperNumScrollBar.ValueChanged += new System.EventHandler(scrollBar_ValueChanged);
            caliperLengthScrollBar.ValueChanged += new System.EventHandler(scrollBar_ValueChanged);
            caliperWidthScrollBar.ValueChanged += new System.EventHandler(scrollBar_ValueChanged);
            contrastThresholdScrollBar.ValueChanged += new System.EventHandler(scrollBar_ValueChanged);
            rmsErrorScrollBar.ValueChanged += new System.EventHandler(scrollBar_ValueChanged);
            filterSizeScrollBar.ValueChanged += new System.EventHandler(scrollBar_ValueChanged);

            // All eight move buttons share shapeMoveButton_Click, which tells them apart by the
            // sender.
            upLargeButton.Click += new System.EventHandler(this.shapeMoveButton_Click);
            upButton.Click += new System.EventHandler(this.shapeMoveButton_Click);
            downLargeButton.Click += new System.EventHandler(this.shapeMoveButton_Click);
            downButton.Click += new System.EventHandler(this.shapeMoveButton_Click);
            leftLargeButton.Click += new System.EventHandler(this.shapeMoveButton_Click);
            leftButton.Click += new System.EventHandler(this.shapeMoveButton_Click);
            rightLargeButton.Click += new System.EventHandler(this.shapeMoveButton_Click);
            rightButton.Click += new System.EventHandler(this.shapeMoveButton_Click);
        }

        #endregion コンストラクタ

        #region プロパティ
        /// <summary>
        /// Resolution
        /// </summary>
        public double Resolution
        {
            // Setting the scale redraws at once, because every pixel length in the model is
            // derived from it. Unlike the control handlers, this redraw does not test the editing
            // state.
            set
            {
                this.resolution = value;
                redrawModel();
            }
        }

        /// <summary>
        /// Write-only. Checking the matching button fires shapeSelect_CheckedChanged, which updates
        /// the enabled controls and redraws if a model is being edited.
        /// </summary>
        public ShapeType SelectedShape
        {
            set
            {
                switch (value)
                {
                    case ShapeType.CircleCaliper:
                        circleCaliperSelect.Checked = true;
                        break;
                    case ShapeType.Rectangle:
                        rectangleSelect.Checked = true;
                        break;
                    case ShapeType.RectangleCaliper:
                        rectangleCaliperSelect.Checked = true;
                        break;
                    case ShapeType.CornerCaliperTopLeft:
                        cornerLTSelect.Checked = true;
                        break;
                    case ShapeType.CornerCaliperBottomLeft:
                        cornerLBSelect.Checked = true;
                        break;
                    case ShapeType.CornerCaliperTopRight:
                        cornerRTSelect.Checked = true;
                        break;
                    case ShapeType.CornerCaliperBottomRight:
                        cornerRBSelect.Checked = true;
                        break;
                    case ShapeType.LineCaliperTop:
                        edgeTopSelect.Checked = true;
                        break;
                    case ShapeType.LineCaliperBottom:
                        edgeBottomSelect.Checked = true;
                        break;
                    case ShapeType.LineCaliperLeft:
                        edgeLeftSelect.Checked = true;
                        break;
                    case ShapeType.LineCaliperRight:
                        edgeRightSelect.Checked = true;
                        break;
                    // Circle and any value not listed above land here.
                    default:
                        circleSelect.Checked = true;
                        break;
                }
            }
        }

        /// <summary>
        /// Write-only. Any value other than FirstEdge selects max contrast.
        /// </summary>
        public MethodType SelectedMethod
        {
            set
            {
                if (value == MethodType.FirstEdge)
                {
                    firstEdgeSelect.Checked = true;
                }
                else
                {
                    maxContrastSelect.Checked = true;
                }
            }
        }

        /// <summary>
        /// Write-only. Any value other than Inward selects outward.
        /// </summary>
        public SearchDirection SelectedSearchDirection
        {
            set
            {
                if (value == SearchDirection.Inward)
                {
                    inwardSelect.Checked = true;
                }
                else
                {
                    outwardSelect.Checked = true;
                }
            }
        }

        public Polarity SelectedPolarity
        {
            set
            {
                switch (value)
                {
                    case Polarity.LightToDark:
                        lightToDarkSelect.Checked = true;
                        break;
                    case Polarity.DarkToLight:
                        darkToLightSelect.Checked = true;
                        break;
                    // None and any unlisted value select the polarity-free button.
                    default:
                        outlineSelect.Checked = true;
                        break;
                }
            }
        }

        /// <summary>
        /// Configures the X Size bar from millimetre values by dividing each by 0.001 and
        /// truncating with the int cast. WinForms lets the user reach only Maximum - LargeChange +
        /// 1, so LargeChange - 1 is added to make range.Max reachable: with Max 3.0 and a large
        /// change of 0.1, the bar gets Maximum 3099 and tops out at 3000.
        /// </summary>
        public void SetXSizeRange(
                                  OblelorRangeD range,
                                  double default_value,
                                  double small_change,
                                  double large_change)
        {
            this.xSizeScrollBar.Minimum = (int)(range.Min / 0.001);
            this.xSizeScrollBar.Maximum = (int)(range.Max / 0.001) + (int)(large_change / 0.001) - 1;
            this.xSizeScrollBar.SmallChange = (int)(small_change / 0.001);
            this.xSizeScrollBar.LargeChange = (int)(large_change / 0.001);
            // Writing default + 1 and then default makes Value change at least once. ValueChanged
            // therefore fires, refreshing the label and tools, even when the bar already held the
            // default. Minimum and Maximum must admit both values, or the assignment throws
            // ArgumentOutOfRangeException.
            this.xSizeScrollBar.Value = (int)(default_value / 0.001) + 1;
            this.xSizeScrollBar.Value = (int)(default_value / 0.001);
        }

        /// <summary>
        /// Same conversion and reachable-maximum rule as SetXSizeRange, applied to the Y Size bar.
        /// </summary>
        public void SetYSizeRange(
                                  OblelorRangeD range,
                                  double default_value,
                                  double small_change,
                                  double large_change)
        {
            this.ySizeScrollBar.Minimum = (int)(range.Min / 0.001);
            this.ySizeScrollBar.Maximum = (int)(range.Max / 0.001) + (int)(large_change / 0.001) - 1;
            this.ySizeScrollBar.SmallChange = (int)(small_change / 0.001);
            this.ySizeScrollBar.LargeChange = (int)(large_change / 0.001);
            this.ySizeScrollBar.Value = (int)(default_value / 0.001) + 1;
            this.ySizeScrollBar.Value = (int)(default_value / 0.001);
        }

        /// <summary>
        /// Same scheme for the X offset bar, which only the corner shapes read.
        /// </summary>
        public void SetXOffsetRange(
                                    OblelorRangeD range,
                                    double default_value,
                                    double small_change,
                                    double large_change)
        {
            this.xOffsetScrollBar.Minimum = (int)(range.Min / 0.001);
            this.xOffsetScrollBar.Maximum = (int)(range.Max / 0.001) + (int)(large_change / 0.001) - 1;
            this.xOffsetScrollBar.SmallChange = (int)(small_change / 0.001);
            this.xOffsetScrollBar.LargeChange = (int)(large_change / 0.001);
            this.xOffsetScrollBar.Value = (int)(default_value / 0.001) + 1;
            this.xOffsetScrollBar.Value = (int)(default_value / 0.001);
        }

        /// <summary>
        /// Same scheme for the Y offset bar, which only the corner shapes read.
        /// </summary>
        public void SetYOffsetRange(
                                    OblelorRangeD range,
                                    double default_value,
                                    double small_change,
                                    double large_change)
        {
            this.yOffsetScrollBar.Minimum = (int)(range.Min / 0.001);
            this.yOffsetScrollBar.Maximum = (int)(range.Max / 0.001) + (int)(large_change / 0.001) - 1;
            this.yOffsetScrollBar.SmallChange = (int)(small_change / 0.001);
            this.yOffsetScrollBar.LargeChange = (int)(large_change / 0.001);
            this.yOffsetScrollBar.Value = (int)(default_value / 0.001) + 1;
            this.yOffsetScrollBar.Value = (int)(default_value / 0.001);
        }

        /// <summary>
        /// Integer version of the same scheme, because counts need no thousandth conversion. With
        /// Max 51 and a large change of 2, the bar gets Maximum 52 and its reachable top is 52 - 2
        /// + 1 = 51.
        /// </summary>
        public void SetCaliperNumRange(
                                       OblelorRange range,
                                       int default_value,
                                       int small_change,
                                       int large_change)
        {
            this.caliperNumScrollBar.Minimum = range.Min;
            this.caliperNumScrollBar.Maximum = range.Max + large_change - 1;
            this.caliperNumScrollBar.SmallChange = small_change;
            this.caliperNumScrollBar.LargeChange = large_change;
            this.caliperNumScrollBar.Value = default_value + 1;
            this.caliperNumScrollBar.Value = default_value;
        }

        /// <summary>
        /// Same scheme for the caliper search length bar.
        /// </summary>
        public void SetCaliperLengthRange(
                                          OblelorRangeD range,
                                          double default_value,
                                          double small_change,
                                          double large_change)
        {
            this.caliperLengthScrollBar.Minimum = (int)(range.Min / 0.001);
            this.caliperLengthScrollBar.Maximum = (int)(range.Max / 0.001) + (int)(large_change / 0.001) - 1;
            this.caliperLengthScrollBar.SmallChange = (int)(small_change / 0.001);
            this.caliperLengthScrollBar.LargeChange = (int)(large_change / 0.001);
            this.caliperLengthScrollBar.Value = (int)(default_value / 0.001) + 1;
            this.caliperLengthScrollBar.Value = (int)(default_value / 0.001);
        }

        /// <summary>
        /// Same scheme for the caliper projection width bar.
        /// </summary>
        public void SetCaliperWidthRange(
                                         OblelorRangeD range,
                                         double default_value,
                                         double small_change,
                                         double large_change)
        {
            this.caliperWidthScrollBar.Minimum = (int)(range.Min / 0.001);
            this.caliperWidthScrollBar.Maximum = (int)(range.Max / 0.001) + (int)(large_change / 0.001) - 1;
            this.caliperWidthScrollBar.SmallChange = (int)(small_change / 0.001);
            this.caliperWidthScrollBar.LargeChange = (int)(large_change / 0.001);
            this.caliperWidthScrollBar.Value = (int)(default_value / 0.001) + 1;
            this.caliperWidthScrollBar.Value = (int)(default_value / 0.001);
        }

        /// <summary>
        /// The RMS bar also holds thousandths of a millimetre. measureButton_Click divides it by
        /// resolution to get the pixel limit a fit must stay under.
        /// </summary>
        public void SetRMSErrorRange(
                                     OblelorRangeD range,
                                     double default_value,
                                     double small_change,
                                     double large_change)
        {
            this.rmsErrorScrollBar.Minimum = (int)(range.Min / 0.001);
            this.rmsErrorScrollBar.Maximum = (int)(range.Max / 0.001) + (int)(large_change / 0.001) - 1;
            this.rmsErrorScrollBar.SmallChange = (int)(small_change / 0.001);
            this.rmsErrorScrollBar.LargeChange = (int)(large_change / 0.001);
            this.rmsErrorScrollBar.Value = (int)(default_value / 0.001) + 1;
            this.rmsErrorScrollBar.Value = (int)(default_value / 0.001);
        }

        /// <summary>
        /// Clamps rect.X and rect.Y into their bars' Minimum to Maximum range and writes them as
        /// raw scroll values, so they count as thousandths of a millimetre without conversion.
        /// Fractions are truncated: 1234.7 becomes 1234. A value equal to Maximum takes the last
        /// branch and lands on Maximum.
        /// </summary>
        public void SetModelSize(OblelorRectD rect)
        {
            if (rect.X < this.xSizeScrollBar.Minimum)
            {
                this.xSizeScrollBar.Value = this.xSizeScrollBar.Minimum;
            }
            else if (rect.X < this.xSizeScrollBar.Maximum)
            {
                this.xSizeScrollBar.Value = (int)(rect.X);
            }
            else
            {
                this.xSizeScrollBar.Value = this.xSizeScrollBar.Maximum;
            }
            if (rect.Y < this.ySizeScrollBar.Minimum)
            {
                this.ySizeScrollBar.Value = this.ySizeScrollBar.Minimum;
            }
            else if (rect.Y < this.ySizeScrollBar.Maximum)
            {
                this.ySizeScrollBar.Value = (int)(rect.Y);
            }
            else
            {
                this.ySizeScrollBar.Value = this.ySizeScrollBar.Maximum;
            }
        }

        public ICogImage Image
        {
            get
            {
                return this.markDisplay.Image;
            }
            set
            {
                this.markDisplay.Image = value;
                // Both tools take 8-bit grey input. The explicit cast throws InvalidCastException
                // for any other image type, after the display has already taken the image.
                this.circleCaliper.InputImage = (CogImage8Grey)value;
                for (int i = 0; i < 4; ++i)
                {
                    this.lineCaliper[i].InputImage = (CogImage8Grey)value;
                }
                // A new image ends any model being edited, so measuring needs + Model to be
                // pressed again.
                this.setMoveButtonVisible(false);
            }
        }

        /// <summary>
        /// Only the OK button depends on this; measuring and deleting stay available.
        /// </summary>
        public bool EditEnable
        {
            set
            {
                this.okButton.Enabled = value;
            }
        }

        /// <summary>
        /// Passed straight to the display control.
        /// </summary>
        public double CaptureTime
        {
            set
            {
                this.markDisplay.CaptureTime = value;
            }
        }

        public double SearchTime
        {
            set
            {
                this.markDisplay.SearchTime = value;
            }
        }

        /// <summary>
        /// Builds a new collection on every read, concatenating each entry's results in measurement
        /// order. For example, entries holding 1 and 2 results give 3, oldest first.
        /// </summary>
        public MarkResults AllResults
        {
            get
            {
                MarkResults results = new MarkResults();
                for (int i = 0; i < measureResults.Count; i++)
                {
                    for (int j = 0; j < measureResults[i].Results.Count; j++)
                    {
                        results.Add(measureResults[i].Results[j]);
                    }
                }
                return results;
            }
        }

        /// <summary>
        /// Same flattening for shapes. Shape and result counts differ per entry (a corner
        /// measurement adds four shapes but one result), so positions in the two flattened lists do
        /// not correspond.
        /// </summary>
        public MarkShapes AllShapes
        {
            get
            {
                MarkShapes shapes = new MarkShapes();
                for (int i = 0; i < measureResults.Count; i++)
                {
                    for (int j = 0; j < measureResults[i].Shapes.Count; j++)
                    {
                        shapes.Add(measureResults[i].Shapes[j]);
                    }
                }
                return shapes;
            }
        }
        /// <summary>
        /// Replaces the whole history with one entry built from the arguments, or leaves it empty
        /// when results is empty; in that case the shapes are dropped and the display's shape and
        /// result lists are not reassigned. Both arguments must be non-null.
        /// </summary>
        public void SetResults(MarkShapes shapes, MarkResults results)
        {
            measureResults.Clear();
            this.markDisplay.ClearResults();
            if (results.Count != 0)
            {
                measureResults.Add(new MeasureResults(shapes, results));
                this.markDisplay.Shapes = AllShapes;
                this.markDisplay.Results = AllResults;
            }
            this.markDisplay.DisplayResults(3);
        }
        #endregion プロパティ

        #region メソッド
        /// <summary>
        /// Rebuilds the display: first the stored history, then the model for the selected shape.
        /// Scroll values are converted to pixels with resolution, and the caliper settings are
        /// pushed into the tools. Plain shapes are added as interactive graphics; caliper shapes go
        /// through DisplayCaliperModel. The model's center is read, never changed.
        /// </summary>
        private void redrawModel()
        {
            // Clearing first removes the previous model graphics. Reassigning shapes and results
            // then brings the stored history back before the current model is added.
            this.markDisplay.ClearResults();
            this.markDisplay.Shapes = AllShapes;
            this.markDisplay.Results = AllResults;
            this.markDisplay.DisplayResults(3);
            if (circleSelect.Checked)
            {
                // Diameter in thousandths to radius in pixels: X Size 1000 at resolution 0.001
                // gives 1000 / 2 * 0.001 / 0.001 = 500.
                circleShape.Radius = (xSizeScrollBar.Value / 2.0) * 0.001 / this.resolution;
                this.markDisplay.InteractiveGraphics.Add(circleShape, null, false);
            }
            else if (circleCaliperSelect.Checked)
            {
                // The selected direction radio button is copied into the tool on every redraw.
                if (inwardSelect.Checked)
                {
                    circleCaliper.RunParams.CaliperSearchDirection = CogFindCircleSearchDirectionConstants.Inward;
                }
                else
                {
                    circleCaliper.RunParams.CaliperSearchDirection = CogFindCircleSearchDirectionConstants.Outward;
                }
                // Contrast threshold and filter half-size are passed unscaled: a plain contrast
                // value and a size in pixels.
                circleCaliper.RunParams.CaliperRunParams.ContrastThreshold = contrastThresholdScrollBar.Value;
                circleCaliper.RunParams.CaliperRunParams.FilterHalfSizeInPixels = filterSizeScrollBar.Value;
                if (darkToLightSelect.Checked)
                {
                    circleCaliper.RunParams.CaliperRunParams.Edge0Polarity = CogCaliperPolarityConstants.DarkToLight;
                }
                else if (lightToDarkSelect.Checked)
                {
                    circleCaliper.RunParams.CaliperRunParams.Edge0Polarity = CogCaliperPolarityConstants.LightToDark;
                }
                else
                {
                    circleCaliper.RunParams.CaliperRunParams.Edge0Polarity = CogCaliperPolarityConstants.DontCare;
                }
                // Scorers are cleared first, so each redraw leaves exactly one scorer that matches
                // the current method; otherwise they would accumulate across redraws.
                circleCaliper.RunParams.CaliperRunParams.SingleEdgeScorers.Clear();
                if (firstEdgeSelect.Checked)
                {
                    // First-edge mode: a negative position scorer whose breakpoints come from the
                    // tool's projection length, halved and used with both signs.
                    CogCaliperScorerPositionNeg scorer = new CogCaliperScorerPositionNeg();
                    scorer.SetXYParameters(-circleCaliper.RunParams.CaliperProjectionLength / 2.0, circleCaliper.RunParams.CaliperProjectionLength / 2.0,
                                           circleCaliper.RunParams.CaliperProjectionLength / 2.0, 1.0, 0);
                    scorer.Scores(1);
                    circleCaliper.RunParams.CaliperRunParams.SingleEdgeScorers.Add(scorer);
                }
                else
                {
                    // Max-contrast mode: a contrast scorer with the fixed parameters below, so the
                    // edge choice depends on contrast rather than position.
                    CogCaliperScorerContrast scorer = new CogCaliperScorerContrast();
                    scorer.SetXYParameters(255, 0, 0, 1, 0);
                    scorer.Scores(1);
                    circleCaliper.RunParams.CaliperRunParams.SingleEdgeScorers.Add(scorer);
                }
                // With the radius constraint off, the fitted circle's radius is free rather than
                // held to the expected arc.
                circleCaliper.RunParams.RadiusConstraintEnabled = false;
                circleCaliper.RunParams.ExpectedCircularArc.Radius = (xSizeScrollBar.Value / 2.0) * 0.001 / this.resolution;
                // The arc's start and span take the raw scroll values as degrees: a start of 90
                // places the arc at 90 degrees. The line-based shapes below read the same start
                // bar as half-degrees.
                circleCaliper.RunParams.ExpectedCircularArc.AngleStart = Cognex.VisionPro.CogMisc.DegToRad(angleStartScrollBar.Value);
                circleCaliper.RunParams.ExpectedCircularArc.AngleSpan = Cognex.VisionPro.CogMisc.DegToRad(angleSpanScrollBar.Value);
                circleCaliper.RunParams.NumCalipers = caliperNumScrollBar.Value;
                // Search length and projection width are thousandths of a millimetre converted to
                // pixels: 300 at resolution 0.001 gives 300 pixels.
                circleCaliper.RunParams.CaliperSearchLength = caliperLengthScrollBar.Value * 0.001 / this.resolution;
                circleCaliper.RunParams.CaliperProjectionLength = caliperWidthScrollBar.Value * 0.001 / this.resolution;
                // DisplayCaliperModel draws the configured tool; its geometry is not run against
                // the image here.
                this.markDisplay.DisplayCaliperModel(circleCaliper);
            }
            else if (cornerLTSelect.Checked || cornerRTSelect.Checked || cornerLBSelect.Checked || cornerRBSelect.Checked)
            {
                // The two corner lines hang off the shared anchor at circleShape's center, which
                // the mouse handler and + Model set.
                double x = circleShape.CenterX;
                double y = circleShape.CenterY;
                // Both corner tools get identical caliper settings; only their segments differ.
                for (int i = 0; i < 2; i++)
                {
                    lineCaliper[i].RunParams.CaliperRunParams.ContrastThreshold = contrastThresholdScrollBar.Value;
                    lineCaliper[i].RunParams.CaliperRunParams.EdgeMode = CogCaliperEdgeModeConstants.SingleEdge;
                    lineCaliper[i].RunParams.CaliperRunParams.Edge0Position = 0.0;
                    lineCaliper[i].RunParams.CaliperSearchLength = caliperLengthScrollBar.Value * 0.001 / resolution;
                    lineCaliper[i].RunParams.NumCalipers = caliperNumScrollBar.Value;
                    lineCaliper[i].RunParams.CaliperProjectionLength = caliperWidthScrollBar.Value * 0.001 / resolution;
                    // The search direction is an angle relative to the expected segment: +90
                    // degrees for inward, -90 for outward. Which image side is searched therefore
                    // also depends on the start-to-end order of each segment chosen below.
                    if (inwardSelect.Checked)
                    {
                        lineCaliper[i].RunParams.CaliperSearchDirection = 90*(Math.PI/180);
                    }
                    else
                    {
                        lineCaliper[i].RunParams.CaliperSearchDirection = -90*(Math.PI/180);
                    }
                    if (darkToLightSelect.Checked)
                    {
                        lineCaliper[i].RunParams.CaliperRunParams.Edge0Polarity = CogCaliperPolarityConstants.DarkToLight;
                    }
                    else if (lightToDarkSelect.Checked)
                    {
                        lineCaliper[i].RunParams.CaliperRunParams.Edge0Polarity = CogCaliperPolarityConstants.LightToDark;
                    }
                    else
                    {
                        lineCaliper[i].RunParams.CaliperRunParams.Edge0Polarity = CogCaliperPolarityConstants.DontCare;
                    }
                    lineCaliper[i].RunParams.CaliperRunParams.SingleEdgeScorers.Clear();
                    if (firstEdgeSelect.Checked)
                    {
                        CogCaliperScorerPositionNeg scorer = new CogCaliperScorerPositionNeg();
                        scorer.SetXYParameters(-lineCaliper[i].RunParams.CaliperProjectionLength / 2.0, 
                                               lineCaliper[i].RunParams.CaliperProjectionLength / 2.0,
                                               lineCaliper[i].RunParams.CaliperProjectionLength / 2.0, 1.0, 0);
                        scorer.Scores(1);
                        lineCaliper[i].RunParams.CaliperRunParams.SingleEdgeScorers.Add(scorer);
                    }
                    else
                    {
                        CogCaliperScorerContrast scorer = new CogCaliperScorerContrast();
                        scorer.SetXYParameters(255, 0, 0, 1, 0);
                        scorer.Scores(1);
                        lineCaliper[i].RunParams.CaliperRunParams.SingleEdgeScorers.Add(scorer);
                    }
                    // Records caliper projections and regions so that the drawn model shows each
                    // caliper's search area.
                    lineCaliper[i].LastRunRecordEnable = CogFindLineLastRunRecordConstants.CaliperProjections
                                                        | CogFindLineLastRunRecordConstants.CaliperRegions;
                }

                // Pixel lengths. Each offset moves a line's near end away from the anchor by that
                // distance, and the size extends it further.
                double xSize = xSizeScrollBar.Value * 0.001 / resolution;
                double ySize = ySizeScrollBar.Value * 0.001 / resolution;
                double xOffset = xOffsetScrollBar.Value * 0.001 / resolution;
                double yOffset = yOffsetScrollBar.Value * 0.001 / resolution;
                // Radians from a scroll value read as half-degrees: 90 gives PI * 90 / 360 = PI /
                // 4, that is 45 degrees, matching what the Angle Start label shows.
                double angle = (Math.PI * angleStartScrollBar.Value / 360.0);

                if (cornerLBSelect.Checked)
                {
                    lineCaliper[0].RunParams.ExpectedLineSegment.SetStartEnd(x + (xOffset + xSize) * Math.Cos(angle),
                                                                             y + (xOffset + xSize) * Math.Sin(angle),
                                                                             x + (xOffset) * Math.Cos(angle),
                                                                             y + (xOffset) * Math.Sin(angle));
                    lineCaliper[1].RunParams.ExpectedLineSegment.SetStartEnd(x - (yOffset) * Math.Sin(-angle),
                                                                             y - (yOffset) * Math.Cos(-angle),
                                                                             x - (yOffset + ySize) * Math.Sin(-angle),
                                                                             y - (yOffset + ySize) * Math.Cos(-angle));
                }
                else if (cornerRBSelect.Checked)
                {
                    lineCaliper[0].RunParams.ExpectedLineSegment.SetStartEnd(x + (yOffset + ySize) * Math.Sin(-angle),
                                                                             y + (yOffset + ySize) * Math.Cos(-angle),
                                                                             x + (yOffset) * Math.Sin(-angle),
                                                                             y + (yOffset) * Math.Cos(-angle));
                    lineCaliper[1].RunParams.ExpectedLineSegment.SetStartEnd(x + (xOffset) * Math.Cos(angle),
                                                                             y + (xOffset) * Math.Sin(angle),
                                                                             x + (xOffset + xSize) * Math.Cos(angle),
                                                                             y + (xOffset + xSize) * Math.Sin(angle));
                }
                else if (cornerLTSelect.Checked)
                {
                    lineCaliper[0].RunParams.ExpectedLineSegment.SetStartEnd(x - (yOffset + ySize) * Math.Sin(-angle),
                                                                             y - (yOffset + ySize) * Math.Cos(-angle),
                                                                             x - (yOffset) * Math.Sin(-angle),
                                                                             y - (yOffset) * Math.Cos(-angle));
                    lineCaliper[1].RunParams.ExpectedLineSegment.SetStartEnd(x - (xOffset) * Math.Cos(angle),
                                                                             y - (xOffset) * Math.Sin(angle),
                                                                             x - (xOffset + xSize) * Math.Cos(angle),
                                                                             y - (xOffset + xSize) * Math.Sin(angle));
                }
                else
                {
                    lineCaliper[0].RunParams.ExpectedLineSegment.SetStartEnd(x - (xOffset + xSize) * Math.Cos(angle),
                                                                             y - (xOffset + xSize) * Math.Sin(angle),
                                                                             x - (xOffset) * Math.Cos(angle),
                                                                             y - (xOffset) * Math.Sin(angle));
                    lineCaliper[1].RunParams.ExpectedLineSegment.SetStartEnd(x + (yOffset) * Math.Sin(-angle),
                                                                             y + (yOffset) * Math.Cos(-angle),
                                                                             x + (yOffset + ySize) * Math.Sin(-angle),
                                                                             y + (yOffset + ySize) * Math.Cos(-angle));
                }
                // Only the two tools configured above are drawn; tools 2 and 3 keep whatever they
                // last held.
                for (int i = 0; i < 2; i++)
                {
                    this.markDisplay.DisplayCaliperModel(lineCaliper[i]);
                }
            }
            else if (edgeLeftSelect.Checked || edgeTopSelect.Checked || edgeRightSelect.Checked || edgeBottomSelect.Checked)
            {
                // Single-edge shapes use tool 0 alone, configured the same way as a corner line
                // and anchored at circleShape's center.
                double x = circleShape.CenterX;
                double y = circleShape.CenterY;
                lineCaliper[0].RunParams.CaliperRunParams.ContrastThreshold = contrastThresholdScrollBar.Value;
                lineCaliper[0].RunParams.CaliperRunParams.EdgeMode = CogCaliperEdgeModeConstants.SingleEdge;
                lineCaliper[0].RunParams.CaliperRunParams.Edge0Position = 0.0;
                lineCaliper[0].RunParams.CaliperSearchLength = caliperLengthScrollBar.Value * 0.001 / resolution;
                lineCaliper[0].RunParams.NumCalipers = caliperNumScrollBar.Value;
                lineCaliper[0].RunParams.CaliperProjectionLength = caliperWidthScrollBar.Value * 0.001 / resolution;
                if (inwardSelect.Checked)
                {
                    lineCaliper[0].RunParams.CaliperSearchDirection = 90*(Math.PI/180);
                }
                else
                {
                    lineCaliper[0].RunParams.CaliperSearchDirection = -90*(Math.PI/180);
                }
                if (darkToLightSelect.Checked)
                {
                    lineCaliper[0].RunParams.CaliperRunParams.Edge0Polarity = CogCaliperPolarityConstants.DarkToLight;
                }
                else if (lightToDarkSelect.Checked)
                {
                    lineCaliper[0].RunParams.CaliperRunParams.Edge0Polarity = CogCaliperPolarityConstants.LightToDark;
                }
                else
                {
                    lineCaliper[0].RunParams.CaliperRunParams.Edge0Polarity = CogCaliperPolarityConstants.DontCare;
                }
                lineCaliper[0].RunParams.CaliperRunParams.SingleEdgeScorers.Clear();
                if (firstEdgeSelect.Checked)
                {
                    CogCaliperScorerPositionNeg scorer = new CogCaliperScorerPositionNeg();
                    scorer.SetXYParameters(-lineCaliper[0].RunParams.CaliperProjectionLength / 2.0, 
                                           lineCaliper[0].RunParams.CaliperProjectionLength / 2.0,
                                           lineCaliper[0].RunParams.CaliperProjectionLength / 2.0, 1.0, 0);
                    scorer.Scores(1);
                    lineCaliper[0].RunParams.CaliperRunParams.SingleEdgeScorers.Add(scorer);
                }
                else
                {
                    CogCaliperScorerContrast scorer = new CogCaliperScorerContrast();
                    scorer.SetXYParameters(255, 0, 0, 1, 0);
                    scorer.Scores(1);
                    lineCaliper[0].RunParams.CaliperRunParams.SingleEdgeScorers.Add(scorer);
                }
                lineCaliper[0].LastRunRecordEnable = CogFindLineLastRunRecordConstants.CaliperProjections
                                                    | CogFindLineLastRunRecordConstants.CaliperRegions;
                double xSize = xSizeScrollBar.Value * 0.001 / resolution;
                double ySize = ySizeScrollBar.Value * 0.001 / resolution;
                // Same half-degree rule as the corner branch.
                double angle = (Math.PI * angleStartScrollBar.Value / 360.0);

                // Top and bottom use ySize and lie along the rotated Y axis. At angle 0 with ySize
                // 1000, top runs from (x, y-500) to (x, y+500) and bottom runs the opposite way,
                // so the ±90 degree search direction faces opposite sides for the two.
                if (edgeTopSelect.Checked)
                {
                    lineCaliper[0].RunParams.ExpectedLineSegment.SetStartEnd(x + (ySize / 2.0) * Math.Sin(angle),
                                                                             y - (ySize / 2.0) * Math.Cos(angle),
                                                                             x - (ySize / 2.0) * Math.Sin(angle),
                                                                             y + (ySize / 2.0) * Math.Cos(angle));
                }
                else if (edgeBottomSelect.Checked)
                {
                    lineCaliper[0].RunParams.ExpectedLineSegment.SetStartEnd(x - (ySize / 2.0) * Math.Sin(angle),
                                                                             y + (ySize / 2.0) * Math.Cos(angle),
                                                                             x + (ySize / 2.0) * Math.Sin(angle),
                                                                             y - (ySize / 2.0) * Math.Cos(angle));
                }
                else if (edgeLeftSelect.Checked)
                {
                    // Left and right use xSize along the rotated X axis. At angle 0 with xSize
                    // 1000, left runs from (x+500, y) to (x-500, y), and right runs the reverse
                    // way.
                    lineCaliper[0].RunParams.ExpectedLineSegment.SetStartEnd(x + (xSize / 2.0) * Math.Cos(angle),
                                                                             y + (xSize / 2.0) * Math.Sin(angle),
                                                                             x - (xSize / 2.0) * Math.Cos(angle),
                                                                             y - (xSize / 2.0) * Math.Sin(angle));
                }
                else
                {
                    lineCaliper[0].RunParams.ExpectedLineSegment.SetStartEnd(x - (xSize / 2.0) * Math.Cos(angle),
                                                                             y - (xSize / 2.0) * Math.Sin(angle),
                                                                             x + (xSize / 2.0) * Math.Cos(angle),
                                                                             y + (xSize / 2.0) * Math.Sin(angle));
                }
                this.markDisplay.DisplayCaliperModel(lineCaliper[0]);
            }
            else if (rectangleSelect.Checked)
            {
                // Plain rectangle: only its side lengths are set here. The angle bar's handler
                // sets its rotation, and the mouse handler sets its center.
                rectangleShape.SideXLength = xSizeScrollBar.Value * 0.001 / resolution;
                rectangleShape.SideYLength = ySizeScrollBar.Value * 0.001 / resolution;
                this.markDisplay.InteractiveGraphics.Add(this.rectangleShape, null, false);
            }
            else if (rectangleCaliperSelect.Checked)
            {
                // Rectangle caliper: all four tools receive the same caliper settings, then one
                // side each.
                double x = circleShape.CenterX;
                double y = circleShape.CenterY;
                for (int i = 0; i < 4; i++)
                {
                    lineCaliper[i].RunParams.CaliperRunParams.ContrastThreshold = contrastThresholdScrollBar.Value;
                    lineCaliper[i].RunParams.CaliperRunParams.EdgeMode = CogCaliperEdgeModeConstants.SingleEdge;
                    lineCaliper[i].RunParams.CaliperRunParams.Edge0Position = 0.0;
                    lineCaliper[i].RunParams.CaliperSearchLength = caliperLengthScrollBar.Value * 0.001 / resolution;
                    lineCaliper[i].RunParams.NumCalipers = caliperNumScrollBar.Value;
                    lineCaliper[i].RunParams.CaliperProjectionLength = caliperWidthScrollBar.Value * 0.001 / resolution;
                    if (inwardSelect.Checked)
                    {
                        lineCaliper[i].RunParams.CaliperSearchDirection = 90*(Math.PI/180);
                    }
                    else
                    {
                        lineCaliper[i].RunParams.CaliperSearchDirection = -90*(Math.PI/180);
                    }
                    if (darkToLightSelect.Checked)
                    {
                        lineCaliper[i].RunParams.CaliperRunParams.Edge0Polarity = CogCaliperPolarityConstants.DarkToLight;
                    }
                    else if (lightToDarkSelect.Checked)
                    {
                        lineCaliper[i].RunParams.CaliperRunParams.Edge0Polarity = CogCaliperPolarityConstants.LightToDark;
                    }
                    else
                    {
                        lineCaliper[i].RunParams.CaliperRunParams.Edge0Polarity = CogCaliperPolarityConstants.DontCare;
                    }
                    lineCaliper[i].RunParams.CaliperRunParams.SingleEdgeScorers.Clear();
                    if (firstEdgeSelect.Checked)
                    {
                        CogCaliperScorerPositionNeg scorer = new CogCaliperScorerPositionNeg();
                        scorer.SetXYParameters(-lineCaliper[i].RunParams.CaliperProjectionLength / 2.0, 
                                               lineCaliper[i].RunParams.CaliperProjectionLength / 2.0,
                                               lineCaliper[i].RunParams.CaliperProjectionLength / 2.0, 1.0, 0);
                        scorer.Scores(1);
                        lineCaliper[i].RunParams.CaliperRunParams.SingleEdgeScorers.Add(scorer);
                    }
                    else
                    {
                        CogCaliperScorerContrast scorer = new CogCaliperScorerContrast();
                        scorer.SetXYParameters(255, 0, 0, 1, 0);
                        scorer.Scores(1);
                        lineCaliper[i].RunParams.CaliperRunParams.SingleEdgeScorers.Add(scorer);
                    }
                    lineCaliper[i].LastRunRecordEnable = CogFindLineLastRunRecordConstants.CaliperProjections
                                                        | CogFindLineLastRunRecordConstants.CaliperRegions;
                }

                // Half side lengths in pixels, because the corners sit symmetrically about the
                // anchor.
                double xSize = xSizeScrollBar.Value * 0.001 / resolution/2.0;
                double ySize = ySizeScrollBar.Value * 0.001 / resolution/2.0;
                double angle = (Math.PI * angleStartScrollBar.Value / 360.0);
                
                // The corners are the half-size offsets (-,-), (+,-), (+,+) and (-,+), rotated by
                // the angle. At angle 0 with half-sizes 500 and 250, they are (-500,-250),
                // (500,-250), (500,250) and (-500,250).
                double x0 = -xSize * Math.Cos(angle) - -ySize * Math.Sin(angle);
                double y0 = -xSize * Math.Sin(angle) + -ySize * Math.Cos(angle);
                double x1 = (xSize) * Math.Cos(angle) - -ySize * Math.Sin(angle);
                double y1 = (xSize) * Math.Sin(angle) + -ySize * Math.Cos(angle);
                double x2 = (xSize) * Math.Cos(angle) - (ySize) * Math.Sin(angle);
                double y2 = (xSize) * Math.Sin(angle) + (ySize) * Math.Cos(angle);
                double x3 = -xSize * Math.Cos(angle) - (ySize) * Math.Sin(angle);
                double y3 = -xSize * Math.Sin(angle) + (ySize) * Math.Cos(angle);

                // Each tool spans consecutive corners (0 to 1, 1 to 2, 2 to 3, 3 to 0), so all
                // sides wind the same way and the ±90 degree search faces the same side on every
                // one. measureButton_Click intersects neighbouring sides in the same order.
                lineCaliper[0].RunParams.ExpectedLineSegment.SetStartEnd(x + x0, y + y0, x + x1, y + y1);
                lineCaliper[1].RunParams.ExpectedLineSegment.SetStartEnd(x + x1, y + y1, x + x2, y + y2);
                lineCaliper[2].RunParams.ExpectedLineSegment.SetStartEnd(x + x2, y + y2, x + x3, y + y3);
                lineCaliper[3].RunParams.ExpectedLineSegment.SetStartEnd(x + x3, y + y3, x + x0, y + y0);

                for (int i = 0; i < 4; i++)
                {
                    this.markDisplay.DisplayCaliperModel(lineCaliper[i]);
                }
            }
        }

        /// <summary>
        /// Centres the up/down pairs horizontally and the left/right pairs vertically in the
        /// display panel, 10 pixels apart. For example, a panel 567 wide puts upLarge at x 228 and
        /// up at x 288.
        /// </summary>
        private void setButtonPosition()
        {
            int offset = 50;
            this.upLargeButton.Location = new Point(displayPanel.Width/2 - offset - 5, 25);
            this.upButton.Location = new Point(displayPanel.Width/2 + 5, 25);
            this.downLargeButton.Location =
                new Point(displayPanel.Width/2 - offset - 5, displayPanel.Height - this.downButton.Height/2 - 50);
            this.downButton.Location =
                new Point(displayPanel.Width/2 + 5, displayPanel.Height - this.downButton.Height/2 - 50);
            this.leftLargeButton.Location = new Point(26, displayPanel.Height/2 - offset - 5);
            this.leftButton.Location = new Point(26, displayPanel.Height/2 + 5);
            // The right pair keeps a 26-pixel margin from the right edge, mirroring the left
            // pair's x of 26.
            this.rightLargeButton.Location =
                new Point(displayPanel.Width - this.rightButton.Width - 26, displayPanel.Height/2 - offset - 5);
            this.rightButton.Location =
                new Point(displayPanel.Width - this.rightButton.Width - 26, displayPanel.Height/2 + 5);
        }

        /// <summary>
        /// Button visibility is also the editing flag that other handlers test through
        /// upButton.Visible, so hiding the buttons ends editing.
        /// </summary>
        private void setMoveButtonVisible(bool sw)
        {
            this.upButton.Visible = sw;
            this.upLargeButton.Visible = sw;
            this.downButton.Visible = sw;
            this.downLargeButton.Visible = sw;
            this.leftButton.Visible = sw;
            this.leftLargeButton.Visible = sw;
            this.rightButton.Visible = sw;
            this.rightLargeButton.Visible = sw;
        }

        /// <summary>
        /// Runs both for the button being checked and for the one being unchecked in the group, and
        /// only the checked one does the work. It colours the selection, enables the controls that
        /// matter for the chosen shape, and labels X Size as Diameter for circles.
        /// </summary>
        private void shapeSelect_CheckedChanged(object sender, System.EventArgs e)
        {
            if (((RadioButton) sender).Checked)
            {
                ((RadioButton) sender).BackColor = Color.Blue;
                // Plain circle: only the diameter bar stays active, since nothing is searched.
                if (circleSelect.Checked)
                {
                    this.searchModeGroup.Enabled = false;
                    this.searchDirectionGroup.Enabled = false;
                    this.edgePolarityGroup.Enabled = false;

                    this.xSizeScrollBar.Enabled = true;
                    this.xSizeLabel.Enabled = true;
                    this.xSizeLabel.Text = "Diameter = " + (xSizeScrollBar.Value * 0.001).ToString("F3") + " [mm]";
                    this.ySizeScrollBar.Enabled = false;
                    this.ySizeLabel.Enabled = false;
                    this.angleStartScrollBar.Enabled = false;
                    this.angleStartLabel.Enabled = false;
                    this.angleSpanScrollBar.Enabled = false;
                    this.angleSpanLabel.Enabled = false;
                    this.xOffsetScrollBar.Enabled = false;
                    this.xOffsetLabel.Enabled = false;
                    this.yOffsetScrollBar.Enabled = false;
                    this.yOffsetLabel.Enabled = false;
                    this.caliperNumScrollBar.Enabled = false;
                    this.caliperNumLabel.Enabled = false;
                    this.caliperWidthScrollBar.Enabled = false;
                    this.caliperWidthLabel.Enabled = false;
                    this.caliperLengthScrollBar.Enabled = false;
                    this.caliperLengthLabel.Enabled = false;
                    this.contrastThresholdScrollBar.Enabled = false;
                    this.contrastThresholdLabel.Enabled = false;
                    this.rmsErrorScrollBar.Enabled = false;
                    this.rmsErrorLabel.Enabled = false;
                    this.filterSizeScrollBar.Enabled = false;
                    this.filterSizeLabel.Enabled = false;
                }
                else if (circleCaliperSelect.Checked)
                {
                    // Circle caliper: the diameter, arc angles and every caliper setting are
                    // active; Y size and the offsets are not read.
                    this.searchModeGroup.Enabled = true;
                    this.searchDirectionGroup.Enabled = true;
                    this.edgePolarityGroup.Enabled = true;

                    this.xSizeScrollBar.Enabled = true;
                    this.xSizeLabel.Enabled = true;
                    this.xSizeLabel.Text = "Diameter = " + (xSizeScrollBar.Value * 0.001).ToString("F3") + " [mm]";
                    this.ySizeScrollBar.Enabled = false;
                    this.ySizeLabel.Enabled = false;
                    this.angleStartScrollBar.Enabled = true;
                    this.angleStartLabel.Enabled = true;
                    this.angleSpanScrollBar.Enabled = true;
                    this.angleSpanLabel.Enabled = true;
                    this.xOffsetScrollBar.Enabled = false;
                    this.xOffsetLabel.Enabled = false;
                    this.yOffsetScrollBar.Enabled = false;
                    this.yOffsetLabel.Enabled = false;
                    this.caliperNumScrollBar.Enabled = true;
                    this.caliperNumLabel.Enabled = true;
                    this.caliperWidthScrollBar.Enabled = true;
                    this.caliperWidthLabel.Enabled = true;
                    this.caliperLengthScrollBar.Enabled = true;
                    this.caliperLengthLabel.Enabled = true;
                    this.contrastThresholdScrollBar.Enabled = true;
                    this.contrastThresholdLabel.Enabled = true;
                    this.rmsErrorScrollBar.Enabled = true;
                    this.rmsErrorLabel.Enabled = true;
                    this.filterSizeScrollBar.Enabled = true;
                    this.filterSizeLabel.Enabled = true;
                }
                else if (cornerLTSelect.Checked || cornerRTSelect.Checked || cornerLBSelect.Checked || cornerRBSelect.Checked)
                {
                    // Corners use the sizes, offsets and start angle; the angle span applies only
                    // to arcs.
                    this.searchModeGroup.Enabled = true;
                    this.searchDirectionGroup.Enabled = true;
                    this.edgePolarityGroup.Enabled = true;

                    this.xSizeScrollBar.Enabled = true;
                    this.xSizeLabel.Enabled = true;
                    this.xSizeLabel.Text = "X Size = " + (xSizeScrollBar.Value * 0.001).ToString("F3") + " [mm]";
                    this.ySizeScrollBar.Enabled = true;
                    this.ySizeLabel.Enabled = true;
                    this.angleStartScrollBar.Enabled = true;
                    this.angleStartLabel.Enabled = true;
                    this.angleSpanScrollBar.Enabled = false;
                    this.angleSpanLabel.Enabled = false;
                    this.xOffsetScrollBar.Enabled = true;
                    this.xOffsetLabel.Enabled = true;
                    this.yOffsetScrollBar.Enabled = true;
                    this.yOffsetLabel.Enabled = true;
                    this.caliperNumScrollBar.Enabled = true;
                    this.caliperNumLabel.Enabled = true;
                    this.caliperWidthScrollBar.Enabled = true;
                    this.caliperWidthLabel.Enabled = true;
                    this.caliperLengthScrollBar.Enabled = true;
                    this.caliperLengthLabel.Enabled = true;
                    this.contrastThresholdScrollBar.Enabled = true;
                    this.contrastThresholdLabel.Enabled = true;
                    this.rmsErrorScrollBar.Enabled = true;
                    this.rmsErrorLabel.Enabled = true;
                    this.filterSizeScrollBar.Enabled = true;
                    this.filterSizeLabel.Enabled = true;
                }
                else if (edgeLeftSelect.Checked || edgeTopSelect.Checked || edgeRightSelect.Checked || edgeBottomSelect.Checked)
                {
                    // Edges use the sizes and start angle but no offsets, because the segment is
                    // centred on the anchor.
                    this.searchModeGroup.Enabled = true;
                    this.searchDirectionGroup.Enabled = true;
                    this.edgePolarityGroup.Enabled = true;

                    this.xSizeScrollBar.Enabled = true;
                    this.xSizeLabel.Enabled = true;
                    this.xSizeLabel.Text = "X Size = " + (xSizeScrollBar.Value * 0.001).ToString("F3") + " [mm]";
                    this.ySizeScrollBar.Enabled = true;
                    this.ySizeLabel.Enabled = true;
                    this.angleStartScrollBar.Enabled = true;
                    this.angleStartLabel.Enabled = true;
                    this.angleSpanScrollBar.Enabled = false;
                    this.angleSpanLabel.Enabled = false;
                    this.xOffsetScrollBar.Enabled = false;
                    this.xOffsetLabel.Enabled = false;
                    this.yOffsetScrollBar.Enabled = false;
                    this.yOffsetLabel.Enabled = false;
                    this.caliperNumScrollBar.Enabled = true;
                    this.caliperNumLabel.Enabled = true;
                    this.caliperWidthScrollBar.Enabled = true;
                    this.caliperWidthLabel.Enabled = true;
                    this.caliperLengthScrollBar.Enabled = true;
                    this.caliperLengthLabel.Enabled = true;
                    this.contrastThresholdScrollBar.Enabled = true;
                    this.contrastThresholdLabel.Enabled = true;
                    this.rmsErrorScrollBar.Enabled = true;
                    this.rmsErrorLabel.Enabled = true;
                    this.filterSizeScrollBar.Enabled = true;
                    this.filterSizeLabel.Enabled = true;
                }
                else if (rectangleSelect.Checked)
                {
                    // Plain rectangle: the option groups stay enabled, but every caliper setting
                    // is turned off because no edge search runs.
                    this.searchModeGroup.Enabled = true;
                    this.searchDirectionGroup.Enabled = true;
                    this.edgePolarityGroup.Enabled = true;

                    this.xSizeScrollBar.Enabled = true;
                    this.xSizeLabel.Enabled = true;
                    this.xSizeLabel.Text = "X Size = " + (xSizeScrollBar.Value * 0.001).ToString("F3") + " [mm]";
                    this.ySizeScrollBar.Enabled = true;
                    this.ySizeLabel.Enabled = true;
                    this.angleStartScrollBar.Enabled = true;
                    this.angleStartLabel.Enabled = true;
                    this.angleSpanScrollBar.Enabled = false;
                    this.angleSpanLabel.Enabled = false;
                    this.xOffsetScrollBar.Enabled = false;
                    this.xOffsetLabel.Enabled = false;
                    this.yOffsetScrollBar.Enabled = false;
                    this.yOffsetLabel.Enabled = false;
                    this.caliperNumScrollBar.Enabled = false;
                    this.caliperNumLabel.Enabled = false;
                    this.caliperWidthScrollBar.Enabled = false;
                    this.caliperWidthLabel.Enabled = false;
                    this.caliperLengthScrollBar.Enabled = false;
                    this.caliperLengthLabel.Enabled = false;
                    this.contrastThresholdScrollBar.Enabled = false;
                    this.contrastThresholdLabel.Enabled = false;
                    this.rmsErrorScrollBar.Enabled = false;
                    this.rmsErrorLabel.Enabled = false;
                    this.filterSizeScrollBar.Enabled = false;
                    this.filterSizeLabel.Enabled = false;
                }
                else if (rectangleCaliperSelect.Checked)
                {
                    // Rectangle caliper: like the edges, sizes, start angle and all caliper
                    // settings are active, but no offsets.
                    this.searchModeGroup.Enabled = true;
                    this.searchDirectionGroup.Enabled = true;
                    this.edgePolarityGroup.Enabled = true;

                    this.xSizeScrollBar.Enabled = true;
                    this.xSizeLabel.Enabled = true;
                    this.xSizeLabel.Text = "X Size = " + (xSizeScrollBar.Value * 0.001).ToString("F3") + " [mm]";
                    this.ySizeScrollBar.Enabled = true;
                    this.ySizeLabel.Enabled = true;
                    this.angleStartScrollBar.Enabled = true;
                    this.angleStartLabel.Enabled = true;
                    this.angleSpanScrollBar.Enabled = false;
                    this.angleSpanLabel.Enabled = false;
                    this.xOffsetScrollBar.Enabled = false;
                    this.xOffsetLabel.Enabled = false;
                    this.yOffsetScrollBar.Enabled = false;
                    this.yOffsetLabel.Enabled = false;
                    this.caliperNumScrollBar.Enabled = true;
                    this.caliperNumLabel.Enabled = true;
                    this.caliperWidthScrollBar.Enabled = true;
                    this.caliperWidthLabel.Enabled = true;
                    this.caliperLengthScrollBar.Enabled = true;
                    this.caliperLengthLabel.Enabled = true;
                    this.contrastThresholdScrollBar.Enabled = true;
                    this.contrastThresholdLabel.Enabled = true;
                    this.rmsErrorScrollBar.Enabled = true;
                    this.rmsErrorLabel.Enabled = true;
                    this.filterSizeScrollBar.Enabled = true;
                    this.filterSizeLabel.Enabled = true;
                }
                // Redraws only while editing; otherwise the selection just prepares the controls
                // for the next + Model.
                if (this.upButton.Visible)
                {
                    redrawModel();
                }
            }
            else
            {
                ((RadioButton) sender).BackColor = Color.Transparent;
            }
        }

        /// <summary>
        /// Wired to both MouseDown and MouseMove, so a left click places the model and dragging
        /// with the left button moves it. The Pointer check keeps it from acting when the toolbar
        /// has switched the display into another mouse mode.
        /// </summary>
        private void markDisplay_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (this.markDisplay.MouseMode != Cognex.VisionPro.Display.CogDisplayMouseModeConstants.Pointer)
                {
                    return;
                }
                // Maps the mouse position from display coordinates into the image space that the
                // tools use. The cast assumes a linear transform and throws for any other kind.
                CogTransform2DLinear displayTransform = 
                    (CogTransform2DLinear)this.markDisplay.GetTransform(".", "*");
                double x, y;
                displayTransform.MapPoint(e.X, e.Y, out x, out y);
                // The plain shapes and the arc share the new center; below, the segments of the
                // selected line shape are placed from the same point.
                circleShape.CenterX = x;
                circleShape.CenterY = y;
                rectangleShape.CenterX = x;
                rectangleShape.CenterY = y;
                circleCaliper.RunParams.ExpectedCircularArc.CenterX = x;
                circleCaliper.RunParams.ExpectedCircularArc.CenterY = y;
                // Same pixel sizes, offsets and half-degree angle as redrawModel, so the segments
                // land where a redraw would put them.
                double xSize = xSizeScrollBar.Value * 0.001 / resolution;
                double ySize = ySizeScrollBar.Value * 0.001 / resolution;
                double xOffset = xOffsetScrollBar.Value * 0.001 / resolution;
                double yOffset = yOffsetScrollBar.Value * 0.001 / resolution;
                double angle = (Math.PI * angleStartScrollBar.Value / 360.0);

                // Only the selected shape's segments are updated; tools that shape does not use
                // are left as they were.
                if (cornerLBSelect.Checked)
                {
                    lineCaliper[0].RunParams.ExpectedLineSegment.SetStartEnd(x + (xOffset + xSize) * Math.Cos(angle),
                                                                             y + (xOffset + xSize) * Math.Sin(angle),
                                                                             x + (xOffset) * Math.Cos(angle),
                                                                             y + (xOffset) * Math.Sin(angle));
                    lineCaliper[1].RunParams.ExpectedLineSegment.SetStartEnd(x - (yOffset) * Math.Sin(-angle),
                                                                             y - (yOffset) * Math.Cos(-angle),
                                                                             x - (yOffset + ySize) * Math.Sin(-angle),
                                                                             y - (yOffset + ySize) * Math.Cos(-angle));
                }
                else if (cornerRBSelect.Checked)
                {
                    lineCaliper[0].RunParams.ExpectedLineSegment.SetStartEnd(x + (yOffset + ySize) * Math.Sin(-angle),
                                                                             y + (yOffset + ySize) * Math.Cos(-angle),
                                                                             x + (yOffset) * Math.Sin(-angle),
                                                                             y + (yOffset) * Math.Cos(-angle));
                    lineCaliper[1].RunParams.ExpectedLineSegment.SetStartEnd(x + (xOffset) * Math.Cos(angle),
                                                                             y + (xOffset) * Math.Sin(angle),
                                                                             x + (xOffset + xSize) * Math.Cos(angle),
                                                                             y + (xOffset + xSize) * Math.Sin(angle));
                }
                else if (cornerLTSelect.Checked)
                {
                    lineCaliper[0].RunParams.ExpectedLineSegment.SetStartEnd(x - (yOffset + ySize) * Math.Sin(-angle),
                                                                             y - (yOffset + ySize) * Math.Cos(-angle),
                                                                             x - (yOffset) * Math.Sin(-angle),
                                                                             y - (yOffset) * Math.Cos(-angle));
                    lineCaliper[1].RunParams.ExpectedLineSegment.SetStartEnd(x - (xOffset) * Math.Cos(angle),
                                                                             y - (xOffset) * Math.Sin(angle),
                                                                             x - (xOffset + xSize) * Math.Cos(angle),
                                                                             y - (xOffset + xSize) * Math.Sin(angle));
                }
                else if(cornerRTSelect.Checked)
                {
                    lineCaliper[0].RunParams.ExpectedLineSegment.SetStartEnd(x - (xOffset + xSize) * Math.Cos(angle),
                                                                             y - (xOffset + xSize) * Math.Sin(angle),
                                                                             x - (xOffset) * Math.Cos(angle),
                                                                             y - (xOffset) * Math.Sin(angle));
                    lineCaliper[1].RunParams.ExpectedLineSegment.SetStartEnd(x + (yOffset) * Math.Sin(-angle),
                                                                             y + (yOffset) * Math.Cos(-angle),
                                                                             x + (yOffset + ySize) * Math.Sin(-angle),
                                                                             y + (yOffset + ySize) * Math.Cos(-angle));
                }
                else if (edgeTopSelect.Checked)
                {
                    lineCaliper[0].RunParams.ExpectedLineSegment.SetStartEnd(x + (ySize / 2.0) * Math.Sin(angle),
                                                                             y - (ySize / 2.0) * Math.Cos(angle),
                                                                             x - (ySize / 2.0) * Math.Sin(angle),
                                                                             y + (ySize / 2.0) * Math.Cos(angle));
                }
                else if (edgeBottomSelect.Checked)
                {
                    lineCaliper[0].RunParams.ExpectedLineSegment.SetStartEnd(x - (ySize / 2.0) * Math.Sin(angle),
                                                                             y + (ySize / 2.0) * Math.Cos(angle),
                                                                             x + (ySize / 2.0) * Math.Sin(angle),
                                                                             y - (ySize / 2.0) * Math.Cos(angle));
                }
                else if (edgeLeftSelect.Checked)
                {
                    lineCaliper[0].RunParams.ExpectedLineSegment.SetStartEnd(x + (xSize / 2.0) * Math.Cos(angle),
                                                                             y + (xSize / 2.0) * Math.Sin(angle),
                                                                             x - (xSize / 2.0) * Math.Cos(angle),
                                                                             y - (xSize / 2.0) * Math.Sin(angle));
                }
                else if (edgeRightSelect.Checked)
                {
                    lineCaliper[0].RunParams.ExpectedLineSegment.SetStartEnd(x - (xSize / 2.0) * Math.Cos(angle),
                                                                             y - (xSize / 2.0) * Math.Sin(angle),
                                                                             x + (xSize / 2.0) * Math.Cos(angle),
                                                                             y + (xSize / 2.0) * Math.Sin(angle));
                }
                else if (rectangleCaliperSelect.Checked)
                {
                    // The halving is done inline here, which gives the same corners as the
                    // half-sizes in redrawModel's rectangle branch.
                    double x0 = -xSize / 2 * Math.Cos(angle) - -ySize / 2 * Math.Sin(angle);
                    double y0 = -xSize / 2 * Math.Sin(angle) + -ySize / 2 * Math.Cos(angle);
                    double x1 = (xSize / 2) * Math.Cos(angle) - -ySize / 2 * Math.Sin(angle);
                    double y1 = (xSize / 2) * Math.Sin(angle) + -ySize / 2 * Math.Cos(angle);
                    double x2 = (xSize / 2) * Math.Cos(angle) - (ySize / 2) * Math.Sin(angle);
                    double y2 = (xSize / 2) * Math.Sin(angle) + (ySize / 2) * Math.Cos(angle);
                    double x3 = -xSize / 2 * Math.Cos(angle) - (ySize / 2) * Math.Sin(angle);
                    double y3 = -xSize / 2 * Math.Sin(angle) + (ySize / 2) * Math.Cos(angle);

                    lineCaliper[0].RunParams.ExpectedLineSegment.SetStartEnd(x + x0, y + y0, x + x1, y + y1);
                    lineCaliper[1].RunParams.ExpectedLineSegment.SetStartEnd(x + x1, y + y1, x + x2, y + y2);
                    lineCaliper[2].RunParams.ExpectedLineSegment.SetStartEnd(x + x2, y + y2, x + x3, y + y3);
                    lineCaliper[3].RunParams.ExpectedLineSegment.SetStartEnd(x + x3, y + y3, x + x0, y + y0);
                }
            }
        }

        /// <summary>
        /// Updates the sender's label and, for the circle-related bars, the circle tool and plain
        /// shapes straight away. Every other tool setting reaches the tools through the redraw at
        /// the end, which runs only while editing.
        /// </summary>
        private void scrollBar_ValueChanged(object sender, System.EventArgs e)
        {
            // Compares by reference with each bar, so at most one branch runs per event.
            if (sender.Equals(this.xSizeScrollBar))
            {
                // The plain circle and the arc radius both follow the diameter: 2000 at resolution
                // 0.001 gives a radius of 1000 pixels.
                circleShape.Radius = (xSizeScrollBar.Value / 2.0) * 0.001 / this.resolution;
                circleCaliper.RunParams.ExpectedCircularArc.Radius = (xSizeScrollBar.Value / 2.0) * 0.001 / this.resolution;
                if (circleSelect.Checked || circleCaliperSelect.Checked)
                {
                    xSizeLabel.Text = "Diameter = " + (xSizeScrollBar.Value * 0.001).ToString("F3") + " [mm]";
                }
                else
                {
                    xSizeLabel.Text = "X Size = " + (xSizeScrollBar.Value * 0.001).ToString("F3") + " [mm]";
                }
            }
            else if (sender.Equals(this.ySizeScrollBar))
            {
                ySizeLabel.Text = "Y Size = " + (ySizeScrollBar.Value * 0.001).ToString("F3") + " [mm]";
            }
            else if (sender.Equals(this.angleStartScrollBar))
            {
                // The arc start and the plain rectangle's rotation take the raw value as degrees,
                // while the label shows half of it: 90 is labelled as 45.
                circleCaliper.RunParams.ExpectedCircularArc.AngleStart = Cognex.VisionPro.CogMisc.DegToRad(angleStartScrollBar.Value);
                rectangleShape.Rotation = Cognex.VisionPro.CogMisc.DegToRad(angleStartScrollBar.Value);
                angleStartLabel.Text = "Angle Start = " + (angleStartScrollBar.Value / 2.0) + " [degree]";
            }
            else if (sender.Equals(this.angleSpanScrollBar))
            {
                circleCaliper.RunParams.ExpectedCircularArc.AngleSpan = Cognex.VisionPro.CogMisc.DegToRad(angleSpanScrollBar.Value);
                angleSpanLabel.Text = "Angle Span = " + angleSpanScrollBar.Value + " [degree]";
            }
            else if (sender.Equals(this.xOffsetScrollBar))
            {
                xOffsetLabel.Text = "X Offset = " + (xOffsetScrollBar.Value * 0.001).ToString("F3") + " [mm]";
            }
            else if (sender.Equals(this.yOffsetScrollBar))
            {
                yOffsetLabel.Text = "Y Offset = " + (yOffsetScrollBar.Value * 0.001).ToString("F3") + " [mm]";
            }
            else if (sender.Equals(this.caliperNumScrollBar))
            {
                // Caliper count, search length and width reach the circle tool here; the line
                // tools get them in redrawModel.
                circleCaliper.RunParams.NumCalipers = caliperNumScrollBar.Value;
                caliperNumLabel.Text = "Number of Caliper = " + caliperNumScrollBar.Value;
            }
            else if (sender.Equals(this.caliperLengthScrollBar))
            {
                circleCaliper.RunParams.CaliperSearchLength = caliperLengthScrollBar.Value * 0.001 / resolution;
                caliperLengthLabel.Text = "Caliper Length = " + (caliperLengthScrollBar.Value * 0.001).ToString("F3") + " [mm]";
            }
            else if (sender.Equals(this.caliperWidthScrollBar))
            {
                circleCaliper.RunParams.CaliperProjectionLength = caliperWidthScrollBar.Value * 0.001 / resolution;
                caliperWidthLabel.Text = "Caliper Width = " + (caliperWidthScrollBar.Value * 0.001).ToString("F3") + " [mm]";
            }
            else if (sender.Equals(this.contrastThresholdScrollBar))
            {
                contrastThresholdLabel.Text = "Contrast Threshold = " + contrastThresholdScrollBar.Value;
            }
            else if (sender.Equals(this.rmsErrorScrollBar))
            {
                rmsErrorLabel.Text = "Max RMS Error = " + (rmsErrorScrollBar.Value * 0.001).ToString("F3") + " [mm]";
            }
            else if (sender.Equals(this.filterSizeScrollBar))
            {
                filterSizeLabel.Text = "Filter Size in Pixels = " + filterSizeScrollBar.Value;
            }
            // Redraws only while a model is being edited.
            if (this.upButton.Visible)
            {
                redrawModel();
            }
        }

        /// <summary>
        /// Same select-and-highlight pattern as the shape buttons; the new direction reaches the
        /// tools through redrawModel.
        /// </summary>
        private void searchDirectionSelect_CheckedChanged(object sender, System.EventArgs e)
        {
            if (((RadioButton) sender).Checked)
            {
                ((RadioButton) sender).BackColor = Color.Blue;
                if (this.upButton.Visible)
                {
                    redrawModel();
                }
            }
            else
            {
                ((RadioButton) sender).BackColor = Color.Transparent;
            }
        }

        /// <summary>
        /// Same pattern for the edge method; redrawModel swaps the scorer to match.
        /// </summary>
        private void searchModeSelect_CheckedChanged(object sender, System.EventArgs e)
        {
            if (((RadioButton) sender).Checked)
            {
                ((RadioButton) sender).BackColor = Color.Blue;
                if (this.upButton.Visible)
                {
                    redrawModel();
                }
            }
            else
            {
                ((RadioButton) sender).BackColor = Color.Transparent;
            }
        }
        /// <summary>
        /// Same pattern for polarity; redrawModel maps the checked button to the tool's
        /// Edge0Polarity.
        /// </summary>
        private void edgePolaritySelect_CheckedChanged(object sender, System.EventArgs e)
        {
            if (((RadioButton) sender).Checked)
            {
                ((RadioButton) sender).BackColor = Color.Blue;
                if (this.upButton.Visible)
                {
                    redrawModel();
                }
            }
            else
            {
                ((RadioButton) sender).BackColor = Color.Transparent;
            }
        }

        /// <summary>
        /// Runs the selected model on the current image while editing, converts the found geometry
        /// from pixels to millimetres, and appends the shapes and results as one history entry. On
        /// a failure it restores the history display, leaves editing and records nothing.
        /// </summary>
        private void measureButton_Click(object sender, System.EventArgs e)
        {
            // No model is being edited, so there is nothing to run.
            if (this.upButton.Visible == false)
            {
                return;
            }
            MarkShapes shapes = new MarkShapes();
            MarkResults results = new MarkResults();
            if (circleCaliperSelect.Checked)
            {
                // Retry loop: each failed attempt ignores one more outlier point in the fit, up to
                // caliper count - 2 attempts. With 20 calipers, that is at most 18 runs ignoring 0
                // to 17 points.
                circleCaliper.RunParams.NumToIgnore = 0;
                int i;
                for (i = 0; i < caliperNumScrollBar.Value - 2; i++)
                {
                    circleCaliper.Run();
                    try
                    {
                        // Accepts the first fit that found points and whose RMS error is below the
                        // limit in pixels; a limit of 5 at resolution 0.001 means 5 pixels. Any
                        // exception while reading the results, such as when the run left none,
                        // aborts the measurement.
                        if (circleCaliper.Results.NumPointsFound != 0 &&
                            circleCaliper.Results.RMSError < rmsErrorScrollBar.Value * 0.001 / resolution)
                        {
                            break;
                        }
                    }
                    catch
                    {
                        // Failure path: redraw only the stored history, hide the move buttons and
                        // leave without recording.
                        this.markDisplay.ClearResults();
                        this.markDisplay.Shapes = AllShapes;
                        this.markDisplay.Results = AllResults;
                        this.markDisplay.DisplayResults(3);
                        setMoveButtonVisible(false);
                        return;
                    }
                    // The count grows only after a rejected fit, so a break keeps the value that
                    // produced the accepted result.
                    circleCaliper.RunParams.NumToIgnore++;
                }
                // The loop ended without a break, so no attempt met the limit. This is also true
                // when the count is 2 or less and the loop never runs.
                if (i >= caliperNumScrollBar.Value - 2)
                {
                    this.markDisplay.ClearResults();
                    this.markDisplay.Shapes = AllShapes;
                    this.markDisplay.Results = AllResults;
                    this.markDisplay.DisplayResults(3);
                    setMoveButtonVisible(false);
                    return;
                }
                // Converts pixels to millimetres. The third result value is the diameter, Radius *
                // 2, and the RMS error is scaled the same way.
                Cognex.VisionPro.CogCircle res = circleCaliper.Results.GetCircle();
                double px = res.CenterX * resolution;
                double py = res.CenterY * resolution;
                double pr = res.Radius * 2.0 * resolution;
                double ps = circleCaliper.Results.RMSError * resolution;
                // DelayShift is subtracted from X only.
                results.Add(new MarkResult(px - DelayShift, py, pr, 0.0, ps,MarkResult.AlignType.ManualCircleCaliper));
                // The run-record flags are set after the accepted run, just before
                // CreateLastRunRecord builds the stored shapes from it.
                circleCaliper.LastRunRecordEnable = CogFindCircleLastRunRecordConstants.CaliperProjections
                                                    | CogFindCircleLastRunRecordConstants.RawResults
                                                    | CogFindCircleLastRunRecordConstants.CaliperRegions;
                shapes.Add(circleCaliper.CreateLastRunRecord());
            }
            else if (cornerLTSelect.Checked || cornerLBSelect.Checked || cornerRTSelect.Checked || cornerRBSelect.Checked)
            {
                // Corner: each of the two lines goes through its own retry loop. If either fails,
                // nothing is recorded.
                Cognex.VisionPro.CogLineSegment[] lines = new Cognex.VisionPro.CogLineSegment[2];
                for (int i = 0; i < 2; i++)
                {
                    lineCaliper[i].RunParams.NumToIgnore = 0;
                    int j;
                    for (j = 0; j < caliperNumScrollBar.Value - 2; j++)
                    {
                        lineCaliper[i].Run();
                        try
                        {
                            if (lineCaliper[i].Results.NumPointsFound != 0 &&
                                lineCaliper[i].Results.RMSError < rmsErrorScrollBar.Value * 0.001 / resolution)
                            {
                                break;
                            }
                        }
                        catch
                        {
                            this.markDisplay.ClearResults();
                            this.markDisplay.Shapes = AllShapes;
                            this.markDisplay.Results = AllResults;
                            this.markDisplay.DisplayResults(3);
                            setMoveButtonVisible(false);
                            return;
                        }
                        lineCaliper[i].RunParams.NumToIgnore++;
                    }
                    if (j >= caliperNumScrollBar.Value - 2)
                    {
                        this.markDisplay.ClearResults();
                        this.markDisplay.Shapes = AllShapes;
                        this.markDisplay.Results = AllResults;
                        this.markDisplay.DisplayResults(3);
                        setMoveButtonVisible(false);
                        return;
                    }
                    lines[i] = lineCaliper[i].Results.GetLineSegment();
                }
                // Sum of both lines' RMS errors, halved below into an average.
                double ps = 0.0;
                for (int i = 0; i < 2; i++)
                {
                    // Set after both runs finish, so each record is built from that line's
                    // accepted run.
                    lineCaliper[i].LastRunRecordEnable = CogFindLineLastRunRecordConstants.CaliperProjections
                                                        | CogFindLineLastRunRecordConstants.RawResults;
                    ps += lineCaliper[i].Results.RMSError;
                    shapes.Add(lineCaliper[i].CreateLastRunRecord());
                }

                OblelorPointD p0 = new OblelorPointD(lines[0].StartX, lines[0].StartY);
                OblelorPointD p1 = new OblelorPointD(lines[0].EndX, lines[0].EndY);
                OblelorPointD p2 = new OblelorPointD(lines[1].StartX, lines[1].StartY);
                OblelorPointD p3 = new OblelorPointD(lines[1].EndX, lines[1].EndY);
                // Intersects the two found lines in slope-intercept form; a segment whose ends
                // share X takes slope 9999 instead of dividing by zero. Example: (0,0)-(10,10)
                // gives m 1, n 0, and (0,10)-(10,0) gives m -1, n 10, so px = (10 - 0) / (1 + 1) =
                // 5 and py = 5.
                double m01 = (p1.X == p0.X) ? 9999.0 : (p1.Y - p0.Y) / (p1.X - p0.X);
                double m23 = (p3.X == p2.X) ? 9999.0 : (p3.Y - p2.Y) / (p3.X - p2.X);
                double n01 = p0.Y - m01 * p0.X;
                double n23 = p2.Y - m23 * p2.X;
                // Equal slopes make the denominator zero; double arithmetic then yields infinity
                // or NaN rather than throwing.
                double px = (n23 - n01) / (m01 - m23);
                double py = m01 * px + n01;
                
                // Two green rings, 500 and 100 pixels in radius, mark the corner on the display.
                Cognex.VisionPro.CogCircle circle = new Cognex.VisionPro.CogCircle();
                circle.SetCenterRadius(px, py, 500);
                circle.Color = Cognex.VisionPro.CogColorConstants.Green;
                shapes.Add(circle);
                circle = new Cognex.VisionPro.CogCircle();
                circle.SetCenterRadius(px, py, 100);
                circle.Color = Cognex.VisionPro.CogColorConstants.Green;
                shapes.Add(circle);
                // Corner results carry 1.0 as the third value and the mean RMS error in
                // millimetres.
                results.Add(new MarkResult(px * resolution - DelayShift, py * resolution, 1.0, 0.0, (ps / 2.0) * resolution,MarkResult.AlignType.CornerCaliper));
            }
            else if (edgeTopSelect.Checked || edgeBottomSelect.Checked || edgeLeftSelect.Checked || edgeRightSelect.Checked)
            {
                // Single edge: the same retry scheme on tool 0 alone.
                lineCaliper[0].RunParams.NumToIgnore = 0;
                int i;
                for (i = 0; i < caliperNumScrollBar.Value - 2; i++)
                {
                    lineCaliper[0].Run();
                    try
                    {
                        if (lineCaliper[0].Results.NumPointsFound != 0 &&
                            lineCaliper[0].Results.RMSError < rmsErrorScrollBar.Value * 0.001 / resolution)
                        {
                            break;
                        }
                    }
                    catch
                    {
                        this.markDisplay.ClearResults();
                        this.markDisplay.Shapes = AllShapes;
                        this.markDisplay.Results = AllResults;
                        this.markDisplay.DisplayResults(3);
                        setMoveButtonVisible(false);
                        return;
                    }
                    lineCaliper[0].RunParams.NumToIgnore++;
                }
                if (i >= caliperNumScrollBar.Value - 2)
                {
                    this.markDisplay.ClearResults();
                    this.markDisplay.Shapes = AllShapes;
                    this.markDisplay.Results = AllResults;
                    this.markDisplay.DisplayResults(3);
                    setMoveButtonVisible(false);
                    return;
                }
                Cognex.VisionPro.CogLineSegment res = lineCaliper[0].Results.GetLineSegment();
                lineCaliper[0].LastRunRecordEnable = CogFindLineLastRunRecordConstants.CaliperProjections
                                                        | CogFindLineLastRunRecordConstants.RawResults;
                double ps = lineCaliper[0].Results.RMSError;
                shapes.Add(lineCaliper[0].CreateLastRunRecord());
                // The edge result is the midpoint of the found segment, together with the
                // segment's rotation.
                double px = (res.StartX + res.EndX) / 2.0;
                double py = (res.StartY + res.EndY) / 2.0;
                double pr = res.Rotation;
                results.Add(new MarkResult(px * resolution - DelayShift, py * resolution, 1.0, pr, ps * resolution,MarkResult.AlignType.ManualEdgeCaliper));
            }
            else if (rectangleCaliperSelect.Checked)
            {
                // Rectangle caliper: the four sides are measured in turn, each with its own retry
                // loop. One failing side aborts the whole measurement and discards the sides
                // already found.
                Cognex.VisionPro.CogLineSegment[] lines = new Cognex.VisionPro.CogLineSegment[4];
                for (int i = 0; i < 4; i++)
                {
                    lineCaliper[i].RunParams.NumToIgnore = 0;
                    int j;
                    for (j = 0; j < caliperNumScrollBar.Value - 2; j++)
                    {
                        lineCaliper[i].Run();
                        try
                        {
                            if (lineCaliper[i].Results.NumPointsFound != 0 &&
                                lineCaliper[i].Results.RMSError < rmsErrorScrollBar.Value * 0.001 / resolution)
                            {
                                break;
                            }
                        }
                        catch
                        {
                            this.markDisplay.ClearResults();
                            this.markDisplay.Shapes = AllShapes;
                            this.markDisplay.Results = AllResults;
                            this.markDisplay.DisplayResults(3);
                            setMoveButtonVisible(false);
                            return;
                        }
                        lineCaliper[i].RunParams.NumToIgnore++;
                    }
                    if (j >= caliperNumScrollBar.Value - 2)
                    {
                        this.markDisplay.ClearResults();
                        this.markDisplay.Shapes = AllShapes;
                        this.markDisplay.Results = AllResults;
                        this.markDisplay.DisplayResults(3);
                        setMoveButtonVisible(false);
                        return;
                    }
                    lines[i] = lineCaliper[i].Results.GetLineSegment();
                    // The side records use the flags set in redrawModel: projections and regions.
                    shapes.Add(lineCaliper[i].CreateLastRunRecord());
                }
                OblelorPointD[] corners = new OblelorPointD[4];
                double ps = 0.0;
                // Corner i is the intersection of side i and side (i+1) % 4, so i = 3 pairs the
                // last side with the first. Here a side whose ends share X takes slope 999999.
                for (int i = 0; i < 4; i++)
                {
                    OblelorPointD p0 = new OblelorPointD(lines[i % 4].StartX, lines[i % 4].StartY);
                    OblelorPointD p1 = new OblelorPointD(lines[i % 4].EndX, lines[i % 4].EndY);
                    OblelorPointD p2 = new OblelorPointD(lines[(i + 1) % 4].StartX, lines[(i + 1) % 4].StartY);
                    OblelorPointD p3 = new OblelorPointD(lines[(i + 1) % 4].EndX, lines[(i + 1) % 4].EndY);
                    double m01 = (p1.X == p0.X) ? 999999.0 : (p1.Y - p0.Y) / (p1.X - p0.X);
                    double m23 = (p3.X == p2.X) ? 999999.0 : (p3.Y - p2.Y) / (p3.X - p2.X);
                    double n01 = p0.Y - m01 * p0.X;
                    double n23 = p2.Y - m23 * p2.X;
                    double px = (n23 - n01) / (m01 - m23);
                    double py = m01 * px + n01;
                    corners[i] = new OblelorPointD(px, py);
                    ps += lineCaliper[i].Results.RMSError;
                }
                // The mark position is the mean of the four corners: corners (0,0), (10,0), (10,4)
                // and (0,4) give (5,2).
                OblelorPointD p = new OblelorPointD((corners[0].X + corners[1].X + corners[2].X + corners[3].X) / 4.0, (corners[0].Y + corners[1].Y + corners[2].Y + corners[3].Y) / 4.0);
                ps = ps / 4.0;
                Cognex.VisionPro.CogCircle circle = new Cognex.VisionPro.CogCircle();
                circle.SetCenterRadius(p.X, p.Y, 100); 
                circle.Color = Cognex.VisionPro.CogColorConstants.Green;
                shapes.Add(circle);
                // Rectangle results carry zero for the third and fourth values and the mean RMS
                // error of the four sides.
                results.Add(new MarkResult(p.X * resolution - DelayShift, p.Y * resolution, 0.0, 0.0, ps * resolution,MarkResult.AlignType.ManualRectangleCaliper));
            }
            else if (circleSelect.Checked)
            {
                // A new CogCircle built from the editable circle is stored, and its radius, in
                // millimetres, goes into the result.
                Cognex.VisionPro.CogCircle circle = new Cognex.VisionPro.CogCircle(circleShape);
                shapes.Add(circle);
                results.Add(new MarkResult(circleShape.CenterX * resolution - DelayShift, 
                                           circleShape.CenterY * resolution, circleShape.Radius * resolution, 0.0, 0.0,MarkResult.AlignType.ManualCircle));
            }
            else if (rectangleSelect.Checked)
            {
                Cognex.VisionPro.CogRectangleAffine rect = new Cognex.VisionPro.CogRectangleAffine(rectangleShape);
                shapes.Add(rect);
                // The plain rectangle records only its center; the size and rotation slots are
                // zero.
                results.Add(new MarkResult(rectangleShape.CenterX * resolution - DelayShift, 
                rectangleShape.CenterY * resolution, 0.0, 0.0, 0.0, MarkResult.AlignType.ManualRectangle));
            }
            else
            {
                // No selection matched, so there is nothing to record.
                return;
            }
            // Success: append the entry, redraw the full history, mark Updated and leave editing.
            measureResults.Add(new MeasureResults(shapes, results));
            this.markDisplay.ClearResults();
            this.markDisplay.Shapes = AllShapes;
            this.markDisplay.Results = AllResults;
            this.markDisplay.DisplayResults(3);
            Updated = true;
            setMoveButtonVisible(false);
        }

        /// <summary>
        /// 　入力終了
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void MarkDisplayForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // The close is cancelled and the form hidden instead, so the same instance keeps its
            // history and can be shown again.
            e.Cancel = true;
            // Listeners receive the same event args, already marked cancelled, and run before the
            // form hides.
            if (Closing != null)
            {
                Closing(this, e);
            }
            this.Hide();
        }
        /// <summary>
        /// Marks the results as updated when at least two entries exist, then closes. Close raises
        /// FormClosing, which fires Closing while Updated still holds that value; only afterwards
        /// is Updated reset for the next session.
        /// </summary>
        private void okButton_Click(object sender, System.EventArgs e)
        {
            if (2 <= measureResults.Count)
            {
                Updated = true;
            }
            this.Close();
            Updated = false;
        }

        /// <summary>
        /// Cancel clears Updated before Close, so Closing listeners see no change.
        /// </summary>
        private void cancelButton_Click(object sender, System.EventArgs e)
        {
            Updated = false;
            this.Close();
        }

        /// <summary>
        /// Keeps the move buttons centred on the panel edges whenever the panel is resized.
        /// </summary>
        private void displayPanel_Resize(object sender, System.EventArgs e)
        {
            setButtonPosition();
        }

        /// <summary>
        /// Nudges the model by fixed pixel steps: up and down shift X, and left and right shift Y.
        /// The large buttons move the plain circle by 30 and the tools by 50; the small ones move
        /// them by 3 and 5. The plain rectangle is not moved, and no redraw happens here.
        /// </summary>
        private void shapeMoveButton_Click(object sender, System.EventArgs e)
        {
            if (sender.Equals(upLargeButton))
            {
                this.circleShape.CenterX += 30;
                this.circleCaliper.RunParams.ExpectedCircularArc.CenterX += 50;
                for (int i = 0; i < 4; i++)
                {
                    // All four line tools move together, whichever ones the selected shape uses.
                    lineCaliper[i].RunParams.ExpectedLineSegment.StartX += 50;
                    lineCaliper[i].RunParams.ExpectedLineSegment.EndX += 50;
                }
            }
            else if (sender.Equals(upButton))
            {
                this.circleShape.CenterX += 3;
                this.circleCaliper.RunParams.ExpectedCircularArc.CenterX += 5;
                for (int i = 0; i < 4; i++)
                {
                    lineCaliper[i].RunParams.ExpectedLineSegment.StartX += 5;
                    lineCaliper[i].RunParams.ExpectedLineSegment.EndX += 5;
                }
            }
            else if (sender.Equals(downLargeButton))
            {
                this.circleShape.CenterX -= 30;
                this.circleCaliper.RunParams.ExpectedCircularArc.CenterX -= 50;
                for (int i = 0; i < 4; i++)
                {
                    lineCaliper[i].RunParams.ExpectedLineSegment.StartX -= 50;
                    lineCaliper[i].RunParams.ExpectedLineSegment.EndX -= 50;
                }
            }
            else if (sender.Equals(downButton))
            {
                this.circleShape.CenterX -= 3;
                this.circleCaliper.RunParams.ExpectedCircularArc.CenterX -= 5;
                for (int i = 0; i < 4; i++)
                {
                    lineCaliper[i].RunParams.ExpectedLineSegment.StartX -= 5;
                    lineCaliper[i].RunParams.ExpectedLineSegment.EndX -= 5;
                }
            }
            else if (sender.Equals(leftLargeButton))
            {
                this.circleShape.CenterY += 30;
                this.circleCaliper.RunParams.ExpectedCircularArc.CenterY += 50;
                for (int i = 0; i < 4; i++)
                {
                    lineCaliper[i].RunParams.ExpectedLineSegment.StartY += 50;
                    lineCaliper[i].RunParams.ExpectedLineSegment.EndY += 50;
                }
            }
            else if (sender.Equals(leftButton))
            {
                this.circleShape.CenterY += 3;
                this.circleCaliper.RunParams.ExpectedCircularArc.CenterY += 5;
                for (int i = 0; i < 4; i++)
                {
                    lineCaliper[i].RunParams.ExpectedLineSegment.StartY += 5;
                    lineCaliper[i].RunParams.ExpectedLineSegment.EndY += 5;
                }
            }
            else if (sender.Equals(rightLargeButton))
            {
                this.circleShape.CenterY -= 30;
                this.circleCaliper.RunParams.ExpectedCircularArc.CenterY -= 50;
                for (int i = 0; i < 4; i++)
                {
                    lineCaliper[i].RunParams.ExpectedLineSegment.StartY -= 50;
                    lineCaliper[i].RunParams.ExpectedLineSegment.EndY -= 50;
                }
            }
            else if (sender.Equals(rightButton))
            {
                this.circleShape.CenterY -= 3;
                this.circleCaliper.RunParams.ExpectedCircularArc.CenterY -= 5;
                for (int i = 0; i < 4; i++)
                {
                    lineCaliper[i].RunParams.ExpectedLineSegment.StartY -= 5;
                    lineCaliper[i].RunParams.ExpectedLineSegment.EndY -= 5;
                }
            }
        }

        private void addModelButton_Click(object sender, System.EventArgs e)
        {
            circleShape.CenterX = 0;
            circleShape.CenterY = 0;
            rectangleShape.CenterX = 0;
            rectangleShape.CenterY = 0;
            circleCaliper.RunParams.ExpectedCircularArc.CenterX = 0;
            circleCaliper.RunParams.ExpectedCircularArc.CenterY = 0;
            for (int i = 0; i < 2; i++)
            {
                lineCaliper[0].RunParams.ExpectedLineSegment.SetStartEnd(-5000, 0, 0, 0);
                lineCaliper[1].RunParams.ExpectedLineSegment.SetStartEnd(0, 0, 0, 5000);
            }
            // redrawModel does not test the editing flag, so it can run before the buttons are
            // shown.
            redrawModel();
            setMoveButtonVisible(true);
        }

        /// <summary>
        /// Removes the newest measurement and redraws the rest. With an empty history it returns
        /// without touching Updated.
        /// </summary>
        private void deleteResultButton_Click(object sender, System.EventArgs e)
        {
            int index = this.measureResults.Count - 1;
            if (index < 0)
            {
                return;
            }
            // Any removal counts as a change, so Closing listeners will take the shortened
            // results.
            Updated = true;
            this.measureResults.RemoveAt(index);
            this.markDisplay.ClearResults();
            this.markDisplay.Shapes = AllShapes;
            this.markDisplay.Results = AllResults;
            this.markDisplay.DisplayResults(3);
        }
        #endregion メソッド
    }
}
