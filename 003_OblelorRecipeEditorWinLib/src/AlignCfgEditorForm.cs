using System;
using System.IO;
using System.Windows.Forms;

using Oblelor.McLibs;
using Oblelor.RecipeFile;
using Oblelor.ControlTools;

namespace Oblelor.RecipeEditorWinLib
{
    /// <summary>
    /// アライメントレシピ編集画面。AlignCfgEditor を載せ、レシピ (*.cfg) を読み・保存する。
    /// The flow follows PlotCfgEditorForm: ShowDialog(name, row, col) reads the file, the toolbar
    /// saves the panel values, Apply reports the file to the pair-recipe grid.
    /// </summary>
    public class AlignCfgEditorForm : EditorBaseForm
    {
        private AlignCfgEditor cfgEditor;
        private OblelorAlignCfgFile cfg = null;
        private string filter = "*.cfg|*.cfg|*.*|*.*";
        private string defExt = "*.cfg";

        public AlignCfgEditorForm()
        {
            InitializeComponent();
            Text = "アライメントレシピ編集";
            cfg = new OblelorAlignCfgFile();

            OnOpenClick += new EventHandler(AlignCfgEditorForm_OnOpenClick);
            OnSaveClick += new EventHandler(AlignCfgEditorForm_OnSaveClick);
            OnSaveAsClick += new EventHandler(AlignCfgEditorForm_OnSaveAsClick);
            OnNewClick += new EventHandler(AlignCfgEditorForm_OnNewClick);
        }

        private void InitializeComponent()
        {
            cfgEditor = new AlignCfgEditor();
            SuspendLayout();
            cfgEditor.Dock = DockStyle.Fill;
            cfgEditor.Name = "cfgEditor";
            ClientSize = new System.Drawing.Size(900, 700);
            Controls.Add(cfgEditor);
            Name = "AlignCfgEditorForm";
            StartPosition = FormStartPosition.CenterParent;
            Controls.SetChildIndex(cfgEditor, 0);
            ResumeLayout(false);
        }

        /// <summary>The hosted panel.</summary>
        public AlignCfgEditor Editor
        {
            get { return cfgEditor; }
        }

        public DialogResult ShowDialog(string fname, int row, int col)
        {
            rowIndex = row;
            colIndex = col;
            SetInfo(fname);
            DialogResult ret = ShowDialog();
            Properties.Settings.Default.Save();
            return ret;
        }

        /// <summary>
        /// Reads the recipe into the panel; on failure the panel shows a new, unnamed recipe.
        /// </summary>
        public void SetInfo(string fname)
        {
            try {
                rcpPath = Path.GetDirectoryName(fname);
                cfg.Read(fname);
                FileName = fname;
                cfgEditor.RecipePath = rcpPath;
                cfgEditor.Config = cfg;
                cfgEditor.RefreshPanel();
            }
            catch (Exception exc) {
                ShowError(exc.Message);
                NewFile();
            }
        }

        private void NewFile()
        {
            cfg = new OblelorAlignCfgFile();
            cfgEditor.Config = cfg;
            cfgEditor.RefreshPanel();
            FileName = " ";
        }

        private void AlignCfgEditorForm_OnNewClick(object sender, EventArgs e)
        {
            NewFile();
        }

        private void save(string fname)
        {
            RecipeBackup(fname);
            cfgEditor.GetPanelValue();
            cfg = cfgEditor.Config;
            cfg.Save(fname);
        }

        private void AlignCfgEditorForm_OnSaveClick(object sender, EventArgs e)
        {
            if (FileName.Trim().Length <= 0) {
                ShowError(MsgNoToString.ToMsg(alarmMsg, 32068, "ファイル名を指定ください。"));
                return;
            }
            string str = MsgNoToString.ToMsg(dimMsg, 33253, "ファイルを保存しますか ?") + Environment.NewLine + FileName;
            if (ShowQuest(str) != DialogResult.OK) return;
            try {
                save(FileName);
                ShowInfo(MsgNoToString.ToMsg(dimMsg, 33419, "ファイルを保存しました。") + Environment.NewLine + FileName);
            }
            catch (Exception exc) {
                ShowError(exc.Message);
            }
        }

        private void AlignCfgEditorForm_OnSaveAsClick(object sender, EventArgs e)
        {
            CreateOpenFileDialog();
            saveFileDialog.InitialDirectory = rcpPath;
            saveFileDialog.FileName = "";
            saveFileDialog.Title = MsgNoToString.ToMsg(dimMsg, 33320, "ファイル保存");
            saveFileDialog.OverwritePrompt = true;
            saveFileDialog.SaveMode = true;
            saveFileDialog.Filter = filter;
            saveFileDialog.DefaultExt = defExt;
            if (saveFileDialog.ShowDialog() == DialogResult.OK) {
                string savFileName = saveFileDialog.FileName;
                try {
                    save(savFileName);
                    FileName = savFileName;
                    ShowInfo(MsgNoToString.ToMsg(dimMsg, 33419, "ファイルを保存しました。") + Environment.NewLine + FileName);
                }
                catch (Exception exc) {
                    ShowError(exc.Message);
                }
            }
            DisposeOpenFileDialog();
        }

        private void AlignCfgEditorForm_OnOpenClick(object sender, EventArgs e)
        {
            CreateOpenFileDialog();
            openFileDialog.InitialDirectory = rcpPath;
            openFileDialog.FileName = "";
            openFileDialog.Title = MsgNoToString.ToMsg(dimMsg, 33321, "ファイル選択");
            openFileDialog.SaveMode = false;
            openFileDialog.Filter = filter;
            openFileDialog.DefaultExt = defExt;
            if (openFileDialog.ShowDialog() == DialogResult.OK)
                SetInfo(openFileDialog.FileName);
            DisposeOpenFileDialog();
        }

        /// <summary>
        /// Passes the environment and unit mode given by the pair-recipe form on to the panel.
        /// </summary>
        public override void UpdateHeadAndBand()
        {
            cfgEditor.EnvParam = EnvParam;
            cfgEditor.PercentageMode = PercentageMode;
        }

        public override void ChangeLabel()
        {
            base.ChangeLabel();
            cfgEditor.AlarmMessage = alarmMsg;
            cfgEditor.Message = dimMsg;
            cfgEditor.EnvParam = EnvParam;
            cfgEditor.PercentageMode = PercentageMode;
            cfgEditor.ChangeLabel();
        }
    }
}
