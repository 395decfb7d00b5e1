/*
 * Edits one head correction per band in an OblelorBeamCfgFile through a read-only grid.
 * RefreshPanel rebuilds the rows from cfg. A double-click on a correction cell asks the keypad for
 * a value and writes it straight into cfg, and Save writes cfg as it stands. UpdateHeadAndBand
 * sets how many bands are shown from the boot settings.
 */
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
        /// <summary>
        /// Bands shown until a boot file sets them.
        /// </summary>
        private int numBand = 8;

        public BeamCfgEditorForm()
        {
            InitializeComponent();
            Text = "ビーム制御レシピ編集";
            cfg = new OblelorBeamCfgFile();
            keyPadForm = new NumKeyPadForm();
            // Save needs no read-back from the grid, because each entry is already stored in cfg.
            UseCfgFile(NewFile, SetInfo, fname => cfg.Save(fname));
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

        public void SetInfo(string fname)
        {
            try {
                // The recipe folder is taken before reading, so the open dialog starts there even
                // when the read fails.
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
            // There are fewer rows when HeadCorrect has fewer entries than bands, and entries past
            // numBand are not shown. Example: 8 bands and 6 entries give 6 rows.
            int n = Math.Min(numBand, cfg.HeadCorrect.Length);
            for (int i = 0; i < n; i++) {
                gridView.Rows.Add(i.ToString(), DataToString.DoubleToString(cfg.HeadCorrect[i], Digits));
            }
            // No cell is left selected after the rebuild.
            gridView.CurrentCell = null;
        }

        private void gridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Only the correction column of a data row is handled; a header click has row -1.
            if (e.RowIndex < 0 || e.ColumnIndex != 1) return;
            if (EditorMode == ConfirmMode) return;
            // Rows are added in band order from 0, so the row index is the HeadCorrect index.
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
                    // Stores the rounded value, which is kept within ±MaxCorrect; a cancel leaves
                    // cfg as it was.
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

        /// <summary>
        /// バンド数 = ヘッド数 × ヘッドピッチ (boot 設定が無ければ前回のまま)。
        /// </summary>
        public override void UpdateHeadAndBand()
        {
            if (bootCfg != null) {
                // Example: 2 heads × pitch 4 = 8 bands; a product of 0 or less still gives 1.
                numBand = Math.Max(1, bootCfg.HeadCount * bootCfg.HeadPitch);
                RefreshPanel();
            }
        }
    }
}
