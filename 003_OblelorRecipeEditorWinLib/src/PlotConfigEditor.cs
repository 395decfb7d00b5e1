/*
 * Maps one plot config object onto its controls: two drop-down lists for image mode and plot
 * direction, a check box for data transform, and three numeric fields for pitch, speed and length.
 * RefreshPanel copies the config into the controls and GetPanelValue copies them back, so callers
 * set Config, call RefreshPanel, and call GetPanelValue before saving. Numeric entry errors appear
 * beside each field's label through an ErrorProvider and are cleared when any of the three fields
 * is clicked or left. ChangeLabel translates the labels and direction entries with the supplied
 * message tables and then moves each label relative to its control.
 */
using System;
using System.Windows.Forms;

using Oblelor.McLibs;
using Oblelor.McLibs.Values;
using Oblelor.RecipeFile;
using Oblelor.ControlTools;

namespace Oblelor.RecipeEditorWinLib
{
	public class PlotConfigEditor : UserControl
	{
		private System.ComponentModel.IContainer components = null;
		private GroupBox modeGroupBox;
		private ComboBox imageModeComboBox;
		private GroupBox performGroupBox;
		private Panel plotSpeedPanel;
		private Label plotSpeedLabel;
		private NumUpDown plotSpeedUpDown;
		private Panel plotPitchPanel;
		private Label label2;
		private Label plotPitchLabel;
		private Label label1;
		private NumUpDown plotPitchUpDown;
		private Label lengthLabel;
		private Label label4;
		private Panel lengthPanel;
		private NumUpDown lengthUpDown;
		private Label label3;
		/// <summary>
		/// The Config setter stores the caller's object itself, so GetPanelValue changes that
		/// object in place.
		/// </summary>
		private OblelorPlotCfgFile cfg = null;
		/// <summary>
		/// A separate object that CopyFrom fills each time Config is set.
		/// </summary>
		private OblelorPlotCfgFile orgCfg = null;
		private AlarmMsg alarmMsg = null;
		private DimMsg dimMsg = null;
		private string recipePath = string.Empty;

		private ComboBox directComboBox;
		private Panel plotDirectPanel;

		//イメージモードと描画方向のリスト
		private string[] imageMode = new string[]{"normal", "outvec"};
		/// <summary>
		/// The position of each entry is the PlotDirection value used by RefreshPanel and
		/// GetPanelValue, so reordering it changes what gets saved.
		/// </summary>
		private string[] directionType = new string[]{"往復", "往路", "復路", "螺旋"};
		private CheckBox dataTransCheckBox;
		private ErrorProvider errorProvider;
		private Panel panel1;
		private Label label5;


		public PlotConfigEditor()
		{
			InitializeComponent();

			MyInitialize();
		}


		/// <summary>
		/// The combos are filled before SelectedIndex is set, and RefreshPanel then loads the
		/// defaults of a new OblelorPlotCfgFile.
		/// </summary>
		public void MyInitialize()
		{
			cfg = new OblelorPlotCfgFile();
			orgCfg = new OblelorPlotCfgFile();

			// Each OnError handler shows the exception message on the label of the field that
			// failed.
			plotPitchUpDown.OnError += new NumUpDown.NumUpDownValueErrorEvent(plotPitchUpDown_OnError);
			plotSpeedUpDown.OnError += new NumUpDown.NumUpDownValueErrorEvent(plotSpeedUpDown_OnError);
			lengthUpDown.OnError += new NumUpDown.NumUpDownValueErrorEvent(lengthUpDown_OnError);

			// All three fields share these two handlers, which clear every error marker, not just
			// the one on that field.
			plotPitchUpDown.OnClick += new EventHandler(plotPitchUpDown_OnClick);
			plotPitchUpDown.OnLeave += new EventHandler(plotPitchUpDown_OnLeave);
			plotSpeedUpDown.OnClick += new EventHandler(plotPitchUpDown_OnClick);
			plotSpeedUpDown.OnLeave += new EventHandler(plotPitchUpDown_OnLeave);
			lengthUpDown.OnClick += new EventHandler(plotPitchUpDown_OnClick);
			lengthUpDown.OnLeave += new EventHandler(plotPitchUpDown_OnLeave);

			imageModeComboBox.Items.AddRange(imageMode);
			directComboBox.Items.AddRange(directionType);

			imageModeComboBox.SelectedIndex = 0;
			directComboBox.SelectedIndex = 0;

			plotSpeedUpDown.Width = 150;
			plotPitchUpDown.Width = 150;
			lengthUpDown.Width = 150;

			RefreshPanel();
		}
		
		public OblelorPlotCfgFile Config
		{
			set
			{
				// A null config throws with message 32070 and leaves the previous cfg in place.
				if(value == null)
				  {
					  throw new Oblelor.McLibs.ArgumentNullException(MsgNoToString.ToMsg(alarmMsg, 32070, "設定値が null です。"));
				  }
				cfg = value;
				orgCfg.CopyFrom(cfg);
			}
			get{return cfg;}
		}

		public string RecipePath
		{
			set
			{
				// A name that FileUtil.IsNameOK refuses throws BadDirectoryNameException and keeps
				// the old path.
				if(!FileUtil.IsNameOK(value))
				  throw new BadDirectoryNameException(MsgNoToString.ToMsg(alarmMsg, 32069, "ディレクトリ名が指定されていません。"));
				recipePath = (string)value.Clone();
			}
		}

		public void RefreshPanel()
		{
			// Any other image mode shows as index 0. For example, "abc" selects index 0, and a
			// later GetPanelValue writes "normal" back.
			if(cfg.ImageMode == "normal") imageModeComboBox.SelectedIndex = 0;
			else if(cfg.ImageMode == "outvec") imageModeComboBox.SelectedIndex = 1;
			else imageModeComboBox.SelectedIndex = 0;
			// The enum value is used directly as a list index, so values outside 0 to 3 make the
			// SelectedIndex setter throw ArgumentOutOfRangeException.
			directComboBox.SelectedIndex = (int)cfg.PlotDirection.Value;
			plotPitchUpDown.Value = cfg.PlotPitch;
			plotSpeedUpDown.Value = cfg.PlotSpeed;
			lengthUpDown.Value = cfg.OnLength;
			// The box is inverted: checked means DataTransform is false. GetPanelValue inverts it
			// back, so a value of true shows unchecked and is saved as true again.
			dataTransCheckBox.Checked = !cfg.DataTransform;
		}
		public void GetPanelValue()
		{
			// The default branch also covers -1 (no selection), which is saved as "normal".
			switch(imageModeComboBox.SelectedIndex) 
			{
				case 0:
				default:
					cfg.ImageMode = "normal";
					break;
				case 1:
					cfg.ImageMode = "outvec";
					break;
			}
			// The reverse of RefreshPanel's mapping; for example, list index 2 becomes
			// PlotDirection value 2.
			cfg.PlotDirection.Value = (PlotDirection)directComboBox.SelectedIndex;
			cfg.DataTransform = !dataTransCheckBox.Checked;
			// Ranges come from InitializeComponent: pitch 0 to 100, speed 0 to 500 and length 0 to
			// 10.
			cfg.PlotPitch = plotPitchUpDown.Value;
			cfg.PlotSpeed = plotSpeedUpDown.Value;
			cfg.OnLength = lengthUpDown.Value;
		}

		public void ClearErrorProvider()
		{
			errorProvider.Clear();
		}
		private void plotPitchUpDown_OnLeave(object sender, EventArgs e)
		{
			ClearErrorProvider();
		}

		private void plotPitchUpDown_OnClick(object sender, EventArgs e)
		{
			ClearErrorProvider();
		}

		private void lengthUpDown_OnError(object sender, Exception ee)
		{
			errorProvider.SetError(lengthLabel, ee.Message);
		}

		private void plotSpeedUpDown_OnError(object sender, Exception ee)
		{
			errorProvider.SetError(plotSpeedLabel, ee.Message);
		}

		private void plotPitchUpDown_OnError(object sender, Exception ee)
		{
			errorProvider.SetError(plotPitchLabel, ee.Message);
		}

		public AlarmMsg AlarmMessage
		{
			set{alarmMsg = value;}
		}
		public DimMsg Message
		{
			set{dimMsg = value;}
		}
		public void ChangeLabel()
		{
			// The direction entries are rebuilt first, so they use the dimMsg that was just set
			// through Message.
			MakeDirectComboBoxItems();
			// Each label passes its current text as the third argument to ToMsg, then gets " :"
			// through StrTools.AddLastStr.
			string endStr = " :";
			modeGroupBox.Text = MsgNoToString.ToMsg(dimMsg, 33345, modeGroupBox.Text);
			label4.Text = StrTools.AddLastStr(MsgNoToString.ToMsg(dimMsg, 33346, label4.Text), endStr);
			label5.Text = StrTools.AddLastStr(MsgNoToString.ToMsg(dimMsg, 33347, label5.Text), endStr);
			performGroupBox.Text = MsgNoToString.ToMsg(dimMsg, 33348, performGroupBox.Text);
			dataTransCheckBox.Text = MsgNoToString.ToMsg(dimMsg, 33349, dataTransCheckBox.Text);
			plotPitchLabel.Text = StrTools.AddLastStr(MsgNoToString.ToMsg(dimMsg, 33350, plotPitchLabel.Text), endStr);
			plotSpeedLabel.Text = StrTools.AddLastStr(MsgNoToString.ToMsg(dimMsg, 33351, plotSpeedLabel.Text), endStr);
			lengthLabel.Text = StrTools.AddLastStr(MsgNoToString.ToMsg(dimMsg, 33352, lengthLabel.Text), endStr);

			// Label widths change with the new text because the labels are AutoSize, so each one
			// is moved again relative to its control with a margin of 2. label4 and label5 are
			// given their combo boxes, the other labels their field's Left value.
			int margin = 2;
			label4.Left = OblelorWinUtil.CalcControlLeftFromRight(label4, directComboBox, margin);
			label5.Left = OblelorWinUtil.CalcControlLeftFromRight(label5, imageModeComboBox, margin);
			plotSpeedLabel.Left = OblelorWinUtil.CalcControlLeftFromRight(plotSpeedLabel, plotSpeedUpDown.Left, margin);
			plotPitchLabel.Left = OblelorWinUtil.CalcControlLeftFromRight(plotPitchLabel, plotPitchUpDown.Left, margin);
			lengthLabel.Left = OblelorWinUtil.CalcControlLeftFromRight(lengthLabel, lengthUpDown.Left, margin);
		}

		/// <summary>
		/// Entries are replaced in place by index, so the PlotDirection mapping stays the same.
		/// The current selection is kept when the items are refilled.
		/// </summary>
		private void MakeDirectComboBoxItems()
		{
			directionType[0] = MsgNoToString.ToMsg(dimMsg, 33341, "往復");
			directionType[1] = MsgNoToString.ToMsg(dimMsg, 33342, "往路");
			directionType[2] = MsgNoToString.ToMsg(dimMsg, 33343, "復路");
			directionType[3] = MsgNoToString.ToMsg(dimMsg, 33344, "螺旋");

			int selectedIndex = directComboBox.SelectedIndex;
			directComboBox.Items.Clear();
			directComboBox.Items.AddRange(directionType);
			directComboBox.SelectedIndex = selectedIndex;

		}


		#region コンポーネント デザイナで生成されたコード 
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.modeGroupBox = new System.Windows.Forms.GroupBox();
			this.plotDirectPanel = new System.Windows.Forms.Panel();
			this.label4 = new System.Windows.Forms.Label();
			this.directComboBox = new System.Windows.Forms.ComboBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.label5 = new System.Windows.Forms.Label();
			this.imageModeComboBox = new System.Windows.Forms.ComboBox();
			this.performGroupBox = new System.Windows.Forms.GroupBox();
			this.lengthPanel = new System.Windows.Forms.Panel();
			this.lengthUpDown = new Oblelor.ControlTools.NumUpDown();
			this.label3 = new System.Windows.Forms.Label();
			this.lengthLabel = new System.Windows.Forms.Label();
			this.dataTransCheckBox = new System.Windows.Forms.CheckBox();
			this.plotPitchPanel = new System.Windows.Forms.Panel();
			this.label2 = new System.Windows.Forms.Label();
			this.plotPitchUpDown = new Oblelor.ControlTools.NumUpDown();
			this.plotPitchLabel = new System.Windows.Forms.Label();
			this.plotSpeedPanel = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.plotSpeedUpDown = new Oblelor.ControlTools.NumUpDown();
			this.plotSpeedLabel = new System.Windows.Forms.Label();
			this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
			this.modeGroupBox.SuspendLayout();
			this.plotDirectPanel.SuspendLayout();
			this.panel1.SuspendLayout();
			this.performGroupBox.SuspendLayout();
			this.lengthPanel.SuspendLayout();
			this.plotPitchPanel.SuspendLayout();
			this.plotSpeedPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.SuspendLayout();
			// 
			// modeGroupBox
			// 
			this.modeGroupBox.Controls.Add(this.plotDirectPanel);
			this.modeGroupBox.Controls.Add(this.panel1);
			this.modeGroupBox.Location = new System.Drawing.Point(2, 2);
			this.modeGroupBox.Name = "modeGroupBox";
			this.modeGroupBox.Size = new System.Drawing.Size(316, 79);
			this.modeGroupBox.TabIndex = 0;
			this.modeGroupBox.TabStop = false;
			this.modeGroupBox.Text = "描画方式";
			// 
			// plotDirectPanel
			// 
			this.plotDirectPanel.Controls.Add(this.label4);
			this.plotDirectPanel.Controls.Add(this.directComboBox);
			this.plotDirectPanel.Location = new System.Drawing.Point(3, 45);
			this.plotDirectPanel.Name = "plotDirectPanel";
			this.plotDirectPanel.Size = new System.Drawing.Size(310, 25);
			this.plotDirectPanel.TabIndex = 6;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(2, 7);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(59, 12);
			this.label4.TabIndex = 4;
			this.label4.Text = "描画方向 :";
			// 
			// directComboBox
			// 
			this.directComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.directComboBox.FormattingEnabled = true;
			this.directComboBox.Location = new System.Drawing.Point(83, 3);
			this.directComboBox.Name = "directComboBox";
			this.directComboBox.Size = new System.Drawing.Size(121, 20);
			this.directComboBox.TabIndex = 5;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.label5);
			this.panel1.Controls.Add(this.imageModeComboBox);
			this.panel1.Location = new System.Drawing.Point(3, 15);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(310, 24);
			this.panel1.TabIndex = 1;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(2, 5);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(76, 12);
			this.label5.TabIndex = 1;
			this.label5.Text = "イメージモード :";
			// 
			// imageModeComboBox
			// 
			this.imageModeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.imageModeComboBox.FormattingEnabled = true;
			this.imageModeComboBox.Location = new System.Drawing.Point(83, 2);
			this.imageModeComboBox.Name = "imageModeComboBox";
			this.imageModeComboBox.Size = new System.Drawing.Size(121, 20);
			this.imageModeComboBox.TabIndex = 0;
			// 
			// performGroupBox
			// 
			this.performGroupBox.Controls.Add(this.lengthPanel);
			this.performGroupBox.Controls.Add(this.dataTransCheckBox);
			this.performGroupBox.Controls.Add(this.plotPitchPanel);
			this.performGroupBox.Controls.Add(this.plotSpeedPanel);
			this.performGroupBox.Location = new System.Drawing.Point(2, 89);
			this.performGroupBox.Name = "performGroupBox";
			this.performGroupBox.Size = new System.Drawing.Size(316, 140);
			this.performGroupBox.TabIndex = 1;
			this.performGroupBox.TabStop = false;
			this.performGroupBox.Text = "パフォーマンス";
			// 
			// lengthPanel
			// 
			this.lengthPanel.Controls.Add(this.lengthUpDown);
			this.lengthPanel.Controls.Add(this.label3);
			this.lengthPanel.Controls.Add(this.lengthLabel);
			this.lengthPanel.Location = new System.Drawing.Point(3, 104);
			this.lengthPanel.Name = "lengthPanel";
			this.lengthPanel.Size = new System.Drawing.Size(310, 27);
			this.lengthPanel.TabIndex = 3;
			// 
			// lengthUpDown
			// 
			this.lengthUpDown.Digits = 6;
			this.lengthUpDown.Location = new System.Drawing.Point(84, 3);
			this.lengthUpDown.Maximum = 10;
			this.lengthUpDown.Minimum = 0;
			this.lengthUpDown.Name = "lengthUpDown";
			this.lengthUpDown.Size = new System.Drawing.Size(135, 22);
			this.lengthUpDown.Steps = 0.01;
			this.lengthUpDown.TabIndex = 1;
			this.lengthUpDown.Value = 0;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(240, 5);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(23, 12);
			this.label3.TabIndex = 2;
			this.label3.Text = "mm";
			// 
			// lengthLabel
			// 
			this.lengthLabel.AutoSize = true;
			this.lengthLabel.Location = new System.Drawing.Point(2, 6);
			this.lengthLabel.Name = "lengthLabel";
			this.lengthLabel.Size = new System.Drawing.Size(47, 12);
			this.lengthLabel.TabIndex = 0;
			this.lengthLabel.Text = "点灯長 :";
			// 
			// dataTransCheckBox
			// 
			this.dataTransCheckBox.AutoSize = true;
			this.dataTransCheckBox.Location = new System.Drawing.Point(9, 82);
			this.dataTransCheckBox.Name = "dataTransCheckBox";
			this.dataTransCheckBox.Size = new System.Drawing.Size(100, 16);
			this.dataTransCheckBox.TabIndex = 2;
			this.dataTransCheckBox.Text = "データ変形処理";
			this.dataTransCheckBox.UseVisualStyleBackColor = true;
			// 
			// plotPitchPanel
			// 
			this.plotPitchPanel.Controls.Add(this.label2);
			this.plotPitchPanel.Controls.Add(this.plotPitchUpDown);
			this.plotPitchPanel.Controls.Add(this.plotPitchLabel);
			this.plotPitchPanel.Location = new System.Drawing.Point(3, 47);
			this.plotPitchPanel.Name = "plotPitchPanel";
			this.plotPitchPanel.Size = new System.Drawing.Size(310, 27);
			this.plotPitchPanel.TabIndex = 1;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(240, 8);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(23, 12);
			this.label2.TabIndex = 2;
			this.label2.Text = "mm";
			// 
			// plotPitchUpDown
			// 
			this.plotPitchUpDown.Digits = 5;
			this.plotPitchUpDown.Location = new System.Drawing.Point(83, 3);
			this.plotPitchUpDown.Maximum = 100;
			this.plotPitchUpDown.Minimum = 0;
			this.plotPitchUpDown.Name = "plotPitchUpDown";
			this.plotPitchUpDown.Size = new System.Drawing.Size(136, 22);
			this.plotPitchUpDown.Steps = 0.01;
			this.plotPitchUpDown.TabIndex = 3;
			this.plotPitchUpDown.Value = 0;
			// 
			// plotPitchLabel
			// 
			this.plotPitchLabel.AutoSize = true;
			this.plotPitchLabel.Location = new System.Drawing.Point(2, 8);
			this.plotPitchLabel.Name = "plotPitchLabel";
			this.plotPitchLabel.Size = new System.Drawing.Size(60, 12);
			this.plotPitchLabel.TabIndex = 0;
			this.plotPitchLabel.Text = "描画ピッチ :";
			// 
			// plotSpeedPanel
			// 
			this.plotSpeedPanel.Controls.Add(this.label1);
			this.plotSpeedPanel.Controls.Add(this.plotSpeedUpDown);
			this.plotSpeedPanel.Controls.Add(this.plotSpeedLabel);
			this.plotSpeedPanel.Location = new System.Drawing.Point(3, 15);
			this.plotSpeedPanel.Name = "plotSpeedPanel";
			this.plotSpeedPanel.Size = new System.Drawing.Size(310, 27);
			this.plotSpeedPanel.TabIndex = 0;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(239, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(47, 12);
			this.label1.TabIndex = 2;
			this.label1.Text = "mm/sec";
			// 
			// plotSpeedUpDown
			// 
			this.plotSpeedUpDown.Digits = 5;
			this.plotSpeedUpDown.Location = new System.Drawing.Point(83, 3);
			this.plotSpeedUpDown.Maximum = 500;
			this.plotSpeedUpDown.Minimum = 0;
			this.plotSpeedUpDown.Name = "plotSpeedUpDown";
			this.plotSpeedUpDown.Size = new System.Drawing.Size(136, 22);
			this.plotSpeedUpDown.Steps = 1;
			this.plotSpeedUpDown.TabIndex = 1;
			this.plotSpeedUpDown.Value = 0;
			// 
			// plotSpeedLabel
			// 
			this.plotSpeedLabel.AutoSize = true;
			this.plotSpeedLabel.Location = new System.Drawing.Point(2, 8);
			this.plotSpeedLabel.Name = "plotSpeedLabel";
			this.plotSpeedLabel.Size = new System.Drawing.Size(72, 12);
			this.plotSpeedLabel.TabIndex = 0;
			this.plotSpeedLabel.Text = "描画スピード :";
			// 
			// errorProvider
			// 
			this.errorProvider.ContainerControl = this;
			// 
			// PlotConfigEditor
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.performGroupBox);
			this.Controls.Add(this.modeGroupBox);
			this.Name = "PlotConfigEditor";
			this.Size = new System.Drawing.Size(320, 233);
			this.modeGroupBox.ResumeLayout(false);
			this.plotDirectPanel.ResumeLayout(false);
			this.plotDirectPanel.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.performGroupBox.ResumeLayout(false);
			this.performGroupBox.PerformLayout();
			this.lengthPanel.ResumeLayout(false);
			this.lengthPanel.PerformLayout();
			this.plotPitchPanel.ResumeLayout(false);
			this.plotPitchPanel.PerformLayout();
			this.plotSpeedPanel.ResumeLayout(false);
			this.plotSpeedPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

	}
}
