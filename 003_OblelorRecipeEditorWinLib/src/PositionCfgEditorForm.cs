/*
 * Edits a positioning configuration file through a child PositionCfgEditor control, with the base
 * form's New, Open, Save and Save As events wired to handlers here. Loading reads the file into
 * cfg, hands it to the editor and refreshes the display. Saving first pulls the panel values back
 * into the editor's Config, backs up the target file, then writes it. FileName holds the current
 * path, and a single space marks a new, unsaved configuration.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Oblelor.RecipeFile;

namespace Oblelor.RecipeEditorWinLib
{
    public partial class PositionCfgEditorForm : EditorBaseForm
    {
        PositionCfgEditor cfgEditor;     // 設定用フォーム
        OblelorPositionCfgFile cfg = null;     // 状態を表す

        string filter = "*.cfg|*.cfg|*.*|*.*";
        string defExt = "*.cfg";

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public PositionCfgEditorForm()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// Runs after InitializeComponent, which creates cfgEditor, so any handler it wires finds
        /// the editor control already in place.
        /// </summary>
        private void Init()
        {
            this.Text = "位置決めレシピ編集";
            cfg = new OblelorPositionCfgFile();

            OnOpenClick += new EventHandler(PositionCfgEditorForm_OnOpenClick);
            OnSaveClick += new EventHandler(PositionCfgEditorForm_OnSaveClick);
            OnSaveAsClick += new EventHandler(PositionCfgEditorForm_OnSaveAsClick);
            OnNewClick += new EventHandler(PositionCfgEditorForm_OnNewClick);
        }

        private void NewFile()
        {
            cfg = new OblelorPositionCfgFile();
            cfgEditor.Config = cfg;
            cfgEditor.RefreshInfo();
            // A single space, not a real path, so the Save handler treats this state as having no
            // file name.
            FileName = " ";
        }

        void PositionCfgEditorForm_OnNewClick(object sender, EventArgs e)
        {
            NewFile();
        }
        /// <summary>
        /// Save As always asks for a path, even when a file is already open, and makes the chosen
        /// path the current FileName on success.
        /// </summary>
        void PositionCfgEditorForm_OnSaveAsClick(object sender, EventArgs e)
        {
            CreateOpenFileDialog();
            saveFileDialog.InitialDirectory = rcpPath;
            saveFileDialog.FileName = "";
            saveFileDialog.Title = McLibs.MsgNoToString.ToMsg(dimMsg, 33320, "ファイル保存");
            saveFileDialog.OverwritePrompt = true;
            saveFileDialog.SaveMode = true;
            saveFileDialog.Filter = filter;
            saveFileDialog.DefaultExt = defExt;

            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                cfg = cfgEditor.Config;
                string fname = saveFileDialog.FileName;
                try
                {
                    // The existing file at the target path is backed up before it is overwritten.
                    RecipeBackup(fname);
                    // Copies the on-screen values into the editor's Config; without this, edits
                    // not yet committed to Config would not be written.
                    cfgEditor.GetPanelValue();
                    cfg = cfgEditor.Config;
                    cfg.Save(fname);
                    FileName = fname;
                    ShowInfo(McLibs.MsgNoToString.ToMsg(dimMsg, 33419, "ファイルを保存しました。") + Environment.NewLine + FileName);
                }
                catch (Exception ex)
                {
                    DisposeOpenFileDialog();
                    ShowError(ex.Message);
                }
            }
            DisposeOpenFileDialog();
        }
        void PositionCfgEditorForm_OnSaveClick(object sender, EventArgs e)
        {
            // Empty or whitespace-only names, including the single space set by NewFile, trim to
            // length 0 and are rejected.
            if (FileName.Trim().Length <= 0 || FileName.Trim() == " ")
            {
                ShowError(McLibs.MsgNoToString.ToMsg(alarmMsg, 32068, "ファイル名を指定ください。"));
            }
            else
            {
                string s = McLibs.MsgNoToString.ToMsg(dimMsg, 33253, "ファイルを保存しますか ?") + Environment.NewLine + FileName;
                if (ShowQuest(s) == DialogResult.OK)
                {
                    try
                    {
                        RecipeBackup(FileName);
                        cfgEditor.GetPanelValue();
                        cfg = cfgEditor.Config;
                        cfg.Save(FileName);
                        ShowInfo(McLibs.MsgNoToString.ToMsg(dimMsg, 33419, "ファイルを保存しました。") + Environment.NewLine + FileName);
                    }
                    catch (Exception ex)
                    {
                        ShowError(ex.Message);
                    }
                }
            }
        }

        // 初期化ファイル選択
        void PositionCfgEditorForm_OnOpenClick(object sender, EventArgs e)
        {
            CreateOpenFileDialog();
            openFileDialog.InitialDirectory = rcpPath;
            openFileDialog.FileName = "";
            openFileDialog.Title = McLibs.MsgNoToString.ToMsg(dimMsg, 33321, "ファイル選択");
            openFileDialog.OverwritePrompt = false;
            openFileDialog.SaveMode = false;
            openFileDialog.Filter = filter;
            openFileDialog.DefaultExt = defExt;
            // Cancelling leaves the current configuration and FileName unchanged.
            if (openFileDialog.ShowDialog() == DialogResult.OK)
                SetInfo(openFileDialog.FileName);
            DisposeOpenFileDialog();
        }

        /// <summary>
        /// Stores the row and column in the base form, loads the file, shows the form modally, then
        /// saves application settings whatever the dialog result.
        /// </summary>
        public DialogResult ShowDialog(string fname, int row, int col)
        {
            rowIndex = row;
            colIndex = col;
            SetInfo(fname);
            DialogResult result = ShowDialog();
            Properties.Settings.Default.Save();
            return result;
        }

        public void SetInfo(string fname)
        {
            try
            {
                // rcpPath is set before reading, so it already points at the file's folder even if
                // the read fails.
                rcpPath = Path.GetDirectoryName(fname);
                cfg.Read(fname);
                FileName = fname;
                cfgEditor.RecipePath = rcpPath;
                cfgEditor.Config = cfg;
                cfgEditor.RefreshInfo();
            }
            catch (Exception ex)
            {
                // On a failed read the error is shown and the form falls back to a fresh empty
                // configuration with no file name.
                ShowError(ex.Message);
                NewFile();
            }
        }
        
        public override void ChangeLabel()
        {
            base.ChangeLabel();
            // The current title is passed as the fallback text for message 33318.
            this.Text = McLibs.MsgNoToString.ToMsg(dimMsg, 33318, this.Text);

            // The message tables are handed to the editor before it relabels itself, so its labels
            // use them.
            cfgEditor.AlarmMessage = alarmMsg;
            cfgEditor.Message = dimMsg;
            cfgEditor.ChangeLabel();
        }

        public override void UpdateHeadAndBand()
        {
            if (bootCfg != null)
            {
                cfgEditor.MaxNumHead = bootCfg.HeadCount;
                cfgEditor.HeadPitch = bootCfg.HeadPitch;
                // The band count is heads times pitch, e.g. 4 heads with pitch 2 give 8; nothing
                // changes when bootCfg is null.
                cfgEditor.NumBand = bootCfg.HeadCount * bootCfg.HeadPitch;
            }
        }
    }
}
