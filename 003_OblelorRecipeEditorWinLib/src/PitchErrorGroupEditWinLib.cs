/*
 * Edits a table of pitch-error groups. Each row holds a key text, a PE minimum and maximum in mm,
 * and X and Y scale factors. LoadFile fills the grid from a PitchErrorScaleList file and remembers
 * that path, and the Save button writes the grid rows back to the same remembered path. Typed
 * edits are checked in the CellBeginEdit, CellEndEdit and DataError handlers, which share the
 * pre-edit value held in cellEditValue or cellEditValueText and restore it when a value is empty,
 * unparsable or out of range. Double-clicking a cell opens a numeric key pad limited to the same
 * bounds. ChangeLabel stores the message tables that every label, dialog and key pad created
 * afterwards reads.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;

using Oblelor.McLibs;
using Oblelor.ControlTools;
using Oblelor.RecipeFile;

namespace Oblelor.RecipeEditorWinLib
{
    /// <summary>
    /// Pitch Error Scale設定用紙上ユーザコントロール
    /// </summary>
    public partial class PitchErrorGroupEditWinLib : UserControl
    {
        //--------------------------------------------------------
        #region Private 定数

        /// <summary>
        /// PE値の増減値
        /// </summary>
        private const double PeIncValue = 0.03;

        /// <summary>
        /// Dim Message情報
        /// </summary>
        private DimMsg _dimMsg = null;

        /// <summary>
        /// Alarm Message情報
        /// </summary>
        private AlarmMsg _alarmMsg = null;
        #endregion

        //--------------------------------------------------------
        // Attributes

        /// <summary>
        /// 設定ファイルのディレクトリ
        /// </summary>
        private string fileDir = string.Empty;

        /// <summary>
        /// Load対象ファイル名
        /// </summary>
        private string loadFname = string.Empty;

        /// <summary>
        /// Grid編集値保存用の数値
        /// </summary>
        private double cellEditValue = 0;

        /// <summary>
        /// Grid編集値保存用の文字列
        /// </summary>
        private string cellEditValueText = string.Empty;

        /// <summary>
        /// PEの入力許容範囲
        /// </summary>
        private OblelorRangeD peLimit = new OblelorRangeD(0d, 2.0d);

        /// <summary>
        /// グループNo範囲
        /// </summary>
        private OblelorRange grpLimit = new OblelorRange(0, 9);

        /// <summary>
        /// Scaleの入力許容範囲
        /// </summary>
        private OblelorRangeD scaleLimit = new OblelorRangeD(0.995, 1.005);

        /// <summary>
        /// テンキー用
        /// </summary>
        private NumKeyPadForm keyPadForm = new NumKeyPadForm();

        /// <summary>
        /// 重複チェック
        /// </summary>
        public bool KeyDupCheck = false;

        /// <summary>
        /// Edit Form
        /// </summary>
        private PitchErrorGroupEditForm editForm = null;


        //--------------------------------------------------------
        #region 構築・破棄
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public PitchErrorGroupEditWinLib()
        {
            //
            // InitializeComponent 呼び出しの後に、初期化処理を記述します
            //
            InitializeComponent();
            // init looks columns up by the names that InitializeComponent creates, so it must run
            // after it.
            init();
        }
        #endregion

        //--------------------------------------------------------
        #region メソッド
        /// <summary>
        /// 初期化
        /// </summary>
        private void init()
        {
            // A ValueType makes the grid convert typed text. Text that is not a number in a Double
            // column raises DataError instead of being stored, and the edit handlers compare
            // ValueType to choose which saved value to restore.
            gridView.Columns["groupNo"].ValueType = Type.GetType("System.String");
            gridView.Columns["peMin"].ValueType = Type.GetType("System.Double");
            gridView.Columns["peMax"].ValueType = Type.GetType("System.Double");
            gridView.Columns["scaleX"].ValueType = Type.GetType("System.Double");
            gridView.Columns["scaleY"].ValueType = Type.GetType("System.Double");
            // Formats change only what is shown, so 0.03 is displayed as 0.030 while the cell
            // keeps the full double.
            gridView.Columns["peMin"].DefaultCellStyle.Format = "f3";
            gridView.Columns["peMax"].DefaultCellStyle.Format = "f3";
            gridView.Columns["scaleX"].DefaultCellStyle.Format = "f8";
            gridView.Columns["scaleY"].DefaultCellStyle.Format = "f8";

            // The edit handlers branch on the Columns index (0 is the key, 1 and 2 are PE,
            // anything higher is scale), which comes from the AddRange order in
            // InitializeComponent. These display indexes keep the visible order the same as that
            // index order.
            int di = 0;
            gridView.Columns["groupNo"].DisplayIndex = di++;
            gridView.Columns["peMin"].DisplayIndex = di++;
            gridView.Columns["peMax"].DisplayIndex = di++;
            gridView.Columns["scaleX"].DisplayIndex = di++;
            gridView.Columns["scaleY"].DisplayIndex = di++;
            // Overrides the designer height of 21, so rows added after this point are 40 pixels
            // tall.
            gridView.RowTemplate.Height = 40;

            // Sets the header texts once at construction with both message tables null. A host
            // that later passes real tables gets the texts replaced.
            ChangeLabel(null, null);
        }

        /// <summary>
        /// ラベル、ヘッダを変更する。
        /// </summary>
        /// <param name="dim"></param>
        /// <param name="alarm"></param>
        public void ChangeLabel(DimMsg dim, AlarmMsg alarm)
        {
            // Both tables are kept for later use, so this call also changes the texts of error
            // dialogs, confirmation dialogs and key pads opened afterwards.
            _dimMsg = dim;
            _alarmMsg = alarm;
            saveButton.Text = MsgNoToString.ToMsg(_dimMsg, 33542, saveButton.Text);
            loadButton.Text = MsgNoToString.ToMsg(_dimMsg, 33543, loadButton.Text);
            addButton.Text = MsgNoToString.ToMsg(_dimMsg, 33336, addButton.Text);
            delButton.Text = MsgNoToString.ToMsg(_dimMsg, 33337, delButton.Text);
            clearButton.Text = MsgNoToString.ToMsg(_dimMsg, 33544, clearButton.Text);
            gridView.Columns["groupNo"].HeaderText = "No";
            // The unit suffix is appended outside the lookup, so "[mm]" is shown whatever text
            // message 33908 or 33909 gives.
            gridView.Columns["peMin"].HeaderText = MsgNoToString.ToMsg(_dimMsg, 33908, "PE-Min") + "[mm]";
            gridView.Columns["peMax"].HeaderText = MsgNoToString.ToMsg(_dimMsg, 33909, "PE-Max") + "[mm]";
            // Both scale headers use the same message 33216 and differ only by the appended "X" or
            // "Y".
            gridView.Columns["scaleX"].HeaderText = MsgNoToString.ToMsg(_dimMsg, 33216, "Scale") + "X";
            gridView.Columns["scaleY"].HeaderText = MsgNoToString.ToMsg(_dimMsg, 33216, "Scale") + "Y";
        }

        /// <summary>
        /// GridViewに１行データを追加する。
        /// </summary>
        /// <param name="val"></param>
        private void AddGrid(NameValueParam val)
        {
            // A null entry adds no row and raises no error.
            if (val == null) return;

            // Slots are filled by each column's Index, so the array follows Columns order even if
            // the display order differs.
            object[] dataGridRow = new object[gridView.Columns.Count];

            // Name goes into the string key column, and getRows reads it back into Name. The No
            // property is never written to the grid.
            dataGridRow[gridView.Columns["groupNo"].Index] = val.Name;

            // The cast requires Value to be a PitchErrorScale. Any other type throws, and LoadFile
            // catches that and shows it. The bounds and scales are stored as doubles, which
            // matches the Double ValueType set in init.
            Oblelor.McLibs.PitchErrorScale peScale = (Oblelor.McLibs.PitchErrorScale)val.Value;
            dataGridRow[gridView.Columns["peMin"].Index] = peScale.PeRange.Min;
            dataGridRow[gridView.Columns["peMax"].Index] = peScale.PeRange.Max;
            dataGridRow[gridView.Columns["scaleX"].Index] = peScale.ScaleXY.X;
            dataGridRow[gridView.Columns["scaleY"].Index] = peScale.ScaleXY.Y;

            // ファイルから読み込んだものをDataGridに追加する
            gridView.Rows.Add(dataGridRow);
        }

        /// <summary>
        /// GridViewの値編集前
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gridView_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // Column 0 is the only text column. The value before editing is saved so that
            // CellEndEdit or DataError can put it back.
            if (e.ColumnIndex == 0)
            {
                if (gridView.Columns[e.ColumnIndex].ValueType == Type.GetType("System.String"))
                {
                    cellEditValueText = (string)gridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                }
            }
            else
            {
                if (gridView.Columns[e.ColumnIndex].ValueType == Type.GetType("System.Double"))
                {
                    // The unboxing cast needs the cell to hold a double. AddGrid and inputNumber
                    // always store one, and the handlers below restore one instead of leaving
                    // DBNull.
                    cellEditValue = (double)gridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                }
            }
        }

        /// <summary>
        /// GridViewの値編集後
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gridView_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            int row = e.RowIndex;
            int col = e.ColumnIndex;

            // Branches by Columns index: 0 is the key text, 1 and 2 are the PE bounds, and every
            // other index is treated as a scale column.
            if (e.ColumnIndex == 0)
            {
                // 文字型セル
                if (gridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value == DBNull.Value)
                {
                    // A cleared cell is committed as DBNull, the grid's default null value for a
                    // cell, so the key text from before the edit is written back.
                    gridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = cellEditValueText;
                    showTextError();
                }
                else if (gridView.Columns[e.ColumnIndex].ValueType == Type.GetType("System.String"))
                {
                    string strValue = (string)gridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                    // Also catches a key that ends up null or empty without becoming DBNull.
                    if (string.IsNullOrEmpty(strValue))
                    {
                        gridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = cellEditValueText;
                        showTextError();
                    }
                }
            }
            else if (e.ColumnIndex == 1 || e.ColumnIndex == 2)
            {
                // PE
                if (gridView.Columns[e.ColumnIndex].ValueType == Type.GetType("System.Double"))
                {
                    if (gridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value == DBNull.Value)
                    {
                        gridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = cellEditValue;
                        // An emptied PE cell gets its pre-edit double back, so getRows can still
                        // unbox it when saving.
                        showRangeError(peLimit, "0.000");
                    }
                    else
                    {
                        double dblValue = (double)gridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                        // The bounds are inclusive: 2.0 is kept, while 2.0001 or -0.001 is
                        // replaced by the value saved in CellBeginEdit.
                        if (dblValue < peLimit.Min || dblValue > peLimit.Max)
                        {
                            gridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = cellEditValue;
                            showRangeError(peLimit, "0.000");
                        }
                    }
                }
            }
            else
            {
                // ScaleXY
                if (gridView.Columns[e.ColumnIndex].ValueType == Type.GetType("System.Double"))
                {
                    if (gridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value == DBNull.Value)
                    {
                        gridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = cellEditValue;
                        showRangeError(scaleLimit, "0.00000000");
                    }
                    else
                    {
                        double dblValue = (double)gridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                        // Scale bounds are inclusive, 0.995 to 1.005: 1.005 stays, 1.006 is
                        // reverted.
                        if (dblValue < scaleLimit.Min || dblValue > scaleLimit.Max)
                        {
                            gridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = cellEditValue;
                            showRangeError(scaleLimit, "0.00000000");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// GridViewのデータエラー
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gridView_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            int row = e.RowIndex;
            int col = e.ColumnIndex;

            // DataError is raised when typed text cannot be converted to the column's ValueType,
            // for example "abc" in a Double column. The same three column groups are handled as in
            // CellEndEdit.
            if (e.ColumnIndex == 0)
            {
                // 文字列
                if (gridView.Columns[e.ColumnIndex].ValueType == Type.GetType("System.String"))
                {
                    gridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = cellEditValueText;
                    showNumberError();
                }
            }
            else if (e.ColumnIndex == 1 || e.ColumnIndex == 2)
            {
                // PE
                if (gridView.Columns[e.ColumnIndex].ValueType == Type.GetType("System.Double"))
                {
                    // A value that cannot be parsed in a PE column is answered with the range
                    // message, so the user sees the allowed bounds.
                    gridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = cellEditValue;
                    showRangeError(peLimit, "0.000");
                }
            }
            else
            {
                // ScaleXY
                if (gridView.Columns[e.ColumnIndex].ValueType == Type.GetType("System.Double"))
                {
                    gridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = cellEditValue;
                    showRangeError(scaleLimit, "0.00000000");
                }
            }
        }

        /// <summary>
        /// Range Error
        /// </summary>
        /// <param name="obj"></param>
        private void showRangeError(object obj, string fmt)
        {
            string strMin = string.Empty;
            string strMax = string.Empty;
            // Takes either range type as object. Any other type leaves both bounds blank in the
            // message.
            if (obj is OblelorRangeD)
            {
                OblelorRangeD rangeD = (OblelorRangeD)obj;
                strMin = rangeD.Min.ToString(fmt);
                strMax = rangeD.Max.ToString(fmt);
            }
            else if (obj is OblelorRange)
            {
                OblelorRange range = (OblelorRange)obj;
                // Integer-style ranges are printed with the default ToString, so the fmt argument
                // is ignored for them.
                strMin = range.Min.ToString();
                strMax = range.Max.ToString();
            }
            // For peLimit with "0.000", the second line reads "0.000 <= value <= 2.000". The
            // format is applied only to OblelorRangeD limits.
            showError(MsgNoToString.ToMsg(_alarmMsg, 32057, "範囲外です") +
                      Environment.NewLine + strMin + " <= value <= " + strMax);
        }

        /// <summary>
        /// Text Error
        /// </summary>
        private void showTextError()
        {
            showError(MsgNoToString.ToMsg(_alarmMsg, 32056, "文字を入力して下さい。"));
        }

        /// <summary>
        /// Number Error
        /// </summary>
        private void showNumberError()
        {
            showError(MsgNoToString.ToMsg(_alarmMsg, 32056, "数字を入力して下さい。"));
        }

        /// <summary>
        /// エラーダイアログを表示する。
        /// </summary>
        /// <param name="msg"></param>
        private void showError(string msg)
        {
            // A new dialog is built on every call, and its title and close-button texts come from
            // the table set by ChangeLabel.
            OblelorErrorDialog dialog = new OblelorErrorDialog();
            dialog.CancelTitle = MsgNoToString.ToMsg(_dimMsg, 33150, "Close");
            dialog.DialogTitle = MsgNoToString.ToMsg(_dimMsg, 33032, "Error");
            dialog.Show(this, msg);
        }

        /// <summary>
        /// 行追加
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void addButton_Click(object sender, EventArgs e)
        {
            // Builds the next row. An empty grid gets PE 0.000 to 0.030 with scales 1.0. Otherwise
            // the last row's values are copied and its PE band is moved up by one step.
            NameValueParam val = new NameValueParam();
            val.No = gridView.RowCount + 1;
            if (gridView.RowCount > 0)
            {
                // 一昨日追加のため、すでに、データがあれば前に入力のちを使う
                val = getRows(gridView.RowCount - 1);
                PitchErrorScale pScale = new PitchErrorScale((PitchErrorScale)val.Value);
                // Worked example: if the last row is 0.030 to 0.060, the new Min is 0.060 and Max
                // becomes 0.060 + 0.03 = 0.090, so the bands join without a gap.
                pScale.PeRange.Min = ((PitchErrorScale)val.Value).PeRange.Max;
                pScale.PeRange.Max += PeIncValue;
                val.No += 1;
                val.Value = pScale;
            }
            else
            {
                // The first row covers one step from zero and has no scaling.
                val.Value = new PitchErrorScale(new OblelorRangeD(0.0, PeIncValue), new OblelorXYD(1.0, 1.0));
                val.No = gridView.RowCount + 1;
            }
            AddGrid(val);
        }

        /// <summary>
        /// 選択行削除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void delButton_Click(object sender, EventArgs e)
        {
            // SelectedRows only lists whole selected rows. With MultiSelect off there is at most
            // one, and selecting just a cell deletes nothing.
            if (gridView.SelectedRows.Count <= 0) return;
            DataGridViewSelectedRowCollection selRows = gridView.SelectedRows;
            try
            {
                // Walks from the end, so removing a row does not shift entries that have not been
                // visited yet.
                for( int ii = selRows.Count - 1; ii >= 0; ii--)
                {
                    if (selRows[ii] != null)
                    {
                        gridView.Rows.Remove(selRows[ii]);
                    }
                }
            }
            catch (Exception ex)
            {
                showError(MsgNoToString.ToMsg(_alarmMsg, 32091) + ex.Message);
            }
        }

        /// <summary>
        /// ビューを空にする。
        /// </summary>
        public void InitView()
        {
            // Has the same effect as the Clear button but is public, so LoadFile and hosts can
            // empty the grid.
            gridView.SuspendLayout();
            if (gridView.Rows.Count > 0)
            {
                gridView.Rows.Clear();
            }
            gridView.ResumeLayout();
        }

        /// <summary>
        /// ファイルロード
        /// </summary>
        /// <param name="fname"></param>
        public void LoadFile(string fname)
        {
            // Gridを初期化
            InitView();

            loadFname = string.Empty;
            // The path is remembered before the existence check, so a missing file still becomes
            // the Save target. Save then creates it without asking.
            loadFname = fname;
            if (!File.Exists(fname))
            {
                return;
            }

            Oblelor.McLibs.PitchErrorScaleList cfFile = new Oblelor.McLibs.PitchErrorScaleList();
            try
            {
                // A load failure is shown but not rethrown, and the code goes on to add whatever
                // entries PeScaleList holds.
                cfFile.Load(fname);
            }
            catch (Exception ex)
            {
                showError(ex.Message);
            }

            // 読み込む
            if (cfFile.PeScaleList.Count <= 0) return;
            // Entries are added in file order. An entry that fails stops the loop at that point
            // and keeps the rows already added.
            try
            {
                for (int ii = 0; ii < cfFile.PeScaleList.Count; ii++)
                {
                    // ファイルから読み込んだものをDataGridに追加する
                    AddGrid(cfFile.PeScaleList[ii]);
                }
            }
            catch (Exception ex)
            {
                showError(ex.Message);
            }
            loadFname = fname;
        }

        /// <summary>
        /// 読込みボタンクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void loadButton_Click(object sender, EventArgs e)
        {
            //
            // Loadはちゃんとファイル名を記憶していないとロードしてきません
            //
            try
            {
                // Gridを初期化
                LoadFile(loadFname);
            }
            catch (Exception ex)
            {
                showError(ex.Message);
            }
        }

        /// <summary>
        /// 保存ボタンクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void saveButton_Click(object sender, EventArgs e)
        {

            // ファイル名が記憶していないと保存できません
            if (string.IsNullOrEmpty(loadFname))
            {
                // Nothing can be saved until LoadFile has set a path.
                showError(MsgNoToString.ToMsg(_alarmMsg, 32068, "Please specify a file name."));
                return;
            }

            // Only overwriting an existing file asks for confirmation. A new file is written
            // directly.
            if (File.Exists(loadFname))
            {
                // 上書き保存していいですか？
                if (showQuestDialog(MsgNoToString.ToMsg(_dimMsg, 33627, "ファイルを保存しますか ?") + Environment.NewLine + loadFname) == DialogResult.OK)
                {
                    try
                    {
                        // バックアップ
                        FileUtil.Backup(loadFname);
                    }
                    catch
                    { }
                    SaveFile(loadFname);
                }
            }
            else
            {
                SaveFile(loadFname);
            }

        }

        /// <summary>
        /// 確認ダイアログ
        /// </summary>
        /// <param name="msg">表示メッセージ</param>
        /// <returns>標準のダイアログの戻り値</returns>
        private DialogResult showQuestDialog(string msg)
        {
            // The caller goes ahead only on DialogResult.OK. Any other result, such as closing the
            // dialog, skips the save.
            OblelorQuestionDialog dialog = new OblelorQuestionDialog();
            dialog.DialogTitle = MsgNoToString.ToMsg(_dimMsg, 33261, "確認");
            dialog.OkTitle = MsgNoToString.ToMsg(_dimMsg, 33121, "OK");
            dialog.StartPosition = FormStartPosition.CenterParent;

            return dialog.Show(this, msg);
        }

        /// <summary>
        /// ファイル保存
        /// </summary>
        /// <param name="fname"></param>
        public void SaveFile(string fname)
        {
            // An empty grid is refused, so clearing the list and saving cannot empty the file on
            // disk.
            if (gridView.RowCount <= 0)
            {
                showError(MsgNoToString.ToMsg(_alarmMsg, 32041) + Environment.NewLine +
                         "Count=" + gridView.RowCount);
                return;
            }
            // Held as the ConfigFile base type for Save and cast back to add entries.
            ConfigFile saveFile = new Oblelor.McLibs.PitchErrorScaleList();

            try
            {
                // If a row cannot be read, the catch below shows the error. Save is never reached,
                // so the file on disk is left unchanged.
                for (int ii = 0; ii < gridView.RowCount; ii++)
                {
                    // DataGridからデータを取ってくる。
                    NameValueParam val = getRows(ii);

                    // 保存ファイルにセット
                    ((Oblelor.McLibs.PitchErrorScaleList)saveFile).PeScaleList.Add(val);
                }
                saveFile.Save(fname);
            }
            catch (Exception ex)
            {
                showError(MsgNoToString.ToMsg(_alarmMsg, 32041) + Environment.NewLine + ex.Message);
            }
        }

        /// <summary>
        /// DataGridの値を取る
        /// </summary>
        /// <param name="rowIdx">行数</param>
        /// <returns>値(NameValueParam)</returns>
        private NameValueParam getRows(int rowIdx)
        {
            NameValueParam val = new NameValueParam();
            // addButton_Click always passes RowCount - 1 with at least one row, so this throw can
            // only come from a bad index passed by SaveFile's loop, where it is caught.
            if (rowIdx < 0 || rowIdx >= gridView.RowCount)
            {
                throw new IndexOutOfRangeException("RowIndex=" + rowIdx);
            }
            val.Name = (string)(gridView.Rows[rowIdx].Cells["groupNo"].Value);
            Oblelor.McLibs.PitchErrorScale peScale = new Oblelor.McLibs.PitchErrorScale();
            // These unboxing casts depend on the rule that the double columns never keep DBNull
            // after an edit.
            peScale.PeRange = new OblelorRangeD((double)gridView.Rows[rowIdx].Cells["peMin"].Value, (double)gridView.Rows[rowIdx].Cells["peMax"].Value);
            peScale.ScaleXY = new OblelorXYD((double)gridView.Rows[rowIdx].Cells["scaleX"].Value, (double)gridView.Rows[rowIdx].Cells["scaleY"].Value);
            val.Value = peScale;

            return val;
        }

        /// <summary>
        /// ビュー情報クリア
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void clearButton_Click(object sender, EventArgs e)
        {
            gridView.SuspendLayout();
            // Unlike Load, this does not forget the remembered path. Save on the emptied grid is
            // refused by SaveFile's row-count check.
            gridView.Rows.Clear();
            gridView.ResumeLayout();
        }

        /// <summary>
        /// 編集ダイアログ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button1_Click(object sender, EventArgs e)
        {
            // button1 is hidden in the designer. The form is created once, reused on later clicks,
            // and given the remembered path.
            if (editForm == null)
            {
                editForm = new PitchErrorGroupEditForm();
                editForm.StartPosition = FormStartPosition.CenterParent;
            }

            editForm.ShowDialog(this, loadFname);
        }

        #region NumKeyPadForm
        /// <summary>
        /// NumKeyPadを生成する
        /// </summary>
        private NumKeyPadForm createKeyPad()
        {
            // A new pad is built for each double-click and disposed by the caller. The 260 to 640
            // range and 4 digits set here are replaced by both callers before the pad is shown.
            NumKeyPadForm pad = new NumKeyPadForm(_dimMsg, _alarmMsg);
            pad.numKeyPad.Range = new OblelorRangeD(260.0, 640.0);
            pad.numKeyPad.EnableRangeCheck = true;
            pad.numKeyPad.Digits = 4;

            return pad;
        }
        #endregion

        /// <summary>
        /// Grid CellDoubleClick
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            gridView.CancelEdit();   // Mono puts a double-clicked cell into text edit: end it uncommitted, or EndEdit writes its old text over the key pad's value
            // A double-click on the column header row has RowIndex -1 and opens no pad.
            if (e.RowIndex < 0)
            {
            }
            else if (e.ColumnIndex == 0)
            {
                // Int
                inputIntNumber(e.RowIndex);
            }
            else if (e.ColumnIndex == 1 || e.ColumnIndex == 2)
            {
                // PE
                inputNumber(e.RowIndex, e.ColumnIndex, peLimit, 3);
            }
            else
            {
                // ScaleXY
                inputNumber(e.RowIndex, e.ColumnIndex, scaleLimit, 8);
            }
        }

        /// <summary>
        /// Int値のテンキー入力
        /// </summary>
        /// <param name="rowIdx"></param>
        private void inputIntNumber(int rowIdx)
        {
            NumKeyPadForm pad = createKeyPad();
            if (pad != null)
            {
                if (rowIdx < 0 || gridView.RowCount <= 0 || rowIdx >= gridView.RowCount) return;

                int colIdx = 0;
                pad.DimMsg = _dimMsg;
                pad.AlarmMsg = _alarmMsg;
                pad.numKeyPad.Digits = 0;
                pad.numKeyPad.Range = new OblelorRangeD(0.0, 9.0);
                // The key text must parse as an integer. A key such as "A" shows the number error,
                // and no pad opens.
                string strVal = (string)gridView.Rows[rowIdx].Cells[colIdx].Value;
                int intVal = -1;
                try
                {
                    intVal = int.Parse(strVal);
                }
                catch
                {
                    showNumberError();
                    return;
                }
                pad.Value = (double)intVal;

                try
                {
                    if (pad.ShowDialog() == DialogResult.OK)
                    {
                        // The cast truncates toward zero, so 3.7 would become 3. With Digits 0 the
                        // pad is expected to return whole numbers.
                        intVal = (int)pad.Value;
                        // Written back as text because the key column's ValueType is String.
                        gridView.Rows[rowIdx].Cells[colIdx].Value = intVal.ToString();
                        gridView.EndEdit();
                    }
                }
                catch (Exception e)
                {
                    showError(e.Message);
                }
                finally
                {
                    pad.Dispose();
                    pad = null;
                }
            }
        }

        /// <summary>
        /// 値のテンキー入力
        /// </summary>
        /// <param name="rowIdx"></param>
        /// <param name="colIdx"></param>
        private void inputNumber(int rowIdx, int colIdx, OblelorRangeD range, int digits)
        {
            NumKeyPadForm pad = createKeyPad();
            if (pad != null)
            {
                if (rowIdx < 0 || gridView.RowCount <= 0 || rowIdx >= gridView.RowCount ||
                    colIdx < 0 || gridView.ColumnCount <= 0 || colIdx >= gridView.ColumnCount) return;
                
                pad.DimMsg = _dimMsg;
                pad.AlarmMsg = _alarmMsg;
                pad.numKeyPad.Digits = digits;
                // The pad's range check is on and set to the column's limit. Writing Value from
                // code does not raise CellEndEdit, so that check is the only one applied to pad
                // input.
                pad.numKeyPad.Range = new OblelorRangeD(range);
                double dblVal = (double)gridView.Rows[rowIdx].Cells[colIdx].Value;
                pad.Value = dblVal;

                try
                {
                    if (pad.ShowDialog() == DialogResult.OK)
                    {
                        dblVal = pad.Value;
                        // The double is stored boxed, which keeps the cell readable by the
                        // unboxing casts in getRows and CellBeginEdit.
                        gridView.Rows[rowIdx].Cells[colIdx].Value = dblVal;
                        gridView.EndEdit();
                    }
                }
                catch (Exception e)
                {
                    showError(e.Message);
                }
                finally
                {
                    pad.Dispose();
                    pad = null;
                }
            }
        }
        #endregion

        /// <summary>
        /// 使われているリソースに後処理を実行します。
        /// </summary>
        /// <overloads>Dispose</overloads>
        /// <summary>
        /// 使われているリソースに後処理を実行します。
        /// 被派生クラスでオーバーライドする場合には、必ず親、つまりこのメソッドを呼び出してください。
        /// Visual Studio .NET のコンポーネントデザイナで生成されたコードではないので注意
        /// </summary>
        /// <param name="disposing">リソースを解放する場合 true を指定します。</param>
        protected override void Dispose( bool disposing )
        {
            // components is released only on explicit disposal, never from the finalizer path. The
            // base class then disposes the child controls.
            if ( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
    }
}
