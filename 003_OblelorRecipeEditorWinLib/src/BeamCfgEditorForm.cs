using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using Oblelor.McLibs;
using Oblelor.RecipeFile;
using Oblelor.ControlTools;

namespace Oblelor.RecipeEditorWinLib
{
    /// <summary>
    /// ビーム制御レシピ編集画面。バンド毎のヘッド補正値 (OblelorBeamCfgFile.HeadCorrect) を表で
    /// 編集する。The table has one row per band (HeadCount * HeadPitch from the boot file, else 8);
    /// a double-click enters a value with the keypad, range-checked to ±MaxCorrect.
    /// </summary>
    public class BeamCfgEditorForm : EditorBaseForm
    {
        /// <summary>補正値の上下限</summary>
        public const double MaxCorrect = 100.0;
        private const int Digits = 3;

        private DataGridView gridView;
        private OblelorBeamCfgFile cfg = null;
        private NumKeyPadForm keyPadForm = null;
        private int numBand = 8;
        private string filter = "*.cfg|*.cfg|*.*|*.*";
        private string defExt = "*.cfg";

        public BeamCfgEditorForm()
        {
            InitializeComponent();
            Text = "ビーム制御レシピ編集";
            cfg = new OblelorBeamCfgFile();
            keyPadForm = new NumKeyPadForm();

            OnOpenClick += new EventHandler(BeamCfgEditorForm_OnOpenClick);
            OnSaveClick += new EventHandler(BeamCfgEditorForm_OnSaveClick);
            OnSaveAsClick += new EventHandler(BeamCfgEditorForm_OnSaveAsClick);
            OnNewClick += new EventHandler(BeamCfgEditorForm_OnNewClick);
            RefreshPanel();
        }

        private void InitializeComponent()
        {
            gridView = new DataGridView();
            SuspendLayout();
            gridView.AllowUserToAddRows = false;
            gridView.AllowUserToDeleteRows = false;
            gridView.AllowUserToResizeRows = false;
            gridView.ReadOnly = true;
            gridView.RowHeadersVisible = false;
            gridView.SelectionMode = DataGridViewSelectionMode.CellSelect;
            gridView.Columns.Add("Band", "バンド");
            gridView.Columns.Add("HeadCorrect", "ヘッド補正");
            gridView.Columns[0].Width = 120;
            gridView.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            foreach (DataGridViewColumn c in gridView.Columns) c.SortMode = DataGridViewColumnSortMode.NotSortable;
            gridView.Dock = DockStyle.Fill;
            gridView.Name = "gridView";
            gridView.RowTemplate.Height = Properties.Settings.Default.GridViewHeight;
            gridView.CellDoubleClick += new DataGridViewCellEventHandler(gridView_CellDoubleClick);
            ClientSize = new Size(480, 560);
            Controls.Add(gridView);
            Name = "BeamCfgEditorForm";
            StartPosition = FormStartPosition.CenterParent;
            Controls.SetChildIndex(gridView, 0);
            ResumeLayout(false);
        }

        /// <summary>編集中のレシピ</summary>
        public OblelorBeamCfgFile Config
        {
            get { return cfg; }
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

        public void SetInfo(string fname)
        {
            try {
                rcpPath = Path.GetDirectoryName(fname);
                cfg.Read(fname);
                FileName = fname;
                RefreshPanel();
            }
            catch (Exception exc) {
                ShowError(exc.Message);
                NewFile();
            }
        }

        /// <summary>
        /// Shows one row per band: band number and its correction.
        /// </summary>
        public void RefreshPanel()
        {
            gridView.Rows.Clear();
            int n = Math.Min(numBand, cfg.HeadCorrect.Length);
            for (int i = 0; i < n; i++) {
                gridView.Rows.Add(i.ToString(), DataToString.DoubleToString(cfg.HeadCorrect[i], Digits));
            }
            gridView.CurrentCell = null;
        }

        private void gridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex != 1) return;
            if (EditorMode == ConfirmMode) return;
            int band = e.RowIndex;
            try {
                keyPadForm.DimMsg = dimMsg;
                keyPadForm.AlarmMsg = alarmMsg;
                keyPadForm.numKeyPad.Range = new OblelorRangeD(-MaxCorrect, MaxCorrect);
                keyPadForm.numKeyPad.Digits = Digits;
                keyPadForm.numKeyPad.EnableRangeCheck = true;
                keyPadForm.numKeyPad.SetNumber(cfg.HeadCorrect[band]);
                keyPadForm.ShowDialog(this);
                if (keyPadForm.DialogResult == DialogResult.OK) {
                    cfg.HeadCorrect[band] = keyPadForm.numKeyPad.RoundValue;
                    RefreshPanel();
                }
            }
            catch (Exception ex) {
                ShowError(ex.Message);
            }
        }

        private void NewFile()
        {
            cfg = new OblelorBeamCfgFile();
            RefreshPanel();
            FileName = " ";
        }

        private void BeamCfgEditorForm_OnNewClick(object sender, EventArgs e)
        {
            NewFile();
        }

        private void BeamCfgEditorForm_OnSaveClick(object sender, EventArgs e)
        {
            if (FileName.Trim().Length <= 0) {
                ShowError(MsgNoToString.ToMsg(alarmMsg, 32068, "ファイル名を指定ください。"));
                return;
            }
            string str = MsgNoToString.ToMsg(dimMsg, 33253, "ファイルを保存しますか ?") + Environment.NewLine + FileName;
            if (ShowQuest(str) != DialogResult.OK) return;
            try {
                RecipeBackup(FileName);
                cfg.Save(FileName);
                ShowInfo(MsgNoToString.ToMsg(dimMsg, 33419, "ファイルを保存しました。") + Environment.NewLine + FileName);
            }
            catch (Exception exc) {
                ShowError(exc.Message);
            }
        }

        private void BeamCfgEditorForm_OnSaveAsClick(object sender, EventArgs e)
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
                    RecipeBackup(savFileName);
                    cfg.Save(savFileName);
                    FileName = savFileName;
                    ShowInfo(MsgNoToString.ToMsg(dimMsg, 33419, "ファイルを保存しました。") + Environment.NewLine + FileName);
                }
                catch (Exception exc) {
                    ShowError(exc.Message);
                }
            }
            DisposeOpenFileDialog();
        }

        private void BeamCfgEditorForm_OnOpenClick(object sender, EventArgs e)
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
        /// バンド数 = ヘッド数 × ヘッドピッチ (boot 設定が無ければ前回のまま)。
        /// </summary>
        public override void UpdateHeadAndBand()
        {
            if (bootCfg != null) {
                numBand = Math.Max(1, bootCfg.HeadCount * bootCfg.HeadPitch);
                RefreshPanel();
            }
        }
    }
}
