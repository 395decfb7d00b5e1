/*
 * Provides a Windows Forms editor for a list of dimmer settings: each grid row holds one integer
 * per camera channel (Ch0–Ch3) and light slot (R1–R5), plus a High/Low position. LoadFile and
 * SaveFile move rows between the grid and a RingDimmerFile through AddGrid and getRows, which tie
 * R1–R3 to Ring1–Ring3, R4 to CoaxialLight and R5 to TransLight. ChangeLabel, or
 * ChangePreAlignLabel for a fixed two-camera layout, reads the boot file at bootCfgpPath and
 * decides which columns show and how they are titled. The edit handlers roll back any value
 * outside 0–15, or outside 0–100 in percentage mode. The colorLabel, percentageMode, envParam and
 * retryCount values left by those calls are what a later save writes.
 */
namespace Oblelor.RecipeEditorWinLib
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using Oblelor.McLibs;
    using Oblelor.McLibs.Values;
    using Oblelor.ControlTools;
    using Oblelor.RecipeFile;

    /// <summary>
    /// A user control holding one grid and a right-hand button panel. All row data lives in the
    /// grid cells themselves, with no separate list behind them, so whatever the cells hold at save
    /// time is what gets written.
    /// </summary>
    public class RingDimmerEditWinLib : UserControl
    {
        /// <summary>
        /// Message tables handed in by ChangeLabel or ChangePreAlignLabel. Captions and dialog
        /// titles come from _dimMsg and error texts from _alarmMsg, each looked up through ToMsg
        /// with a numeric id.
        /// </summary>
        private DimMsg _dimMsg;
        private AlarmMsg _alarmMsg;

        /// <summary>
        /// Created lazily by createOpenDialog and reused for both loading and saving. SaveMode
        /// switches it between the two uses before each showing.
        /// </summary>
        private OpenFileForm openDlg;
        private System.Windows.Forms.Button addButton;
        private System.Windows.Forms.Button delButton;
        private System.Windows.Forms.DataGridView gridView;
        private System.Windows.Forms.Button loadButton;
        private System.Windows.Forms.Button saveButton;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button clearButton;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Ch0_R1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Ch0_R2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Ch0_R3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Ch0_R4;
        private System.Windows.Forms.DataGridViewTextBoxColumn Ch0_R5;
        private System.Windows.Forms.DataGridViewTextBoxColumn Ch1_R1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Ch1_R2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Ch1_R3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Ch1_R4;
        private System.Windows.Forms.DataGridViewTextBoxColumn Ch1_R5;
        private System.Windows.Forms.DataGridViewTextBoxColumn Ch2_R1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Ch2_R2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Ch2_R3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Ch2_R4;
        private System.Windows.Forms.DataGridViewTextBoxColumn Ch2_R5;
        private System.Windows.Forms.DataGridViewTextBoxColumn Ch3_R1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Ch3_R2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Ch3_R3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Ch3_R4;
        private System.Windows.Forms.DataGridViewTextBoxColumn Ch3_R5;
        /// <summary>
        /// Its cells hold the strings "High" or "Low" from the designer's item list. AddGrid writes
        /// exactly these strings and getRows compares against them.
        /// </summary>
        private System.Windows.Forms.DataGridViewComboBoxColumn Position;
        /// <summary>
        /// Initial folder for the file dialog, set by SetRecipeDir. It is read only when the dialog
        /// is first created, so a later change does not reach an existing dialog.
        /// </summary>
        private string recipeDir = string.Empty;
        /// <summary>
        /// Value a numeric cell held when editing began. The end-edit and data-error handlers write
        /// it back to undo a rejected entry. One shared slot is enough because only one cell is
        /// edited at a time.
        /// </summary>
        private int cellEditValue = 0;
        /// <summary>
        /// Retry count carried from the last loaded file into the next save. LoadFile resets it to
        /// 1 first, so a missing file or a failed Load leaves 1.
        /// </summary>
        private int retryCount = 1;
        /// <summary>
        /// Read only in the branch of ChangeLabel taken when the boot file's light list has neither
        /// 4 nor 5 entries, where 2 hides the Ch2 and Ch3 columns. The other branches look at
        /// bcfg.NumCam instead.
        /// </summary>
        public int NumCam = 3;
        /// <summary>
        /// Path of the boot file that ChangeLabel and ChangePreAlignLabel load. While it is null,
        /// they work from a new OblelorBootFile that nothing has loaded.
        /// </summary>
        public string bootCfgpPath = null;
        /// <summary>
        /// Replaced with a fresh instance on every label change, so settings from an earlier boot
        /// file do not carry over into the next layout.
        /// </summary>
        private OblelorBootFile bcfg = new OblelorBootFile();

        /// <summary>
        /// Six slots, one per light position after packing. Each label change rebuilds it, and
        /// SaveFile hands it to RingDimmerFile.ColorLabel, so a save records the layout of the last
        /// label change. Slots no branch fills stay null.
        /// </summary>
        private string[] colorLabel = new string[6];
        public bool TransmittEnabled = false;
        public bool CoaxialEnabled = false;

        /// <summary>
        /// Chooses the valid cell range: 0–15 when false and 0–100 when true. It is also set on
        /// RingDimmerFile for load and save, so the file is told the same scale the grid checks.
        /// </summary>
        private bool percentageMode = false;

        /// <summary>
        /// Environment parameters set on RingDimmerFile.EnvParamSet before each load and each save.
        /// </summary>
        private OblelorEnvParamEDi envParam = new OblelorEnvParamEDi();

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The designer controls must exist before init, which looks columns up by name.
        /// bootCfgpPath is still null at this point, so the first layout comes from an unloaded
        /// boot file.
        /// </summary>
        public RingDimmerEditWinLib()
        {
            InitializeComponent();
            init();
        }

        /// <summary>
        /// Runs once from the constructor. Setting ValueType to Int32 makes the grid parse typed
        /// text as integers, so a non-numeric entry raises DataError instead of being stored as a
        /// string.
        /// </summary>
        private void init()
        {
            // Grid番地をセットする
            gridView.Columns["Ch0_R1"].ValueType = Type.GetType("System.Int32");
            gridView.Columns["Ch0_R2"].ValueType = Type.GetType("System.Int32");
            gridView.Columns["Ch0_R3"].ValueType = Type.GetType("System.Int32");
            gridView.Columns["Ch0_R4"].ValueType = Type.GetType("System.Int32");
            gridView.Columns["Ch0_R5"].ValueType = Type.GetType("System.Int32");
            gridView.Columns["Ch1_R1"].ValueType = Type.GetType("System.Int32");
            gridView.Columns["Ch1_R2"].ValueType = Type.GetType("System.Int32");
            gridView.Columns["Ch1_R3"].ValueType = Type.GetType("System.Int32");
            gridView.Columns["Ch1_R4"].ValueType = Type.GetType("System.Int32");
            gridView.Columns["Ch1_R5"].ValueType = Type.GetType("System.Int32");
            gridView.Columns["Ch2_R1"].ValueType = Type.GetType("System.Int32");
            gridView.Columns["Ch2_R2"].ValueType = Type.GetType("System.Int32");
            gridView.Columns["Ch2_R3"].ValueType = Type.GetType("System.Int32");
            gridView.Columns["Ch2_R4"].ValueType = Type.GetType("System.Int32");
            gridView.Columns["Ch2_R5"].ValueType = Type.GetType("System.Int32");
            gridView.Columns["Ch3_R1"].ValueType = Type.GetType("System.Int32");
            gridView.Columns["Ch3_R2"].ValueType = Type.GetType("System.Int32");
            gridView.Columns["Ch3_R3"].ValueType = Type.GetType("System.Int32");
            gridView.Columns["Ch3_R4"].ValueType = Type.GetType("System.Int32");
            gridView.Columns["Ch3_R5"].ValueType = Type.GetType("System.Int32");

            // 表示順
            int idx = 0;
            // Display order runs Ch3 down to Ch0 and then Position, the reverse of the designer's
            // column order. Only DisplayIndex changes; Index, which AddGrid uses to place values,
            // keeps the designer order. With camLabel mapping Ch0 to Right and Ch2 to Left, the
            // cameras read 4thCam, Left, Cen, Right across the screen.
            gridView.Columns["Ch3_R1"].DisplayIndex = idx++;
            gridView.Columns["Ch3_R2"].DisplayIndex = idx++;
            gridView.Columns["Ch3_R3"].DisplayIndex = idx++;
            gridView.Columns["Ch3_R4"].DisplayIndex = idx++;
            gridView.Columns["Ch3_R5"].DisplayIndex = idx++;
            gridView.Columns["Ch2_R1"].DisplayIndex = idx++;
            gridView.Columns["Ch2_R2"].DisplayIndex = idx++;
            gridView.Columns["Ch2_R3"].DisplayIndex = idx++;
            gridView.Columns["Ch2_R4"].DisplayIndex = idx++;
            gridView.Columns["Ch2_R5"].DisplayIndex = idx++;
            gridView.Columns["Ch1_R1"].DisplayIndex = idx++;
            gridView.Columns["Ch1_R2"].DisplayIndex = idx++;
            gridView.Columns["Ch1_R3"].DisplayIndex = idx++;
            gridView.Columns["Ch1_R4"].DisplayIndex = idx++;
            gridView.Columns["Ch1_R5"].DisplayIndex = idx++;
            gridView.Columns["Ch0_R1"].DisplayIndex = idx++;
            gridView.Columns["Ch0_R2"].DisplayIndex = idx++;
            gridView.Columns["Ch0_R3"].DisplayIndex = idx++;
            gridView.Columns["Ch0_R4"].DisplayIndex = idx++;
            gridView.Columns["Ch0_R5"].DisplayIndex = idx++;

            //背景色設定
            gridView.Columns["Ch0_R1"].DefaultCellStyle.BackColor = System.Drawing.Color.Yellow;
            gridView.Columns["Ch1_R1"].DefaultCellStyle.BackColor = System.Drawing.Color.Yellow;
            gridView.Columns["Ch2_R1"].DefaultCellStyle.BackColor = System.Drawing.Color.Yellow;
            gridView.Columns["Ch0_R2"].DefaultCellStyle.BackColor = System.Drawing.Color.LightGreen;
            gridView.Columns["Ch1_R2"].DefaultCellStyle.BackColor = System.Drawing.Color.LightGreen;
            gridView.Columns["Ch2_R2"].DefaultCellStyle.BackColor = System.Drawing.Color.LightGreen;
            gridView.Columns["Ch0_R3"].DefaultCellStyle.BackColor = System.Drawing.Color.Tomato;
            gridView.Columns["Ch1_R3"].DefaultCellStyle.BackColor = System.Drawing.Color.Tomato;
            gridView.Columns["Ch2_R3"].DefaultCellStyle.BackColor = System.Drawing.Color.Tomato;
            gridView.Columns["Ch0_R4"].DefaultCellStyle.BackColor = System.Drawing.Color.Crimson;
            gridView.Columns["Ch1_R4"].DefaultCellStyle.BackColor = System.Drawing.Color.Crimson;
            gridView.Columns["Ch2_R4"].DefaultCellStyle.BackColor = System.Drawing.Color.Crimson;
            gridView.Columns["Ch0_R5"].DefaultCellStyle.BackColor = System.Drawing.Color.Red;
            gridView.Columns["Ch1_R5"].DefaultCellStyle.BackColor = System.Drawing.Color.Red;
            gridView.Columns["Ch2_R5"].DefaultCellStyle.BackColor = System.Drawing.Color.Red;

			gridView.Columns["Ch3_R1"].DefaultCellStyle.BackColor = System.Drawing.Color.Yellow;
			gridView.Columns["Ch3_R2"].DefaultCellStyle.BackColor = System.Drawing.Color.LightGreen;
			gridView.Columns["Ch3_R3"].DefaultCellStyle.BackColor = System.Drawing.Color.Tomato;
			gridView.Columns["Ch3_R4"].DefaultCellStyle.BackColor = System.Drawing.Color.Crimson;
			gridView.Columns["Ch3_R5"].DefaultCellStyle.BackColor = System.Drawing.Color.Red;

			// Position takes the next index after the twenty light columns, so it always shows
			// last.
			gridView.Columns["Position"].DisplayIndex = idx++;
            gridView.Columns["Position"].Visible = true;

            // Lays out the columns once using the field defaults. Callers apply their own message
            // tables, boot file and modes by calling ChangeLabel again.
            ChangeLabel(null, null, envParam, percentageMode);
        }

        /// <summary>
        /// 見出しラベル、コンボリストをその国語に切り替える
        /// </summary>
        public void ChangeLabel(DimMsg dim, AlarmMsg alarm, OblelorEnvParamEDi envPara, bool percentMode)
        {
            // The fields are stored first because the range checks, showRangeError and SaveFile
            // read them later. A call here therefore also changes how later edits are validated
            // and what the next save writes.
            _dimMsg = dim;
            _alarmMsg = alarm;
            envParam = envPara;
            percentageMode = percentMode;

            // boot
            string path = bootCfgpPath;

            // bcfg is rebuilt before the optional load, so a null path gives the defaults of a new
            // OblelorBootFile rather than the previous file's values.
            bcfg = new OblelorBootFile();
            if (path != null) bcfg.Load(bootCfgpPath);

            // ボタン
            saveButton.Text = _dimMsg.ToMsg(33542, saveButton.Text);
            loadButton.Text = _dimMsg.ToMsg(33543, loadButton.Text);

            addButton.Text = _dimMsg.ToMsg(33336, addButton.Text);
            delButton.Text = _dimMsg.ToMsg(33337, delButton.Text);

            // Clear List
            clearButton.Text = _dimMsg.ToMsg(33544, clearButton.Text);

            // Indexed by channel: Ch0 is Right, Ch1 is Cen, Ch2 is Left, and Ch3 uses the fixed
            // text 4thCam, which is not passed through ToMsg.
            string[] camLabel = new string[] {
                _dimMsg.ToMsg(33275, "Right"),
                _dimMsg.ToMsg(33499, "Cen"),
                _dimMsg.ToMsg(33276, "Left"),
				"4thCam"
            };

            // Default names for light slots 0–4, matching columns R1–R5. The loop below overwrites
            // an entry when the boot file names a known light at that index.
            string[] lightLabel = new string[] {
                _dimMsg.ToMsg(33586, "Y"),  // 黄
                _dimMsg.ToMsg(33587, "G"),  // 緑
                _dimMsg.ToMsg(33585, "R"),  // 赤
				_dimMsg.ToMsg(34145, "Transmitted"),
				_dimMsg.ToMsg(34191, "Coaxial"),
			};

            // All six entries start as an empty Color. Only the loop and the packing steps below
            // fill them.
            Color[] colorGridBackGround = new Color[6];
            // 画面表示位置 
            colorLabel = new string[6];

            // Walks the boot file's light list by position, so the i-th name decides the label,
            // colour tag and background of slot i. Names are compared after ToLower, so case does
            // not matter. "none" only sets the tag "-", and an unknown name changes nothing.
            // Example: {"Yellow","Green","IR","None"} gives colorLabel {"Y","G","R","-"} and
            // backgrounds Yellow, Green, Red and empty.
            for (int i = 0; i < bcfg.CamLightColor.Length; i++)
            {
                string s = bcfg.CamLightColor[i].ToLower();

                switch (s)
                {
                    case "yellow":
						lightLabel[i] = _dimMsg.ToMsg(33586, "Y");
						colorLabel[i] = "Y";
                        colorGridBackGround[i] = Color.Yellow;
                        break;
                    case "green":
						lightLabel[i] = _dimMsg.ToMsg(33587, "G");
						colorLabel[i] = "G";
                        colorGridBackGround[i] = Color.Green;
                        break;
                    case "ir":
						lightLabel[i] = _dimMsg.ToMsg(33585, "R");
						colorLabel[i] = "R";
                        colorGridBackGround[i] = Color.Red;
                        break;
                    case "none":
                        colorLabel[i] = "-";
                        break;
					// Coaxial and transmitted slots are tagged with their full words, not a single
					// letter. These tags reach RingDimmerFile.ColorLabel on save.
					case "coaxial":
						lightLabel[i] = _dimMsg.ToMsg(34191, "Coxial");
						colorLabel[i] = "Coaxial";
						colorGridBackGround[i] = Color.LightGreen;
                        break;
					case "transmitted":
						lightLabel[i] = _dimMsg.ToMsg(34145, "Transmitted");
						colorLabel[i] = "Transmitted";
						colorGridBackGround[i] = Color.Crimson;
						break;
					default:
						break;
				}
            }

            // With four light entries, slots 2 and 3 decide the layout. Each branch hides the
            // unused R columns, titles the shown ones, and re-shows Ch3 columns only when
            // bcfg.NumCam is 4. Ch3 columns are always hidden first, so with three cameras they
            // stay hidden.
            if (bcfg.CamLightColor.Length == 4)
            {
                // Only slots 0 and 1 carry lights. The packing moves slot 1's tag and background
                // to slot 2, so the second light appears in the R3 column and R2, R4 and R5 are
                // hidden. Example: {"Yellow","Green","None","None"} ends with colorLabel
                // {"Y","-","G","-"} and Green R3 cells. The headers use lightLabel[2], which the
                // "none" case never rewrites.
                if (bcfg.CamLightColor[2].ToLower() == "none" && bcfg.CamLightColor[3].ToLower() == "none")
                {
                    // グリッドを表示は左右詰め
                    colorLabel[2]             = colorLabel[1];
                    colorLabel[1]             = "-";
                    colorGridBackGround[2]    = colorGridBackGround[1];
                    colorGridBackGround[1]    = new Color();

                    gridView.Columns["Ch0_R2"].Visible = false;
                    gridView.Columns["Ch1_R2"].Visible = false;
                    gridView.Columns["Ch2_R2"].Visible = false;
                    gridView.Columns["Ch0_R4"].Visible = false;
                    gridView.Columns["Ch1_R4"].Visible = false;
                    gridView.Columns["Ch2_R4"].Visible = false;
                    gridView.Columns["Ch0_R5"].Visible = false;
                    gridView.Columns["Ch1_R5"].Visible = false;
                    gridView.Columns["Ch2_R5"].Visible = false;

                    gridView.Columns["Ch3_R1"].Visible = false;
                    gridView.Columns["Ch3_R2"].Visible = false;
                    gridView.Columns["Ch3_R3"].Visible = false;
                    gridView.Columns["Ch3_R4"].Visible = false;
                    gridView.Columns["Ch3_R5"].Visible = false;

                    gridView.Columns["Ch0_R1"].HeaderText = camLabel[0] + "-" + lightLabel[0];
                    gridView.Columns["Ch0_R3"].HeaderText = camLabel[0] + "-" + lightLabel[2];
                    gridView.Columns["Ch1_R1"].HeaderText = camLabel[1] + "-" + lightLabel[0];
                    gridView.Columns["Ch1_R3"].HeaderText = camLabel[1] + "-" + lightLabel[2];
                    gridView.Columns["Ch2_R1"].HeaderText = camLabel[2] + "-" + lightLabel[0];
                    gridView.Columns["Ch2_R3"].HeaderText = camLabel[2] + "-" + lightLabel[2];

                    // Backgrounds are applied here because the packing moved them. Branches
                    // without packing leave the colours set by init.
                    gridView.Columns["Ch0_R1"].DefaultCellStyle.BackColor = colorGridBackGround[0];
                    gridView.Columns["Ch0_R3"].DefaultCellStyle.BackColor = colorGridBackGround[2];
                    gridView.Columns["Ch1_R1"].DefaultCellStyle.BackColor = colorGridBackGround[0];
                    gridView.Columns["Ch1_R3"].DefaultCellStyle.BackColor = colorGridBackGround[2];
                    gridView.Columns["Ch2_R1"].DefaultCellStyle.BackColor = colorGridBackGround[0];
                    gridView.Columns["Ch2_R3"].DefaultCellStyle.BackColor = colorGridBackGround[2];

                    // bcfg.NumCam, read from the boot file, decides whether the fourth camera
                    // shows. The NumCam field is not consulted in this branch.
                    if (bcfg.NumCam == 4)
                    {
                        gridView.Columns["Ch3_R1"].Visible = true;
                        gridView.Columns["Ch3_R3"].Visible = true;

                        gridView.Columns["Ch3_R1"].HeaderText = camLabel[3] + "-" + lightLabel[0];
                        gridView.Columns["Ch3_R3"].HeaderText = camLabel[3] + "-" + lightLabel[2];

                        gridView.Columns["Ch3_R1"].DefaultCellStyle.BackColor = colorGridBackGround[0];
                        gridView.Columns["Ch3_R3"].DefaultCellStyle.BackColor = colorGridBackGround[2];
                    }
                }
                else if (bcfg.CamLightColor[2].ToLower() == "green" && bcfg.CamLightColor[3].ToLower() == "none")
                {
                    gridView.Columns["Ch0_R4"].Visible = false;
                    gridView.Columns["Ch1_R4"].Visible = false;
                    gridView.Columns["Ch2_R4"].Visible = false;
                    gridView.Columns["Ch0_R5"].Visible = false;
                    gridView.Columns["Ch1_R5"].Visible = false;
                    gridView.Columns["Ch2_R5"].Visible = false;

                    gridView.Columns["Ch3_R1"].Visible = false;
                    gridView.Columns["Ch3_R2"].Visible = false;
                    gridView.Columns["Ch3_R3"].Visible = false;
                    gridView.Columns["Ch3_R4"].Visible = false;
                    gridView.Columns["Ch3_R5"].Visible = false;

                    gridView.Columns["Ch0_R1"].HeaderText = camLabel[0] + "-" + lightLabel[0];
                    gridView.Columns["Ch0_R2"].HeaderText = camLabel[0] + "-" + lightLabel[1];
                    gridView.Columns["Ch0_R3"].HeaderText = camLabel[0] + "-" + lightLabel[2];

                    gridView.Columns["Ch1_R1"].HeaderText = camLabel[1] + "-" + lightLabel[0];
                    gridView.Columns["Ch1_R2"].HeaderText = camLabel[1] + "-" + lightLabel[1];
                    gridView.Columns["Ch1_R3"].HeaderText = camLabel[1] + "-" + lightLabel[2];

                    gridView.Columns["Ch2_R1"].HeaderText = camLabel[2] + "-" + lightLabel[0];
                    gridView.Columns["Ch2_R2"].HeaderText = camLabel[2] + "-" + lightLabel[1];
                    gridView.Columns["Ch2_R3"].HeaderText = camLabel[2] + "-" + lightLabel[2];
                }
                else if (bcfg.CamLightColor[2].ToLower() == "none" && bcfg.CamLightColor[3].ToLower() == "coaxial")
                {
                    // グリッドを表示は左右詰め
                    colorLabel[2]             = colorLabel[3];
                    colorLabel[3]             = "-";
                    colorGridBackGround[2]    = colorGridBackGround[3];
                    colorGridBackGround[3]    = new Color();

                    gridView.Columns["Ch0_R3"].Visible = false;
                    gridView.Columns["Ch1_R3"].Visible = false;
                    gridView.Columns["Ch2_R3"].Visible = false;
                    gridView.Columns["Ch0_R5"].Visible = false;
                    gridView.Columns["Ch1_R5"].Visible = false;
                    gridView.Columns["Ch2_R5"].Visible = false;

                    gridView.Columns["Ch3_R1"].Visible = false;
                    gridView.Columns["Ch3_R2"].Visible = false;
                    gridView.Columns["Ch3_R3"].Visible = false;
                    gridView.Columns["Ch3_R4"].Visible = false;
                    gridView.Columns["Ch3_R5"].Visible = false;

                    gridView.Columns["Ch0_R1"].HeaderText = camLabel[0] + "-" + lightLabel[0];
                    gridView.Columns["Ch0_R2"].HeaderText = camLabel[0] + "-" + lightLabel[1];
                    gridView.Columns["Ch0_R4"].HeaderText = camLabel[0] + "-" + lightLabel[3];

                    gridView.Columns["Ch1_R1"].HeaderText = camLabel[1] + "-" + lightLabel[0];
                    gridView.Columns["Ch1_R2"].HeaderText = camLabel[1] + "-" + lightLabel[1];
                    gridView.Columns["Ch1_R4"].HeaderText = camLabel[1] + "-" + lightLabel[3];

                    gridView.Columns["Ch2_R1"].HeaderText = camLabel[2] + "-" + lightLabel[0];
                    gridView.Columns["Ch2_R2"].HeaderText = camLabel[2] + "-" + lightLabel[1];
                    gridView.Columns["Ch2_R4"].HeaderText = camLabel[2] + "-" + lightLabel[3];

                    // The fourth camera mirrors the three-camera columns R1, R2 and R4, with the
                    // same light names.
                    if (bcfg.NumCam == 4)
                    {
                        gridView.Columns["Ch3_R1"].Visible = true;
                        gridView.Columns["Ch3_R2"].Visible = true;
                        gridView.Columns["Ch3_R4"].Visible = true;

                        gridView.Columns["Ch3_R1"].HeaderText = camLabel[3] + "-" + lightLabel[0];
                        gridView.Columns["Ch3_R2"].HeaderText = camLabel[3] + "-" + lightLabel[1];
                        gridView.Columns["Ch3_R4"].HeaderText = camLabel[3] + "-" + lightLabel[3];
                    }
                }
                else if (bcfg.CamLightColor[2].ToLower() == "none" && bcfg.CamLightColor[3].ToLower() == "transmitted")
                {
					// グリッドを表示は左右詰め
					colorLabel[2]             = colorLabel[3];
                    colorLabel[3]             = "-";
                    colorGridBackGround[2]    = colorGridBackGround[3];
                    colorGridBackGround[3]    = new Color();

                    gridView.Columns["Ch0_R3"].Visible = false;
                    gridView.Columns["Ch1_R3"].Visible = false;
                    gridView.Columns["Ch2_R3"].Visible = false;
                    gridView.Columns["Ch0_R5"].Visible = false;
                    gridView.Columns["Ch1_R5"].Visible = false;
                    gridView.Columns["Ch2_R5"].Visible = false;

                    gridView.Columns["Ch3_R1"].Visible = false;
                    gridView.Columns["Ch3_R2"].Visible = false;
                    gridView.Columns["Ch3_R3"].Visible = false;
                    gridView.Columns["Ch3_R4"].Visible = false;
                    gridView.Columns["Ch3_R5"].Visible = false;

                    gridView.Columns["Ch0_R1"].HeaderText = camLabel[0] + "-" + lightLabel[0];
                    gridView.Columns["Ch0_R2"].HeaderText = camLabel[0] + "-" + lightLabel[1];
                    gridView.Columns["Ch0_R4"].HeaderText = camLabel[0] + "-" + lightLabel[3];

                    gridView.Columns["Ch1_R1"].HeaderText = camLabel[1] + "-" + lightLabel[0];
                    gridView.Columns["Ch1_R2"].HeaderText = camLabel[1] + "-" + lightLabel[1];
                    gridView.Columns["Ch1_R4"].HeaderText = camLabel[1] + "-" + lightLabel[3];

                    gridView.Columns["Ch2_R1"].HeaderText = camLabel[2] + "-" + lightLabel[0];
                    gridView.Columns["Ch2_R2"].HeaderText = camLabel[2] + "-" + lightLabel[1];
                    gridView.Columns["Ch2_R4"].HeaderText = camLabel[2] + "-" + lightLabel[3];

                    if (bcfg.NumCam == 4)
                    {
                        gridView.Columns["Ch3_R1"].Visible = true;
                        gridView.Columns["Ch3_R2"].Visible = true;
                        gridView.Columns["Ch3_R4"].Visible = true;

                        gridView.Columns["Ch3_R1"].HeaderText = camLabel[3] + "-" + lightLabel[0];
                        gridView.Columns["Ch3_R2"].HeaderText = camLabel[3] + "-" + lightLabel[1];
                        gridView.Columns["Ch3_R4"].HeaderText = camLabel[3] + "-" + lightLabel[3];
                    }
                }
                else if (bcfg.CamLightColor[2].ToLower() == "green" && bcfg.CamLightColor[3].ToLower() == "coaxial")
                {
                    gridView.Columns["Ch0_R5"].Visible = false;
                    gridView.Columns["Ch1_R5"].Visible = false;
                    gridView.Columns["Ch2_R5"].Visible = false;

                    gridView.Columns["Ch3_R1"].Visible = false;
                    gridView.Columns["Ch3_R2"].Visible = false;
                    gridView.Columns["Ch3_R3"].Visible = false;
                    gridView.Columns["Ch3_R4"].Visible = false;
                    gridView.Columns["Ch3_R5"].Visible = false;

                    gridView.Columns["Ch0_R1"].HeaderText = camLabel[0] + "-" + lightLabel[0];
                    gridView.Columns["Ch0_R2"].HeaderText = camLabel[0] + "-" + lightLabel[1];
                    gridView.Columns["Ch0_R3"].HeaderText = camLabel[0] + "-" + lightLabel[2];
                    gridView.Columns["Ch0_R4"].HeaderText = camLabel[0] + "-" + lightLabel[3];

                    gridView.Columns["Ch1_R1"].HeaderText = camLabel[1] + "-" + lightLabel[0];
                    gridView.Columns["Ch1_R2"].HeaderText = camLabel[1] + "-" + lightLabel[1];
                    gridView.Columns["Ch1_R3"].HeaderText = camLabel[1] + "-" + lightLabel[2];
                    gridView.Columns["Ch1_R4"].HeaderText = camLabel[1] + "-" + lightLabel[3];

                    gridView.Columns["Ch2_R1"].HeaderText = camLabel[2] + "-" + lightLabel[0];
                    gridView.Columns["Ch2_R2"].HeaderText = camLabel[2] + "-" + lightLabel[1];
                    gridView.Columns["Ch2_R3"].HeaderText = camLabel[2] + "-" + lightLabel[2];
                    gridView.Columns["Ch2_R4"].HeaderText = camLabel[2] + "-" + lightLabel[3];

                    if (bcfg.NumCam == 4)
                    {
                        gridView.Columns["Ch3_R1"].Visible = true;
                        gridView.Columns["Ch3_R2"].Visible = true;
                        gridView.Columns["Ch3_R3"].Visible = true;
                        gridView.Columns["Ch3_R4"].Visible = true;

                        gridView.Columns["Ch3_R1"].HeaderText = camLabel[3] + "-" + lightLabel[0];
                        gridView.Columns["Ch3_R2"].HeaderText = camLabel[3] + "-" + lightLabel[1];
                        gridView.Columns["Ch3_R3"].HeaderText = camLabel[3] + "-" + lightLabel[2];
                        gridView.Columns["Ch3_R4"].HeaderText = camLabel[3] + "-" + lightLabel[3];
                    }
                }
                else if (bcfg.CamLightColor[2].ToLower() == "green" && bcfg.CamLightColor[3].ToLower() == "transmitted")
                {
                    // グリッドを表示は左右詰め
                    colorLabel[4]             = colorLabel[3];  // four entries leave slot 4 empty
                    colorGridBackGround[4]    = colorGridBackGround[3];
                    colorLabel[3]             = colorLabel[4];
                    colorLabel[4]             = "-";
                    colorGridBackGround[3]    = colorGridBackGround[4];
                    colorGridBackGround[4]    = new Color();
                    lightLabel[4]             = lightLabel[3];  // R5 header: the transmitted light's name

                    gridView.Columns["Ch0_R4"].Visible = false;
                    gridView.Columns["Ch1_R4"].Visible = false;
                    gridView.Columns["Ch2_R4"].Visible = false;

                    gridView.Columns["Ch3_R1"].Visible = false;
                    gridView.Columns["Ch3_R2"].Visible = false;
                    gridView.Columns["Ch3_R3"].Visible = false;
                    gridView.Columns["Ch3_R4"].Visible = false;
                    gridView.Columns["Ch3_R5"].Visible = false;

                    gridView.Columns["Ch0_R1"].HeaderText = camLabel[0] + "-" + lightLabel[0];
                    gridView.Columns["Ch0_R2"].HeaderText = camLabel[0] + "-" + lightLabel[1];
                    gridView.Columns["Ch0_R3"].HeaderText = camLabel[0] + "-" + lightLabel[2];
                    gridView.Columns["Ch0_R5"].HeaderText = camLabel[0] + "-" + lightLabel[4];

                    gridView.Columns["Ch1_R1"].HeaderText = camLabel[1] + "-" + lightLabel[0];
                    gridView.Columns["Ch1_R2"].HeaderText = camLabel[1] + "-" + lightLabel[1];
                    gridView.Columns["Ch1_R3"].HeaderText = camLabel[1] + "-" + lightLabel[2];
                    gridView.Columns["Ch1_R5"].HeaderText = camLabel[1] + "-" + lightLabel[4];

                    gridView.Columns["Ch2_R1"].HeaderText = camLabel[2] + "-" + lightLabel[0];
                    gridView.Columns["Ch2_R2"].HeaderText = camLabel[2] + "-" + lightLabel[1];
                    gridView.Columns["Ch2_R3"].HeaderText = camLabel[2] + "-" + lightLabel[2];
                    gridView.Columns["Ch2_R5"].HeaderText = camLabel[2] + "-" + lightLabel[4];

                    // With a fourth camera its R4 column stays hidden and R5 is shown instead,
                    // matching the other channels.
                    if (bcfg.NumCam == 4)
                    {
                        gridView.Columns["Ch3_R1"].Visible = true;
                        gridView.Columns["Ch3_R2"].Visible = true;
                        gridView.Columns["Ch3_R3"].Visible = true;
                        gridView.Columns["Ch3_R5"].Visible = true;

                        gridView.Columns["Ch3_R1"].HeaderText = camLabel[3] + "-" + lightLabel[0];
                        gridView.Columns["Ch3_R2"].HeaderText = camLabel[3] + "-" + lightLabel[1];
                        gridView.Columns["Ch3_R3"].HeaderText = camLabel[3] + "-" + lightLabel[2];
                        gridView.Columns["Ch3_R5"].HeaderText = camLabel[3] + "-" + lightLabel[4];
                    }
                }
                else
                {
                    gridView.Columns["Ch0_R5"].Visible = false;
                    gridView.Columns["Ch1_R5"].Visible = false;
                    gridView.Columns["Ch2_R5"].Visible = false;

                    gridView.Columns["Ch3_R1"].Visible = false;
                    gridView.Columns["Ch3_R2"].Visible = false;
                    gridView.Columns["Ch3_R3"].Visible = false;
                    gridView.Columns["Ch3_R4"].Visible = false;
                    gridView.Columns["Ch3_R5"].Visible = false;

                    gridView.Columns["Ch0_R1"].HeaderText = camLabel[0] + "-" + lightLabel[0];
                    gridView.Columns["Ch0_R2"].HeaderText = camLabel[0] + "-" + lightLabel[1];
                    gridView.Columns["Ch0_R3"].HeaderText = camLabel[0] + "-" + lightLabel[2];
                    gridView.Columns["Ch0_R4"].HeaderText = camLabel[0] + "-" + lightLabel[3];

                    gridView.Columns["Ch1_R1"].HeaderText = camLabel[1] + "-" + lightLabel[0];
                    gridView.Columns["Ch1_R2"].HeaderText = camLabel[1] + "-" + lightLabel[1];
                    gridView.Columns["Ch1_R3"].HeaderText = camLabel[1] + "-" + lightLabel[2];
                    gridView.Columns["Ch1_R4"].HeaderText = camLabel[1] + "-" + lightLabel[3];

                    gridView.Columns["Ch2_R1"].HeaderText = camLabel[2] + "-" + lightLabel[0];
                    gridView.Columns["Ch2_R2"].HeaderText = camLabel[2] + "-" + lightLabel[1];
                    gridView.Columns["Ch2_R3"].HeaderText = camLabel[2] + "-" + lightLabel[2];
                    gridView.Columns["Ch2_R4"].HeaderText = camLabel[2] + "-" + lightLabel[3];

                    if (bcfg.NumCam == 4)
                    {
                        gridView.Columns["Ch3_R1"].Visible = true;
                        gridView.Columns["Ch3_R2"].Visible = true;
                        gridView.Columns["Ch3_R3"].Visible = true;
                        gridView.Columns["Ch3_R4"].Visible = true;

                        gridView.Columns["Ch3_R1"].HeaderText = camLabel[3] + "-" + lightLabel[0];
                        gridView.Columns["Ch3_R2"].HeaderText = camLabel[3] + "-" + lightLabel[1];
                        gridView.Columns["Ch3_R3"].HeaderText = camLabel[3] + "-" + lightLabel[2];
                        gridView.Columns["Ch3_R4"].HeaderText = camLabel[3] + "-" + lightLabel[3];
                    }
                }
            }
            else if (bcfg.CamLightColor.Length == 5)
            {
                // Same two-light packing as the four-entry case: slot 1 moves to slot 2, and only
                // R1 and R3 show with backgrounds applied.
                if (bcfg.CamLightColor[2].ToLower() == "none" && bcfg.CamLightColor[3].ToLower() == "none" && bcfg.CamLightColor[4].ToLower() == "none")
                {
                    // グリッドを表示は左右詰め
                    colorLabel[2]             = colorLabel[1];
                    colorLabel[1]             = "-";
                    colorGridBackGround[2]    = colorGridBackGround[1];
                    colorGridBackGround[1]    = new Color();

                    gridView.Columns["Ch0_R2"].Visible = false;
                    gridView.Columns["Ch1_R2"].Visible = false;
                    gridView.Columns["Ch2_R2"].Visible = false;
                    gridView.Columns["Ch0_R4"].Visible = false;
                    gridView.Columns["Ch1_R4"].Visible = false;
                    gridView.Columns["Ch2_R4"].Visible = false;
                    gridView.Columns["Ch0_R5"].Visible = false;
                    gridView.Columns["Ch1_R5"].Visible = false;
                    gridView.Columns["Ch2_R5"].Visible = false;

                    gridView.Columns["Ch3_R1"].Visible = false;
                    gridView.Columns["Ch3_R2"].Visible = false;
                    gridView.Columns["Ch3_R3"].Visible = false;
                    gridView.Columns["Ch3_R4"].Visible = false;
                    gridView.Columns["Ch3_R5"].Visible = false;

                    gridView.Columns["Ch0_R1"].HeaderText = camLabel[0] + "-" + lightLabel[0];
                    gridView.Columns["Ch0_R3"].HeaderText = camLabel[0] + "-" + lightLabel[2];
                    gridView.Columns["Ch1_R1"].HeaderText = camLabel[1] + "-" + lightLabel[0];
                    gridView.Columns["Ch1_R3"].HeaderText = camLabel[1] + "-" + lightLabel[2];
                    gridView.Columns["Ch2_R1"].HeaderText = camLabel[2] + "-" + lightLabel[0];
                    gridView.Columns["Ch2_R3"].HeaderText = camLabel[2] + "-" + lightLabel[2];

                    gridView.Columns["Ch0_R1"].DefaultCellStyle.BackColor = colorGridBackGround[0];
                    gridView.Columns["Ch0_R3"].DefaultCellStyle.BackColor = colorGridBackGround[2];
                    gridView.Columns["Ch1_R1"].DefaultCellStyle.BackColor = colorGridBackGround[0];
                    gridView.Columns["Ch1_R3"].DefaultCellStyle.BackColor = colorGridBackGround[2];
                    gridView.Columns["Ch2_R1"].DefaultCellStyle.BackColor = colorGridBackGround[0];
                    gridView.Columns["Ch2_R3"].DefaultCellStyle.BackColor = colorGridBackGround[2];

                    if (bcfg.NumCam == 4)
                    {
                        gridView.Columns["Ch3_R1"].Visible = true;
                        gridView.Columns["Ch3_R3"].Visible = true;

                        gridView.Columns["Ch3_R1"].HeaderText = camLabel[3] + "-" + lightLabel[0];
                        gridView.Columns["Ch3_R3"].HeaderText = camLabel[3] + "-" + lightLabel[2];

                        gridView.Columns["Ch3_R1"].DefaultCellStyle.BackColor = colorGridBackGround[0];
                        gridView.Columns["Ch3_R3"].DefaultCellStyle.BackColor = colorGridBackGround[2];
                    }
                }
                else if (bcfg.CamLightColor[2].ToLower() == "green" && bcfg.CamLightColor[3].ToLower() == "none" && bcfg.CamLightColor[4].ToLower() == "none")
                {
                    gridView.Columns["Ch0_R4"].Visible = false;
                    gridView.Columns["Ch1_R4"].Visible = false;
                    gridView.Columns["Ch2_R4"].Visible = false;
                    gridView.Columns["Ch0_R5"].Visible = false;
                    gridView.Columns["Ch1_R5"].Visible = false;
                    gridView.Columns["Ch2_R5"].Visible = false;

                    gridView.Columns["Ch3_R1"].Visible = false;
                    gridView.Columns["Ch3_R2"].Visible = false;
                    gridView.Columns["Ch3_R3"].Visible = false;
                    gridView.Columns["Ch3_R4"].Visible = false;
                    gridView.Columns["Ch3_R5"].Visible = false;

                    gridView.Columns["Ch0_R1"].HeaderText = camLabel[0] + "-" + lightLabel[0];
                    gridView.Columns["Ch0_R2"].HeaderText = camLabel[0] + "-" + lightLabel[1];
                    gridView.Columns["Ch0_R3"].HeaderText = camLabel[0] + "-" + lightLabel[2];

                    gridView.Columns["Ch1_R1"].HeaderText = camLabel[1] + "-" + lightLabel[0];
                    gridView.Columns["Ch1_R2"].HeaderText = camLabel[1] + "-" + lightLabel[1];
                    gridView.Columns["Ch1_R3"].HeaderText = camLabel[1] + "-" + lightLabel[2];

                    gridView.Columns["Ch2_R1"].HeaderText = camLabel[2] + "-" + lightLabel[0];
                    gridView.Columns["Ch2_R2"].HeaderText = camLabel[2] + "-" + lightLabel[1];
                    gridView.Columns["Ch2_R3"].HeaderText = camLabel[2] + "-" + lightLabel[2];

                    if (bcfg.NumCam == 4)
                    {
                        gridView.Columns["Ch3_R1"].Visible = true;
                        gridView.Columns["Ch3_R2"].Visible = true;
                        gridView.Columns["Ch3_R3"].Visible = true;

                        gridView.Columns["Ch3_R1"].HeaderText = camLabel[3] + "-" + lightLabel[0];
                        gridView.Columns["Ch3_R2"].HeaderText = camLabel[3] + "-" + lightLabel[1];
                        gridView.Columns["Ch3_R3"].HeaderText = camLabel[3] + "-" + lightLabel[2];
                    }
                }
                else if (bcfg.CamLightColor[2].ToLower() == "green" && bcfg.CamLightColor[3].ToLower() == "coaxial" && bcfg.CamLightColor[4].ToLower() == "none")
                {
                    gridView.Columns["Ch0_R5"].Visible = false;
                    gridView.Columns["Ch1_R5"].Visible = false;
                    gridView.Columns["Ch2_R5"].Visible = false;

                    gridView.Columns["Ch3_R1"].Visible = false;
                    gridView.Columns["Ch3_R2"].Visible = false;
                    gridView.Columns["Ch3_R3"].Visible = false;
                    gridView.Columns["Ch3_R4"].Visible = false;
                    gridView.Columns["Ch3_R5"].Visible = false;

                    gridView.Columns["Ch0_R1"].HeaderText = camLabel[0] + "-" + lightLabel[0];
                    gridView.Columns["Ch0_R2"].HeaderText = camLabel[0] + "-" + lightLabel[1];
                    gridView.Columns["Ch0_R3"].HeaderText = camLabel[0] + "-" + lightLabel[2];
                    gridView.Columns["Ch0_R4"].HeaderText = camLabel[0] + "-" + lightLabel[3];

                    gridView.Columns["Ch1_R1"].HeaderText = camLabel[1] + "-" + lightLabel[0];
                    gridView.Columns["Ch1_R2"].HeaderText = camLabel[1] + "-" + lightLabel[1];
                    gridView.Columns["Ch1_R3"].HeaderText = camLabel[1] + "-" + lightLabel[2];
                    gridView.Columns["Ch1_R4"].HeaderText = camLabel[1] + "-" + lightLabel[3];

                    gridView.Columns["Ch2_R1"].HeaderText = camLabel[2] + "-" + lightLabel[0];
                    gridView.Columns["Ch2_R2"].HeaderText = camLabel[2] + "-" + lightLabel[1];
                    gridView.Columns["Ch2_R3"].HeaderText = camLabel[2] + "-" + lightLabel[2];
                    gridView.Columns["Ch2_R4"].HeaderText = camLabel[2] + "-" + lightLabel[3];

                    if (bcfg.NumCam == 4)
                    {
                        gridView.Columns["Ch3_R1"].Visible = true;
                        gridView.Columns["Ch3_R2"].Visible = true;
                        gridView.Columns["Ch3_R3"].Visible = true;
                        gridView.Columns["Ch3_R4"].Visible = true;

                        gridView.Columns["Ch3_R1"].HeaderText = camLabel[3] + "-" + lightLabel[0];
                        gridView.Columns["Ch3_R2"].HeaderText = camLabel[3] + "-" + lightLabel[1];
                        gridView.Columns["Ch3_R3"].HeaderText = camLabel[3] + "-" + lightLabel[2];
                        gridView.Columns["Ch3_R4"].HeaderText = camLabel[3] + "-" + lightLabel[3];
                    }
                }
                else if (bcfg.CamLightColor[2].ToLower() == "ir" && bcfg.CamLightColor[3].ToLower() == "none" && bcfg.CamLightColor[4].ToLower() == "none")
                {
                    gridView.Columns["Ch0_R2"].Visible = true;
                    gridView.Columns["Ch1_R2"].Visible = true;
                    gridView.Columns["Ch2_R2"].Visible = true;
                    gridView.Columns["Ch0_R3"].Visible = true;
                    gridView.Columns["Ch1_R3"].Visible = true;
                    gridView.Columns["Ch2_R3"].Visible = true;
                    gridView.Columns["Ch0_R4"].Visible = false;
                    gridView.Columns["Ch1_R4"].Visible = false;
                    gridView.Columns["Ch2_R4"].Visible = false;
                    gridView.Columns["Ch0_R5"].Visible = false;
                    gridView.Columns["Ch1_R5"].Visible = false;
                    gridView.Columns["Ch2_R5"].Visible = false;

                    gridView.Columns["Ch3_R1"].Visible = false;
                    gridView.Columns["Ch3_R2"].Visible = false;
                    gridView.Columns["Ch3_R3"].Visible = false;
                    gridView.Columns["Ch3_R4"].Visible = false;
                    gridView.Columns["Ch3_R5"].Visible = false;

                    gridView.Columns["Ch0_R1"].HeaderText = camLabel[0] + "-" + lightLabel[0];
                    gridView.Columns["Ch0_R2"].HeaderText = camLabel[0] + "-" + lightLabel[1];
                    gridView.Columns["Ch0_R3"].HeaderText = camLabel[0] + "-" + lightLabel[2];

                    gridView.Columns["Ch1_R1"].HeaderText = camLabel[1] + "-" + lightLabel[0];
                    gridView.Columns["Ch1_R2"].HeaderText = camLabel[1] + "-" + lightLabel[1];
                    gridView.Columns["Ch1_R3"].HeaderText = camLabel[1] + "-" + lightLabel[2];

                    gridView.Columns["Ch2_R1"].HeaderText = camLabel[2] + "-" + lightLabel[0];
                    gridView.Columns["Ch2_R2"].HeaderText = camLabel[2] + "-" + lightLabel[1];
                    gridView.Columns["Ch2_R3"].HeaderText = camLabel[2] + "-" + lightLabel[2];

                    if (bcfg.NumCam == 4)
                    {
                        gridView.Columns["Ch3_R1"].Visible = true;
                        gridView.Columns["Ch3_R2"].Visible = true;
                        gridView.Columns["Ch3_R3"].Visible = true;

                        gridView.Columns["Ch3_R1"].HeaderText = camLabel[3] + "-" + lightLabel[0];
                        gridView.Columns["Ch3_R2"].HeaderText = camLabel[3] + "-" + lightLabel[1];
                        gridView.Columns["Ch3_R3"].HeaderText = camLabel[3] + "-" + lightLabel[2];
                    }
                }
                else if (bcfg.CamLightColor[2].ToLower() == "green" && bcfg.CamLightColor[3].ToLower() == "none" && bcfg.CamLightColor[4].ToLower() == "transmitted")
                {
                    // グリッドを表示は左右詰め
                    colorLabel[3]             = colorLabel[4];
                    colorLabel[4]             = "-";
                    colorGridBackGround[3]    = colorGridBackGround[4];
                    colorGridBackGround[4]    = new Color();

                    gridView.Columns["Ch0_R4"].Visible = false;
                    gridView.Columns["Ch1_R4"].Visible = false;
                    gridView.Columns["Ch2_R4"].Visible = false;

                    gridView.Columns["Ch3_R1"].Visible = false;
                    gridView.Columns["Ch3_R2"].Visible = false;
                    gridView.Columns["Ch3_R3"].Visible = false;
                    gridView.Columns["Ch3_R4"].Visible = false;
                    gridView.Columns["Ch3_R5"].Visible = false;

                    gridView.Columns["Ch0_R1"].HeaderText = camLabel[0] + "-" + lightLabel[0];
                    gridView.Columns["Ch0_R2"].HeaderText = camLabel[0] + "-" + lightLabel[1];
                    gridView.Columns["Ch0_R3"].HeaderText = camLabel[0] + "-" + lightLabel[2];
                    gridView.Columns["Ch0_R5"].HeaderText = camLabel[0] + "-" + lightLabel[4];

                    gridView.Columns["Ch1_R1"].HeaderText = camLabel[1] + "-" + lightLabel[0];
                    gridView.Columns["Ch1_R2"].HeaderText = camLabel[1] + "-" + lightLabel[1];
                    gridView.Columns["Ch1_R3"].HeaderText = camLabel[1] + "-" + lightLabel[2];
                    gridView.Columns["Ch1_R5"].HeaderText = camLabel[1] + "-" + lightLabel[4];

                    gridView.Columns["Ch2_R1"].HeaderText = camLabel[2] + "-" + lightLabel[0];
                    gridView.Columns["Ch2_R2"].HeaderText = camLabel[2] + "-" + lightLabel[1];
                    gridView.Columns["Ch2_R3"].HeaderText = camLabel[2] + "-" + lightLabel[2];
                    gridView.Columns["Ch2_R5"].HeaderText = camLabel[2] + "-" + lightLabel[4];

                    if (bcfg.NumCam == 4)
                    {
                        gridView.Columns["Ch3_R1"].Visible = true;
                        gridView.Columns["Ch3_R2"].Visible = true;
                        gridView.Columns["Ch3_R3"].Visible = true;
                        gridView.Columns["Ch3_R5"].Visible = true;

                        gridView.Columns["Ch3_R1"].HeaderText = camLabel[3] + "-" + lightLabel[0];
                        gridView.Columns["Ch3_R2"].HeaderText = camLabel[3] + "-" + lightLabel[1];
                        gridView.Columns["Ch3_R3"].HeaderText = camLabel[3] + "-" + lightLabel[2];
                        gridView.Columns["Ch3_R5"].HeaderText = camLabel[3] + "-" + lightLabel[4];
                    }
                }
                else if (bcfg.CamLightColor[2].ToLower() == "green" && bcfg.CamLightColor[3].ToLower() == "coaxial" && bcfg.CamLightColor[4].ToLower() == "transmitted")
                {
                    gridView.Columns["Ch3_R1"].Visible = false;
                    gridView.Columns["Ch3_R2"].Visible = false;
                    gridView.Columns["Ch3_R3"].Visible = false;
                    gridView.Columns["Ch3_R4"].Visible = false;
                    gridView.Columns["Ch3_R5"].Visible = false;

                    gridView.Columns["Ch0_R1"].HeaderText = camLabel[0] + "-" + lightLabel[0];
                    gridView.Columns["Ch0_R2"].HeaderText = camLabel[0] + "-" + lightLabel[1];
                    gridView.Columns["Ch0_R3"].HeaderText = camLabel[0] + "-" + lightLabel[2];
                    gridView.Columns["Ch0_R4"].HeaderText = camLabel[0] + "-" + lightLabel[3];
                    gridView.Columns["Ch0_R5"].HeaderText = camLabel[0] + "-" + lightLabel[4];

                    gridView.Columns["Ch1_R1"].HeaderText = camLabel[1] + "-" + lightLabel[0];
                    gridView.Columns["Ch1_R2"].HeaderText = camLabel[1] + "-" + lightLabel[1];
                    gridView.Columns["Ch1_R3"].HeaderText = camLabel[1] + "-" + lightLabel[2];
                    gridView.Columns["Ch1_R4"].HeaderText = camLabel[1] + "-" + lightLabel[3];
                    gridView.Columns["Ch1_R5"].HeaderText = camLabel[1] + "-" + lightLabel[4];

                    gridView.Columns["Ch2_R1"].HeaderText = camLabel[2] + "-" + lightLabel[0];
                    gridView.Columns["Ch2_R2"].HeaderText = camLabel[2] + "-" + lightLabel[1];
                    gridView.Columns["Ch2_R3"].HeaderText = camLabel[2] + "-" + lightLabel[2];
                    gridView.Columns["Ch2_R4"].HeaderText = camLabel[2] + "-" + lightLabel[3];
                    gridView.Columns["Ch2_R5"].HeaderText = camLabel[2] + "-" + lightLabel[4];

                    if (bcfg.NumCam == 4)
                    {
                        gridView.Columns["Ch3_R1"].Visible = true;
                        gridView.Columns["Ch3_R2"].Visible = true;
                        gridView.Columns["Ch3_R3"].Visible = true;
                        gridView.Columns["Ch3_R4"].Visible = true;
                        gridView.Columns["Ch3_R5"].Visible = true;

                        gridView.Columns["Ch3_R1"].HeaderText = camLabel[3] + "-" + lightLabel[0];
                        gridView.Columns["Ch3_R2"].HeaderText = camLabel[3] + "-" + lightLabel[1];
                        gridView.Columns["Ch3_R3"].HeaderText = camLabel[3] + "-" + lightLabel[2];
                        gridView.Columns["Ch3_R4"].HeaderText = camLabel[3] + "-" + lightLabel[3];
                        gridView.Columns["Ch3_R5"].HeaderText = camLabel[3] + "-" + lightLabel[4];
                    }
                }
            }
            else
            {
                // The loop has already run, so colorLabel[1] here is slot 1's tag; it is moved to
                // slot 2 just as in the four-entry case.
                if (bcfg.CamLightColor[2].ToLower() == "none" )
                {
                    // グリッドを表示は左右詰め
                    colorLabel[2] = colorLabel[1];
                    colorLabel[1] = "-";
                    colorGridBackGround[2] = colorGridBackGround[1];
                    colorGridBackGround[1] = new Color();

                    gridView.Columns["Ch0_R2"].Visible = false;
                    gridView.Columns["Ch1_R2"].Visible = false;
                    gridView.Columns["Ch2_R2"].Visible = false;
                    gridView.Columns["Ch0_R4"].Visible = false;
                    gridView.Columns["Ch0_R5"].Visible = false;
                    gridView.Columns["Ch1_R4"].Visible = false;
                    gridView.Columns["Ch1_R5"].Visible = false;
                    gridView.Columns["Ch2_R4"].Visible = false;
                    gridView.Columns["Ch2_R5"].Visible = false;

                    gridView.Columns["Ch3_R1"].Visible = false;
                    gridView.Columns["Ch3_R2"].Visible = false;
                    gridView.Columns["Ch3_R3"].Visible = false;
                    gridView.Columns["Ch3_R4"].Visible = false;
                    gridView.Columns["Ch3_R5"].Visible = false;

                    gridView.Columns["Ch0_R1"].HeaderText = camLabel[0] + "-" + lightLabel[0];
                    gridView.Columns["Ch0_R3"].HeaderText = camLabel[0] + "-" + lightLabel[2];
                    gridView.Columns["Ch1_R1"].HeaderText = camLabel[1] + "-" + lightLabel[0];
                    gridView.Columns["Ch1_R3"].HeaderText = camLabel[1] + "-" + lightLabel[2];
                    gridView.Columns["Ch2_R1"].HeaderText = camLabel[2] + "-" + lightLabel[0];
                    gridView.Columns["Ch2_R3"].HeaderText = camLabel[2] + "-" + lightLabel[2];

                    gridView.Columns["Ch0_R1"].DefaultCellStyle.BackColor = colorGridBackGround[0];
                    gridView.Columns["Ch0_R3"].DefaultCellStyle.BackColor = colorGridBackGround[2];
                    gridView.Columns["Ch1_R1"].DefaultCellStyle.BackColor = colorGridBackGround[0];
                    gridView.Columns["Ch1_R3"].DefaultCellStyle.BackColor = colorGridBackGround[2];
                    gridView.Columns["Ch2_R1"].DefaultCellStyle.BackColor = colorGridBackGround[0];
                    gridView.Columns["Ch2_R3"].DefaultCellStyle.BackColor = colorGridBackGround[2];

                    if (bcfg.NumCam == 4)
                    {
                        gridView.Columns["Ch3_R1"].Visible = true;
                        gridView.Columns["Ch3_R3"].Visible = true;

                        gridView.Columns["Ch3_R1"].HeaderText = camLabel[3] + "-" + lightLabel[0];
                        gridView.Columns["Ch3_R3"].HeaderText = camLabel[3] + "-" + lightLabel[2];

                        gridView.Columns["Ch3_R1"].DefaultCellStyle.BackColor = colorGridBackGround[0];
                        gridView.Columns["Ch3_R3"].DefaultCellStyle.BackColor = colorGridBackGround[2];
                    }
                }
                else
                {
                    // R4 and R5 are hidden for every channel; the three ring columns keep their
                    // init colours.
                    gridView.Columns["Ch0_R4"].Visible = false;
                    gridView.Columns["Ch0_R5"].Visible = false;
                    gridView.Columns["Ch1_R4"].Visible = false;
                    gridView.Columns["Ch1_R5"].Visible = false;
                    gridView.Columns["Ch2_R4"].Visible = false;
                    gridView.Columns["Ch2_R5"].Visible = false;
                    gridView.Columns["Ch3_R1"].Visible = false;
                    gridView.Columns["Ch3_R2"].Visible = false;
                    gridView.Columns["Ch3_R3"].Visible = false;
                    gridView.Columns["Ch3_R4"].Visible = false;
                    gridView.Columns["Ch3_R5"].Visible = false;

                    gridView.Columns["Ch0_R1"].HeaderText = camLabel[0] + "-" + lightLabel[0];
                    gridView.Columns["Ch0_R2"].HeaderText = camLabel[0] + "-" + lightLabel[1];
                    gridView.Columns["Ch0_R3"].HeaderText = camLabel[0] + "-" + lightLabel[2];

                    gridView.Columns["Ch1_R1"].HeaderText = camLabel[1] + "-" + lightLabel[0];
                    gridView.Columns["Ch1_R2"].HeaderText = camLabel[1] + "-" + lightLabel[1];
                    gridView.Columns["Ch1_R3"].HeaderText = camLabel[1] + "-" + lightLabel[2];

                    gridView.Columns["Ch2_R1"].HeaderText = camLabel[2] + "-" + lightLabel[0];
                    gridView.Columns["Ch2_R2"].HeaderText = camLabel[2] + "-" + lightLabel[1];
                    gridView.Columns["Ch2_R3"].HeaderText = camLabel[2] + "-" + lightLabel[2];
                    if (bcfg.NumCam == 4)
                    {
                        gridView.Columns["Ch3_R1"].Visible = true;
                        gridView.Columns["Ch3_R2"].Visible = true;
                        gridView.Columns["Ch3_R3"].Visible = true;

                        gridView.Columns["Ch3_R1"].HeaderText = camLabel[3] + "-" + lightLabel[0];
                        gridView.Columns["Ch3_R2"].HeaderText = camLabel[3] + "-" + lightLabel[1];
                        gridView.Columns["Ch3_R3"].HeaderText = camLabel[3] + "-" + lightLabel[2];
                    }
                }
            
                // The Position header is only retitled in this branch; the four- and five-entry
                // layouts keep whatever header it already had.
                gridView.Columns["Position"].HeaderText = _dimMsg.ToMsg(33599, "Position");

                // Uses the NumCam field, not the boot file. Ch2 and Ch3 are hidden and Ch1 takes
                // camLabel[2], so two cameras show as Right and Left with Cen unused. This runs
                // after the per-light headers above and partly overwrites them.
                if (NumCam == 2)
                {
                    // 2cam
                    gridView.Columns["Ch2_R1"].Visible = false;
                    gridView.Columns["Ch2_R2"].Visible = false;
                    gridView.Columns["Ch2_R3"].Visible = false;
                    gridView.Columns["Ch2_R4"].Visible = false;
                    gridView.Columns["Ch2_R5"].Visible = false;

                    gridView.Columns["Ch3_R1"].Visible = false;
                    gridView.Columns["Ch3_R2"].Visible = false;
                    gridView.Columns["Ch3_R3"].Visible = false;
                    gridView.Columns["Ch3_R4"].Visible = false;
                    gridView.Columns["Ch3_R5"].Visible = false;

                    gridView.Columns["Ch1_R1"].HeaderText = camLabel[2] + "-" + lightLabel[0];
                    gridView.Columns["Ch1_R2"].HeaderText = camLabel[2] + "-" + lightLabel[1];
                    gridView.Columns["Ch1_R3"].HeaderText = camLabel[2] + "-" + lightLabel[2];
                }
            }
        }

        /// <summary>
        /// Places values by each column's Index, not its DisplayIndex, so the reversed display
        /// order does not affect which field lands where. All 20 light cells are filled whether
        /// shown or hidden, so getRows can read hidden values back unchanged. A null entry adds no
        /// row.
        /// </summary>
        private void AddGrid(RingDimmer val)
        {
            if (val == null) return;

            // Sized to the full column count because Rows.Add takes one value per column in Index
            // order.
            object[] cellVal = new object[gridView.Columns.Count];

            cellVal[gridView.Columns["Ch0_R1"].Index] =         val.Ring1[0];
            cellVal[gridView.Columns["Ch0_R2"].Index] =         val.Ring2[0];
            cellVal[gridView.Columns["Ch0_R3"].Index] =         val.Ring3[0];
            cellVal[gridView.Columns["Ch0_R4"].Index] =         val.CoaxialLight[0];
            cellVal[gridView.Columns["Ch0_R5"].Index] =         val.TransLight[0];

            cellVal[gridView.Columns["Ch1_R1"].Index] =         val.Ring1[1];
            cellVal[gridView.Columns["Ch1_R2"].Index] =         val.Ring2[1];
            cellVal[gridView.Columns["Ch1_R3"].Index] =         val.Ring3[1];
            cellVal[gridView.Columns["Ch1_R4"].Index] =         val.CoaxialLight[1];
            cellVal[gridView.Columns["Ch1_R5"].Index] =         val.TransLight[1];

            cellVal[gridView.Columns["Ch2_R1"].Index] =         val.Ring1[2];
            cellVal[gridView.Columns["Ch2_R2"].Index] =         val.Ring2[2];
            cellVal[gridView.Columns["Ch2_R3"].Index] =         val.Ring3[2];
            cellVal[gridView.Columns["Ch2_R4"].Index] =         val.CoaxialLight[2];
            cellVal[gridView.Columns["Ch2_R5"].Index] =         val.TransLight[2];

            cellVal[gridView.Columns["Ch3_R1"].Index] =         val.Ring1[3];
            cellVal[gridView.Columns["Ch3_R2"].Index] =         val.Ring2[3];
            cellVal[gridView.Columns["Ch3_R3"].Index] =         val.Ring3[3];
            cellVal[gridView.Columns["Ch3_R4"].Index] =         val.CoaxialLight[3];
            cellVal[gridView.Columns["Ch3_R5"].Index] =         val.TransLight[3];

            // Any LightPosition other than High is shown as Low. These two strings must match the
            // combo column's items.
            cellVal[gridView.Columns["Position"].Index] = (val.LightPosition == LightPosition.High) ? "High" : "Low";

            gridView.Rows.Add(cellVal);
        }

        /// <summary>
        /// Saves the value before the user types, so a rejected entry can be undone. Only the
        /// integer light columns are tracked; the Position combo is left alone.
        /// </summary>
        private void gridView_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            if (gridView.Columns[e.ColumnIndex].ValueType == Type.GetType("System.Int32"))
            {
                cellEditValue = (int)gridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
            }
        }

        /// <summary>
        /// Runs after the grid has parsed the text into an int. An emptied cell comes back as
        /// DBNull and is restored. Example: with percentage mode off, typing 20 over 8 puts 8 back
        /// and shows the 0–15 message; with it on, 20 is kept.
        /// </summary>
        private void gridView_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (gridView.Columns[e.ColumnIndex].ValueType == Type.GetType("System.Int32"))
            {
                if (gridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value == System.DBNull.Value)
                {
                    gridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = cellEditValue;
                    showRangeError();
                }
                else
                {
                    int val = (int)gridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                    
                    // Both bounds are inclusive, so 0, 15 and, in percentage mode, 100 are
                    // accepted.
                    if(!percentageMode)
                    {
                        if (val < 0 || val > 15)
                        {
                            gridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = cellEditValue;
                            showRangeError();
                        }
                    }
                    else
                    {
                        if (val < 0 || val > 100)
                        {
                            gridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = cellEditValue;
                            showRangeError();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Raised when typed text cannot become an int, such as "abc". Writing back the saved value
        /// and showing the range message takes the place of the grid's own error handling. The
        /// designer's MaxInputLength of 3 caps typed input at three characters, enough for 100.
        /// </summary>
        private void gridView_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            if (gridView.Columns[e.ColumnIndex].ValueType == Type.GetType("System.Int32"))
            {
                gridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = cellEditValue;
                showRangeError();
            }
        }

        /// <summary>
        /// The stated range follows percentageMode, so the message always matches the check in
        /// gridView_CellEndEdit.
        /// </summary>
        private void showRangeError()
        {
            if(!percentageMode)
            {
                showError(_alarmMsg.ToMsg(32057, "範囲外です") + System.Environment.NewLine + "0 <= value <= 15");
            }
            else
            {
                showError(_alarmMsg.ToMsg(32057, "範囲外です") + System.Environment.NewLine + "0 <= value <= 100");
            }
        }

        /// <summary>
        /// Each call creates a new OblelorErrorDialog with localized Close and Error titles, owned
        /// by this control.
        /// </summary>
        private void showError(string msg)
        {
            OblelorErrorDialog dlg = new OblelorErrorDialog();
            dlg.CancelTitle = _dimMsg.ToMsg(33150, "Close");
            dlg.DialogTitle = _dimMsg.ToMsg(33032, "Error");
            dlg.Show(this, msg);
        }

        /// <summary>
        /// Adds a row built from a new RingDimmer, so the cells start at whatever that type's
        /// constructor sets. The grid itself does not let users add rows, so this and LoadFile are
        /// the only ways rows appear.
        /// </summary>
        private void addButton_Click(object sender, EventArgs e)
        {
            RingDimmer val = new RingDimmer();

            // リストに追加
            AddGrid(val);

        }

        /// <summary>
        /// Removes rows from the back so each removal does not shift the positions of rows still to
        /// be removed; with MultiSelect off there is at most one. A failure shows alarm text 32091
        /// followed by the exception message.
        /// </summary>
        private void delButton_Click(object sender, EventArgs e)
        {
            if (!(gridView.SelectedRows.Count > 0)) return;

            DataGridViewSelectedRowCollection sel = gridView.SelectedRows;

            try
            {
                for (int i = sel.Count - 1; i >= 0; i--)
                {
                    if (sel[i] != null)
                    {
                        gridView.Rows.Remove(sel[i]);
                    }
                }
            }
            catch (Exception eX)
            {
                showError(_alarmMsg.ToMsg(32091) + eX.Message);
            }
        }

        /// <summary>
        /// 初期環境表示.
        /// </summary>
        public void InitView()
        {
            // The clear is wrapped in SuspendLayout and ResumeLayout. LoadFile calls this first,
            // so every load starts from an empty grid, even when the file turns out to be missing.
            gridView.SuspendLayout();
            if (gridView.Rows.Count > 0) gridView.Rows.Clear();
            gridView.ResumeLayout();
        }

        /// <summary>
        /// ファイルを読んで画面表示する
        /// </summary>
        /// <param name="fname"></param>
        public void LoadFile(string fname)
        {
            // Clearing and resetting retryCount happen before the existence check, so a missing
            // file leaves an empty grid and a retry count of 1 without any message.
            InitView();
            retryCount = 1;

            if (!System.IO.File.Exists(fname)) return;

            RingDimmerFile file = new RingDimmerFile();
            
            // For Preset Mode
            file.EnvParamSet = envParam;
            // Both settings are placed on the file object before Load is called, so they are in
            // effect while the file is read.
            file.PercentageMode = percentageMode;

            // A failed Load is reported but does not end the method; the file object is still
            // checked for rows afterwards.
            try
            {
                // ロード
                file.Load(fname);
                // Only reached when Load returns normally; after an exception retryCount keeps the
                // 1 set above.
                retryCount = file.RetryCount;
            }
            catch (Exception ex)
            {
                showError(ex.Message);
            }

            // A file with no entries ends here and leaves the grid empty.
            if (!(file.Count > 0)) return;

            try
            {
                // Rows are added in list order, so the grid shows the file's entries in the order
                // they were stored.
                List<RingDimmer> list = file.GetList();
                for (int i = 0; i < list.Count; i++)
                {
                    // 画面に転写
                    AddGrid(list[i]);
                }
            }
            catch (Exception ex)
            {
                showError(ex.Message);
            }
        }

        /// <summary>
        /// Built once. Labels, filter and initial folder are fixed at that moment, so message
        /// tables or a recipe folder supplied later do not reach it. Only .rdf files are listed.
        /// </summary>
        private void createOpenDialog()
        {
            if (openDlg == null)
            {
                openDlg = new OpenFileForm();
                openDlg.ChangeLabel(_dimMsg, _alarmMsg);

                openDlg.Filter = "*.rdf|*.rdf";
                openDlg.DefaultExt = ".rdf";
                openDlg.ShortcutBoxVisible = false;

                // An empty recipeDir leaves the dialog's own default folder.
                if (recipeDir.Length > 0) openDlg.InitialDirectory = recipeDir;
            }
        }

        /// <summary>
        /// After a chosen file is loaded, the dialog starts in that file's folder next time. A
        /// cancelled dialog changes nothing.
        /// </summary>
        private void loadButton_Click(object sender, EventArgs e)
        {
            // open form
            createOpenDialog();
            openDlg.SaveMode = false;

            if (openDlg.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                string fname = openDlg.GetFileName();
                LoadFile(fname);

                openDlg.InitialDirectory = System.IO.Path.GetDirectoryName(fname);
            }
        }

        /// <summary>
        /// Uses the same dialog in save mode with an overwrite prompt. The chosen folder is
        /// remembered just as when loading.
        /// </summary>
        private void saveButton_Click(object sender, EventArgs e)
        {
            // save form
            createOpenDialog();
            openDlg.SaveMode = true;
            openDlg.OverwritePrompt = true;

            if (openDlg.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                string fname = openDlg.GetFileName();
                SaveFile(fname);

                openDlg.InitialDirectory = System.IO.Path.GetDirectoryName(fname);
            }
        }

        /// <summary>
        /// 現在、画面表示しているデータをファイル保存する
        /// </summary>
        /// <param name="fname"></param>
        public void SaveFile(string fname)
        {
            // 検査対象データがなければ終了する
            if (!(gridView.RowCount > 0))
            {
                // An empty grid is refused with alarm text 32041 and the row count, and no file is
                // written.
                showError(_alarmMsg.ToMsg(32041) + Environment.NewLine + "Count=" + gridView.RowCount);
                return;
            }

            // A new file object is used for each save. envParam, percentageMode and colorLabel
            // come from the last ChangeLabel or ChangePreAlignLabel call.
            RingDimmerFile file = new RingDimmerFile();

            // For Preset Mode
            file.EnvParamSet = envParam;
            file.PercentageMode = percentageMode;
            file.ColorLabel     = colorLabel;

            // Every row, hidden columns included, goes through getRows. A bad cell or a write
            // failure is caught and shown with alarm text 32041, and no step after the failing one
            // runs.
            try
            {
                for (int i = 0; i < gridView.RowCount; i++)
                {
                    file.Add(getRows(i));
                }

                // set retry count
                file.RetryCount = retryCount;

                // 保存
                file.Save(fname);
            }
            catch (Exception ex)
            {
                showError(_alarmMsg.ToMsg(32041) + Environment.NewLine + ex.Message);
            }
        }

        /// <summary>
        /// テーブルの指定行から照明データを取得してRingDimmerにして返す
        /// </summary>
        /// <param name="rowIdx"></param>
        /// <returns></returns>
        private RingDimmer getRows(int rowIdx)
        {
            // Reads the 20 light cells by column name, mirroring AddGrid's mapping, and casts each
            // to int. This relies on the cells holding Int32 values, as the column type and edit
            // checks keep them. Each array slot is written independently, so the order of
            // assignments does not matter.
            RingDimmer val = new RingDimmer();

            // An out-of-range index throws before any cell is read; SaveFile's catch reports it
            // like any other failure.
            if (rowIdx < 0 || rowIdx >= gridView.RowCount)
                throw new IndexOutOfRangeException("RowIndex=" + rowIdx);

            val.Ring1[0]            = (int)gridView.Rows[rowIdx].Cells["Ch0_R1"].Value;
            val.Ring1[1]            = (int)gridView.Rows[rowIdx].Cells["Ch1_R1"].Value;
            val.Ring1[2]            = (int)gridView.Rows[rowIdx].Cells["Ch2_R1"].Value;
            val.Ring2[0]            = (int)gridView.Rows[rowIdx].Cells["Ch0_R2"].Value;
            val.Ring2[1]            = (int)gridView.Rows[rowIdx].Cells["Ch1_R2"].Value;
            val.Ring2[2]            = (int)gridView.Rows[rowIdx].Cells["Ch2_R2"].Value;
            val.Ring3[0]            = (int)gridView.Rows[rowIdx].Cells["Ch0_R3"].Value;
            val.Ring3[1]            = (int)gridView.Rows[rowIdx].Cells["Ch1_R3"].Value;
            val.Ring3[2]            = (int)gridView.Rows[rowIdx].Cells["Ch2_R3"].Value;
            val.CoaxialLight[0]     = (int)gridView.Rows[rowIdx].Cells["Ch0_R4"].Value;
            val.CoaxialLight[1]     = (int)gridView.Rows[rowIdx].Cells["Ch1_R4"].Value;
            val.CoaxialLight[2]     = (int)gridView.Rows[rowIdx].Cells["Ch2_R4"].Value;
            val.Ring1[3]            = (int)gridView.Rows[rowIdx].Cells["Ch3_R1"].Value;
            val.Ring2[3]            = (int)gridView.Rows[rowIdx].Cells["Ch3_R2"].Value;
            val.Ring3[3]            = (int)gridView.Rows[rowIdx].Cells["Ch3_R3"].Value;
            val.CoaxialLight[3]     = (int)gridView.Rows[rowIdx].Cells["Ch3_R4"].Value;
            val.TransLight[0]       = (int)gridView.Rows[rowIdx].Cells["Ch0_R5"].Value;
            val.TransLight[1]       = (int)gridView.Rows[rowIdx].Cells["Ch1_R5"].Value;
            val.TransLight[2]       = (int)gridView.Rows[rowIdx].Cells["Ch2_R5"].Value;
            val.TransLight[3]       = (int)gridView.Rows[rowIdx].Cells["Ch3_R5"].Value;

            // Anything other than exactly "High", including an empty cell, is saved as Low.
            string pos = (string)gridView.Rows[rowIdx].Cells["Position"].Value;
            val.LightPosition = (pos == "High") ? LightPosition.High : LightPosition.Low;

            return val;
        }

        /// <summary>
        /// Unlike InitView, this clears without checking the row count first. retryCount is
        /// untouched, so a save after clearing and adding rows keeps the last loaded retry count.
        /// </summary>
        private void clearButton_Click(object sender, EventArgs e)
        {
            gridView.SuspendLayout();
            gridView.Rows.Clear();
            gridView.ResumeLayout();
        }

        /// <summary>
        /// Created on the first click of button1 and kept for later clicks.
        /// </summary>
        private RingDimmerEditForm editForm = null;
        
        /// <summary>
        /// button1 starts hidden in the designer. When clicked, the form is shown modally and
        /// centred on its parent.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            if (editForm == null)
            {
                editForm = new RingDimmerEditForm();
                editForm.StartPosition = FormStartPosition.CenterParent;
            }

            editForm.ShowDialog(this);
        }

        /// <summary>
        /// Has an effect only before the open dialog is first created.
        /// </summary>
        public void SetRecipeDir(string path)
        {
            recipeDir = path;
        }

        /// <summary>
        /// Disabling panel1 disables every button inside it at once, while the grid becomes
        /// read-only but stays visible.
        /// </summary>
        public void SetEditMode(bool editable)
        {
            this.panel1.Enabled     = editable;
            this.gridView.ReadOnly  = !editable;
        }

        /// <summary>
        /// Alternative to ChangeLabel with a fixed layout: two cameras, Cam1 and Cam2, each with
        /// Spot in R1 and Ring in R2; all other light columns and Position are hidden. The boot
        /// file is loaded as in ChangeLabel, but none of its values are read here. The texts Cam1,
        /// Cam2, Spot and Ring are fixed and not translated.
        /// </summary>
        public void ChangePreAlignLabel(DimMsg dim, AlarmMsg alarm, OblelorEnvParamEDi envPara, bool percentMode)
        {
            _dimMsg = dim;
            _alarmMsg = alarm;
            envParam = envPara;
            percentageMode = percentMode;
            
            // boot
            string path = bootCfgpPath;

            bcfg = new OblelorBootFile();
            if (path != null) bcfg.Load(bootCfgpPath);

            // ボタン
            saveButton.Text = _dimMsg.ToMsg(33542, saveButton.Text);
            loadButton.Text = _dimMsg.ToMsg(33543, loadButton.Text);

            addButton.Text = _dimMsg.ToMsg(33336, addButton.Text);
            delButton.Text = _dimMsg.ToMsg(33337, delButton.Text);

            // Clear List
            clearButton.Text = _dimMsg.ToMsg(33544, clearButton.Text);

            string[] camLabel = new string[] {
                "Cam1",
                "Cam2"
            };

            string[] lightLabel = new string[] {
                "Spot",
                "Ring"
            };

            // Never filled here, so every entry stays an empty Color, and the R1 and R2
            // backgrounds set below fall back to the grid's default cell colour.
            Color[] colorGridBackGround = new Color[6];
            // 画面表示位置
            colorLabel = new string[6];

            // Traced through the packing below, colorLabel ends as
            // {"Red","-","Green",null,null,null}, which is the layout a later save writes.
            lightLabel[0] = "Spot";
            colorLabel[0] = "Red";
            lightLabel[1] = "Ring";
            colorLabel[1] = "Green";

            colorLabel[2]             = colorLabel[1];
            colorLabel[1]             = "-";
            colorGridBackGround[2]    = colorGridBackGround[1];
            colorGridBackGround[1]    = new Color();

            gridView.Columns["Ch0_R3"].Visible = false;
            gridView.Columns["Ch0_R4"].Visible = false;
            gridView.Columns["Ch0_R5"].Visible = false;
            gridView.Columns["Ch1_R3"].Visible = false;
            gridView.Columns["Ch1_R4"].Visible = false;
            gridView.Columns["Ch1_R5"].Visible = false;

            gridView.Columns["Ch2_R1"].Visible = false;
            gridView.Columns["Ch2_R2"].Visible = false;
            gridView.Columns["Ch2_R3"].Visible = false;
            gridView.Columns["Ch2_R4"].Visible = false;
            gridView.Columns["Ch2_R5"].Visible = false;

            gridView.Columns["Ch3_R1"].Visible = false;
            gridView.Columns["Ch3_R2"].Visible = false;
            gridView.Columns["Ch3_R3"].Visible = false;
            gridView.Columns["Ch3_R4"].Visible = false;
            gridView.Columns["Ch3_R5"].Visible = false;

            // Position
            gridView.Columns["Position"].Visible = false;

            // Only Ch0 and Ch1 get new headers; hidden columns keep whatever titles an earlier
            // call gave them.
            gridView.Columns["Ch0_R1"].HeaderText = camLabel[0] + "-" + lightLabel[0];
            gridView.Columns["Ch0_R2"].HeaderText = camLabel[0] + "-" + lightLabel[1];

            gridView.Columns["Ch1_R1"].HeaderText = camLabel[1] + "-" + lightLabel[0];
            gridView.Columns["Ch1_R2"].HeaderText = camLabel[1] + "-" + lightLabel[1];

            gridView.Columns["Ch0_R1"].DefaultCellStyle.BackColor = colorGridBackGround[0];
            gridView.Columns["Ch0_R2"].DefaultCellStyle.BackColor = colorGridBackGround[1];
            gridView.Columns["Ch1_R1"].DefaultCellStyle.BackColor = colorGridBackGround[0];
            gridView.Columns["Ch1_R2"].DefaultCellStyle.BackColor = colorGridBackGround[1];

            // Shown explicitly because an earlier ChangeLabel may have hidden them. ChangeLabel
            // never re-shows Position, so switching back after this call leaves Position hidden.
            gridView.Columns["Ch0_R1"].Visible = true;
            gridView.Columns["Ch0_R2"].Visible = true;
            gridView.Columns["Ch1_R1"].Visible = true;
            gridView.Columns["Ch1_R2"].Visible = true;
        }

        /// <summary>
        /// Disposes the designer component container when disposing; base.Dispose releases the
        /// child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the grid fills the control and the buttons sit in a right-docked panel.
        /// Users cannot add, delete or resize rows directly, and only one row or cell can be
        /// selected. Every light column is 50 wide, unsortable and limited to three typed
        /// characters, and Position offers High and Low. The three grid edit events are wired here
        /// to the handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle headerCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle cellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.addButton = new System.Windows.Forms.Button();
            this.delButton = new System.Windows.Forms.Button();
            this.gridView = new System.Windows.Forms.DataGridView();
            this.loadButton = new System.Windows.Forms.Button();
            this.saveButton = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.button1 = new System.Windows.Forms.Button();
            this.clearButton = new System.Windows.Forms.Button();
            this.Ch0_R1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Ch0_R2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Ch0_R3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Ch0_R4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Ch0_R5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Ch1_R1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Ch1_R2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Ch1_R3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Ch1_R4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Ch1_R5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Ch2_R1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Ch2_R2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Ch2_R3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Ch2_R4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Ch2_R5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Ch3_R1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Ch3_R2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Ch3_R3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Ch3_R4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Ch3_R5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Position = new System.Windows.Forms.DataGridViewComboBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // addButton
            // 
            this.addButton.Location = new System.Drawing.Point(5, 3);
            this.addButton.Name = "addButton";
            this.addButton.Size = new System.Drawing.Size(75, 23);
            this.addButton.TabIndex = 1;
            this.addButton.Text = "Add";
            this.addButton.UseVisualStyleBackColor = true;
            this.addButton.Click += new System.EventHandler(this.addButton_Click);
            // 
            // delButton
            // 
            this.delButton.Location = new System.Drawing.Point(5, 32);
            this.delButton.Name = "delButton";
            this.delButton.Size = new System.Drawing.Size(75, 23);
            this.delButton.TabIndex = 2;
            this.delButton.Text = "Delete";
            this.delButton.UseVisualStyleBackColor = true;
            this.delButton.Click += new System.EventHandler(this.delButton_Click);
            // 
            // gridView
            // 
            this.gridView.AllowUserToAddRows = false;
            this.gridView.AllowUserToDeleteRows = false;
            this.gridView.AllowUserToResizeRows = false;
            headerCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            headerCellStyle.BackColor = System.Drawing.SystemColors.Control;
            headerCellStyle.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            headerCellStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            headerCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            headerCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            headerCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridView.ColumnHeadersDefaultCellStyle = headerCellStyle;
            this.gridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Ch0_R1,
            this.Ch0_R2,
            this.Ch0_R3,
            this.Ch0_R4,
            this.Ch0_R5,
            this.Ch1_R1,
            this.Ch1_R2,
            this.Ch1_R3,
            this.Ch1_R4,
            this.Ch1_R5,
            this.Ch2_R1,
            this.Ch2_R2,
            this.Ch2_R3,
            this.Ch2_R4,
            this.Ch2_R5,
            this.Ch3_R1,
            this.Ch3_R2,
            this.Ch3_R3,
            this.Ch3_R4,
            this.Ch3_R5,
            this.Position});
            cellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            cellStyle.BackColor = System.Drawing.SystemColors.Window;
            cellStyle.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            cellStyle.ForeColor = System.Drawing.SystemColors.ControlText;
            cellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            cellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            cellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridView.DefaultCellStyle = cellStyle;
            this.gridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridView.Location = new System.Drawing.Point(0, 0);
            this.gridView.MultiSelect = false;
            this.gridView.Name = "gridView";
            this.gridView.RowTemplate.Height = 21;
            this.gridView.Size = new System.Drawing.Size(580, 271);
            this.gridView.TabIndex = 3;
            this.gridView.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.gridView_CellBeginEdit);
            this.gridView.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridView_CellEndEdit);
            this.gridView.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.gridView_DataError);
            // 
            // loadButton
            // 
            this.loadButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.loadButton.Location = new System.Drawing.Point(5, 216);
            this.loadButton.Name = "loadButton";
            this.loadButton.Size = new System.Drawing.Size(75, 23);
            this.loadButton.TabIndex = 4;
            this.loadButton.Text = "Load";
            this.loadButton.UseVisualStyleBackColor = true;
            this.loadButton.Click += new System.EventHandler(this.loadButton_Click);
            // 
            // saveButton
            // 
            this.saveButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.saveButton.Location = new System.Drawing.Point(5, 245);
            this.saveButton.Name = "saveButton";
            this.saveButton.Size = new System.Drawing.Size(75, 23);
            this.saveButton.TabIndex = 5;
            this.saveButton.Text = "Save";
            this.saveButton.UseVisualStyleBackColor = true;
            this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.button1);
            this.panel1.Controls.Add(this.clearButton);
            this.panel1.Controls.Add(this.addButton);
            this.panel1.Controls.Add(this.saveButton);
            this.panel1.Controls.Add(this.delButton);
            this.panel1.Controls.Add(this.loadButton);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel1.Location = new System.Drawing.Point(580, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(83, 271);
            this.panel1.TabIndex = 6;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(5, 186);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 7;
            this.button1.Text = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Visible = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // clearButton
            // 
            this.clearButton.Location = new System.Drawing.Point(5, 61);
            this.clearButton.Name = "clearButton";
            this.clearButton.Size = new System.Drawing.Size(75, 23);
            this.clearButton.TabIndex = 6;
            this.clearButton.Text = "Clear list";
            this.clearButton.UseVisualStyleBackColor = true;
            this.clearButton.Click += new System.EventHandler(this.clearButton_Click);
            // 
            // Ch0_R1
            // 
            this.Ch0_R1.HeaderText = "Ch0-R1";
            this.Ch0_R1.MaxInputLength = 3;
            this.Ch0_R1.Name = "Ch0_R1";
            this.Ch0_R1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Ch0_R1.Width = 50;
            // 
            // Ch0_R2
            // 
            this.Ch0_R2.HeaderText = "Ch0-R2";
            this.Ch0_R2.MaxInputLength = 3;
            this.Ch0_R2.Name = "Ch0_R2";
            this.Ch0_R2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Ch0_R2.Width = 50;
            // 
            // Ch0_R3
            // 
            this.Ch0_R3.HeaderText = "Ch0-R3";
            this.Ch0_R3.MaxInputLength = 3;
            this.Ch0_R3.Name = "Ch0_R3";
            this.Ch0_R3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Ch0_R3.Width = 50;
            // 
            // Ch0_R4
            // 
            this.Ch0_R4.HeaderText = "Ch0-R4";
            this.Ch0_R4.MaxInputLength = 3;
            this.Ch0_R4.Name = "Ch0_R4";
            this.Ch0_R4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Ch0_R4.Width = 50;
            // 
            // Ch0_R5
            // 
            this.Ch0_R5.HeaderText = "Ch0-R5";
            this.Ch0_R5.MaxInputLength = 3;
            this.Ch0_R5.Name = "Ch0_R5";
            this.Ch0_R5.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Ch0_R5.Width = 50;
            // 
            // Ch1_R1
            // 
            this.Ch1_R1.HeaderText = "Ch1-R1";
            this.Ch1_R1.MaxInputLength = 3;
            this.Ch1_R1.Name = "Ch1_R1";
            this.Ch1_R1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Ch1_R1.Width = 50;
            // 
            // Ch1_R2
            // 
            this.Ch1_R2.HeaderText = "Ch1-R2";
            this.Ch1_R2.MaxInputLength = 3;
            this.Ch1_R2.Name = "Ch1_R2";
            this.Ch1_R2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Ch1_R2.Width = 50;
            // 
            // Ch1_R3
            // 
            this.Ch1_R3.HeaderText = "Ch1-R3";
            this.Ch1_R3.MaxInputLength = 3;
            this.Ch1_R3.Name = "Ch1_R3";
            this.Ch1_R3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Ch1_R3.Width = 50;
            // 
            // Ch1_R4
            // 
            this.Ch1_R4.HeaderText = "Ch1-R4";
            this.Ch1_R4.MaxInputLength = 3;
            this.Ch1_R4.Name = "Ch1_R4";
            this.Ch1_R4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Ch1_R4.Width = 50;
            // 
            // Ch1_R5
            // 
            this.Ch1_R5.HeaderText = "Ch1_R5";
            this.Ch1_R5.MaxInputLength = 3;
            this.Ch1_R5.Name = "Ch1_R5";
            this.Ch1_R5.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Ch1_R5.Width = 50;
            // 
            // Ch2_R1
            // 
            this.Ch2_R1.HeaderText = "Ch2-R1";
            this.Ch2_R1.MaxInputLength = 3;
            this.Ch2_R1.Name = "Ch2_R1";
            this.Ch2_R1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Ch2_R1.Width = 50;
            // 
            // Ch2_R2
            // 
            this.Ch2_R2.HeaderText = "Ch2-R2";
            this.Ch2_R2.MaxInputLength = 3;
            this.Ch2_R2.Name = "Ch2_R2";
            this.Ch2_R2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Ch2_R2.Width = 50;
            // 
            // Ch2_R3
            // 
            this.Ch2_R3.HeaderText = "Ch2-R3";
            this.Ch2_R3.MaxInputLength = 3;
            this.Ch2_R3.Name = "Ch2_R3";
            this.Ch2_R3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Ch2_R3.Width = 50;
            // 
            // Ch2_R4
            // 
            this.Ch2_R4.HeaderText = "Ch2-R4";
            this.Ch2_R4.MaxInputLength = 3;
            this.Ch2_R4.Name = "Ch2_R4";
            this.Ch2_R4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Ch2_R4.Width = 50;
            // 
            // Ch2_R5
            // 
            this.Ch2_R5.HeaderText = "Ch2-R5";
            this.Ch2_R5.MaxInputLength = 3;
            this.Ch2_R5.Name = "Ch2_R5";
            this.Ch2_R5.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Ch2_R5.Width = 50;
            // 
            // Ch3_R1
            // 
            this.Ch3_R1.HeaderText = "Ch3-R1";
            this.Ch3_R1.MaxInputLength = 3;
            this.Ch3_R1.Name = "Ch3_R1";
            this.Ch3_R1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Ch3_R1.Width = 50;
            // 
            // Ch3_R2
            // 
            this.Ch3_R2.HeaderText = "Ch3-R2";
            this.Ch3_R2.MaxInputLength = 3;
            this.Ch3_R2.Name = "Ch3_R2";
            this.Ch3_R2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Ch3_R2.Width = 50;
            // 
            // Ch3_R3
            // 
            this.Ch3_R3.HeaderText = "Ch3-R3";
            this.Ch3_R3.MaxInputLength = 3;
            this.Ch3_R3.Name = "Ch3_R3";
            this.Ch3_R3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Ch3_R3.Width = 50;
            // 
            // Ch3_R4
            // 
            this.Ch3_R4.HeaderText = "Ch3-R4";
            this.Ch3_R4.MaxInputLength = 3;
            this.Ch3_R4.Name = "Ch3_R4";
            this.Ch3_R4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Ch3_R4.Width = 50;
            // 
            // Ch3_R5
            // 
            this.Ch3_R5.HeaderText = "Ch3-R5";
            this.Ch3_R5.MaxInputLength = 3;
            this.Ch3_R5.Name = "Ch3_R5";
            this.Ch3_R5.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Ch3_R5.Width = 50;
            // 
            // Position
            // 
            this.Position.HeaderText = "Position";
            this.Position.Items.AddRange(new object[] {
            "High",
            "Low"});
            this.Position.Name = "Position";
            this.Position.Width = 60;
            // 
            // RingDimmerEditWinLib
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridView);
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Name = "RingDimmerEditWinLib";
            this.Size = new System.Drawing.Size(663, 271);
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
