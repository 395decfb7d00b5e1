/*
 * Shows a two-machine recipe set as a grid and lets the user open it, re-point its files, edit
 * them and save it. A pair file (.xcf) names a top and a bottom recipe; SetRecipeName reads it,
 * then reads each machine's recipe from that machine's directory in paramDir and writes the
 * position, beam, alignment and plot file names into recipeTable, one column per machine.
 * Double-clicks on the grid go to a file picker or to a category editor, depending on the mode
 * picked with the radio buttons. Editors report back through form_OnApplyClick, which writes the
 * returned name into a grid cell. Saving runs the other way: GetNameFromTable copies the grid into
 * pairRecipe and recipe, CheckRecipeName validates them, and SaveRecipe writes the pair file and
 * then both recipe files.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Data;

using Oblelor.McLibs;
using Oblelor.ControlTools;
using Oblelor.RecipeFile;

namespace Oblelor.RecipeEditorWinLib {
    public partial class PairRecipeSelectForm : Form {
        /// <summary>
        /// Row indexes into recipeTable. They must follow the order in which Init and RemakeColumn
        /// add the rows. RowIdxRecipe (0) is also compared against grid column indexes, where
        /// column 0 is the category label column.
        /// </summary>
        const int      RowIdxRecipe   = 0;
        const int      RowIdxPos      = 1;
        const int      RowIdxBeam     = 2;
        const int      RowIdxAlign    = 3;
        const int      RowIdxPlot     = 4;

        /// <summary>
        /// Values of editorMode. editRadioButton_CheckedChanged maps the radio button tags
        /// "Confirm", "Change" and "Edit" onto them.
        /// </summary>
        const int      ConfirmMode    = 0;
        const int      ChangeMode     = 1;
        const int      EditMode       = 2;
        
        /// <summary>
        /// Per-machine directory sets: index 0 is the top (表面) machine and index 1 the bottom (裏面)
        /// one, matching grid columns 1 and 2. Filled only by SetMachineDir.
        /// </summary>
        private OblelorMachineDir[]           mdir = new OblelorMachineDir[2];

        /// <summary>
        /// Three columns (category, top, bottom) and five rows. GetNameFromTable and the refresh
        /// helpers address its cells by index, never by column name.
        /// </summary>
        private DataTable                 recipeTable; // 表示用のデータベース
        private string                    rcpName = String.Empty;
        /// <summary>
        /// Holds the top and bottom recipe names of the current pair file. It is filled by Read
        /// when a file is opened, and overwritten from the grid by GetNameFromTable before each
        /// save.
        /// </summary>
        private PairRecipeFile            pairRecipe;
        /// <summary>
        /// One recipe object per machine, indexed like mdir. Each holds that machine's position,
        /// beam, alignment and plot file names.
        /// </summary>
        private RecipeFile.RecipeFile[]   recipe;
        private string                    pairDir = String.Empty;
        /// <summary>
        /// Recipe directory of each machine, copied from mdir[i].RecipeDir. The top and bottom
        /// recipe files are read from and saved into these directories.
        /// </summary>
        private string[] paramDir = { string.Empty, string.Empty };

        private OblelorQuestionDialog         questDlg = new OblelorQuestionDialog();
        private OblelorErrorDialog            errDlg;
        private OblelorInformationDialog      infoDlg;

        // 各レシピ編集用
        private AlignCfgEditorForm        algForm      = new AlignCfgEditorForm();
        /// <summary>
        /// These editors are created once with the form and reused for every double-click. Init
        /// hooks each one's apply event to form_OnApplyClick.
        /// </summary>
        private BeamCfgEditorForm         beamForm     = new BeamCfgEditorForm();
        private PlotCfgEditorForm         plotForm     = new PlotCfgEditorForm();
        private PositionCfgEditorForm     posForm      = new PositionCfgEditorForm();
        
        /// <summary>
        /// When true, the new/save buttons and the change/edit mode buttons are hidden and the mode
        /// is forced to Confirm (see ResetLayout).
        /// </summary>
        private bool                      readOnly = false;
        private int                       editorMode;
        private TextEditorForm            editorForm;
        private bool                      textEditorUse = false;
        /// <summary>
        /// Filter strings in "description|pattern" form. The pair filter is used for pair files and
        /// the recipe row; the cfg filter is used for the four category rows.
        /// </summary>
        private string                    pairFilter = "*.xcf|*.xcf";
        private string                    cfgFilter = "*.cfg|*.cfg";
        private AlarmMsg                  alarmMsg;
        private DimMsg                    dimMsg;
        private Color                     radioSelectColor = Color.YellowGreen;
        private OblelorBootFile[]             bcfg;
        /// <summary>
        /// Per-machine boot file names passed to the editors through SetBootFile. Set with
        /// SetBootName.
        /// </summary>
        private string[]                  bootName;
        /// <summary>
        /// Set when both machines share one recipe directory; ResetLayout then hides the bottom
        /// column. No shown code sets it back to false.
        /// </summary>
        private bool                      singleMachineMode = false;
        private OblelorEnvParamEDi            envParam = new OblelorEnvParamEDi();

        /// <summary>
        /// レシピ表示単位切り換えモード指定（初期値=false: nm単位での表示）
        /// </summary>
        public bool PercentageMode = false;
        /// <summary>
        /// Both pickers are created once and reused. Each use sets their directory, filter and file
        /// name again.
        /// </summary>
        private OpenFileForm              openFileDialog  = new OpenFileForm();
        private OpenFileForm              saveFileDialog  = new OpenFileForm(true);
        private RecipeViewerForm          rcpViewer = null;
        
        /// <summary>
        /// The form is built completely here. Directories and messages are supplied later through
        /// SetMachineDir, SetCommonRecipeDir, Message and AlarmMessage.
        /// </summary>
        public PairRecipeSelectForm() {
            try {
                InitializeComponent();
                Init();
            }
            catch( Exception ex ) {
                string  msg = ex.Message;
            }
        }

        /// <summary>
        /// Builds the grid's backing table and the recipe objects, and starts the form in Confirm
        /// mode. RemakeColumn later rebuilds the same table with translated headers.
        /// </summary>
        private void Init() {
            // Fromのコントロールの初期化
            this.Text = "レシピファイル編集";

            // 初めにレシピファイルのリストを作成
            recipeTable = new DataTable("RecipeInfo");
            // Binding the DataTable makes the grid create one column per table column in the same
            // order, so grid and table column indexes match.
            recipeTable.Columns.Add("カテゴリ");
            recipeTable.Columns.Add("表面(上流)");
            recipeTable.Columns.Add("裏面(下流)");
            recipeTable.Rows.Add("レシピ名", "", "");
            recipeTable.Rows.Add("位置決め", "", "");
            recipeTable.Rows.Add("ビーム制御", "", "");
            recipeTable.Rows.Add("アライメント", "", "");
            recipeTable.Rows.Add("描画補正", "", "");

            // ResizeGridView needs the three columns that this binding creates, so it is called
            // only after the DataSource is set.
            dataGridView.DataSource = recipeTable;
            ResizeGridView();
            // Every column is made unsortable and read-only, so the row order stays the RowIdx
            // order and cells change only through code.
            for(int i = 0; i < dataGridView.Columns.Count; i++) {
                dataGridView.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
                dataGridView.Columns[i].ReadOnly = true;
            }
            dataGridView.ReadOnly = true;   // Mono makes the columns anew, not read-only, when the grid's handle is created
            dataGridView.RowTemplate.Height = Oblelor.RecipeEditorWinLib.Properties.Settings.Default.GridViewHeight;

            // readOnly starts true, so unless a caller passes false to Show(bool) or sets
            // ReadOnly, the editing buttons are hidden on first show.
            editorMode = ConfirmMode;
            modeRadioButton1.Checked = true;
            modeRadioButton1.BackColor = radioSelectColor;
            readOnly = true;

            textEditorUse = Oblelor.RecipeEditorWinLib.Properties.Settings.Default.TextEditorUse;
            
            // Both recipe slots exist from here on, so SetRecipeName and GetNameFromTable can
            // index recipe[0] and recipe[1] without a null check.
            pairRecipe = new PairRecipeFile();
            recipe     = new RecipeFile.RecipeFile[2];
            for(int i = 0; i < 2; i++) {
                recipe[i] = new RecipeFile.RecipeFile();
            }

            // All four editors share one apply handler. The event arguments carry the target cell,
            // so the handler needs no per-editor logic.
            posForm.OnApplyClick += new EditorBaseForm.RecipeEditorApplyEventHandler(form_OnApplyClick);
            beamForm.OnApplyClick += new EditorBaseForm.RecipeEditorApplyEventHandler(form_OnApplyClick);
            algForm.OnApplyClick += new EditorBaseForm.RecipeEditorApplyEventHandler(form_OnApplyClick);
            plotForm.OnApplyClick += new EditorBaseForm.RecipeEditorApplyEventHandler(form_OnApplyClick);

            bcfg     = new OblelorBootFile[2];
            bootName = new string[2];
        }

        /// <summary>
        /// ボードファイル名の指定
        /// （各レシピ編集のプルダウンで用いられる）
        /// </summary>
        /// <param name="idx">装置位置(0=Machine1, 1=Machine2)</param>
        /// <param name="name">ファイル名</param>
        public void SetBootName( int idx, string name ) {
            // Out-of-range indexes are ignored without notice, leaving bootName unchanged.
            if( OblelorEnvParamCommon.IsMachineIdxOK( idx ) ) {
                bootName[idx] = name;
            }
        }

        /// <summary>
        /// Writes a name that an editor returned into the grid cell given by the event's row and
        /// column. A name of a single space is taken to mean that no file was chosen, and an error
        /// is shown instead.
        /// </summary>
        private void form_OnApplyClick(object sender, RecipeEditorApplyEventArgs e) {
            if(e.name != " ") {
                RefreshTableCell(e.rowIndex, e.colIndex, e.name);
            }
            else {
                ShowError(MsgNoToString.ToMsg(alarmMsg, 32060, "ファイルの選択が誤っています。" + Environment.NewLine + "レシピファイルをオープン後、決定ボタンをクリックして下さい。"));
            }
        }

        #region プロパティ
        #region プロパティ RecipeName
        /// <summary>
        /// パネルに設定されているレシピ名
        /// </summary>
        public string RecipeName {
            // Only stores and returns the value; no shown method in this form reads rcpName.
            get {
                return rcpName;
            }
            set {
                rcpName = value;
            }
        }
        #endregion

        #region プロパティ AlarmMessage
        /// <summary>
        /// アラームメッセージの指定をする
        /// </summary>
        /// <param name="msg">アラームメッセージ</param>
        public AlarmMsg AlarmMessage {
            // Forwarded to all four editors, so set it before ChangeLabel or any editor is shown,
            // or they keep the older message set.
            set {
                alarmMsg = value;
                beamForm.AlarmMessage = alarmMsg;
                algForm.AlarmMessage = alarmMsg;
                plotForm.AlarmMessage = alarmMsg;
                posForm.AlarmMessage = alarmMsg;
            }
        }
        #endregion

        #region プロパティ DimMessage
        /// <summary>
        /// メッセージの指定をする
        /// </summary>
        /// <param name="msg">メッセージ</param>
        public DimMsg Message {
            // Also forwarded to the four editors. ChangeLabel, the dialogs and CheckRecipeName
            // read dimMsg from here.
            set {
                dimMsg = value;
                beamForm.Message = dimMsg;
                algForm.Message = dimMsg;
                plotForm.Message = dimMsg;
                posForm.Message = dimMsg;
            }
        }

        #endregion

        #region プロパティ EnvParam
        /// <summary>
        /// 装置パラメータ（eDi用）
        /// </summary>
        public OblelorEnvParamEDi EnvParam {
            // Passed to whichever editor is opened next in EditMode_DoubleClick.
            set {
                envParam = value;
            }
        }
        #endregion
        #endregion

        #region メソッド SetMachineDir
        /// <summary>
        /// 装置別のレシピディレクトリを指定する
        /// </summary>
        /// <param name="idx">装置位置(0=表面, 1=裏面)</param>
        /// <param name="mdir">装置別のディレクトリ情報</param>
        public void SetMachineDir( int idx, OblelorMachineDir mdir ) {
            // Needs idx 0 or 1, since both arrays have two slots. singleMachineMode is decided by
            // comparing the two recipe directories after each call, so it is only meaningful once
            // both indexes have been set.
            this.mdir[idx] = mdir;
            paramDir[idx] = mdir.RecipeDir;
            if( paramDir[0] == paramDir[1] ) {
                singleMachineMode = true;
            }
        }
        #endregion

        #region メソッド SetCommonRecipeDir
        /// <summary>
        /// ペアレシピのディレクトリを指定する
        /// </summary>
        /// <param name="str">ディレクトリ名</param>
        public void SetCommonRecipeDir( string str ) {
            // Used as the base for relative pair file names in OpenPairRecipe and the save paths,
            // and as the start folder of the open and save-as dialogs.
            pairDir = str;
        }
        #endregion

        #region メソッド Show
        /// <summary>
        /// パネルを表示する
        /// </summary>
        new public void Show() {
            // Hides Form.Show with new. A call made through a Form or Control reference runs the
            // base method and skips ResetLayout.
            ResetLayout();
            base.Show();
        }
        #endregion

        #region メソッド Show( readOnly )
        /// <summary>
        /// パネルを表示する
        /// </summary>
        /// <param name="readOnly">true : 新規作成等不可、false : パラメータパネルとして</param>
        new public void Show(bool readOnly) {
            // Stores the flag first, so the ResetLayout inside Show applies it.
            this.readOnly = readOnly;
            Show();
        }
        #endregion

        #region メソッド ClearPanel
        /// <summary>
        /// パネルの表示をクリアする
        /// </summary>
        public void ClearPanel() {
            // Only the grid and the name box are cleared. pairRecipe and recipe keep their old
            // names until GetNameFromTable overwrites them on the next save.
            nameTextBox.Text = "";
            for(int r = 0; r < recipeTable.Rows.Count; r++) {
                RefreshTableRow(r, new string[] { "", "" });
            }
        }
        #endregion

        #region プロパティ EditMode
        /// <summary>
        /// 編集モード指定
        /// </summary>
        public bool ReadOnly {
            // Setting the value relayouts right away; the field alone is applied only on the next
            // Show.
            get {
                return readOnly;
            }
            set {
                readOnly = value;
                ResetLayout();
            }
        }
        #endregion

        #region メソッド ResetLayout
        /// <summary>
        /// レイアウトを編集モードに合わせて変更する
        /// </summary>
        private void ResetLayout() {
            // 新規・保存ツールボタンの表示設定
            bool show = !readOnly;
            // The open, close, settings and viewer buttons stay visible in every mode.
            newStripButton.Visible    = show;
            saveAsStripButton.Visible = show;
            saveStripButton.Visible   = show;

            // 編集ラジオボタンの表示設定
            modeRadioButton2.Visible = show;
            modeRadioButton3.Visible = show;

            // セパレータ
            toolStripSeparator2.Visible = show;
            toolStripSeparator3.Visible = show;
            toolStripSeparator4.Visible = show;

            // ReadOnlyの時は、編集ラジオボタンを確認に設定
            if(readOnly) {
                // Checking button 1 also raises editRadioButton_CheckedChanged, which sets
                // editorMode and the highlight colors again; editorMode is set here as well.
                editorMode = ConfirmMode;
                modeRadioButton1.Checked = true;
            }

            if( singleMachineMode ) {
                // Column 2 is the bottom machine's column. Hiding it leaves its data in the table,
                // so saving still writes both machines.
                dataGridView.Columns[2].Visible = false;
            }
            else {
                dataGridView.Columns[2].Visible = true;
            }
        }
        #endregion

        #region メソッド PairRecipeSelectForm_FormClosing
        /// <summary>
        /// パネルが閉じる時に呼ばれるイベント
        /// </summary>
        void  PairRecipeSelectForm_FormClosing(object sender, FormClosingEventArgs e) {
            // Every close request is cancelled and the form is only hidden, so the instance and
            // its child editors survive for the next Show. Confirming also persists the user
            // settings, including the text editor choice bound in the designer.
            e.Cancel = true;
            if( questDlg.Show( MsgNoToString.ToMsg(dimMsg, 33306, "終了しますか?" )) == DialogResult.OK ) {
                Oblelor.RecipeEditorWinLib.Properties.Settings.Default.Save();
                this.Hide();
            }
        }
        #endregion

        #region メソッド OpenRecipe
        /// <summary>
        /// 指定したペアレシピファイルを表示する
        /// </summary>
        /// <param name="name">ペアレシピファイル名</param>
        public void OpenPairRecipe(string name) {
            // 指定したファイルが無いか調べる
            string path = String.Empty;
            // Example: with pairDir "D:\pair" and name "abc", the name has no root, so path
            // becomes "D:\pair\abc", and the missing extension makes it "D:\pair\abc.xcf".
            try {
                if(string.IsNullOrEmpty(Path.GetPathRoot(name))) {
                    path = pairDir + Path.DirectorySeparatorChar + name;
                }
                else path = name;

                if( !FileUtil.CheckFileExtension(path, ".xcf") ) path += ".xcf";
                SetRecipeName(path);
            }
            catch( Exception e ) {
                // Errors from building the path end up here. Read failures are caught and shown
                // inside SetRecipeName.
                ShowError(MsgNoToString.ToMsg(alarmMsg, 32003, "レシピファイルの読込みに失敗しました。") + name + Environment.NewLine + e.Message + Environment.NewLine + e.StackTrace);
            }
        }

        /// <summary>
        /// 指定したペアレシピファイルの表面と裏面のファイル名を読込み、
        /// テーブルに設定する
        /// </summary>
        /// <param name="pairName">レシピファイル名</param>
        private void SetRecipeName( string pairName ) {
            // Steps run in order: pair file, recipe row and name box, then both machine recipes
            // and the four category rows. If a recipe read throws, the earlier steps stay applied
            // and rows 1 to 4 keep their previous contents.
            try {
                if( !pairRecipe.Read(pairName) ) {
                    throw new Exception(pairRecipe.ErrMsg);
                }
                int rowIdx = RowIdxRecipe;
                RefreshTableRow(rowIdx, new string[] { pairRecipe.TopName, pairRecipe.BottomName });
                // Only the file name is kept in the name box. The save button later puts pairDir
                // back in front of it.
                nameTextBox.Text = Path.GetFileName(pairName);

                // Recipe names from the pair file are joined to each machine's own directory, so
                // top and bottom recipes can sit in different folders.
                recipe[0].ReadRecipe(paramDir[0] + Path.DirectorySeparatorChar + pairRecipe.TopName);
                recipe[1].ReadRecipe(paramDir[1] + Path.DirectorySeparatorChar + pairRecipe.BottomName);

                rowIdx = RowIdxPos;
                RefreshTableRow(rowIdx, new string[] { recipe[0].PosName, recipe[1].PosName });
                rowIdx = RowIdxBeam;
                RefreshTableRow(rowIdx, new string[] { recipe[0].BeamName, recipe[1].BeamName });
                rowIdx = RowIdxAlign;
                RefreshTableRow(rowIdx, new string[] { recipe[0].AlignName, recipe[1].AlignName });
                rowIdx = RowIdxPlot;
                RefreshTableRow(rowIdx, new string[] { recipe[0].PlotName, recipe[1].PlotName });
            }
            catch(Exception e) {
                ShowError(e.Message);
            }
        }

        /// <summary>
        /// テーブルの行の値を書き換える
        /// </summary>
        /// <param name="row">行数</param>
        /// <param name="str">書き換える文字列</param>
        private void RefreshTableRow(int row, string[] str) {
            // Writes the two machine columns of one row, leaving the category label in column 0.
            // str must have at least two entries.
            DataTable   tbl = recipeTable;
            if( row >= tbl.Rows.Count ) return;

            // DataRow.ItemArray returns a copy, so the changed array has to be assigned back for
            // the row, and the bound grid, to update.
            object[]    iArray = tbl.Rows[row].ItemArray;
            iArray[1] = str[0];
            iArray[2] = str[1];
            tbl.Rows[row].ItemArray = iArray;
        }

        /// <summary>
        /// テーブルのセルの値を書き換える
        /// </summary>
        /// <param name="row">行数</param>
        /// <param name="str">書き換える文字列</param>
        private void RefreshTableCell(int row, int col, string str) {
            DataTable tbl = recipeTable;
            // Only the upper bounds are checked. col is a table column index, which is the same as
            // the grid column index here.
            if( row >= tbl.Rows.Count || col >= tbl.Columns.Count ) return;

            object[] iArray = tbl.Rows[row].ItemArray;
            iArray[col] = str;
            tbl.Rows[row].ItemArray = iArray;
        }
        
        /// <summary>
        /// エラーメッセージを表示する
        /// </summary>
        /// <param name="msg">エラーメッセージ</param>
        private void ShowError(string msg) {
            // The dialog is created on the first error and reused afterwards.
            if(errDlg == null) errDlg = new OblelorErrorDialog();
            errDlg.Show(msg);
        }

        /// <summary>
        /// パネルがリサイズした時の処理を行う
        /// </summary>
        private void PairRecipeSelectForm_Resize(object sender, EventArgs e) {
            ResizeGridView();
        }

        /// <summary>
        /// テーブルセルの幅を変更する
        /// </summary>
        private void ResizeGridView() {
            // Mono auto-scales the form in InitializeComponent's ResumeLayout, before the table
            // has given the grid its columns.
            if( dataGridView.Columns.Count < 3 ) return;
            // Splits the space left after the category column between the two machine columns.
            // Example: grid width 778 and category width 100 give (778 - 100 - 5) / 2 = 336 pixels
            // each, after integer division.
            int width = (dataGridView.Width - dataGridView.Columns[RowIdxRecipe].Width - 5) / 2;
            dataGridView.Columns[1].Width = width;
            dataGridView.Columns[2].Width = width;
        }
        #endregion

        #region イベント処理
        #region openButton_Click
        /// <summary>
        /// [開く]ボタンが押されたときの処理
        /// </summary>
        private void openButton_Click(object sender, EventArgs e) {
            // The file name is cleared so that the dialog does not preselect the last file picked
            // through the shared openFileDialog.
            openFileDialog.InitialDirectory = pairDir;
            openFileDialog.Filter = pairFilter;
            openFileDialog.FileName = "";

            if(openFileDialog.ShowDialog() == DialogResult.OK) {
                try {
                    OpenPairRecipe(openFileDialog.FileName);
                }
                catch(Exception except) {
                    ShowError(except.Message);
                }
            }
        }
        #endregion

        #region dataGridView_CellDoubleClick
        /// <summary>
        /// テーブルのセルがダブルクリックされて時の処理
        /// </summary>
        private void dataGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e) {
            // ファイル名を入力する以外は何もしない
            if(e.ColumnIndex == RowIdxRecipe) return;
            // Grid column 1 or 2 becomes machine index 0 or 1.
            int    row = e.RowIndex;
            int    col = e.ColumnIndex - 1;

            string name = string.Empty;
            string fname = Path.DirectorySeparatorChar + OblelorWinUtil.CellToString((DataGridView)sender, row, e.ColumnIndex);

            // ファイル変更モードのとき
            if(editorMode == ChangeMode) {
                // Change mode picks a new file name for any row, including the recipe name row.
                ChangeMode_CellDoubleClick(sender, e);
            }
            // 編集モードのとき
            else if( editorMode == ConfirmMode || editorMode == EditMode ) {
                // Confirm and Edit both open the category editors; the editors receive editorMode,
                // which tells them which of the two applies.
                EditMode_DoubleClick(sender, e);
            }
        }
        #endregion

        #region ChangeMode_CellDoubleClick
        /// <summary>
        /// テーブルのセルがダブルクリックされて時の処理(変更モード)
        /// </summary>
        private void ChangeMode_CellDoubleClick(object sender, DataGridViewCellEventArgs e) {
            // Only re-points the cell to another file. Nothing is read or written until the next
            // save.
            SelectRecipeFile(e.RowIndex, e.ColumnIndex);
        }
        #endregion

        #region EditMode_DoubleClick
        /// <summary>
        /// テーブルのセルがダブルクリックされて時の処理(編集モード)
        /// </summary>
        private void EditMode_DoubleClick(object sender, DataGridViewCellEventArgs e) {
            // Example: a double-click on the beam row in grid column 2 gives col 1, so the path
            // becomes mdir[1].BeamDir plus a separator plus the cell text.
            int    row = e.RowIndex;
            int    col = e.ColumnIndex - 1;

            // レシピ名変更のみの場合
            if(editorMode == ConfirmMode && row == RowIdxRecipe ) return; 

            string name = string.Empty;
            // Cells hold bare file names, so a separator is put in front here and the category
            // directory in front of that below.
            string fname = Path.DirectorySeparatorChar + OblelorWinUtil.CellToString((DataGridView)sender, row, e.ColumnIndex);
            RecipeEditorShowDelegate func = null;
            Control form = null;
            // Each case picks the directory, config path and ShowDialog method of one editor. The
            // common setup and the call follow after the switch.
            switch(row) {
                case RowIdxRecipe:
                    // In Edit mode, the recipe row opens the file picker instead of an editor;
                    // func stays null, so nothing below runs.
                    SelectRecipeFile(e.RowIndex, e.ColumnIndex);
                    break;
                case RowIdxPos:
                    name = mdir[col].PositionDir + fname;
                    posForm.ConfigPath = mdir[col].FsConfig;
                    posForm.EditorMode = editorMode;
                    func = new RecipeEditorShowDelegate(posForm.ShowDialog);
                    form = posForm;
                    break;
                case RowIdxBeam:
                    name = mdir[col].BeamDir + fname;
                    beamForm.ConfigPath = mdir[col].FsConfig;
                    beamForm.EditorMode = editorMode;
                    func = new RecipeEditorShowDelegate(beamForm.ShowDialog);
                    form = beamForm;
                    break;
                case RowIdxAlign:
                    name = mdir[col].AlignDir + fname;
                    algForm.ConfigPath = mdir[col].FsConfig;
                    algForm.EditorMode = editorMode;
                    func = new RecipeEditorShowDelegate(algForm.ShowDialog);
                    form = algForm;
                    break;
                case RowIdxPlot:
                    name = mdir[col].PlotDir + fname;
                    plotForm.ConfigPath = mdir[col].FsConfig;
                    plotForm.EditorMode = editorMode;
                    func = new RecipeEditorShowDelegate(plotForm.ShowDialog);
                    form = plotForm;
                    break;
                default:
                    break;
            }
            // The editor is set up for the clicked machine (boot file, env params, unit mode) and
            // then refreshed through UpdateHeadAndBand, called on each concrete editor type.
            if(func != null) {
                if( form != null ) {
                    ((EditorBaseForm)form).SetBootFile(bootName[col]);
                    ((EditorBaseForm)form).EnvParam = envParam;
                    ((EditorBaseForm)form).PercentageMode = PercentageMode;
                    if( form is PositionCfgEditorForm ) {
                        ((PositionCfgEditorForm)form).UpdateHeadAndBand();
                    }
                    else if( form is BeamCfgEditorForm ) {
                        ((BeamCfgEditorForm)form).UpdateHeadAndBand();
                    }
                    else if( form is AlignCfgEditorForm ) {
                        ((AlignCfgEditorForm)form).UpdateHeadAndBand();
                    }
                    else if( form is PlotCfgEditorForm ) {
                        ((PlotCfgEditorForm)form).UpdateHeadAndBand();
                    }
                }
                // With the text editor option on, the file opens as plain text and the prepared
                // editor form is not shown.
                if(textEditorUse) { // テキストエディタ
                    OpenTextEditor(name);
                }
                else {              // 各レシピエディタ
                    // The grid row and column go to the editor. form_OnApplyClick later writes a
                    // name into the cell that the event's rowIndex and colIndex give.
                    func(name, e.RowIndex, e.ColumnIndex);
                }
            }
        }

        /// <summary>
        /// Matches the ShowDialog overload of the four editors that takes a file name and the cell
        /// position.
        /// </summary>
        delegate DialogResult RecipeEditorShowDelegate(string fname, int row, int col);

        /// <summary>
        /// レシピファイルの選択
        /// </summary>
        private void SelectRecipeFile(int row, int col) {
            // 現在のカテゴリの選択されているパスを調べる
            string  dir;
            // col is a grid column (1 or 2); idx is the machine index (0 or 1). Rows outside the
            // five known ones return without showing a dialog.
            int     idx = col - 1;
            switch(row) {
                case RowIdxRecipe:
                    dir = mdir[idx].RecipeDir;
                    break;
                case RowIdxPos:
                    dir = mdir[idx].PositionDir;
                    break;
                case RowIdxBeam:
                    dir = mdir[idx].BeamDir;
                    break;
                case RowIdxAlign:
                    dir = mdir[idx].AlignDir;
                    break;
                case RowIdxPlot:
                    dir = mdir[idx].PlotDir;
                    break;
                default:
                    return;
            }

            string path = OblelorWinUtil.CellToString(dataGridView, row, col);

            openFileDialog.InitialDirectory = dir;
            openFileDialog.Filter = (row == RowIdxRecipe)?pairFilter: cfgFilter;
            // If the cell already names a file, the dialog starts with that file in the category
            // directory selected.
            if(path != null && path.Length > 0) {
                openFileDialog.FileName = dir + Path.DirectorySeparatorChar + path;
            }
            else {
                openFileDialog.FileName = "";
            }

            if(openFileDialog.ShowDialog() == DialogResult.OK) {
                // Only the file name is stored in the cell; the folder picked in the dialog is
                // dropped, and later uses join the name to the category directory again.
                path = Path.GetFileName(openFileDialog.FileName.Trim());
                RefreshTableCell(row, col, path);
            }
        }
        #endregion
        #region editRadioButton_CheckedChanged
        /// <summary>
        /// ラジオボタンがクリックされた時の処理
        /// </summary>
        private void editRadioButton_CheckedChanged(object sender, EventArgs e) {
            // Raised both for the button being checked and for the one being unchecked. Only the
            // checked one changes editorMode and gets the highlight color; the other goes back to
            // the default control color.
            string tag = OblelorWinUtil.GetControlTag(sender);
            if(((RadioButton)sender).Checked) {
                // A tag other than these three leaves editorMode unchanged, though the button is
                // still highlighted.
                if(tag == "Confirm") editorMode = ConfirmMode;
                else if(tag == "Change") editorMode = ChangeMode;
                else if(tag == "Edit") editorMode = EditMode;
                ((RadioButton)sender).BackColor = radioSelectColor;
            }
            else {
                ((RadioButton)sender).BackColor = Color.FromKnownColor(KnownColor.Control);
            }
        }
        #endregion
        #region newStripButton_Click
        /// <summary>
        /// [新規作成]ツールボタンが押された時の処理
        /// </summary>
        private void newStripButton_Click(object sender, EventArgs e) {
            // The name is set to a single space, which the save button rejects after Trim, so a
            // new pair must go through save-as first.
            ClearPanel();
            nameTextBox.Text = " ";
        }
        #endregion
        #region saveStripButton_Click
        /// <summary>
        /// [上書き]ツールボタンが押された時の処理
        /// </summary>
        private void saveStripButton_Click(object sender, EventArgs e) {
            // The grid is copied into pairRecipe and recipe first, because SaveRecipe writes those
            // objects and not the table.
            GetNameFromTable();
            string name = nameTextBox.Text.Trim();
            if(name == null || name.Length <= 0 || name == " ") {
                ShowError(MsgNoToString.ToMsg(alarmMsg, 32061, "ファイル名に誤りがあります。"));
                return;
            }
            // A name with no directory part is written under pairDir. Both SetRecipeName and
            // save-as put only a file name in the box.
            string dir = Path.GetDirectoryName(name);
            if(dir == null || dir.Length <= 0) {
                name = pairDir + Path.DirectorySeparatorChar + name;
            }
            if(questDlg.Show(MsgNoToString.ToMsg(dimMsg, 33253, "ファイルを保存しますか ?") + Environment.NewLine + name) == DialogResult.OK) {
                try {
                    SaveRecipe(name);
                }
                catch(Exception except) {
                    ShowError(except.Message);
                } 
            }
        }
        #endregion
        #region saveAsStripButton_Click
        /// <summary>
        /// [別名保存]ツールボタンが押された時の処理
        /// </summary>
        private void saveAsStripButton_Click(object sender, EventArgs e) {
            // Copies the grid into the recipe objects before any dialog is shown, so they match
            // the table even if the user cancels.
            GetNameFromTable();
            saveFileDialog.InitialDirectory = pairDir;
            string name = nameTextBox.Text.Trim();
            if(name != null && name.Length > 0 && name != " ") {
                string dir = Path.GetDirectoryName(name);
                // A file name without a folder is proposed inside pairDir. A name that already has
                // a folder part is not proposed at all.
                if(dir == null || dir.Length <= 0)
                    saveFileDialog.FileName = pairDir + Path.DirectorySeparatorChar + name;
                else
                    saveFileDialog.FileName = "";
            }
            else {
                saveFileDialog.FileName = "";
            }

            if(saveFileDialog.ShowDialog() == DialogResult.OK) {
                try {
                    name = saveFileDialog.FileName;
                    SaveRecipe(name);
                    // After a save-as, the name box shows the new file name, so the next plain
                    // save goes to that name under pairDir.
                    nameTextBox.Text = Path.GetFileName(name);
                    ShowInfo(MsgNoToString.ToMsg(dimMsg, 33419, "ファイルを保存しました。") + Environment.NewLine + name);
                }
                catch(Exception except) {
                    ShowError(except.Message);
                } 
            }
        }
        /// <summary>
        /// 指定したペアレシピのレシピファイルを指定したファイル名に保存する
        /// </summary>
        /// <param name="name">レシピファイル名</param>
        private void SaveRecipe(string name) {
            // ファイル名が入力されていなければ、警告
            string s = CheckRecipeName();
            // Every missing name is reported in one exception; the callers catch it and show it in
            // the error dialog.
            if(s.Length > 0) {
                throw new InvalidValueException(s);
            }

            // ペアレシピファイルのセーブ
            try {
                // The pair file is written first. If it throws, neither recipe file is written.
                pairRecipe.Save(name);
                ShowInfo(MsgNoToString.ToMsg(dimMsg, 33062, "ファイルを保存しました。") + Environment.NewLine + name);
            }
            catch(Exception e) {
                throw e;
            }
            // レシピファイルのセーブ
            string[] rcpName = { pairRecipe.TopName, pairRecipe.BottomName };
            try {
                for(int i = 0; i < 2; i++) {
                    // Each machine's recipe file goes to that machine's recipe directory, using
                    // the top or bottom name stored in the pair.
                    string path = paramDir[i] + Path.DirectorySeparatorChar + rcpName[i];
                    recipe[i].Save(path);
                }
            }
            catch(Exception e) {
                throw e;
            }
        }

        /// <summary>
        /// テーブルにある文字列から名前を取得する
        /// </summary>
        private void GetNameFromTable() {
            object[] iArray;

            // Column 1 maps to machine 0 (top) and column 2 to machine 1 (bottom), which is why
            // the loops read j + 1.
            iArray = recipeTable.Rows[RowIdxRecipe].ItemArray;
            pairRecipe.TopName = (string)iArray[1];
            pairRecipe.BottomName = (string)iArray[2];
            iArray = recipeTable.Rows[RowIdxPos].ItemArray;
            for(int j = 0; j < 2; j++) recipe[j].PosName = (string)iArray[j + 1];
            iArray = recipeTable.Rows[RowIdxBeam].ItemArray;
            for(int j = 0; j < 2; j++) recipe[j].BeamName = (string)iArray[j + 1];
            iArray = recipeTable.Rows[RowIdxAlign].ItemArray;
            for(int j = 0; j < 2; j++) recipe[j].AlignName = (string)iArray[j + 1];
            iArray = recipeTable.Rows[RowIdxPlot].ItemArray;
            for(int j = 0; j < 2; j++) recipe[j].PlotName = (string)iArray[j + 1];
        }

        /// <summary>
        /// ファイル名が入力されているか調べる
        /// </summary>
        /// <returns>s : 入力されていないカテゴリ、"" : ファイル名が入力されている</returns>
        private string CheckRecipeName() {
            // Returns an empty string when everything is set. Otherwise it returns one line per
            // gap, each beginning with a newline. Example: an empty bottom beam name adds a
            // newline, message 32065 and the bottom heading.
            string[] head = new string[2] { 
                MsgNoToString.ToMsg(dimMsg, 33015, "表面(上流)"), 
                MsgNoToString.ToMsg(dimMsg, 33016, "裏面(下流)") };
            string   name;
            int      i;
            name = string.Empty;
            // Pair names are also checked with FileUtil.IsNameNone. The four category names only
            // need to be non-empty.
            if( pairRecipe.TopName.Length <= 0 || FileUtil.IsNameNone(pairRecipe.TopName) ) {
                name += Environment.NewLine + MsgNoToString.ToMsg(alarmMsg, 32063, "レシピファイルを指定してください。") + head[0];
            }
            if( pairRecipe.BottomName.Length <= 0 || FileUtil.IsNameNone(pairRecipe.BottomName) ) {
                name += Environment.NewLine + MsgNoToString.ToMsg(alarmMsg, 32063, "レシピファイルを指定してください。") + head[1];
            }
            for( i = 0; i < 2; i++ ) {
                if( recipe[i].PosName.Length <= 0 ) {
                    name += Environment.NewLine + MsgNoToString.ToMsg(alarmMsg, 32064, "位置決めレシピを指定してください。") + head[i];

                }
            }
            for( i = 0; i < 2; i++ ) {
                if( recipe[i].BeamName.Length <= 0 ) {
                    name += Environment.NewLine + MsgNoToString.ToMsg(alarmMsg, 32065, "ビーム制御レシピを指定してください。") + head[i];
                }
            }
            for( i = 0; i < 2; i++ ) {
                if( recipe[i].AlignName.Length <= 0 ) {
                    name += Environment.NewLine + MsgNoToString.ToMsg(alarmMsg, 32066, "アライメントレシピを指定してください。") + head[i];
                }
            }
            for( i = 0; i < 2; i++ ) {
                if( recipe[i].PlotName.Length <= 0 ) {
                    name += Environment.NewLine + MsgNoToString.ToMsg(alarmMsg, 32067, "描画補正レシピを指定してください。") + head[i];
                }
            }
            return name;
        }
        #endregion
        #region closeStripButton_Click
        /// <summary>
        /// [閉じる]ツールボタンが押された時の処理
        /// </summary>
        private void closeStripButton_Click(object sender, EventArgs e) {
            // Close raises FormClosing, which cancels it and asks before hiding the form.
            Close();
        }
        #endregion
        #region ファイルドロップ処理

        /// <summary>
        /// Only the first dropped path decides the effect: Copy for a .xcf file, None for anything
        /// else.
        /// </summary>
        private void PairRecipeSelectForm_DragEnter(object sender, DragEventArgs e) {
            string[] path = (string[])e.Data.GetData(DataFormats.FileDrop, false);
            if(path.Length <= 0) {
                ShowError(MsgNoToString.ToMsg(alarmMsg, 32062, "ファイルを1つだけドロップして下さい。"));
                return;
            }            
            if( FileUtil.CheckFileExtension( path[0], ".xcf" ) ) 
                e.Effect = DragDropEffects.Copy;
            else
                e.Effect = DragDropEffects.None;
        }

        private void PairRecipeSelectForm_DragDrop(object sender, DragEventArgs e) {
            // When several files are dropped, only the first one is opened; the rest are ignored.
            string[] path = (string[])e.Data.GetData(DataFormats.FileDrop, false);
            if(path.Length <= 0) {
                ShowError(MsgNoToString.ToMsg(alarmMsg, 32062, "ファイルを1つだけドロップして下さい。"));
                return;
            }
            string fName = path[0];
            try {
                // OpenPairRecipe resolves a rooted path as given and shows its own errors.
                OpenPairRecipe(fName);
            }
            catch(Exception except) {
                ShowError(except.Message);
            }
        }
        #endregion
        #endregion
        #region メソッド ShowInfo
        /// <summary>
        /// メッセージを表示する
        /// </summary>
        /// <param name="msg">メッセージ</param>
        private void ShowInfo(string msg) {
            // The dialog is created on first use and reused afterwards.
            if(infoDlg == null) infoDlg = new OblelorInformationDialog();
            infoDlg.Show(msg);
        }
        #endregion

        #region メソッド textEditorUseMenuItem_CheckedChanged
        /// <summary>
        /// [テキストエディタを使用]メニュー項目の選択が変更された時の処理
        /// </summary>
        private void textEditorUseMenuItem_CheckedChanged(object sender, EventArgs e) {
            // Only the field is updated here. The stored setting is written by the
            // Settings.Default.Save call in FormClosing.
            textEditorUse = ((ToolStripMenuItem)sender).Checked;
        }
        #endregion

        #region メソッド OpenTextEditor
        /// <summary>
        /// テキストエディタを表示する
        /// </summary>
        /// <param name="fname">編集するファイル名(フルパス)</param>
        private void OpenTextEditor(string fname) {
            // The editor form is created once and its labels are translated once with the messages
            // current at that time.
            if(editorForm == null) {
                editorForm = new TextEditorForm();

                editorForm.editWinControl.OpenButtonVisible = false;
                editorForm.ChangeLabel(dimMsg, alarmMsg);
            }
            // Browse mode is applied again on each open, so it follows the current editorMode.
            if(editorMode == ConfirmMode) editorForm.editWinControl.BrowseMode = true;
            else editorForm.editWinControl.BrowseMode = false;

            try {
                editorForm.Show(fname);
            }
            catch(Exception e) {
                ShowError(e.Message);
            }
        }
        #endregion

        #region ラベル表示の名称変更  2013-10-21
        /// <summary>
        /// ラベル表示の名称変更
        /// </summary>
        public void ChangeLabel() {
            // Needs Message and AlarmMessage to be set first. Each call passes the current text as
            // a fallback, and the call at its end rebuilds the grid table.
            this.Text = MsgNoToString.ToMsg(dimMsg, 33301, "レシピファイル編集");

            // リボン
            openStripButton.Text = MsgNoToString.ToMsg(dimMsg, 33295, openStripButton.Text);
            openStripButton.ToolTipText = MsgNoToString.ToAns(dimMsg, 33295, openStripButton.ToolTipText);
            newStripButton.Text = MsgNoToString.ToMsg(dimMsg, 33296, newStripButton.Text);
            newStripButton.ToolTipText = MsgNoToString.ToAns(dimMsg, 33296, newStripButton.ToolTipText);
            saveStripButton.Text = MsgNoToString.ToMsg(dimMsg, 33297, saveStripButton.Text);
            saveStripButton.ToolTipText = MsgNoToString.ToAns(dimMsg, 33297, saveStripButton.ToolTipText);
            saveAsStripButton.Text = MsgNoToString.ToMsg(dimMsg, 33298, saveAsStripButton.Text);
            saveAsStripButton.ToolTipText = MsgNoToString.ToAns(dimMsg, 33298, saveAsStripButton.ToolTipText);
            closeStripButton.Text = MsgNoToString.ToMsg(dimMsg, 33300, closeStripButton.Text);
            closeStripButton.ToolTipText = MsgNoToString.ToAns(dimMsg, 33300, closeStripButton.ToolTipText);
            optDropDownButton.Text = MsgNoToString.ToMsg(dimMsg, 33307, optDropDownButton.Text);
            textEditorUseMenuItem.Text = MsgNoToString.ToMsg(dimMsg, 33308, textEditorUseMenuItem.Text);

            // 表示部
            toolTip.SetToolTip(dataGridView, MsgNoToString.ToMsg(dimMsg, 33309, "レシピファイルの構成情報です。ファイル名をダブルクリックすると、操作可能になります。"));
            // Mode button captions are translated, but their Tag values stay fixed, so the mode
            // mapping does not change.
            modeRadioButton1.Text = MsgNoToString.ToMsg(dimMsg, 33310, modeRadioButton1.Text);
            toolTip.SetToolTip(modeRadioButton1, MsgNoToString.ToAns(dimMsg, 33310, "レシピ情報の確認をするモードです。"));
            modeRadioButton2.Text = MsgNoToString.ToMsg(dimMsg, 33311, modeRadioButton2.Text);
            toolTip.SetToolTip(modeRadioButton2, MsgNoToString.ToAns(dimMsg, 33311, "レシピファイルの変更を行うモードです。"));
            modeRadioButton3.Text = MsgNoToString.ToMsg(dimMsg, 33312, modeRadioButton3.Text);
            toolTip.SetToolTip(modeRadioButton3, MsgNoToString.ToAns(dimMsg, 33312, "レシピファイルの編集を行うモードです。"));
            toolTip.SetToolTip(nameTextBox, MsgNoToString.ToMsg(dimMsg, 33313, "編集中のペアレシピファイル名です。"));
            label1.Text = MsgNoToString.ToMsg(dimMsg, 33314, "ペアレシピファイル").AddLastStr(" :");

            // ダイアログ
            openFileDialog.ChangeLabel(dimMsg, alarmMsg);
            openFileDialog.ChangeLabel(dimMsg, alarmMsg);
            openFileDialog.Title    = MsgNoToString.ToMsg(dimMsg, 33315, openFileDialog.Title);
            saveFileDialog.ChangeLabel(dimMsg, alarmMsg);
            saveFileDialog.Title    = MsgNoToString.ToMsg(dimMsg, 33315, openFileDialog.Title);

            // レシピビューワボタン
            topRecipeViewButton.Text = MsgNoToString.ToMsg(dimMsg, 33015, topRecipeViewButton.Text);
            botRecipeViewButton.Text = MsgNoToString.ToMsg(dimMsg, 33016, botRecipeViewButton.Text);

            // 子フォームの処理
            beamForm.ChangeLabel();
            plotForm.ChangeLabel();
            posForm.ChangeLabel();
            algForm.ChangeLabel();
            
            // Rebuilding the table empties every cell, so calling ChangeLabel after a file is open
            // clears the grid while pairRecipe and recipe keep their names.
            RemakeColumn();
        }

        /// <summary>
        /// The rows are rebuilt in the same order as in Init, so the RowIdx constants stay valid
        /// with translated labels.
        /// </summary>
        private void RemakeColumn() {
            // 初めにレシピファイルのリストを作成
            recipeTable = new DataTable("RecipeInfo");
            recipeTable.Columns.Add(MsgNoToString.ToMsg(dimMsg, 33302, "カテゴリ"));
            recipeTable.Columns.Add(MsgNoToString.ToMsg(dimMsg, 33015, "表面(上流)"));
            recipeTable.Columns.Add(MsgNoToString.ToMsg(dimMsg, 33016, "裏面(下流)"));
            recipeTable.Rows.Add(MsgNoToString.ToMsg(dimMsg, 33294, "レシピ名"), "", "");
            recipeTable.Rows.Add(MsgNoToString.ToMsg(dimMsg, 33303, "位置決め"), "", "");
            recipeTable.Rows.Add(MsgNoToString.ToMsg(dimMsg, 33304, "ビーム制御"), "", "");
            recipeTable.Rows.Add(MsgNoToString.ToMsg(dimMsg, 33044, "アライメント"), "", "");
            recipeTable.Rows.Add(MsgNoToString.ToMsg(dimMsg, 33305, "描画補正"), "", "");

            dataGridView.DataSource = recipeTable;
            ResizeGridView();
            for(int i = 0; i < dataGridView.Columns.Count; i++) {
                dataGridView.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
                dataGridView.Columns[i].ReadOnly = true;
            }
            dataGridView.RowTemplate.Height = Oblelor.RecipeEditorWinLib.Properties.Settings.Default.GridViewHeight;
        }
        #endregion

        #region レシピビューワ  2013-10-21
        /// <summary>
        /// レシピビューワボタンのイベントハンドラ。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void topRecipeViewButton_Click(object sender, EventArgs e) {
            // Both viewer buttons share this handler. The tag "Top" selects machine 0 and any
            // other tag selects machine 1.
            string datTag = OblelorWinUtil.GetControlTag(sender);

            if (pairRecipe == null ) {
                ShowError("ペアレシピをオープンして下さい。");
                return;
            }

            createRecipeViewerForm();

            int machineIndex = datTag == "Top" ? 0 : 1;
            // The name comes from pairRecipe, so it reflects the last opened or saved pair, not
            // unsaved changes in the grid.
            string recipeName = machineIndex == 0 ? pairRecipe.TopName : pairRecipe.BottomName;

            try {
                // The viewer is shown modal to this form.
                rcpViewer.ShowDialog(this, machineIndex, recipeName);
            }
            catch (Exception ex) {
                ShowError(ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }

        /// <summary>
        /// The viewer is created on first use. Its directories and machine names are captured then,
        /// so later SetMachineDir calls do not reach it, and mdir must already hold both entries
        /// when this first runs.
        /// </summary>
        private void createRecipeViewerForm() {
            if (rcpViewer == null) {
            
                this.rcpViewer = new RecipeViewerForm();
                this.rcpViewer.CommonRecipeDir = mdir[0].CommonRecipeDir;
                this.rcpViewer.Message = dimMsg;
                this.rcpViewer.AlarmMessage = alarmMsg;

                // 各レシピディレクトリを渡す
                for (int i = 0; i < 2; i++) {
                    this.rcpViewer.SetMachineRecipeDir(i, paramDir[i]);
                    this.rcpViewer.SetMachineName(i, mdir[i].DiName);
                }
            }

        }
        #endregion
    }
}
