/*
 * Shows a list of pre-alignment settings in a grid, one named setting per row, and loads the list
 * from a settings file and saves it back. LoadFile clears the grid, stores the path in loadFname
 * and turns each loaded PreAlignSettings into a row through AddGrid. The Save button writes the
 * rows, converted back by getRows, to that same path. Edits are checked cell by cell:
 * CellBeginEdit stores the old value, and CellEndEdit or DataError put it back and show a
 * localized error when the new value is empty, unparsable or out of range. Call ChangeLabel before
 * loading, because it decides whether the dimmer-file column is shown, and so whether that column
 * is read and written.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Oblelor.McLibs;
using Oblelor.RecipeFile;
using Oblelor.ControlTools;

namespace Oblelor.RecipeEditorWinLib
{
    public partial class PreAlignmentEditWinLib : UserControl
    {
        /// <summary>
        /// Message tables passed to MsgNoToString.ToMsg for captions and dialog titles. ChangeLabel
        /// sets them, and showError and createOpenDialog read them.
        /// </summary>
        DimMsg _dimMsg = null;
        /// <summary>
        /// Message table for the error texts; ChangeLabel sets it.
        /// </summary>
        AlarmMsg _alarmMsg = null;
        /// <summary>
        /// Built lazily and only once by createOpenDialog.
        /// </summary>
        OpenFileForm openDlg;
        /// <summary>
        /// Set through SetRecipeDir. It only takes effect if it is set before createOpenDialog
        /// first builds the dialog.
        /// </summary>
        private string recipeDir = string.Empty;

        /// <summary>
        /// Value of the numeric cell being edited, saved by gridView_CellBeginEdit so a rejected
        /// edit can be undone. Int32 cells are stored here as double and cast back with (int) when
        /// restored.
        /// </summary>
        private double cellEditValue = 0;
        /// <summary>
        /// Name-cell value saved before an edit, restored when the new name is empty or rejected.
        /// </summary>
        private string cellEditValueText = string.Empty;

        public int NumCam = 2;
        /// <summary>
        /// When non-null, ChangeLabel loads this boot file into bcfg.
        /// </summary>
        public string bootCfgpPath = null;
        OblelorBootFile bcfg = new OblelorBootFile();
        /// <summary>
        /// Passed unchanged to PreAlignSettingFiles.ColorLabel in SaveFile.
        /// </summary>
        string[] colorLabel = new string[6];
        

        /// <summary>
        /// Starts as a new instance so the constructor's call to ChangeLabel has a non-null object
        /// to read PreAlignDimmerEnabled from. ChangeLabel later replaces it with the caller's
        /// object.
        /// </summary>
        OblelorEnvParamEDi envParam = new OblelorEnvParamEDi();


        public PreAlignmentEditWinLib()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because init looks up the columns that the designer
            // code creates.
            init();
        }

       
        /// <summary>
        /// Gives each column its value type, display order and colour, then applies the default
        /// captions.
        /// </summary>
        private void init()
        {
            // With ValueType set, the grid parses typed text into that type. For example, "12" in
            // cam1Spot becomes Int32 12, while "abc" raises DataError instead of being stored.
            gridView.Columns["settingName"].ValueType = Type.GetType("System.String");
            gridView.Columns["preMarkSize"].ValueType = Type.GetType("System.Double");

            gridView.Columns["cam1Spot"].ValueType = Type.GetType("System.Int32");
            gridView.Columns["cam2Spot"].ValueType = Type.GetType("System.Int32");
            gridView.Columns["cam1Ring"].ValueType = Type.GetType("System.Int32");
            gridView.Columns["cam2Ring"].ValueType = Type.GetType("System.Int32");
            // The offset columns are looked up by their Name values, which the designer spells
            // "XOffSet" and "YOffSet".
            gridView.Columns["cam1XOffSet"].ValueType = Type.GetType("System.Double");
            gridView.Columns["cam1YOffSet"].ValueType = Type.GetType("System.Double");
            gridView.Columns["cam2XOffSet"].ValueType = Type.GetType("System.Double");
            gridView.Columns["cam2YOffSet"].ValueType = Type.GetType("System.Double");
            gridView.Columns["cam1CenterX"].ValueType = Type.GetType("System.Double");
            gridView.Columns["cam1CenterY"].ValueType = Type.GetType("System.Double");
            gridView.Columns["cam2CenterX"].ValueType = Type.GetType("System.Double");
            gridView.Columns["cam2CenterY"].ValueType = Type.GetType("System.Double");
            gridView.Columns["cam1MarginX"].ValueType = Type.GetType("System.Double");
            gridView.Columns["cam1MarginY"].ValueType = Type.GetType("System.Double");
            gridView.Columns["cam2MarginX"].ValueType = Type.GetType("System.Double");
            gridView.Columns["cam2MarginY"].ValueType = Type.GetType("System.Double");
            gridView.Columns["preDimmerFile"].ValueType = Type.GetType("System.String");

            int columnIndex = 0;
            // The display order groups both Spot columns before both Ring columns, unlike the
            // designer's order of cam1Spot, cam1Ring, cam2Spot, cam2Ring. Cell access uses names
            // or Index, so the display order does not affect reading or writing.
            gridView.Columns["settingName"].DisplayIndex = columnIndex++;
            gridView.Columns["preMarkSize"].DisplayIndex = columnIndex++;

            gridView.Columns["cam1Spot"].DisplayIndex = columnIndex++;
            gridView.Columns["cam2Spot"].DisplayIndex = columnIndex++;
            gridView.Columns["cam1Ring"].DisplayIndex = columnIndex++;
            gridView.Columns["cam2Ring"].DisplayIndex = columnIndex++;

            gridView.Columns["cam1XOffSet"].DisplayIndex = columnIndex++;
            gridView.Columns["cam1YOffSet"].DisplayIndex = columnIndex++;
            gridView.Columns["cam2XOffSet"].DisplayIndex = columnIndex++;
            gridView.Columns["cam2YOffSet"].DisplayIndex = columnIndex++;
            gridView.Columns["cam1CenterX"].DisplayIndex = columnIndex++;
            gridView.Columns["cam1CenterY"].DisplayIndex = columnIndex++;
            gridView.Columns["cam2CenterX"].DisplayIndex = columnIndex++;
            gridView.Columns["cam2CenterY"].DisplayIndex = columnIndex++;
            gridView.Columns["cam1MarginX"].DisplayIndex = columnIndex++;
            gridView.Columns["cam1MarginY"].DisplayIndex = columnIndex++;
            gridView.Columns["cam2MarginX"].DisplayIndex = columnIndex++;
            gridView.Columns["cam2MarginY"].DisplayIndex = columnIndex++;
            gridView.Columns["preDimmerFile"].DisplayIndex = columnIndex++;

            // Spot and cam1 columns are yellow; Ring and cam2 columns are tomato-coloured.
            gridView.Columns["cam1Spot"].DefaultCellStyle.BackColor = Color.Yellow;
            gridView.Columns["cam2Spot"].DefaultCellStyle.BackColor = Color.Yellow;
            gridView.Columns["cam1Ring"].DefaultCellStyle.BackColor = Color.Tomato;
            gridView.Columns["cam2Ring"].DefaultCellStyle.BackColor = Color.Tomato;

            gridView.Columns["cam1XOffSet"].DefaultCellStyle.BackColor = Color.Yellow;
            gridView.Columns["cam1YOffSet"].DefaultCellStyle.BackColor = Color.Yellow;
            gridView.Columns["cam2XOffSet"].DefaultCellStyle.BackColor = Color.Tomato;
            gridView.Columns["cam2YOffSet"].DefaultCellStyle.BackColor = Color.Tomato;

            gridView.Columns["cam1CenterX"].DefaultCellStyle.BackColor = Color.Yellow;
            gridView.Columns["cam1CenterY"].DefaultCellStyle.BackColor = Color.Yellow;
            gridView.Columns["cam2CenterX"].DefaultCellStyle.BackColor = Color.Tomato;
            gridView.Columns["cam2CenterY"].DefaultCellStyle.BackColor = Color.Tomato;

            gridView.Columns["cam1MarginX"].DefaultCellStyle.BackColor = Color.Yellow;
            gridView.Columns["cam1MarginY"].DefaultCellStyle.BackColor = Color.Yellow;
            gridView.Columns["cam2MarginX"].DefaultCellStyle.BackColor = Color.Tomato;
            gridView.Columns["cam2MarginY"].DefaultCellStyle.BackColor = Color.Tomato;

            gridView.Columns["preDimmerFile"].DefaultCellStyle.BackColor = Color.White;

            // No message tables exist yet, so the captions are fetched with null tables and the
            // current texts are passed along.
            ChangeLabel(null, null, envParam);
        }

        /// <summary>
        /// Stores the message tables and environment parameters that later dialogs and loads use.
        /// It also reloads the boot file into a fresh bcfg and re-fetches the button captions.
        /// envPara is dereferenced, so it must not be null.
        /// </summary>
        public void ChangeLabel(DimMsg dim, AlarmMsg alarm, OblelorEnvParamEDi envPara)
        {
            _dimMsg = dim;
            _alarmMsg = alarm;
            this.envParam = envPara;

            string path = this.bootCfgpPath;
            // A new bcfg is created on every call, so a null bootCfgpPath leaves bcfg empty
            // instead of keeping an earlier load.
            bcfg = new OblelorBootFile();
            if (path != null)
            {
                bcfg.Load(bootCfgpPath);
            }

            saveButton.Text = MsgNoToString.ToMsg(_dimMsg, 33542, saveButton.Text);
            loadButton.Text = MsgNoToString.ToMsg(_dimMsg, 33543, loadButton.Text);
            addButton.Text = MsgNoToString.ToMsg(this._dimMsg, 33336, addButton.Text);
            delButton.Text = MsgNoToString.ToMsg(this._dimMsg, 33337, delButton.Text);
            clearButton.Text = MsgNoToString.ToMsg(this._dimMsg, 33544, clearButton.Text);

            // This visibility is the switch that AddGrid and getRows check. When the dimmer
            // feature is off, dimmer file names are neither shown nor saved.
            if (envPara.PreAlignDimmerEnabled)
            {
                gridView.Columns["preDimmerFile"].Visible = true;
            }
            else
            {
                gridView.Columns["preDimmerFile"].Visible = false;
            }
        }

        /// <summary>
        /// Converts one PreAlignSettings into a grid row. A null argument adds nothing.
        /// </summary>
        private void AddGrid(PreAlignSettings val)
        {
            if (val == null) return;
            // Slots are filled by each column's Index, not its DisplayIndex, so the reordering
            // done in init does not shift values between columns.
            object[] dataGridRow = new object[gridView.Columns.Count];
            dataGridRow[gridView.Columns["settingName"].Index] = val.PreSetName;
            // PreMarkSize and PreAlignSetting hold doubles, so the cells are boxed as double and
            // the later (double) unboxing in getRows and in the edit handlers succeeds.
            dataGridRow[gridView.Columns["preMarkSize"].Index] = val.PreMarkSize;

            // PreLight order is cam1Spot, cam2Spot, cam1Ring, cam2Ring. getRows uses the same
            // order, so the two must change together.
            dataGridRow[gridView.Columns["cam1Spot"].Index] = val.PreLight[0];
            dataGridRow[gridView.Columns["cam2Spot"].Index] = val.PreLight[1];
            dataGridRow[gridView.Columns["cam1Ring"].Index] = val.PreLight[2];
            dataGridRow[gridView.Columns["cam2Ring"].Index] = val.PreLight[3];

            // PreAlignSetting holds 12 values: indexes 0 to 3 are the X and Y offsets of cam1 then
            // cam2, 4 to 7 are the centers, and 8 to 11 are the margins.
            dataGridRow[gridView.Columns["cam1XOffSet"].Index] = val.PreAlignSetting[0];
            dataGridRow[gridView.Columns["cam1YOffSet"].Index] = val.PreAlignSetting[1];
            dataGridRow[gridView.Columns["cam2XOffSet"].Index] = val.PreAlignSetting[2];
            dataGridRow[gridView.Columns["cam2YOffSet"].Index] = val.PreAlignSetting[3];
            dataGridRow[gridView.Columns["cam1CenterX"].Index] = val.PreAlignSetting[4];
            dataGridRow[gridView.Columns["cam1CenterY"].Index] = val.PreAlignSetting[5];
            dataGridRow[gridView.Columns["cam2CenterX"].Index] = val.PreAlignSetting[6];
            dataGridRow[gridView.Columns["cam2CenterY"].Index] = val.PreAlignSetting[7];
            dataGridRow[gridView.Columns["cam1MarginX"].Index] = val.PreAlignSetting[8];
            dataGridRow[gridView.Columns["cam1MarginY"].Index] = val.PreAlignSetting[9];
            dataGridRow[gridView.Columns["cam2MarginX"].Index] = val.PreAlignSetting[10];
            dataGridRow[gridView.Columns["cam2MarginY"].Index] = val.PreAlignSetting[11];

            // When the column is hidden, the cell stays null.
            if (gridView.Columns["preDimmerFile"].Visible)
            {
                dataGridRow[gridView.Columns["preDimmerFile"].Index] = val.PreDimmFileName;
            }

            gridView.Rows.Add(dataGridRow);
        }


        /// <summary>
        /// Saves the cell's current value before the user edits it, so CellEndEdit and DataError
        /// can restore it. Column 0 is settingName, the first column added.
        /// </summary>
        private void gridView_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {           
          
            if (e.ColumnIndex == 0)
            {
                if (gridView.Columns[e.ColumnIndex].ValueType == Type.GetType("System.String"))
                {
                    cellEditValueText = (string)gridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                }
            }
            if (gridView.Columns[e.ColumnIndex].ValueType == Type.GetType("System.Int32"))
            {
                cellEditValue = (int)gridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
            }
            if (gridView.Columns[e.ColumnIndex].ValueType == Type.GetType("System.Double"))
            {
                cellEditValue = (double)gridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
            }
        }


        /// <summary>
        /// Checks the committed value and rolls it back to the saved one if it is invalid. Clearing
        /// a cell commits DBNull, which counts as invalid in every column type handled here.
        /// </summary>
        private void gridView_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            int rowIndex = e.RowIndex;
            int columnIndex = e.ColumnIndex;

            if (e.ColumnIndex == 0)
            {
                if (gridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value == System.DBNull.Value)
                {
                    gridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = cellEditValueText;

                    showTextError();
                }
                else
                {
                    if (gridView.Columns[e.ColumnIndex].ValueType == Type.GetType("System.String"))
                    {
                        string val = (string)gridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                        if (string.IsNullOrEmpty(val))
                        {
                            gridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = cellEditValueText;

                            showTextError();
                        }
                    }
                }
            }
            else if (gridView.Columns[e.ColumnIndex].ValueType == Type.GetType("System.Int32"))
            {
                if (gridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value == System.DBNull.Value)
                {
                    gridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = (int)cellEditValue;
                    showRangeError();
                }
                else
                {
                    int val = (int)gridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                    // The bounds are inclusive. For example, 100 is accepted, while 101 in
                    // cam1Ring is replaced by the value saved at edit start and an error is shown.
                    if (!(0 <= val && val <= 100))
                    {
                        gridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = (int)cellEditValue;
                        showRangeError();
                    }
                }
            }
            else if (gridView.Columns[e.ColumnIndex].ValueType == Type.GetType("System.Double"))
            {
                if (gridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value == System.DBNull.Value)
                {
                    gridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = cellEditValue;
                    showRangeError2();
                }
                else
                {
                    double val = (double)gridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                    // This ±40 bound applies to every Double column, preMarkSize included. For
                    // example, entering 50 there restores the old size.
                    if (val < -40 || val > 40)
                    {
                        gridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = cellEditValue;
                        showRangeError2();
                    }
                }
            }
        }


        /// <summary>
        /// Fires when typed text cannot be parsed into the column's ValueType. The saved pre-edit
        /// value is written back by the same type rules that CellEndEdit uses.
        /// </summary>
        private void gridView_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            int rowIndex = e.RowIndex;
            int columnIndex = e.ColumnIndex;

            if (e.ColumnIndex == 0)
            {
                if (gridView.Columns[e.ColumnIndex].ValueType == Type.GetType("System.String"))
                {
                    gridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = cellEditValueText;
                    showTextError();
                }
            }
            else if (gridView.Columns[e.ColumnIndex].ValueType == Type.GetType("System.Int32"))
            {
                gridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = (int)cellEditValue;
                showRangeError();
            }
            else if (gridView.Columns[e.ColumnIndex].ValueType == Type.GetType("System.Double"))
            {
                gridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = cellEditValue;
                showRangeError2();
            }
        }

        private void showRangeError()
        {
            // The range shown in the text must match the check in gridView_CellEndEdit; the two
            // are kept separately.
            showError(MsgNoToString.ToMsg(_alarmMsg, 32057, "範囲外です") + "\r\n0 <= value <= 100");
        }

        private void showRangeError2()
        {
            showError(MsgNoToString.ToMsg(_alarmMsg, 32057, "範囲外です") + "\r\n-40 <= value <= 40");
        }

        private void showTextError()
        {
            showError(MsgNoToString.ToMsg(_alarmMsg, 32056, "文字を入力して下さい。"));
        }

        /// <summary>
        /// Every validation and file error goes through this dialog, owned by this control, with
        /// titles localized through _dimMsg.
        /// </summary>
        private void showError(string msg)
        {
            OblelorErrorDialog diag = new OblelorErrorDialog();
            diag.CancelTitle = MsgNoToString.ToMsg(_dimMsg, 33150, "Close");
            diag.DialogTitle = MsgNoToString.ToMsg(_dimMsg, 33032, "Error");
            diag.Show(this, msg);
        }


        private void addButton_Click(object sender, EventArgs e)
        {
            // Adds a row filled with the defaults of a new PreAlignSettings.
            AddGrid(new PreAlignSettings());
        }


        private void delButton_Click(object sender, EventArgs e)
        {
            // SelectedRows counts only fully selected rows. With the grid's default selection
            // mode, the user must select a row by its header; a selected cell alone leads to this
            // error.
            if (!(gridView.SelectedRows.Count > 0))
            {
                showError(MsgNoToString.ToMsg(_alarmMsg, 32198));
                return;
            }


            DataGridViewSelectedRowCollection rows = gridView.SelectedRows;
            try
            {
                // Walks the selection from its end, so earlier indexes stay valid if removing a
                // row shrinks the collection. MultiSelect is off, so there is at most one row.
                for (int i = rows.Count - 1; i >= 0; --i)
                {
                    if (rows[i] == null) continue;
                    gridView.Rows.Remove(rows[i]);
                }
            }
            catch (Exception ex)
            {
                showError(MsgNoToString.ToMsg(_alarmMsg, 32091) + ex.Message);
            }           
            
        }

        /// <summary>
        /// Removes all rows, with layout suspended during the clear.
        /// </summary>
        public void InitView()
        {

            gridView.SuspendLayout();
            if (gridView.Rows.Count > 0)
            {
                gridView.Rows.Clear();
            }
            gridView.ResumeLayout();
        }

        string loadFname = string.Empty;
        /// <summary>
        /// Replaces the grid contents with the settings in fname. The grid is cleared and the path
        /// is stored before the existence check, so a missing file leaves an empty grid, and a
        /// later Save creates that file.
        /// </summary>
        public void LoadFile(string fname)
        {
            InitView();
            loadFname = string.Empty;
            loadFname = fname;
            //設定
            if (!System.IO.File.Exists(fname)) return;
            PreAlignSettingFiles preSet = new PreAlignSettingFiles();
            preSet.EnvParamSet = envParam;
            try
            {
                // A failed load is reported but does not stop the method. Whatever preSet then
                // holds is still shown.
                preSet.Load(fname);
            }
            catch(Exception e)
            {
                showError(e.Message);
            }


            if (!(preSet.Count > 0)) return;

            
            try
            {
                List<PreAlignSettings> plist = preSet.GetList();
                // If adding a row fails, the rows added before it stay in the grid.
                for (int i = 0; i < plist.Count; i++)
                {
                    AddGrid(plist[i]);
                }
            }
            catch (Exception ex)
            {
                showError(ex.Message);
            }
            


        }

        /// <summary>
        /// Builds the open dialog only on first use, with .txt filtering and the current message
        /// tables and recipe directory. Later calls leave its settings as they are.
        /// </summary>
        void createOpenDialog()
        {
            if (openDlg == null)
            {
                openDlg = new OpenFileForm();
                openDlg.ChangeLabel(_dimMsg, _alarmMsg);
                openDlg.Filter = "*.txt|*.txt";
                openDlg.DefaultExt = ".txt";
                openDlg.ShortcutBoxVisible = false;
                if (recipeDir.Length > 0)
                    openDlg.InitialDirectory = recipeDir;
            }

        }

        private void loadButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Reloads from the last path given to LoadFile. File.Exists returns false for an
                // empty path, so before any load this only clears the grid.
                LoadFile(loadFname);
            }
            catch(Exception ex)
            {
                showError(ex.Message);
            }
        }




        /// <summary>
        /// Saves to the path last given to LoadFile. An existing file is backed up first, and a
        /// failed backup is ignored so it does not block the save.
        /// </summary>
        private void saveButton_Click(object sender, EventArgs e)
        {
            if(string.IsNullOrEmpty(loadFname))
            {
                showError(MsgNoToString.ToMsg(_alarmMsg, 32068, "Please specify a file name."));
                return;
            }
            if (System.IO.File.Exists(loadFname))
            {
                try
                {
                    FileUtil.Backup(loadFname);
                }
                catch { }

                SaveFile(loadFname);
            }
            else
            {
                SaveFile(loadFname);
            }

           return ;
        }

        /// <summary>
        /// Refuses to save an empty grid. Save is only reached after every row converts, so one row
        /// that fails its casts stops the whole write.
        /// </summary>
        public void SaveFile(string fname)
        {

            if (gridView.RowCount <= 0)
            {
                showError(MsgNoToString.ToMsg(_alarmMsg, 32041) + "\r\n" + "Count=" + gridView.RowCount);
                return;
            }

            PreAlignSettingFiles preSet = new PreAlignSettingFiles();
            preSet.EnvParamSet = envParam;
            preSet.ColorLabel = colorLabel;
            try
            {

                for (int i = 0; i < gridView.RowCount; i++)
                {
                    preSet.Add(getRows(i));
                }
                preSet.Save(fname);

            }
            catch (Exception ex)
            {
                showError(MsgNoToString.ToMsg(_alarmMsg, 32041) + "\r\n" + ex.Message);
            }
           
        }

        /// <summary>
        /// Rebuilds a PreAlignSettings from one row, the reverse of AddGrid. The direct casts rely
        /// on the cells holding the boxed types that AddGrid and the column ValueTypes put there.
        /// </summary>
        private PreAlignSettings getRows(int rowIdx)
        {
            PreAlignSettings preEdit = new PreAlignSettings();

            if (rowIdx < 0 || rowIdx >= gridView.RowCount)
                throw new IndexOutOfRangeException("RowIndex=" + rowIdx);


            preEdit.PreSetName = (string)gridView.Rows[rowIdx].Cells["settingName"].Value;
            preEdit.PreMarkSize = (double)gridView.Rows[rowIdx].Cells["preMarkSize"].Value;

            preEdit.PreLight[0] = (int)gridView.Rows[rowIdx].Cells["cam1Spot"].Value;
            preEdit.PreLight[1] = (int)gridView.Rows[rowIdx].Cells["cam2Spot"].Value;
            preEdit.PreLight[2] = (int)gridView.Rows[rowIdx].Cells["cam1Ring"].Value;
            preEdit.PreLight[3] = (int)gridView.Rows[rowIdx].Cells["cam2Ring"].Value;

            preEdit.PreAlignSetting[0] = (double)gridView.Rows[rowIdx].Cells["cam1XOffSet"].Value;
            preEdit.PreAlignSetting[1] = (double)gridView.Rows[rowIdx].Cells["cam1YOffSet"].Value;
            preEdit.PreAlignSetting[2] = (double)gridView.Rows[rowIdx].Cells["cam2XOffSet"].Value;
            preEdit.PreAlignSetting[3] = (double)gridView.Rows[rowIdx].Cells["cam2YOffSet"].Value;
            preEdit.PreAlignSetting[4] = (double)gridView.Rows[rowIdx].Cells["cam1CenterX"].Value;
            preEdit.PreAlignSetting[5] = (double)gridView.Rows[rowIdx].Cells["cam1CenterY"].Value;
            preEdit.PreAlignSetting[6] = (double)gridView.Rows[rowIdx].Cells["cam2CenterX"].Value;
            preEdit.PreAlignSetting[7] = (double)gridView.Rows[rowIdx].Cells["cam2CenterY"].Value;
            preEdit.PreAlignSetting[8] = (double)gridView.Rows[rowIdx].Cells["cam1MarginX"].Value;
            preEdit.PreAlignSetting[9] = (double)gridView.Rows[rowIdx].Cells["cam1MarginY"].Value;
            preEdit.PreAlignSetting[10] = (double)gridView.Rows[rowIdx].Cells["cam2MarginX"].Value;
            preEdit.PreAlignSetting[11] = (double)gridView.Rows[rowIdx].Cells["cam2MarginY"].Value;

            // When the column is hidden, PreDimmFileName keeps the value that a new
            // PreAlignSettings starts with.
            if (gridView.Columns["preDimmerFile"].Visible)
            {
                preEdit.PreDimmFileName = (string)gridView.Rows[rowIdx].Cells["preDimmerFile"].Value;
            }
            return preEdit;
        }

        /// <summary>
        /// Clearing leaves loadFname unchanged. A Save right after this shows the empty-grid error
        /// rather than writing an empty file.
        /// </summary>
        private void clearButton_Click(object sender, EventArgs e)
        {
            gridView.SuspendLayout();
            gridView.Rows.Clear();
            gridView.ResumeLayout();
        }

        RingDimmerEditForm editForm = null;
        /// <summary>
        /// The handler's button is hidden by the designer. The dimmer form is created once and
        /// shown modally, centered on its owner. ShowDialog hides the form on close without
        /// disposing it, so the same instance is reused.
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

        public void SetRecipeDir(string path)
        {
            recipeDir = path;
        }

        /// <summary>
        /// Disabling the panel turns off every button, and a read-only grid lets no cell edit
        /// begin.
        /// </summary>
        public void SetEditMode(bool editable)
        {
            panel1.Enabled = editable;
            gridView.ReadOnly = !editable;
        }
     

   
    }
}
