/*
 * Shows a Cognex image in a MarkDisplay, outlines the train region around a found mark, and lets
 * the user train a PMAlign pattern there and save it to a file. The caller sets MeasureTool,
 * TrainRegion, Image and ModelName, then calls SetResults. SetResults needs MeasureTool set
 * because updateShapes reads the channel's resolution. SetResults takes the mark position and
 * angle from the first result, and updateShapes draws the region. The Train button builds a
 * pattern from the displayed image at that same center, region and angle. The Close button offers
 * to save that pattern, and closing hides the form instead of disposing it.
 */
using Cognex.VisionPro;
using Cognex.VisionPro.Display;
using Cognex.VisionPro.PMAlign;
using Oblelor.McLibs;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;
using System.Windows.Forms;

namespace Oblelor.VisionControls
{
    public class ShapeTrainForm : Form
    {
        private EventHandler closingHandler;

        private Panel panel1;

        private CogDisplayToolbarV2 toolBar;

        private CogDisplayStatusBarV2 statusBar;

        private MarkDisplay markDisplay;

        private Button colseButton;

        private Button trainButton;

        private TextBox modelName;

        private Label label5;

        private GroupBox groupBox3;

        private NumericUpDown trainGrainLimitFine;

        private NumericUpDown trainGrainLimitCoarse;

        private Label label23;

        private Label label22;

        private CheckBox trainGrainLimitAutoSelect;

        private GroupBox groupBox16;

        private CheckBox ignorePolarity;

        private ComboBox trainAlgorithm;

        private Label label19;

        private Label label21;

        private NumericUpDown trainElasticity;

        /// <summary>
        /// Subscribers are kept in a lock-free way: each loop reads the current delegate, builds
        /// the combined or reduced delegate, and swaps it in only if no other thread changed the
        /// field in between, retrying otherwise.
        /// </summary>
        public event EventHandler Closing
        {
            add
            {
                EventHandler current = this.closingHandler;
                EventHandler seen;
                do
                {
                    seen = current;
                    EventHandler updated = (EventHandler)Delegate.Combine(seen, value);
                    current = Interlocked.CompareExchange<EventHandler>(ref this.closingHandler, updated, seen);
                }
                while (current != seen);
            }
            remove
            {
                EventHandler current = this.closingHandler;
                EventHandler seen;
                do
                {
                    seen = current;
                    EventHandler updated = (EventHandler)Delegate.Remove(seen, value);
                    current = Interlocked.CompareExchange<EventHandler>(ref this.closingHandler, updated, seen);
                }
                while (current != seen);
            }
        }

        /// <summary>
        /// Per-channel measure settings; channel indexes its Measure list for resolution, train
        /// parameters and the align tool.
        /// </summary>
        private MeasureTool2D tool = null;

        private int channel = 0;

        private MarkShapes shapes = null;

        private MarkResults results = null;

        private CogPMAlignPattern pattern = null;

        /// <summary>
        /// Mark position and angle taken from the first result in SetResults; training and the
        /// drawn box both use them.
        /// </summary>
        private OblelorPointD center = new OblelorPointD(0.0, 0.0);

        /// <summary>
        /// Train region as offsets from the mark center, defaulting to a box from (-1,-1) to (1,1).
        /// </summary>
        private OblelorRegionD region = new OblelorRegionD(-1.0, -1.0, 1.0, 1.0);

        private double rotate = 0.0;

        private IContainer components = null;

        public string ModelName
        {
            set
            {
                this.modelName.Text = value;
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
            }
        }

        public MeasureTool2D MeasureTool
        {
            set
            {
                this.tool = value;
            }
        }

        /// <summary>
        /// Stores a copy built from the given region, so later changes to the caller's object do
        /// not move the box.
        /// </summary>
        public OblelorRegionD TrainRegion
        {
            set
            {
                this.region = new OblelorRegionD(value);
            }
        }

        /// <summary>
        /// Attaching the toolbar and status bar must follow InitializeComponent, which creates
        /// them. Setting the check box to true fires its CheckedChanged handler, which disables the
        /// two grain-limit boxes. Index 3 selects "PatMax &amp; PatQuick".
        /// </summary>
        public ShapeTrainForm()
        {
            this.InitializeComponent();
            this.toolBar.AutoSize = true;
            this.toolBar.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.markDisplay.AddToolBar(this.toolBar);
            this.markDisplay.AddStatusBar(this.statusBar);
            this.markDisplay.AutoFit = true;
            this.trainAlgorithm.SelectedIndex = 3;
            this.trainGrainLimitAutoSelect.Checked = true;
        }

        /// <summary>
        /// With no results the mark is taken to sit at the origin with zero rotation; otherwise
        /// only the first result is used.
        /// </summary>
        public void SetResults(int ch, MarkShapes sh, MarkResults res)
        {
            this.channel = ch;
            this.shapes = sh;
            this.results = res;
            if (this.results.Count == 0)
            {
                this.center.X = 0.0;
                this.center.Y = 0.0;
                this.rotate = 0.0;
            }
            else
            {
                this.center.X = this.results[0].X;
                this.center.Y = this.results[0].Y;
                this.rotate = this.results[0].Rotation;
            }
            this.channel = ch;
            this.updateShapes();
        }

        /// <summary>
        /// Draws the stored shapes plus a blue box for the train region. It also drops any trained
        /// pattern, so a redraw after training means Close will not offer to save. Example: region
        /// (-1,-1)-(1,1), center (0,0) and resolution 0.01 give x = y = -100 and width = height =
        /// 200. At angle 0 the origin stays at (-100,-100). At angle π/2 it rotates to (100,-100).
        /// </summary>
        private void updateShapes()
        {
            if (this.shapes == null)
            {
                return;
            }
            // Copies the shape list so that adding the box does not change the caller's
            // MarkShapes.
            MarkShapes markShapes = new MarkShapes();
            for (int i = 0; i < this.shapes.Count; i++)
            {
                markShapes.Add(this.shapes[i]);
            }
            CogRectangleAffine cogRectangleAffine = new CogRectangleAffine();
            cogRectangleAffine.Color = CogColorConstants.Blue;
            double angle = this.rotate;
            // Dividing by the channel's Resolution converts the region and center into the
            // display's pixel units.
            double x = (this.center.X + this.region.Min.X) / this.tool.Measure[this.channel].CommonParams.Resolution;
            double y = (this.center.Y + this.region.Min.Y) / this.tool.Measure[this.channel].CommonParams.Resolution;
            double width = (this.region.Max.X - this.region.Min.X) / this.tool.Measure[this.channel].CommonParams.Resolution;
            double height = (this.region.Max.Y - this.region.Min.Y) / this.tool.Measure[this.channel].CommonParams.Resolution;
            // Rotate the corner about the box center by the mark angle (radians) so the box
            // turns with the mark, as the train region does.
            double cx = x + width / 2.0;
            double cy = y + height / 2.0;
            double originX = cx + (x - cx) * Math.Cos(angle) - (y - cy) * Math.Sin(angle);
            double originY = cy + (x - cx) * Math.Sin(angle) + (y - cy) * Math.Cos(angle);
            cogRectangleAffine.SetOriginLengthsRotationSkew(originX, originY, width, height, angle, 0.0);
            markShapes.Add(cogRectangleAffine);
            this.markDisplay.ClearResults();
            this.markDisplay.Shapes = markShapes;
            this.markDisplay.Results = this.results;
            // Raises the closing handlers, then hides the form. e.Cancel is set first, so the form
            // survives to be shown again and subscribers see a cancelled close.
            this.markDisplay.DisplayResults(3);
            this.pattern = null;
        }

        /// <summary>
        /// Trains a pattern with the dialog's settings. The channel's own TrainParams are swapped
        /// in only for the CreateAlignModelFromImage call, and the finally block restores them even
        /// when training throws. The new pattern stays on the channel's AlignTool. If anything
        /// fails, the message is shown and pattern stays null, so Close will not prompt to save.
        /// </summary>
        private void trainButton_Click(object sender, EventArgs e)
        {
            if (this.tool == null)
            {
                return;
            }
            this.pattern = null;
            MeasureConfig.TrainParams trainParams = this.tool.Measure[this.channel].TrainParams;
            try
            {
                MeasureConfig.TrainParams dialogParams = new MeasureConfig.TrainParams();
                switch (this.trainAlgorithm.SelectedIndex)
                {
                    case 0:
                        dialogParams.Algorithm = CogPMAlignTrainAlgorithmConstants.PatMax;
                        break;
                    case 1:
                        dialogParams.Algorithm = CogPMAlignTrainAlgorithmConstants.PatQuick;
                        break;
                    case 2:
                        dialogParams.Algorithm = CogPMAlignTrainAlgorithmConstants.PatFlex;
                        break;
                    case 3:
                        dialogParams.Algorithm = CogPMAlignTrainAlgorithmConstants.PatMaxAndPatQuick;
                        break;
                    // Any other index, including -1 when nothing is selected, falls back to PatMax
                    // high sensitivity.
                    default:
                        dialogParams.Algorithm = CogPMAlignTrainAlgorithmConstants.PatMaxHighSensitivity;
                        break;
                }
                dialogParams.Elasticity = (double)this.trainElasticity.Value;
                dialogParams.TrainWithImage = true;
                if (this.trainGrainLimitAutoSelect.Checked)
                {
                    dialogParams.GrainLimitAutoSelect = true;
                }
                else
                {
                    dialogParams.GrainLimitAutoSelect = false;
                }
                // Both grain limits are copied even when auto-select is on.
                dialogParams.GrainLimitCoarse = (double)this.trainGrainLimitCoarse.Value;
                dialogParams.GrainLimitFine = (double)this.trainGrainLimitFine.Value;
                this.tool.Measure[this.channel].TrainParams = dialogParams;
                this.pattern = this.tool.Measure[this.channel].CreateAlignModelFromImage(this.markDisplay.Image, this.ignorePolarity.Checked, this.region, this.center, this.rotate);
                this.tool.Measure[this.channel].AlignTool.Pattern = this.pattern;
                // Replaces earlier static graphics with the new pattern's coarse features in
                // yellow and fine features in blue.
                this.markDisplay.StaticGraphics.Clear();
                this.markDisplay.StaticGraphics.AddList(this.pattern.CreateGraphicsCoarse(CogColorConstants.Yellow), "");
                this.markDisplay.StaticGraphics.AddList(this.pattern.CreateGraphicsFine(CogColorConstants.Blue), "");
                this.markDisplay.AddResult(new MarkResults(), this.tool.Measure[this.channel].Records);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                this.tool.Measure[this.channel].TrainParams = trainParams;
            }
        }

        /// <summary>
        /// Offers to save only after a successful train. The model name text is used as the file
        /// path, and the pattern is serialized in full with a BinaryFormatter. A save error is
        /// reported, and the form still closes.
        /// </summary>
        private void closeButton_Click(object sender, EventArgs e)
        {
            if (this.pattern != null)
            {
                DialogResult dialogResult = MessageBox.Show("Save " + this.modelName.Text + " ? ", "Attention !", MessageBoxButtons.YesNo);
                if (dialogResult == DialogResult.Yes)
                {
                    try
                    {
                        CogSerializer.SaveObjectToFile(this.pattern, this.modelName.Text, typeof(BinaryFormatter), CogSerializationOptionsConstants.All);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                    }
                }
            }
            base.Close();
        }

        private void ShapeTrainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            e.Cancel = true;
            if (this.closingHandler != null)
            {
                this.closingHandler(this, e);
            }
            base.Hide();
        }

        /// <summary>
        /// When auto-select is on, the grain limits are left to the tool, so the manual Coarse and
        /// Fine boxes are disabled.
        /// </summary>
        private void trainGrainLimitAutoSelect_CheckedChanged(object sender, EventArgs e)
        {
            if (this.trainGrainLimitAutoSelect.Checked)
            {
                this.trainGrainLimitCoarse.Enabled = false;
                this.trainGrainLimitFine.Enabled = false;
            }
            else
            {
                this.trainGrainLimitCoarse.Enabled = true;
                this.trainGrainLimitFine.Enabled = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            MarkShapes markShapes = new MarkShapes();
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBox16 = new System.Windows.Forms.GroupBox();
            this.ignorePolarity = new System.Windows.Forms.CheckBox();
            this.trainAlgorithm = new System.Windows.Forms.ComboBox();
            this.label19 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.trainElasticity = new System.Windows.Forms.NumericUpDown();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.trainGrainLimitFine = new System.Windows.Forms.NumericUpDown();
            this.trainGrainLimitCoarse = new System.Windows.Forms.NumericUpDown();
            this.label23 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.trainGrainLimitAutoSelect = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.modelName = new System.Windows.Forms.TextBox();
            this.trainButton = new System.Windows.Forms.Button();
            this.colseButton = new System.Windows.Forms.Button();
            this.toolBar = new Cognex.VisionPro.CogDisplayToolbarV2();
            this.statusBar = new Cognex.VisionPro.CogDisplayStatusBarV2();
            this.markDisplay = new Oblelor.VisionControls.MarkDisplay();
            this.panel1.SuspendLayout();
            this.groupBox16.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trainElasticity)).BeginInit();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trainGrainLimitFine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trainGrainLimitCoarse)).BeginInit();
            base.SuspendLayout();
            this.panel1.Controls.Add(this.groupBox16);
            this.panel1.Controls.Add(this.groupBox3);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.modelName);
            this.panel1.Controls.Add(this.trainButton);
            this.panel1.Controls.Add(this.colseButton);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 541);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1004, 160);
            this.panel1.TabIndex = 0;
            this.groupBox16.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            this.groupBox16.Controls.Add(this.ignorePolarity);
            this.groupBox16.Controls.Add(this.trainAlgorithm);
            this.groupBox16.Controls.Add(this.label19);
            this.groupBox16.Controls.Add(this.label21);
            this.groupBox16.Controls.Add(this.trainElasticity);
            this.groupBox16.Location = new System.Drawing.Point(356, 49);
            this.groupBox16.Name = "groupBox16";
            this.groupBox16.Size = new System.Drawing.Size(290, 99);
            this.groupBox16.TabIndex = 109;
            this.groupBox16.TabStop = false;
            this.groupBox16.Text = "Train Parameters";
            this.ignorePolarity.AutoSize = true;
            this.ignorePolarity.Checked = true;
            this.ignorePolarity.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ignorePolarity.Location = new System.Drawing.Point(15, 70);
            this.ignorePolarity.Name = "ignorePolarity";
            this.ignorePolarity.Size = new System.Drawing.Size(98, 16);
            this.ignorePolarity.TabIndex = 54;
            this.ignorePolarity.Text = "Ignore Polarity";
            this.ignorePolarity.UseVisualStyleBackColor = true;
            this.trainAlgorithm.FormattingEnabled = true;
            this.trainAlgorithm.Items.AddRange(new object[]
            {
                "PatMax",
                "PatQuick",
                "PatFlex",
                "PatMax & PatQuick",
                "PatMax - High Sensitivity"
            });
            this.trainAlgorithm.Location = new System.Drawing.Point(104, 19);
            this.trainAlgorithm.Name = "trainAlgorithm";
            this.trainAlgorithm.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.trainAlgorithm.Size = new System.Drawing.Size(176, 20);
            this.trainAlgorithm.TabIndex = 25;
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(13, 22);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(54, 12);
            this.label19.TabIndex = 6;
            this.label19.Text = "Algorithm";
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(13, 46);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(53, 12);
            this.label21.TabIndex = 26;
            this.label21.Text = "Elasticity";
            this.trainElasticity.DecimalPlaces = 1;
            this.trainElasticity.Increment = new decimal(new int[]
            {
                1,
                0,
                0,
                65536
            });
            this.trainElasticity.Location = new System.Drawing.Point(225, 45);
            this.trainElasticity.Name = "trainElasticity";
            this.trainElasticity.Size = new System.Drawing.Size(55, 19);
            this.trainElasticity.TabIndex = 53;
            this.trainElasticity.Value = new decimal(new int[]
            {
                4,
                0,
                0,
                0
            });
            this.groupBox3.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            this.groupBox3.Controls.Add(this.trainGrainLimitFine);
            this.groupBox3.Controls.Add(this.trainGrainLimitCoarse);
            this.groupBox3.Controls.Add(this.label23);
            this.groupBox3.Controls.Add(this.label22);
            this.groupBox3.Controls.Add(this.trainGrainLimitAutoSelect);
            this.groupBox3.Location = new System.Drawing.Point(652, 49);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(151, 99);
            this.groupBox3.TabIndex = 108;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Train Feature Grain Limit";
            this.trainGrainLimitFine.DecimalPlaces = 1;
            this.trainGrainLimitFine.Increment = new decimal(new int[]
            {
                1,
                0,
                0,
                65536
            });
            this.trainGrainLimitFine.Location = new System.Drawing.Point(72, 65);
            this.trainGrainLimitFine.Name = "trainGrainLimitFine";
            this.trainGrainLimitFine.Size = new System.Drawing.Size(70, 19);
            this.trainGrainLimitFine.TabIndex = 52;
            this.trainGrainLimitFine.Value = new decimal(new int[]
            {
                1,
                0,
                0,
                0
            });
            this.trainGrainLimitCoarse.DecimalPlaces = 1;
            this.trainGrainLimitCoarse.Increment = new decimal(new int[]
            {
                1,
                0,
                0,
                65536
            });
            this.trainGrainLimitCoarse.Location = new System.Drawing.Point(72, 40);
            this.trainGrainLimitCoarse.Name = "trainGrainLimitCoarse";
            this.trainGrainLimitCoarse.Size = new System.Drawing.Size(70, 19);
            this.trainGrainLimitCoarse.TabIndex = 51;
            this.trainGrainLimitCoarse.Value = new decimal(new int[]
            {
                4,
                0,
                0,
                0
            });
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(14, 68);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(27, 12);
            this.label23.TabIndex = 28;
            this.label23.Text = "Fine";
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(13, 42);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(41, 12);
            this.label22.TabIndex = 27;
            this.label22.Text = "Coarse";
            this.trainGrainLimitAutoSelect.AutoSize = true;
            this.trainGrainLimitAutoSelect.Location = new System.Drawing.Point(15, 18);
            this.trainGrainLimitAutoSelect.Name = "trainGrainLimitAutoSelect";
            this.trainGrainLimitAutoSelect.Size = new System.Drawing.Size(84, 16);
            this.trainGrainLimitAutoSelect.TabIndex = 0;
            this.trainGrainLimitAutoSelect.Text = "Auto Select";
            this.trainGrainLimitAutoSelect.UseVisualStyleBackColor = true;
            this.trainGrainLimitAutoSelect.CheckedChanged += new System.EventHandler(this.trainGrainLimitAutoSelect_CheckedChanged);
            this.label5.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("MS UI Gothic", 9.75f);
            this.label5.Location = new System.Drawing.Point(275, 22);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(75, 13);
            this.label5.TabIndex = 107;
            this.label5.Text = "Model Name";
            this.modelName.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            this.modelName.Location = new System.Drawing.Point(356, 19);
            this.modelName.Name = "modelName";
            this.modelName.ReadOnly = true;
            this.modelName.Size = new System.Drawing.Size(447, 19);
            this.modelName.TabIndex = 106;
            this.trainButton.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            this.trainButton.Font = new System.Drawing.Font("MS UI Gothic", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.trainButton.Location = new System.Drawing.Point(826, 108);
            this.trainButton.Name = "trainButton";
            this.trainButton.Size = new System.Drawing.Size(80, 40);
            this.trainButton.TabIndex = 96;
            this.trainButton.Text = "Train";
            this.trainButton.UseVisualStyleBackColor = true;
            this.trainButton.Click += new System.EventHandler(this.trainButton_Click);
            this.colseButton.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            this.colseButton.Font = new System.Drawing.Font("MS UI Gothic", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.colseButton.Location = new System.Drawing.Point(912, 108);
            this.colseButton.Name = "colseButton";
            this.colseButton.Size = new System.Drawing.Size(80, 40);
            this.colseButton.TabIndex = 86;
            this.colseButton.Text = "Close";
            this.colseButton.UseVisualStyleBackColor = true;
            this.colseButton.Click += new System.EventHandler(this.closeButton_Click);
            this.toolBar.AutoSize = true;
            this.toolBar.Dock = System.Windows.Forms.DockStyle.Top;
            this.toolBar.Location = new System.Drawing.Point(0, 0);
            this.toolBar.Name = "toolBar";
            this.toolBar.Size = new System.Drawing.Size(1004, 25);
            this.toolBar.TabIndex = 4;
            this.statusBar.AutoSize = true;
            this.statusBar.CoordinateSpaceName = "*\\#";
            this.statusBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.statusBar.Location = new System.Drawing.Point(0, 519);
            this.statusBar.Name = "statusBar";
            this.statusBar.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.statusBar.Size = new System.Drawing.Size(1004, 22);
            this.statusBar.TabIndex = 5;
            this.markDisplay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.markDisplay.Image = null;
            this.markDisplay.Location = new System.Drawing.Point(0, 25);
            this.markDisplay.MouseMode = Cognex.VisionPro.Display.CogDisplayMouseModeConstants.Pointer;
            this.markDisplay.Name = "markDisplay";
            this.markDisplay.ScrollBarEnable = true;
            this.markDisplay.Shapes = markShapes;
            this.markDisplay.Size = new System.Drawing.Size(1004, 494);
            this.markDisplay.TabIndex = 6;
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(1004, 701);
            base.Controls.Add(this.markDisplay);
            base.Controls.Add(this.statusBar);
            base.Controls.Add(this.toolBar);
            base.Controls.Add(this.panel1);
            base.Name = "ShapeTrainForm";
            this.Text = "Train Shapes";
            base.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ShapeTrainForm_FormClosing);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBox16.ResumeLayout(false);
            this.groupBox16.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trainElasticity)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trainGrainLimitFine)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trainGrainLimitCoarse)).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
