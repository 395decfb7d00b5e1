/*
 * Edits a positioning recipe's OblelorPositionCfgFile through four NumUpDown boxes built by
 * addRow. Data moves in two explicit steps: RefreshInfo copies Config into the boxes and
 * GetPanelValue copies the boxes back. After assigning Config, call RefreshInfo, and call
 * GetPanelValue before saving. MaxNumHead and NumBand reset the upper limits of the head and band
 * boxes; their starting values 4 and 8 give ranges 1..4 and 0..7, because field initializers run
 * before InitializeComponent reads them.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Oblelor.McLibs;
using Oblelor.RecipeFile;
using Oblelor.ControlTools;

namespace Oblelor.RecipeEditorWinLib
{
    /// <summary>
    /// 位置決めレシピの編集パネル: 使用ヘッド数 (1..MaxNumHead), 描画開始バンド (0..NumBand-1),
    /// 描画位置オフセット X/Y (mm). Typed values outside their range are refused by the boxes and
    /// marked with an error icon; GetPanelValue copies the boxes into Config.
    /// </summary>
    public class PositionCfgEditor : UserControl
    {
        private OblelorPositionCfgFile cfg = new OblelorPositionCfgFile();
        private AlarmMsg alarmMsg = null;
        private DimMsg dimMsg = null;
        private string recipePath = string.Empty;
        private int maxNumHead = 4;
        private int headPitch = 2;
        private int numBand = 8;

        private GroupBox headGroupBox;
        private Label useHeadLabel;
        private NumUpDown useHeadUpDown;
        private Label startBandLabel;
        private NumUpDown startBandUpDown;
        private GroupBox offsetGroupBox;
        private Label offsetXLabel;
        private NumUpDown offsetXUpDown;
        private Label offsetYLabel;
        private NumUpDown offsetYUpDown;
        private ErrorProvider errorProvider;

        public PositionCfgEditor()
        {
            InitializeComponent();
            RefreshInfo();
        }

        /// <summary>
        /// Builds one labelled box at the given top, with the label at x 10 and the box at x 200. A
        /// range error puts its message on the label through errorProvider, and a click on the box
        /// clears every error mark of the panel.
        /// </summary>
        private NumUpDown addRow(GroupBox box, Label label, string name, string text, int top, double min, double max, int digits)
        {
            label.Text = text;
            label.AutoSize = true;
            label.Location = new Point(10, top + 4);
            NumUpDown ud = new NumUpDown();
            ud.Name = name;
            ud.Location = new Point(200, top);
            ud.Size = new Size(160, 28);
            ud.Minimum = min;
            ud.Maximum = max;
            ud.Digits = digits;
            // The step is one unit of the second-last shown digit: three digits give 10^-2 = 0.01,
            // and zero digits give 1.
            ud.Steps = digits > 0 ? Math.Pow(10, -digits + 1) : 1;
            ud.OnError += (s, e) => errorProvider.SetError(label, e.Message);
            ud.OnClick += (s, e) => errorProvider.Clear();
            box.Controls.Add(label);
            box.Controls.Add(ud);
            return ud;
        }

        private void InitializeComponent()
        {
            errorProvider = new ErrorProvider();
            headGroupBox = new GroupBox();
            headGroupBox.Text = "ヘッド";
            headGroupBox.SetBounds(4, 4, 400, 100);
            useHeadLabel = new Label();
            startBandLabel = new Label();
            useHeadUpDown = addRow(headGroupBox, useHeadLabel, "useHeadUpDown", "使用ヘッド数 :", 26, 1, maxNumHead, 0);
            startBandUpDown = addRow(headGroupBox, startBandLabel, "startBandUpDown", "描画開始バンド :", 62, 0, numBand - 1, 0);
            offsetGroupBox = new GroupBox();
            offsetGroupBox.Text = "描画位置オフセット";
            offsetGroupBox.SetBounds(4, 112, 400, 100);
            offsetXLabel = new Label();
            offsetYLabel = new Label();
            offsetXUpDown = addRow(offsetGroupBox, offsetXLabel, "offsetXUpDown", "X (mm) :", 26, -100.0, 100.0, 3);
            offsetYUpDown = addRow(offsetGroupBox, offsetYLabel, "offsetYUpDown", "Y (mm) :", 62, -100.0, 100.0, 3);
            Controls.Add(headGroupBox);
            Controls.Add(offsetGroupBox);
            Size = new Size(420, 230);
        }

        public OblelorPositionCfgFile Config
        {
            get { return cfg; }
            set {
                // A null Config is refused with an exception, so cfg never becomes null and
                // RefreshInfo and GetPanelValue can use it directly.
                if (value == null)
                    throw new Oblelor.McLibs.ArgumentNullException(MsgNoToString.ToMsg(alarmMsg, 32070, "設定値が null です。"));
                cfg = value;
            }
        }

        public string RecipePath
        {
            set {
                if (!FileUtil.IsNameOK(value))
                    throw new BadDirectoryNameException(MsgNoToString.ToMsg(alarmMsg, 32069, "ディレクトリ名が指定されていません。"));
                recipePath = value;
            }
        }

        public AlarmMsg AlarmMessage { set { alarmMsg = value; } }
        public DimMsg Message { set { dimMsg = value; } }

        /// <summary>装置のヘッド数 (使用ヘッド数の上限)</summary>
        public int MaxNumHead
        {
            get { return maxNumHead; }
            // Values below 1 are raised to 1, so at least one head can always be chosen.
            set { maxNumHead = Math.Max(1, value); useHeadUpDown.Maximum = maxNumHead; }
        }

        /// <summary>ヘッド当たりのバンド数</summary>
        public int HeadPitch
        {
            get { return headPitch; }
            set { headPitch = value; }
        }

        /// <summary>バンド数 (描画開始バンドの上限 + 1)</summary>
        public int NumBand
        {
            get { return numBand; }
            // At least one band is kept, so the band box's maximum never drops below 0; NumBand 8
            // allows start bands 0 to 7.
            set { numBand = Math.Max(1, value); startBandUpDown.Maximum = numBand - 1; }
        }

        public void RefreshInfo()
        {
            // Old error marks are cleared because the values that raised them are about to be
            // replaced.
            errorProvider.Clear();
            useHeadUpDown.Value = cfg.UseHead;
            startBandUpDown.Value = cfg.StartBand;
            offsetXUpDown.Value = cfg.PlotOffset.X;
            offsetYUpDown.Value = cfg.PlotOffset.Y;
        }

        public void GetPanelValue()
        {
            // Nothing is written to cfg until this runs; edits in the boxes alone leave Config
            // unchanged.
            cfg.UseHead = (int)useHeadUpDown.Value;
            cfg.StartBand = (int)startBandUpDown.Value;
            cfg.PlotOffset.X = offsetXUpDown.Value;
            cfg.PlotOffset.Y = offsetYUpDown.Value;
        }

        /// <summary>
        /// ラベルを入力ボックスの左に揃える。
        /// </summary>
        public void ChangeLabel()
        {
            // Each label's Left is recomputed from its box with a margin of 2. Label widths follow
            // their text through AutoSize, so run this after the label texts change.
            int margin = 2;
            useHeadLabel.Left = OblelorWinUtil.CalcControlLeftFromRight(useHeadLabel, useHeadUpDown, margin);
            startBandLabel.Left = OblelorWinUtil.CalcControlLeftFromRight(startBandLabel, startBandUpDown, margin);
            offsetXLabel.Left = OblelorWinUtil.CalcControlLeftFromRight(offsetXLabel, offsetXUpDown, margin);
            offsetYLabel.Left = OblelorWinUtil.CalcControlLeftFromRight(offsetYLabel, offsetYUpDown, margin);
        }
    }
}
