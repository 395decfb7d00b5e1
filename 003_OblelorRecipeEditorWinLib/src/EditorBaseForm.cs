/*
 * Base form of the recipe editors. It builds the toolbar and the read-only file name box, turns
 * toolbar clicks into its On*Click events, and on Apply closes with the grid cell. A derived
 * editor calls UseCfgFile, which stores its read and write actions and hooks New, Open, Save and
 * Save As. That call must come before ShowDialog(name, row, col) is used, since that overload
 * calls the stored read. Boot settings, message tables and the mode are set from outside; a
 * modeless editor is hidden on close and reused, and the message dialogs are made once and kept.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using Oblelor.McLibs;
using Oblelor.ControlTools;
using Oblelor.RecipeFile;

namespace Oblelor.RecipeEditorWinLib
{
    /// <summary>
    /// レシピ編集画面の共通フォーム。ツールバー (新規・開く・上書き保存・名前を付けて保存・決定) と
    /// 編集中のファイル名を持つ。The derived editors handle New/Open/Save/Save As through the
    /// On*Click events; Apply raises OnApplyClick with the file name and the pair-recipe grid cell
    /// given to ShowDialog(name, row, col), then closes the dialog.
    /// </summary>
    public class EditorBaseForm : Form
    {
        /// <summary>
        /// Signature of OnApplyClick, which gets the chosen file name and the grid cell.
        /// </summary>
        public delegate void RecipeEditorApplyEventHandler(object sender, RecipeEditorApplyEventArgs e);

        /// <summary>editorMode values, as PairRecipeSelectForm passes them.</summary>
        public const int ConfirmMode = 0;
        public const int ChangeMode = 1;
        public const int EditMode = 2;

        /// <summary>
        /// Raised by the toolbar buttons with this form as sender; nothing happens when no handler
        /// is attached.
        /// </summary>
        public event EventHandler OnNewClick;
        public event EventHandler OnOpenClick;
        public event EventHandler OnSaveClick;
        public event EventHandler OnSaveAsClick;
        public event RecipeEditorApplyEventHandler OnApplyClick;

        private ToolStrip toolStrip;
        private ToolStripButton newStripButton;
        private ToolStripButton openStripButton;
        private ToolStripButton saveStripButton;
        private ToolStripButton saveAsStripButton;
        private ToolStripButton applyStripButton;
        private ToolStripButton closeStripButton;
        private Panel namePanel;
        private Label nameLabel;
        private TextBox nameTextBox;

        /// <summary>
        /// The pair-recipe grid cell set by ShowDialog(name, row, col) and passed back by Apply.
        /// </summary>
        protected int rowIndex = 0;
        protected int colIndex = 0;
        /// <summary>
        /// Recipe folder of the last file read; the open and save dialogs start there.
        /// </summary>
        protected string rcpPath = string.Empty;
        protected OpenFileForm openFileDialog = null;
        protected OpenFileForm saveFileDialog = null;
        protected DimMsg dimMsg = null;
        protected AlarmMsg alarmMsg = null;
        /// <summary>
        /// Null until SetBootFile has read a file, and null again after an empty name or a failed
        /// read.
        /// </summary>
        protected OblelorBootFile bootCfg = null;
        private OblelorErrorDialog errDlg = null;
        private OblelorInformationDialog infoDlg = null;
        private OblelorQuestionDialog questDlg = null;
        /// <summary>
        /// A single space marks an unsaved new file; the text box shows it trimmed, so it shows as
        /// empty.
        /// </summary>
        private string fileName = " ";
        private int editorMode = EditMode;
        /// <summary>
        /// Set by UseCfgFile; ShowDialog(name, row, col) calls readCfg and saveCfgFile calls
        /// writeCfg.
        /// </summary>
        private Action<string> readCfg = null;
        private Action<string> writeCfg = null;

        /// <summary>装置設定 (boot) ファイルのディレクトリ</summary>
        public string ConfigPath = string.Empty;
        /// <summary>装置パラメータ（eDi用）</summary>
        public OblelorEnvParamEDi EnvParam = new OblelorEnvParamEDi();
        /// <summary>レシピ表示単位切り換えモード</summary>
        public bool PercentageMode = false;

        public EditorBaseForm()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            toolStrip = new ToolStrip();
            newStripButton = new ToolStripButton("新規(&N)");
            openStripButton = new ToolStripButton("開く(&O)");
            saveStripButton = new ToolStripButton("上書き保存(&S)");
            saveAsStripButton = new ToolStripButton("名前を付けて保存(&A)");
            applyStripButton = new ToolStripButton("決定");
            closeStripButton = new ToolStripButton("閉じる(&C)");
            ToolStripButton[] buttons = { newStripButton, openStripButton, saveStripButton, saveAsStripButton, applyStripButton, closeStripButton };
            string[] names = { "newStripButton", "openStripButton", "saveStripButton", "saveAsStripButton", "applyStripButton", "closeStripButton" };
            for (int i = 0; i < buttons.Length; i++) {
                buttons[i].DisplayStyle = ToolStripItemDisplayStyle.Text;
                buttons[i].Name = names[i];
            }
            toolStrip.Name = "toolStrip";
            toolStrip.Items.AddRange(buttons);
            toolStrip.Font = new Font("MS UI Gothic", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            toolStrip.Dock = DockStyle.Top;
            toolStrip.AutoSize = false;
            toolStrip.Height = 36;
            newStripButton.Click += (s, e) => { if (OnNewClick != null) OnNewClick(this, e); };
            openStripButton.Click += (s, e) => { if (OnOpenClick != null) OnOpenClick(this, e); };
            saveStripButton.Click += (s, e) => { if (OnSaveClick != null) OnSaveClick(this, e); };
            saveAsStripButton.Click += (s, e) => { if (OnSaveAsClick != null) OnSaveAsClick(this, e); };
            applyStripButton.Click += (s, e) => Apply();
            closeStripButton.Click += (s, e) => { DialogResult = DialogResult.Cancel; Close(); };

            namePanel = new Panel();
            namePanel.Dock = DockStyle.Top;
            namePanel.Height = 38;
            nameLabel = new Label();
            nameLabel.Text = "ファイル名 :";
            nameLabel.AutoSize = true;
            nameLabel.Location = new Point(6, 10);
            nameTextBox = new TextBox();
            nameTextBox.ReadOnly = true;
            nameTextBox.Location = new Point(110, 6);
            nameTextBox.Width = 400;
            nameTextBox.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
            namePanel.Controls.Add(nameLabel);
            namePanel.Controls.Add(nameTextBox);

            SuspendLayout();
            Controls.Add(namePanel);
            Controls.Add(toolStrip);
            Font = new Font("MS UI Gothic", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            ShowInTaskbar = false;
            MinimizeBox = false;
            ResumeLayout(false);
        }

        /// <summary>
        /// 編集中のファイル名 (フルパス)。" " は未保存の新規ファイル。
        /// </summary>
        public string FileName
        {
            get { return fileName; }
            set {
                // Null also becomes " ", so later FileName.Trim() calls never meet null.
                fileName = value ?? " ";
                nameTextBox.Text = fileName.Trim();
            }
        }

        /// <summary>
        /// 0: 確認 (閲覧のみ), 1: 変更, 2: 編集. In confirm mode New, Save, Save As and Apply are hidden.
        /// </summary>
        public int EditorMode
        {
            get { return editorMode; }
            set {
                editorMode = value;
                // Open and Close stay visible in every mode, so in confirm mode a file can still
                // be opened and the form left.
                bool edit = (value != ConfirmMode);
                newStripButton.Visible = edit;
                saveStripButton.Visible = edit;
                saveAsStripButton.Visible = edit;
                applyStripButton.Visible = edit;
            }
        }

        public AlarmMsg AlarmMessage
        {
            set { alarmMsg = value; }
        }

        public DimMsg Message
        {
            set { dimMsg = value; }
        }

        /// <summary>
        /// 装置設定 (boot) ファイルを ConfigPath から読む。An empty name or a failed read leaves
        /// bootCfg null (the failure is shown), so the editor keeps its head and band settings.
        /// </summary>
        public void SetBootFile(string name)
        {
            bootCfg = null;
            if (string.IsNullOrEmpty(name)) return;
            // A relative name is joined to ConfigPath. Example: ConfigPath "/cfg" and "boot.cfg"
            // give "/cfg/boot.cfg" where the separator is '/'.
            string path = Path.IsPathRooted(name) ? name : ConfigPath + Path.DirectorySeparatorChar + name;
            try {
                OblelorBootFile boot = new OblelorBootFile();
                boot.Load(path);
                bootCfg = boot;
            }
            catch (Exception e) {
                // bootCfg stays null, so the UpdateHeadAndBand overrides keep their present
                // settings.
                ShowError(path + Environment.NewLine + e.Message);
            }
        }

        /// <summary>
        /// ヘッド数・バンド数を boot 設定から更新する (editors with head settings override it).
        /// </summary>
        public virtual void UpdateHeadAndBand()
        {
        }

        public virtual void ChangeLabel()
        {
            // Each button text is looked up by message number in dimMsg, with the current text
            // passed alongside.
            newStripButton.Text = MsgNoToString.ToMsg(dimMsg, 33296, newStripButton.Text);
            openStripButton.Text = MsgNoToString.ToMsg(dimMsg, 33295, openStripButton.Text);
            saveStripButton.Text = MsgNoToString.ToMsg(dimMsg, 33297, saveStripButton.Text);
            saveAsStripButton.Text = MsgNoToString.ToMsg(dimMsg, 33298, saveAsStripButton.Text);
            closeStripButton.Text = MsgNoToString.ToMsg(dimMsg, 33300, closeStripButton.Text);
        }

        /// <summary>
        /// 決定: reports the file name (without folder; " " for an unsaved file) and the cell, and
        /// closes the dialog with OK.
        /// </summary>
        public void Apply()
        {
            // Example: "/rcp/a.cfg" gives "a.cfg"; " " or an empty name gives " ".
            string name = (FileName.Trim().Length <= 0) ? " " : Path.GetFileName(FileName.Trim());
            if (OnApplyClick != null) OnApplyClick(this, new RecipeEditorApplyEventArgs(name, rowIndex, colIndex));
            DialogResult = DialogResult.OK;
            // Setting DialogResult ends a modal ShowDialog. A modeless form is closed here, and
            // OnFormClosing turns that close into a hide.
            if (!Modal) Close();
        }

        /// <summary>
        /// New, Open, Save and Save As of an editor whose recipe (*.cfg) is read and written whole:
        /// newFile clears the editor, read shows a file (also for ShowDialog), write saves the editor
        /// into one. Both saves back the old file up first; Save asks and needs a file name.
        /// </summary>
        protected void UseCfgFile(Action newFile, Action<string> read, Action<string> write)
        {
            // Kept for ShowDialog and saveCfgFile, which reach the editor's read and write only
            // through these.
            readCfg = read;
            writeCfg = write;
            OnNewClick += (s, e) => newFile();
            OnOpenClick += (s, e) => {
                string fname = chooseCfgFile(false);
                if (fname != null) read(fname);
            };
            OnSaveClick += (s, e) => {
                // An unsaved file (" ") has no name to overwrite, so Save As must be used instead.
                if (FileName.Trim().Length <= 0) {
                    ShowError(MsgNoToString.ToMsg(alarmMsg, 32068, "ファイル名を指定ください。"));
                    return;
                }
                string str = MsgNoToString.ToMsg(dimMsg, 33253, "ファイルを保存しますか ?") + Environment.NewLine + FileName;
                // Only an OK answer saves; any other answer leaves the file untouched.
                if (ShowQuest(str) == DialogResult.OK) saveCfgFile(FileName);
            };
            OnSaveAsClick += (s, e) => {
                string fname = chooseCfgFile(true);
                if (fname != null) saveCfgFile(fname);
            };
        }

        /// <summary>
        /// Shows the editor (of UseCfgFile) on the file of the pair-recipe cell (row, col); the
        /// settings are saved when it closes.
        /// </summary>
        public DialogResult ShowDialog(string fname, int row, int col)
        {
            // readCfg is null until UseCfgFile has run, so only editors that called it can use
            // this overload.
            rowIndex = row;
            colIndex = col;
            readCfg(fname);
            DialogResult ret = ShowDialog();
            // The application settings are saved whatever the dialog returned.
            Properties.Settings.Default.Save();
            return ret;
        }

        /// <summary>The file chosen in the open (save: the save) dialog on the recipe folder, or null</summary>
        private string chooseCfgFile(bool save)
        {
            // Both dialogs are made again on each call with the current message tables, and
            // disposed after the choice.
            CreateOpenFileDialog();
            OpenFileForm dlg = save ? saveFileDialog : openFileDialog;
            dlg.InitialDirectory = rcpPath;
            // Cleared so no earlier name is offered.
            dlg.FileName = "";
            dlg.Title = save ? MsgNoToString.ToMsg(dimMsg, 33320, "ファイル保存") : MsgNoToString.ToMsg(dimMsg, 33321, "ファイル選択");
            dlg.OverwritePrompt = save;
            dlg.SaveMode = save;
            dlg.Filter = "*.cfg|*.cfg|*.*|*.*";
            dlg.DefaultExt = "*.cfg";
            // Null when the dialog is not closed with OK.
            string fname = (dlg.ShowDialog() == DialogResult.OK) ? dlg.FileName : null;
            DisposeOpenFileDialog();
            return fname;
        }

        private void saveCfgFile(string fname)
        {
            try {
                // The old file is backed up before it is overwritten. If the backup or the write
                // throws, the error is shown and FileName keeps its old value.
                RecipeBackup(fname);
                writeCfg(fname);
                FileName = fname;
                ShowInfo(MsgNoToString.ToMsg(dimMsg, 33419, "ファイルを保存しました。") + Environment.NewLine + FileName);
            }
            catch (Exception exc) {
                ShowError(exc.Message);
            }
        }

        protected void CreateOpenFileDialog()
        {
            // Disposes any earlier pair first, so repeated calls do not leave dialogs behind.
            DisposeOpenFileDialog();
            openFileDialog = new OpenFileForm(false);
            openFileDialog.ChangeLabel(dimMsg, alarmMsg);
            saveFileDialog = new OpenFileForm(true);
            saveFileDialog.ChangeLabel(dimMsg, alarmMsg);
        }

        protected void DisposeOpenFileDialog()
        {
            if (openFileDialog != null) openFileDialog.Dispose();
            if (saveFileDialog != null) saveFileDialog.Dispose();
            openFileDialog = null;
            saveFileDialog = null;
        }

        /// <summary>
        /// 保存前に既存ファイルのバックアップを作る。
        /// </summary>
        protected void RecipeBackup(string fname)
        {
            // A new file has nothing to back up.
            if (File.Exists(fname)) FileUtil.Backup(fname);
        }

        protected void ShowError(string msg)
        {
            // Created on first use and reused afterwards.
            if (errDlg == null) errDlg = new OblelorErrorDialog();
            // There is no owner while the form is hidden, for example when a read fails before
            // ShowDialog shows the form.
            errDlg.Show(Visible ? this : null, msg);
        }

        protected void ShowInfo(string msg)
        {
            if (infoDlg == null) infoDlg = new OblelorInformationDialog();
            infoDlg.Show(Visible ? this : null, msg);
        }

        protected DialogResult ShowQuest(string msg)
        {
            if (questDlg == null) questDlg = new OblelorQuestionDialog();
            return questDlg.Show(Visible ? this : null, msg);
        }

        /// <summary>
        /// The editor is reused for every cell, so closing only hides it.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            // A modal form closes normally, so its ShowDialog returns; a modeless one stays alive
            // for the next cell.
            if (!Modal && e.CloseReason == CloseReason.UserClosing) {
                e.Cancel = true;
                Hide();
            }
        }
    }
}
