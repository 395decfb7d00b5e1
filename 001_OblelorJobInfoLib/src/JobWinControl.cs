/*
 * Hosts a WinForms user control for choosing a product directory under a base directory and then a
 * pairing file inside it. Operators reach a product in several ways: on-screen index keys, typed
 * text, a keyboard-wedge reader, a 2D barcode, a QR code, a lot-scan result, or a programmatic
 * SelectJobName. Each route sets the job filter text and runs one of the product searches. The
 * search fills productGridView, then a product row fills the pair or OVF grid, and a pair pick
 * raises the pair events. selectedProductName, selectedPair and filterFocusTextBox carry state
 * between these steps. InitializeLayout must run after construction and after layout setters such
 * as WildcardMode and FilterCheckBoxSize, because it builds the index buttons and fills
 * filterTextBoxArray, and most handlers dereference them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Drawing;

using Oblelor.McLibs;
using Oblelor.McLibs.Values;
using Oblelor.RecipeFile;
using Oblelor.SocketLibs;
using Oblelor.ReVectors;

namespace Oblelor.JobInfoLib
{
    /// <summary>
    /// ジョブの検索と選択に使用するためのUserControlです。
    /// </summary>
    public partial class JobWinControl : UserControl
    {
        #region constant
        /// <summary>
        /// テキストボックスのキー入力種別
        /// </summary>
        private enum ButtonCharTypeID
        {
            /// <summary>大文字小文字を意識して検索する</summary>
            Uppercase = 0,

            /// <summary>小文字のみ使用して検索する</summary>
            Lowercase,

            /// <summary>大文字をすべて小文字として検索する</summary>
            Ignorecase
        }

        /// <summary>
        /// Top and Bottom (0 and 1) index selectedOvfIndex, and all three values index ovfSelColor,
        /// so the order of members must match both arrays.
        /// </summary>
        private enum SelectedOvfFaceID
        {
            /// <summary>Top面</summary>
            Top = 0,

            /// <summary>Bottom面</summary>
            Bottom,

            /// <summary>Both面</summary>
            Both
        }
        #endregion

        #region JobSearchTypeID
        /// <summary>
        /// ジョブ検索方式
        /// </summary>
        public enum JobSearchTypeID
        {
            /// <summary>
            /// CreateProductListByWildCard sends Std to SearchProductNameForJobNamePattern through
            /// its else branch. In filterTextBox_Enter, Std is the only type that arms the
            /// focus-change timer, which searches automatically when typing pauses.
            /// </summary>
            Std = 0,            // 標準（＊をワイルドコードとして使用する）
            FullAgreement,      // 完全一致
            JobNameContaines,   // パート名の先頭文字列一致
            PartialAgreement,    // 部分一致
            /// <summary>
            /// Runs the same directory search as PartialAgreement in CreateProductListByWildCard,
            /// so the two types differ only where a caller compares jobSearchType itself.
            /// </summary>
            PartialAgreementAndOneJobCheck,  // 部分一致で個数が１件ならPair選択まで行う
        }
        #endregion

        #region PairSelectNotifyEvent
        /// <summary>
        /// ペア選択通知イベント
        /// </summary>
        public event PairSelectEvent OnPairSelected;

        /// <summary>
        /// ペア選択通知イベント(Ex)
        /// </summary>
        public event PairSelectEventEx OnPairSelectedEx;

        /// <summary>
        /// ペア選択通知イベント(Next)
        /// </summary>
        public event PairSelectEventNext OnPairSelectedNext;        

        /// <summary>
        /// ペア選択解除通知イベント
        /// </summary>
        public event PairSelectEvent OnPairSelClearEvent;
        #endregion

        #region OvfSelectChangeEvent
        /// <summary>
        /// OVFパネルでの選択変更通知イベント
        /// </summary>
        public event EventHandler OnOvfSelectCheckedChange;
        #endregion

        #region OnOvfSelectedEvent
        /// <summary>
        /// OVFファイル選択通知イベント
        /// </summary>
        public event OvfSelectEvent OnOvfSelected;
        #endregion

        /// <summary>
        /// Raised with the 2D barcode text box and its trimmed text on Enter in lot-scan mode, or
        /// when refButton is pressed while that box holds focus in lot-scan mode.
        /// </summary>
        public event TextBoxInvoker OnLotScanInputEvent;

        #region JobWinErrorEvent
        /// <summary>
        /// エラー通知イベント
        /// </summary>
        public event JobWinErrorEvent OnErrorEvent;
        #endregion

        #region private field
        /// <summary> 
        ///    検索ベースディレクトリ
        /// </summary>
        private string baseDir = string.Empty;

        /// <summary>
        ///	ジョブ前文字
        /// </summary>
        /// <remarks>
        /// A～Z、0～9、-、_、＋、＊、＃に対応するインデックス文字
        /// インデックス文字ボタンの位置と一致させる事
        /// </remarks>
        private string[] idxLabel = {
            "A","B","C","D","E","F","G","H","I","J","K","L","M","N",
            "O","P","Q","R","S","T","U","V","W","X","Y","Z",
            "0","1","2","3","4","5","6","7","8","9","-","_","+","*","#",
            "aaa","bbb"
        };

        /// <summary>
        /// インデックスボタンリスト
        /// </summary>
        private McLibs.CheckBoxList     indexButtonList = null;

        /// <summary>HMIシナリオメッセージ表示用</summary>
        private McLibs.AlarmMsg alarmMsg = null;   // HMIシナリオメッセージ

        /// <summary>言語指定メッセージ表示用</summary>
        private McLibs.DimMsg dimMsg = null;         // 言語指定メッセージ

        /// <summary>
        /// 選択したペア情報
        /// </summary>
        private SelectedPairInfo selectedPair = new SelectedPairInfo();

        /// <summary>
        ///	選択した製品名（私記製品ディレクトリ）
        /// </summary>
        private string selectedProductName = string.Empty;

        /// <summary>選択したOvf情報</summary>
        private int[] selectedOvfIndex = new int[2]{-1,-1};

        /// <summary>選択したOvfの面</summary>
        private int selectedOvfFace = (int)SelectedOvfFaceID.Top;

        /// <summary>Ovfセレクトモード</summary>
        private bool ovfSelectMode = true;

        /// <summary>ペア選択情報</summary>
        private PairingParameter selectedPairParam = null;

        /// <summary>選択したOvfの背景色</summary>
        private Color[] ovfSelColor = new Color []
        {
            Color.GreenYellow,
            Color.Yellow,
            Color.LightSalmon
        };

        /// <summary>インデックスボタンの文字種別</summary>
        private int buttonCharType;

        /// <summary>ジョブ名</summary>
        private string jobBtnName;

        /// <summary>最後に入力されたQRコード情報</summary>
        private BarcodeTextTypeE inputQRcode;
        #endregion

        #region filter text

        /// <summary> 製品名プロダクトリスト</summary>
        private List<string> productList = null;

        /// <summary>フィルタ使用モード</summary>
        private bool wildCardMode = true;

        /// <summary>プロダクト情報だけ表示するモード</summary>
        private bool dispOnlyProduct = false;

        /// <summary>フォーカスを持つフィルタテキストボックス</summary>
        private TextBox filterFocusTextBox = null;

        /// <summary>フィルタテキストボックス</summary>
        private TextBox[] filterTextBoxArray = new TextBox[3];

        /// <summary>フィルタ文字列区切り文字</summary>
        private string nameDelimiter = "_";

        /// <summary>フィルタテキストボックス表示数</summary>
        private int numOfFilters = 3;

        /// <summary>BarcodeText検索モード</summary>
        private bool bkcSearchEnabled = true;       // BKN検索モードは有効(default)

        /// <summary>計測系アプリケーション</summary>
        private bool measMode = false;

        /// <summary>
        /// ジョブ名配置ボタンのデフォルト文字列
        /// </summary>
        private string[] jobBtnDefName = null;
        #endregion

        #region public property
        /// <summary>
        /// ジョブ名
        /// </summary>
        public string JobBtnName
        {
            // productGridView_CellClick sets this to the job filter text when that text equals one
            // of the two names read from JobNamePattern.txt, and to null otherwise.
            get { return jobBtnName; }
            set { jobBtnName = value; }
        }
        #endregion

        #region public property
        /// <summary>
        /// OVFセレクトモードをset/getします。
        /// </summary>
        public bool OvfSelectionMode
        {
            // The getter and setter only read and write the flag. The grids switch when
            // InitializeLayout runs or when ovfSelCheckBox changes, so setting this afterwards
            // does not change what is shown.
            get { return ovfSelectMode; }
            set { ovfSelectMode = value; }
        }

        /// <summary>
        /// ジョブフィルタテキストボックス数
        /// </summary>
        /// <remarks>
        /// テキストボックス３つまで
        /// </remarks>
        public int NumOfProductFilters
        {
            get { return numOfFilters; }
            set
            {
                // The value is stored before ReformFilterTextBox checks its range, so an
                // out-of-range count is kept here while the text box visibility stays as it was.
                numOfFilters = value;
                ReformFilterTextBox();
            }
        }
        #endregion

        #region filter menu


        /// <summary>
        /// ワイルドコード使用モードをset/getします。
        /// </summary>
        public bool WildcardMode
        {
            // CreateAlphaButton and InitializeLayout read this once to decide how the index
            // buttons and allCheckBox are wired. CreateProductList reads it on every call to
            // choose the wildcard search.
            get { return wildCardMode; }
            set
            {
                wildCardMode = value;
            }
        }

        /// <summary>
        /// ジョブリストの表示をプロダクト情報だけにするかどうかをset/getします。
        /// </summary>
        public bool DispOnlyProduct
        {
            // In CreateProductListByWildCard, filterTexts holds a single entry, so the row name
            // stays the directory name whichever way this is set.
            get { return dispOnlyProduct; }
            set { dispOnlyProduct = value; }
        }
        #endregion

        #region public property
        /// <summary>
        /// フィルタテキストボックスの区切り文字をset/getします。
        /// </summary>
        public string FilterDelimiter
        {
            get { return nameDelimiter; }
            set
            {
                // SepPathName splits on nameDelimiter[0], so an empty delimiter makes that
                // indexing throw IndexOutOfRangeException.
                nameDelimiter = value;
                underBarLabel1.Text = nameDelimiter;
                underBarLabel2.Text = nameDelimiter;
            }
        }
        #endregion

        #region filter TextBox
        /// <summary>
        /// Shows the first numOfFilters of the job, sub and lot text boxes and the separator labels
        /// between them. With 2 filters, the lot box is cleared and made visible again after the
        /// loop hides it, and only the first separator shows. With 3 filters, both separators and
        /// the lot label show.
        /// </summary>
        public void ReformFilterTextBox()
        {
            // Counts outside 1 to 3 return before anything changes, so a count of 0 never hides
            // every box.
            if (numOfFilters <= 0 || numOfFilters > filterTextBoxArray.Length) return;

            for (int i = 0; i < filterTextBoxArray.Length; i++)
            {
                // filterTextBoxArray stays empty until InitializeLayout fills it, so a call made
                // earlier only adjusts the labels.
                if (filterTextBoxArray[i] != null)
                    filterTextBoxArray[i].Visible = (i < numOfFilters);
            }

            underBarLabel1.Visible = false;
            underBarLabel2.Visible = false;
            toolNoLabel.Visible = false;

            if (numOfFilters == 2)
            {
                underBarLabel1.Visible = true;

                toolNoTextBox.Text = "";
                toolNoTextBox.Visible = true;
                toolNoLabel.Visible = true;
            }
            else if (numOfFilters == 3)
            {
                underBarLabel1.Visible = true;
                underBarLabel2.Visible = true;

                toolNoLabel.Visible = true;
                toolNoTextBox.Visible = true;
            }
        }

        /// <summary>ジョブ名フィルタ入力フォーカスが移動したときに入力する文字列</summary>
        private string filterFocusTextBoxBefText = string.Empty;

        /// <summary>ジョブ名フィルタ入力フォーカスが移動したときに入力する文字列のタイマー</summary>
        private Timer filterFocusChgTextTimer = null;
        /// <summary>
        /// Turns on checkLotNoLengthByNoList inside CheckLotNoLength, and allows padding or cutting
        /// of the extracted lot number in extractLotFromText.
        /// </summary>
        private bool lotNoLengthCheck = false;

        /// <summary>ロット名文字数</summary>
        private int maxLotNoLength = 8;
        /// <summary>
        /// Read by checkProductListCount after Enter and by SetLotScanResult. When it is set, both
        /// report an empty product grid for non-empty job text through OnErrorEvent.
        /// </summary>
        private bool showProductNameSearchError = false;

        /// <summary>
        /// The CodeReaderUse setter detaches filterTextBox_KeyPress from the job box when this
        /// becomes false, and it never attaches the handler again.
        /// </summary>
        private bool codeReaderUse = false;

        private bool importFileDateCheck = false;
        private string importFileDateCheckDir = string.Empty;
        /// <summary>
        /// Count of characters that excludeString cuts from the end of the job text on Enter.
        /// trimEndLengUpDown mirrors it, and the up-down control can also change it.
        /// </summary>
        private int barcodeTrimEndLength = 0;

        private string barcodeDelimiter = string.Empty;

        /// <summary>
        /// When set, extractLotFromText removes the job-name prefix from the scanned lot text.
        /// MaxLotNoLength then sizes the lot box like the job box instead of using maxLotNoLength.
        /// </summary>
        private bool extractLotNoFromJobNo = false;

        /// <summary>
        /// Text repeated to pad a short extracted lot number up to maxLotNoLength. Padding happens
        /// only when lotNoLengthCheck is on and this is non-empty.
        /// </summary>
        private string lotNoPaddingChar = string.Empty;
        /// <summary>
        /// True appends the padding after the lot number, and false puts it in front.
        /// </summary>
        private bool lotNoPaddingEnd = true;

        /// <summary>
        /// Decides where focus goes after Enter in the job box. When true and at least two filters
        /// are shown, focus moves to the sub box. When false, focus goes to the lot box or stays on
        /// the job box.
        /// </summary>
        private bool barcodeTextBoxVisible = true;

        /// <summary>
        /// Count of characters that excludeString cuts from the front of the job text.
        /// extractLotFromText also skips this many characters of the lot text before matching the
        /// job name.
        /// </summary>
        private int barcodeTrimStartLength = 0;

        /// <summary>
        /// When non-empty, excludeString keeps the cut-off tail, prefixed with this text, as
        /// barcodeTrimEndChar and appends it back to the job text.
        /// </summary>
        private string barcodeTrimEndCharUse = string.Empty;
        /// <summary>
        /// Rebuilt by every excludeString call. extractLotFromText strips this many characters from
        /// the end of the job name before looking for it in the lot text.
        /// </summary>
        private string barcodeTrimEndChar = string.Empty;
        /// <summary>
        /// Interval in milliseconds that filterTextBox_Enter gives the focus-change timer in Std
        /// mode. Each tick compares the text with the previous tick.
        /// </summary>
        private int jobSearchWaitTime = 500;
        /// <summary>
        /// Allowed lot-number lengths. When null or empty, checkLotNoLengthByNoList falls back to
        /// the environment range or to maxLotNoLength.
        /// </summary>
        private List<int> lotNoLengthList = null;

        /// <summary>
        /// Set by SetTwoDimBarcodeInputTypeA. When it is set, refButton analyses the 2D box as a
        /// type-A barcode instead of raising the lot-scan event.
        /// </summary>
        private bool twoDimBarcodeInputMode = false;

        /// <summary>
        /// <para>ペア選択画面へ遷移する条件を追加</para>
        /// <para>　・プロダクトが１件でペアが1件のときに遷移する</para>
        /// </summary>
        /// <remarks>ロットスキャン動作とQRコードでのジョブ検索時に使用</remarks>
        public bool NextPanelWhenPairIsOne = false;

        #region 設定レジストリパラメータ
        /// <summary>
        /// Default root folders, kept public so the host can point them elsewhere. CommonInitPath
        /// holds JobNamePattern.txt, CommonPath holds the Barcode definition files, and
        /// CommonRcpPath is handed to the recipe table.
        /// </summary>
        public string SettingsPath = @"Z:\DXP3301\Settings";
        public string CommonPath = @"Z:\DXP3301\Settings\Common";
        public string CommonInitPath = @"Z:\DXP3301\Settings\Common\Init";
        public string CommonRcpPath = @"Z:\DXP3301\Settings\Common\Recipe";
        #endregion

        /// <summary>
        /// Characters stripped from both ends of job text and lot text. The BarcodeTextTrimChars
        /// setter keeps the string and its char array in step.
        /// </summary>
        private string barcodeTextTrimChars = string.Empty;

        private char[] barcodeTextTrimCharsArray = null;

        /// <summary>単機モード</summary>
        public bool SingleMachineMode = false;

        /// <summary>
        /// A start index of -1 or a length of 0 turns removeTextByChars off. Otherwise that span is
        /// cut out of an over-long lot number.
        /// </summary>
        private int removeLotNoCharsStartIndex = -1;
        private int removeLotNoCharsLength = 0;

        /// <summary>
        /// Used as the lot box MaxLength only while ExtractLotNoFromJobNo is false at the time the
        /// property is set.
        /// </summary>
        private int lotNoTextBoxMaxLength = 8;
        /// <summary>
        /// Set by SetLotScanInputMode and cleared by SetQRcodeJobSearchEnabled. It decides which
        /// text CheckLotNoLength checks and what refButton does for the 2D box.
        /// </summary>
        private bool lotScanInputEnabled = false;
        /// <summary>
        /// When true, CreateProductListByWildCard selects the row whose Info folder is newest,
        /// overriding the single-match choice. SetLotScanInputMode ties it to lot-scan mode.
        /// </summary>
        public bool SelectLatestDate = false;

        /// <summary>
        /// Search style used by CreateProductListByWildCard. It also decides whether the
        /// focus-change timer runs.
        /// </summary>
        private JobSearchTypeID jobSearchType = JobSearchTypeID.PartialAgreement; // コードリーダからのジョブ検索文字列タイプ

        /// <summary>
        /// In QR mode, refreshProductOrPairList skips the product search while the lot box has
        /// focus, and the 2D box feeds qrcodeInputTextBox_KeyPress.
        /// </summary>
        private bool qrcodeJobSearchEnabled = false;                              //QRコードによるジョブ検索モード
        /// <summary>
        /// Null when no table path was given or loading failed. replaceJobNameChars then returns
        /// its input unchanged.
        /// </summary>
        private QRCodeParamFile qrcodeParamFile = null;

        /// <summary>
        /// Together with two visible filters and a hidden sub box, this lets Enter in the job box
        /// set jobNameKeyPressed when NextPanelWhenPairIsOne is on.
        /// </summary>
        public bool EcsOpcServerEnabled = false;

        public bool OneJobDataRegistrationMode = false;

        /// <summary>フィルタボタンと文字テキストボックスのサイズ</summary>
        private int _filterCheckBoxSize = 32;  
        #endregion

        #region public property

        /// <summary>
        /// Set on Enter when NextPanelWhenPairIsOne is on and the filter layout allows it.
        /// JobNameTextBoxClear clears it.
        /// </summary>
        private bool jobNameKeyPressed = false;

        /// <summary>
        /// Set by a successful analyzeTwoDimBCTextBox and cleared by ClearBarcodeInputStatus. While
        /// it is set and TwoDimBcdTypeAInfo is non-null, pair picks raise OnPairSelectedEx with the
        /// barcode.
        /// </summary>
        public bool TwoDimBcdReading = false; 
        
        /// <summary>
        /// Holds a copy of the last valid type-A barcode. It is passed as the object argument of
        /// OnPairSelectedEx.
        /// </summary>
        public BarcodeTypeA TwoDimBcdTypeAInfo = null;

        /// <summary>ロット番号はジョブの先頭から開始する文字数削除する</summary>
        private int lotNoTrimStartLength = 0;

        /// <summary>最後のロットスキャン完了データ</summary>
        private LotScanResult currentLotScanRes = null;

        /// <summary>ロットスキャンの取得したジョブＩＤ、工程記号、インク記号のフィルタの区切り文字</summary>
        private string lotScanResDelimChar = "_";

        /// <summary>ロットスキャンの取得したジョブＩＤ、レイヤ番号、工程記号、インク記号のフィルタの区切り文字</summary>
        private string lotScanResLayerNoDelimChar = "-";

        /// <summary>
        /// フィルタボタンと文字テキストボックスのサイズをsetします。
        /// </summary>
        public int FilterCheckBoxSize
        {
            // Only CreateAlphaButton reads this, from InitializeLayout, so the value takes effect
            // only when set before that call.
            set { _filterCheckBoxSize = value; }
        }

        /// <summary>
        /// フィルタテキストボックスのサイズ
        /// </summary>
        private int _filterTextBoxSize = 12;
        
        /// <summary>ECSエリアで選択可能なレイヤ番号の二重投入用の情報[製品名]</summary>
        private int layerNoPairSelection4Ecs = -1;

        /// <summary>ECSエリアで選択可能なレイヤ番号の二重投入用の情報[二重使用]</summary>
        private bool dupLayerNoPairSelection4Ecs = false;
        
        /// <summary>フィルタ文字列入力禁止モード</summary>
        private bool filterTextBoxEnabled = true;

        /// <summary>RMS連動モード</summary>
        private RmsInterLockTypeID rmsActionMode = RmsInterLockTypeID.NotActive;

        /// <summary>キーボードのみの入力判断モード</summary>
        private bool kbdInterLockMode = false;

        /// <summary>キーが最初に入力された時刻</summary>
        private DateTime keyDownStart = DateTime.MinValue;

        /// <summary>コードリーダによる読取り文字列</summary>
        private string readText = string.Empty;
        #endregion

        #region Member
        // ユーザレベル

        private UserLevel userLevel = UserLevel.No;

        /// <summary>
        /// Minimum number of buffered characters for inputFromBarcodeReader to treat a key burst as
        /// reader input.
        /// </summary>
        private int bcdInputMinLength = 5;

        /// <summary>
        /// Longest time in milliseconds from the first key to Enter that still counts as reader
        /// input.
        /// </summary>
        private int bcdInputJudgeTimeSpan = 100;
        #endregion

        #region construct

        /// <summary>
        /// Builds only the designer controls. The host must set BaseDir and the layout options,
        /// then call InitializeLayout, before the control is used.
        /// </summary>
        public JobWinControl()
        {
            InitializeComponent();
        }
        #endregion

        #region initialize
        public void InitializeLayout()
        {
            productGridView.RowTemplate.Height = 32;
            pairGridView.RowTemplate.Height = 32;
            ovfGridView.RowTemplate.Height = 32;

            // CreateAlphaButton reads wildCardMode and _filterCheckBoxSize, so WildcardMode and
            // FilterCheckBoxSize must be set before this method.
            CreateAlphaButton();

            productList = new List<string>();

            // Restores the product and pair chosen last time, so a later CreateProductList can
            // select them again.
            ReadProperties();

            refButton.Visible = wildCardMode;
            if (wildCardMode)
            {
                // In wildcard mode, the index buttons type their label into the filter text, so
                // the select-all button is hidden and unhooked and cannot check every key.
                allCheckBox.Visible = false;
                allCheckBox.CheckedChanged -= new EventHandler(allCheckBox_CheckedChanged);
            }

            productGridView.Dock = DockStyle.Fill;

            selectedPairParam = new PairingParameter();

            // The two grids start opposite to each other. changeDataSelectList further down then
            // sets the final visibility from ovfSelectMode.
            ovfGridView.Visible = !pairGridView.Visible;
            ovfSelCheckBox.Checked = ovfSelectMode;
            topRadioButton.Checked = true;

            // Only size 20 changes the layout. The job box gets the larger font, and the panel
            // grows to 80 pixels with hand-placed positions for the second row. Any other size
            // keeps the designer layout.
            Font filterFont = new Font("MS UI Gothic", (float)_filterTextBoxSize);
            if (_filterTextBoxSize == 20)
            {
                filterTextBox.Font = filterFont;
                filterPanel.Height = 80;
                underBarLabel1.Location = new Point(282, 22);
                subFilterTtextBox.Location = new Point(298, 17);
                twoDimBCTextBox.Location = new Point(3, 40);
                toolNoLabel.Location = new Point(188, 51);
                underBarLabel2.Location = new Point(282, 52);
                toolNoTextBox.Location = new Point(298, 48);
            }

            // The job box becomes the target for on-screen keys, and the array is filled in
            // display order: index 0 job, 1 sub, 2 lot. filterTextBoxChangeColor and most handlers
            // index this array, so it must be filled first.
            filterFocusTextBox = filterTextBox;
            filterTextBoxArray[0] = filterTextBox;
            filterTextBoxArray[1] = subFilterTtextBox;
            filterTextBoxArray[2] = toolNoTextBox;
            filterTextBoxChangeColor();

            // Starts in Ignorecase. The directory filters then compare names without case, and the
            // case button shows "Aa".
            buttonCharType = (int)ButtonCharTypeID.Ignorecase;
            setCapsButtonCharType();

            underBarLabel1.Text = nameDelimiter;
            underBarLabel2.Text = nameDelimiter;

            changeDataSelectList(ovfSelectMode);

            // bkcSearchEnabled is true by default, so the second pair column (bkcNo) is hidden
            // only when that flag has been turned off.
            if (!bkcSearchEnabled)
            {
                pairGridView.Columns[1].Visible = false;
            }

            // The trim-length editor starts collapsed. jobNoParamDispButton_Click toggles it
            // between "+" and "-".
            jobNoParamDispButton.Text = "+";
            trimEndLengUpDown.Visible = false;
            trimStartLengUpDown.Visible = false;
            label2.Visible = false;
            label3.Visible = false;
            jobNoSettingGroupBox.Visible = false;

            // GetBarcodeTypeA later replaces this limit with the length from DigitDef.txt, and
            // SetQRcodeJobSearchEnabled raises it to 128.
            twoDimBCTextBox.MaxLength = 16;
        }

        /// <summary>
        /// 検索ベースディレクトリを設定します。
        /// </summary>
        public bool BaseDir(string bdir)
        {
            // A null or empty directory is rejected and the previous base directory stays, so
            // searches keep using the old root.
            if (string.IsNullOrEmpty(bdir))
            {
                return false;
            }
            baseDir = bdir;
            return true;
        }

        /// <summary>
        /// Loads the product, pair name and pair number saved by SaveProperties. A pair number that
        /// does not parse as an integer becomes 0.
        /// </summary>
        public void ReadProperties()
        {
            selectedProductName = Properties.Settings.Default.SelectedProductName;
            selectedPair.Name = Properties.Settings.Default.SelectedPairName;
            int pairNo;
            if (int.TryParse(Properties.Settings.Default.SelectedPairNo, out pairNo))
            {
                selectedPair.Pno = pairNo;
            }
            else
            {
                selectedPair.Pno = 0;
            }
        }

        /// <summary>
        /// Joins the tags of checked index buttons with no separator, so A, B and 0 are stored as
        /// "AB0". CreateAlphaButton later re-checks a button when its label occurs anywhere in that
        /// string. Needs indexButtonList, so InitializeLayout must have run first.
        /// </summary>
        public void SaveProperties()
        {
            List<CheckBox> checkedButtons = indexButtonList.GetCheckedButton();
            string labelIndexList = string.Empty;
            if (checkedButtons != null)
            {
                for (int i = 0; i < checkedButtons.Count; i++)
                {
                    string tag = OblelorWinUtil.GetControlTag(checkedButtons[i]);
                    labelIndexList += tag;
                }
            }
            Properties.Settings.Default.LabelIndexList = labelIndexList;
            Properties.Settings.Default.SelectedProductName = selectedProductName;
            Properties.Settings.Default.SelectedPairName = selectedPair.Name;
            Properties.Settings.Default.SelectedPairNo = selectedPair.Pno.ToString();
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Appends the Info subfolder, so "base\ABC" becomes "base\ABC\Info". Pair files are looked
        /// for in that subfolder.
        /// </summary>
        private string InfoPath(string path)
        {
            return path + Path.DirectorySeparatorChar + "Info";
        }

        /// <summary>
        /// ジョブ名配置ボタンの文字列をファイルから読み込みます。
        /// </summary>
        public string[] addNewJobSearchBtn()
        {
            // Reads JobNamePattern.txt and keeps the text before the first comma, '=', tab or line
            // break on each line. The names are used only when the file has exactly two lines. In
            // every other case, including a missing file or a read error, both entries stay null.
            // The returned array always has two slots, which are also copied into jobBtnDefName
            // for the search methods.
            string[] jobBtnNames = new string[2];
            string[] items = null;
            char[] delimiters = new char[] { ',', '=', '\n', '\t', '\r' };
            StreamReader reader;
            string line;
            List<string> nameList = new List<string>();
            string patternFile = CommonInitPath + "\\JobNamePattern.txt";

            if (File.Exists(patternFile))
            {
                try
                {
                    FileUtil.Exists(patternFile);
                    reader = new StreamReader(patternFile, Encoding.Default);
                    line = reader.ReadLine();
                    try
                    {
                        while (line != null)
                        {
                            items = line.Split(delimiters);
                            // A blank line still adds an empty entry and counts toward the
                            // two-line rule.
                            nameList.Add(items[0]);
                            line = reader.ReadLine();
                        }
                    }
                    catch
                    {
                    }
                    finally
                    {
                        if (reader != null)
                        {
                            reader.Close();
                        }
                    }

                    // Files with fewer or more than two lines leave both names null.
                    if (nameList.Count == 2)
                    {
                        jobBtnNames[0] = nameList[0];
                        jobBtnNames[1] = nameList[1];
                    }
                }
                catch
                {
                }
            }

            // Copies the names into jobBtnDefName, where the search methods compare them against
            // the typed job text.
            if (jobBtnNames != null && jobBtnNames.Length > 0)
            {
                jobBtnDefName = new string[jobBtnNames.Length];
                for (int i = 0; i < jobBtnNames.Length; i++)
                {
                    jobBtnDefName[i] = jobBtnNames[i];
                }
            }
            else
            {
                jobBtnDefName = new string[2];
            }
            return jobBtnNames;
        }

        /// <summary>
        /// Builds the index buttons from idxLabel. The "aaa"/"bbb" slots are replaced by
        /// JobNamePattern.txt names when enabled, and otherwise blanked and skipped. Blank labels
        /// skip AddPanelNewButton, so each label's button is the last one added to the list.
        /// </summary>
        private void CreateAlphaButton()
        {
            // Tags of buttons that were checked when SaveProperties last ran. They are used below
            // to restore check states in non-wildcard mode.
            string labelIndexList = Properties.Settings.Default.LabelIndexList;

            indexButtonList = new McLibs.CheckBoxList(indexLayoutPanel);
            indexButtonList.ButtonSize(_filterCheckBoxSize, _filterCheckBoxSize);
            // Color toggling is turned off in wildcard mode, because those buttons act as keys and
            // uncheck themselves right away.
            indexButtonList.ChangeColorEnabled = !wildCardMode;

            OblelorEnvParamEDi envParam = new OblelorEnvParamEDi();
            envParam.Read();

            // The environment setting decides whether the two placeholder slots become job-name
            // buttons from JobNamePattern.txt.
            if (envParam.AddJobSearchBtn)
            {
                string[] jobBtnNames = addNewJobSearchBtn();
                for (int i = 0; i < idxLabel.Length; i++)
                {
                    if (idxLabel[i] == "aaa")
                    {
                        // The replacement writes into idxLabel itself, so a second call no longer
                        // sees the placeholders.
                        idxLabel[i] = (jobBtnNames[0] != null) ? jobBtnNames[0] : "";
                    }
                    else if (idxLabel[i] == "bbb")
                    {
                        idxLabel[i] = (jobBtnNames[1] != null) ? jobBtnNames[1] : "";
                    }
                }
            }
            else
            {
                for (int i = 0; i < idxLabel.Length; i++)
                {
                    if (idxLabel[i] == "aaa" || idxLabel[i] == "bbb")
                    {
                        idxLabel[i] = "";
                    }
                }
            }

            for (int i = 0; i < idxLabel.Length; i++)
            {
                if (idxLabel[i] == "")
                {
                    continue;
                }

                indexButtonList.AddPanelNewButton(idxLabel[i], idxLabel[i]);
                CheckBox addedButton = indexButtonList[indexButtonList.Count - 1];
                // In wildcard mode, each press types the button tag through
                // filterButton_CheckedChanged. Otherwise the saved check state is restored before
                // the handler is attached, so restoring it does not rebuild the product list for
                // each button.
                if (wildCardMode)
                {
                    addedButton.CheckedChanged += new EventHandler(filterButton_CheckedChanged);
                    addedButton.Checked = false;
                }
                else
                {
                    if (labelIndexList.Contains(idxLabel[i]))
                    {
                        addedButton.Checked = true;
                    }
                    addedButton.CheckedChanged += new EventHandler(JobWinControl_CheckedChanged);
                }
            }

            // Estimates the rows of index buttons to size panel1. With designer values (no
            // padding, margins 3 and 4) and size 32, the width is 880-3=877 and there are
            // 877/35+1=26 buttons per row. The 43 labels give 43/26+1=2 rows, so the height is
            // 2*(32+4)+10=82. Blanked labels still count toward idxLabel.Length.
            int panelWidth = 880 - (indexLayoutPanel.Padding.Left + indexLayoutPanel.Padding.Right + indexLayoutPanel.Margin.Right);
            int buttonsPerRow = panelWidth / (_filterCheckBoxSize + indexLayoutPanel.Margin.Left) + 1;
            int rowCount = idxLabel.Length / buttonsPerRow + 1;
            panel1.Height = rowCount * (_filterCheckBoxSize + indexLayoutPanel.Margin.Top) + 10;

            indexButtonList.RefreshButton();
        }
        #endregion

        #region product list
        /// <summary>
        /// In non-wildcard mode, each toggle of an index button rebuilds the product list from
        /// every checked button.
        /// </summary>
        private void JobWinControl_CheckedChanged(object sender, EventArgs e)
        {
            CreateProductList();
        }

        /// <summary>
        /// In non-wildcard mode, globs "tag*" under baseDir for every checked index button. A row
        /// is added only for a directory whose Info folder holds at least one .par file (.mpr in
        /// measMode), and the row shows the Info creation time. It then tries to select the
        /// remembered product and pair again.
        /// </summary>
        public bool CreateProductList()
        {
            if (wildCardMode)
            {
                return CreateProductListByWildCard();
            }

            productGridView.SuspendLayout();
            productGridView.Rows.Clear();
            productList.Clear();
            pairGridView.Rows.Clear();
            resetOvfIndex();

            string pattern = string.Empty;
            string singleProduct = string.Empty;

            // Each checked button adds its own matches, so products under several checked initials
            // are all listed one after another.
            for (int i = 0; i < indexButtonList.Count; i++)
            {
                if (!indexButtonList[i].Checked)
                {
                    continue;
                }

                pattern = (string)indexButtonList[i].Tag + "*";
                List<string> dirList = OblelorDirUtil.GetDirectoriesWithSort(baseDir, pattern);
                if (dirList == null)
                {
                    continue;
                }

                int count = dirList.Count;
                if (count == 0)
                {
                    dirList = null;
                    continue;
                }
                if (count < 0)
                {
                    ErrorNotifier(MsgNoToString.ToMsg(alarmMsg, 32075, "プロダクトリストの作成に失敗しました。"));
                    dirList = null;
                    productGridView.SuspendLayout();
                    return false;
                }

                // productList receives every globbed directory, including ones skipped below for
                // having no Info folder or no pair files.
                productList.AddRange(dirList);
                for (int j = 0; j < count; j++)
                {
                    string productName = Path.GetFileName(dirList[j]);
                    string infoDir = InfoPath(dirList[j]);
                    if (!Directory.Exists(infoDir))
                    {
                        continue;
                    }

                    DateTime created = Directory.GetCreationTime(infoDir);
                    PairingFileList pairList = new PairingFileList();
                    string ext = measMode ? ".mpr" : ".par";
                    int numOfPairs = pairList.GetList(infoDir, ext);
                    if (numOfPairs <= 0)
                    {
                        continue;
                    }

                    productGridView.Rows.Add(new object[] { productName, numOfPairs.ToString(), created.ToString() });
                    // When a button matched exactly one directory that has pair files, that
                    // directory becomes the product to select. A later button with a single match
                    // overrides an earlier one.
                    if (count == 1)
                    {
                        singleProduct = dirList[0];
                    }
                }
                dirList = null;
            }

            productGridView.ClearSelection();

            if (!string.IsNullOrEmpty(singleProduct))
            {
                selectedProductName = singleProduct;
            }

            // If the remembered product is no longer listed, or its pair cannot be found, the
            // product name and pair are cleared and listeners are told that the pair selection is
            // gone.
            if (!SetSelectedProductName(selectedProductName))
            {
                selectedProductName = string.Empty;
                selectedPair.Init();
                NotifyPairSelClearEvent();
            }

            productGridView.ResumeLayout();
            return true;
        }

        /// <summary>
        /// Clears the product, pair and OVF state and runs the search chosen by jobSearchType on
        /// the job text. It lists matching directories with pair files and selects one product: the
        /// single match, the newest one when SelectLatestDate is set, or else the remembered
        /// product.
        /// </summary>
        public bool CreateProductListByWildCard()
        {
            productGridView.SuspendLayout();
            productGridView.Rows.Clear();
            productList.Clear();
            resetOvfIndex();
            // The old pairing parameter and the pair and OVF rows are cleared first, so a failed
            // or empty search never leaves the previous product's pairs on screen.
            selectedPairParam.Initialize();
            pairListClear();

            // Blank job text leaves an empty list and no selected product. The OVF grid is redrawn
            // for that empty selection.
            if (filterTextBox.Text.Trim().Length <= 0)
            {
                selectedProductName = string.Empty;
                SetOvfData2Grid(selectedProductName);
                productGridView.ResumeLayout();
                return true;
            }

            List<string> dirList = new List<string>();
            try
            {
                // The search methods return null for no match, and most of them raise OnErrorEvent
                // themselves first. This method then returns true with an empty grid.
                if (jobSearchType == JobSearchTypeID.FullAgreement)
                {
                    dirList = SearchProductNameAtFullAgreementSearch();
                }
                else if (jobSearchType == JobSearchTypeID.JobNameContaines)
                {
                    dirList = SearchProductNameAtJobContains();
                }
                else if (jobSearchType == JobSearchTypeID.PartialAgreement)
                {
                    dirList = SearchProductNameAtPartialAgreementSearch();
                }
                else if (jobSearchType == JobSearchTypeID.PartialAgreementAndOneJobCheck)
                {
                    dirList = SearchProductNameAtPartialAgreementSearch();
                }
                else
                {
                    dirList = SearchProductNameForJobNamePattern();
                }

                if (dirList == null)
                {
                    productGridView.ResumeLayout();
                    return true;
                }
            }
            catch (Exception)
            {
                return true;
            }

            productList.AddRange(dirList);
            int count = dirList.Count;
            if (count == 0)
            {
                dirList = null;
                productGridView.ResumeLayout();
                return true;
            }
            if (count < 0)
            {
                ErrorNotifier(MsgNoToString.ToMsg(alarmMsg, 32075, "プロダクトリストの作成に失敗しました。"));
                dirList = null;
                productGridView.ResumeLayout();
                return false;
            }

            // Only the job text is collected here, so nameParts and filterTexts each hold one
            // entry below.
            string[] filterTexts = new string[1];
            filterTexts[0] = filterTextBoxArray[0].Text;
            List<string> nameParts = null;
            string singleProduct = string.Empty;
            DateTime latestDate = DateTime.MinValue;
            string latestProduct = string.Empty;

            for (int i = 0; i < count; i++)
            {
                string productName = Path.GetFileName(dirList[i]);
                string infoDir = InfoPath(dirList[i]);
                nameParts = new List<string>();
                nameParts.Add(productName);
                if (!Directory.Exists(infoDir))
                {
                    continue;
                }

                DateTime created = Directory.GetCreationTime(infoDir);
                PairingFileList pairList = new PairingFileList();
                string ext = measMode ? ".mpr" : ".par";
                int numOfPairs = pairList.GetList(infoDir, ext);
                if (numOfPairs <= 0)
                {
                    continue;
                }

                // The loop starts at index 1 and filterTexts has one entry, so the shown name is
                // the directory name either way.
                if (dispOnlyProduct)
                {
                    productName = nameParts[0];
                    for (int j = 1; j < filterTexts.Length; j++)
                    {
                        if (filterTexts[j].Length > 0)
                        {
                            productName = productName + nameDelimiter + nameParts[j];
                        }
                    }
                }

                productGridView.Rows.Add(new object[] { productName, numOfPairs.ToString(), created.ToString() });
                // Only a search that returned exactly one directory sets singleProduct.
                if (count == 1)
                {
                    singleProduct = dirList[0];
                }
                // The comparison is strict, so when creation times are equal the product listed
                // first is kept as latest.
                if (created > latestDate)
                {
                    latestDate = created;
                    latestProduct = dirList[i];
                }
            }

            productGridView.ClearSelection();

            if (!string.IsNullOrEmpty(singleProduct))
            {
                selectedProductName = singleProduct;
            }
            // SelectLatestDate wins over the single-match choice and over the remembered product.
            // With no listed rows it selects an empty name.
            if (SelectLatestDate)
            {
                selectedProductName = latestProduct;
            }

            // Unlike CreateProductList, a failed reselection clears only the pair and keeps
            // selectedProductName.
            if (!SetSelectedProductName(selectedProductName))
            {
                selectedPair.Init();
                NotifyPairSelClearEvent();
            }

            productGridView.ResumeLayout();
            dirList = null;
            // The face choice returns to Top after every search, so OVF clicks start on the top
            // side.
            topRadioButton.Checked = true;
            return true;
        }

        /// <summary>
        /// Empties the pair and OVF grids and drops the current cell of all three grids, so no
        /// stale row stays highlighted.
        /// </summary>
        private void pairListClear()
        {
            pairGridView.SuspendLayout();
            pairGridView.Rows.Clear();
            pairGridView.ResumeLayout();

            ovfGridView.SuspendLayout();
            ovfGridView.Rows.Clear();
            ovfGridView.ResumeLayout();

            ClearCurrentCell();
        }

        /// <summary>
        /// Splits a file name on the delimiter into a head, a middle and a tail. With "_",
        /// "ABC_12_34_ET5" gives [ABC, 12_34, ET5] because the last part starts with ET.
        /// "ABC_12_34_56" splits the rest at its midpoint into [ABC, 12, 34_56]. Two tokens give
        /// only [head], and one token gives [token, token]. In Lowercase mode the ET mark is
        /// compared in lowercase.
        /// </summary>
        private List<string> SepPathName(string text)
        {
            char[] separators = new char[] { nameDelimiter[0], '\n', '\r' };
            List<string> result = new List<string>();
            string fileName = Path.GetFileName(text);
            List<string> tokens = OblelorStringToken.StrToken(fileName, separators);
            int count = tokens.Count;

            result.Add(tokens[0]);

            bool lower = buttonCharType == (int)ButtonCharTypeID.Lowercase;
            string etMark = lower ? "et" : "ET";
            string lastToken = lower ? tokens[count - 1].ToLower() : tokens[count - 1].ToUpper();
            string part = string.Empty;

            if (count > 2 && lastToken.StartsWith(etMark))
            {
                for (int i = 1; i < count - 1; i++)
                {
                    if (i > 1)
                    {
                        part += nameDelimiter;
                    }
                    part += tokens[i];
                }
                result.Add(part);
                result.Add(tokens[count - 1]);
            }
            else if (count > 2)
            {
                int i = 1;
                for (; i < (count - 1) / 2 + 1; i++)
                {
                    if (i > 1)
                    {
                        part += nameDelimiter;
                    }
                    part += tokens[i];
                }
                result.Add(part);

                part = string.Empty;
                for (int j = i; j < count; j++)
                {
                    if (j > i)
                    {
                        part += nameDelimiter;
                    }
                    part += tokens[j];
                }
                result.Add(part);
            }
            else if (count == 1)
            {
                result.Add(tokens[0]);
            }
            return result;
        }

        /// <summary>
        /// Turns a '*' pattern into an anchored regular expression. Each '*' matches exactly one
        /// letter, digit or '#', and runs of other characters become groups. For example "AB*C"
        /// becomes "^(AB)[A-Za-z0-9#](C)".
        /// </summary>
        private void ReplaceRegexText(ref string str)
        {
            if (string.IsNullOrEmpty(str)) return;

            string pattern = "^";
            bool inGroup = false;
            for (int i = 0; i < str.Length; i++)
            {
                if (str[i] == '*')
                {
                    if (inGroup)
                    {
                        pattern += ")";
                        inGroup = false;
                    }
                    pattern += "[A-Za-z0-9#]";
                }
                else
                {
                    if (!inGroup)
                    {
                        pattern += "(";
                        inGroup = true;
                    }
                    pattern += str[i];
                }
            }
            if (inGroup)
            {
                pattern += ")";
            }
            str = pattern;
        }

        /// <summary>
        /// Same conversion as ReplaceRegexText but without the '^' anchor and without '#' in the
        /// class. For example "A*" becomes "(A)[A-Za-z0-9]".
        /// </summary>
        private void CreateRegexPattern(ref string str)
        {
            if (string.IsNullOrEmpty(str)) return;

            string pattern = string.Empty;
            bool inGroup = false;
            for (int i = 0; i < str.Length; i++)
            {
                if (str[i] == '*')
                {
                    if (inGroup)
                    {
                        pattern += ")";
                        inGroup = false;
                    }
                    pattern += "[A-Za-z0-9]";
                }
                else
                {
                    if (!inGroup)
                    {
                        pattern += "(";
                        inGroup = true;
                    }
                    pattern += str[i];
                }
            }
            if (inGroup)
            {
                pattern += ")";
            }
            str = pattern;
        }
        #endregion

        #region index button
        /// <summary>
        /// In non-wildcard mode, enables only the index buttons whose first label character
        /// (compared without case) starts some directory under baseDir. It then unchecks every
        /// disabled button so it cannot filter. In wildcard mode every button stays enabled.
        /// </summary>
        public void IndexButtonFiltering()
        {
            if (wildCardMode)
            {
                IndexButtonEnabledAll();
            }
            else
            {
                IndexButtonDisabledAll();
            }

            List<string> dirList = OblelorDirUtil.GetDirectoriesWithSort(baseDir, "*");
            for (int i = 0; i < dirList.Count; i++)
            {
                IndexButtonEnabled(Path.GetFileName(dirList[i]));
            }

            for (int i = 0; i < indexButtonList.Count; i++)
            {
                CheckBox button = indexButtonList[i];
                if (!button.Enabled)
                {
                    button.Checked = false;
                }
            }
        }

        /// <summary>
        /// Compares only the first character, without case, against the button text rather than its
        /// tag. A name "job1" enables a button labelled J or j. The name must be non-empty, or
        /// Substring throws.
        /// </summary>
        public void IndexButtonEnabled(string str)
        {
            string head = str.Substring(0, 1).ToLower();
            for (int i = 0; i < indexButtonList.Count; i++)
            {
                CheckBox button = indexButtonList[i];
                string label = button.Text.Substring(0, 1).ToLower();
                if (head == label)
                {
                    if (!button.Enabled)
                    {
                        button.Enabled = true;
                    }
                }
            }
        }

        public void IndexButtonEnabledAll(bool enabled)
        {
            for (int i = 0; i < indexButtonList.Count; i++)
            {
                indexButtonList[i].Enabled = enabled;
            }
        }

        public void IndexButtonEnabledAll()
        {
            IndexButtonEnabledAll(true);
        }

        public void IndexButtonDisabledAll()
        {
            IndexButtonEnabledAll(false);
        }
        #endregion

        /// <summary>
        /// With no subscriber to OnErrorEvent, the message is dropped and nothing is shown.
        /// </summary>
        private void ErrorNotifier(string msg)
        {
            if (OnErrorEvent != null)
            {
                OnErrorEvent(msg);
            }
        }

        #region pair list
        /// <summary>
        /// Header clicks (row -1) are ignored. JobNamePattern.txt is read again on each click to
        /// decide whether the job text is one of the job-name buttons, which sets JobBtnName.
        /// </summary>
        private void productGridView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }

            string[] jobBtnNames = addNewJobSearchBtn();
            if (jobBtnNames[0] == filterTextBox.Text || jobBtnNames[1] == filterTextBox.Text)
            {
                jobBtnName = filterTextBox.Text;
            }
            else
            {
                jobBtnName = null;
            }
            selectProductGridView(e.RowIndex);
        }

        /// <summary>
        /// Clears the previous pair, tells listeners, resets both OVF picks, and then loads the
        /// pairs of the clicked product.
        /// </summary>
        private void selectProductGridView(int row)
        {
            if (row < 0)
            {
                return;
            }
            selectedPair.Init();
            NotifyPairSelClearEvent();
            resetOvfIndex();
            SetPairInfo2Grid(row);
        }

        /// <summary>
        /// Turns the grid row into the full path "baseDir\name". An out-of-range row gives an empty
        /// path, and an empty grid returns false without loading.
        /// </summary>
        public bool SetPairInfo2Grid(int row)
        {
            if (productGridView.RowCount <= 0)
            {
                return false;
            }
            return SetPairInfo2Grid(GetProductNameFromGridView(row));
        }

        /// <summary>
        /// Setting CurrentCell to null in all three grids removes the focus rectangle, so no row
        /// looks chosen after a reload.
        /// </summary>
        public void ClearCurrentCell()
        {
            pairGridView.CurrentCell = null;
            productGridView.CurrentCell = null;
            ovfGridView.CurrentCell = null;
        }

        /// <summary>
        /// Load errors are written to the console and give null, so callers must check for null
        /// instead of catching exceptions.
        /// </summary>
        private ReportParameter GetReportParam(string rptname)
        {
            ReportFileInfo reportFile = new ReportFileInfo();
            try
            {
                reportFile.Load(rptname, false);
                return reportFile.GetParam();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message + "," + ex.StackTrace);
                return null;
            }
        }

        /// <summary>
        /// Same as the single-argument version but passes the extra info lines to
        /// ReportFileInfo.Load. Failures also give null.
        /// </summary>
        private ReportParameter GetReportParam(string rptname, List<string> info)
        {
            ReportFileInfo reportFile = new ReportFileInfo();
            try
            {
                reportFile.Load(rptname, false, info);
                return reportFile.GetParam();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message + "," + ex.StackTrace);
                return null;
            }
        }

        /// <summary>
        /// Times how long the ReportParameter constructor and the file read take and writes both to
        /// the console. A failed Read gives null.
        /// </summary>
        private ReportParameter GetReportParamSimple(string rptname)
        {
            DateTime start = DateTime.Now;
            ReportParameter reportParam = new ReportParameter(false);
            DateTime now = DateTime.Now;
            TimeSpan initTime = new TimeSpan(now.Ticks - start.Ticks);
            start = now;
            if (reportParam.Read(rptname))
            {
                TimeSpan readTime = new TimeSpan(DateTime.Now.Ticks - start.Ticks);
                Console.WriteLine("fname=" + Path.GetFileName(rptname) + ",init=" + initTime.ToString() + ",read=" + readTime.ToString() + "@OblelorJobWinLib.GetReportParam()");
                return reportParam;
            }
            return null;
        }

        /// <summary>
        /// The button acts on whichever box has keypad focus. For the job box it drops the barcode
        /// state and rebuilds the product list. For the 2D box it analyses a type-A barcode or
        /// raises the lot-scan event. For the sub box it reloads the pairs. For the lot box it does
        /// nothing.
        /// </summary>
        private void refButton_Click(object sender, EventArgs e)
        {
            if (filterFocusTextBox == filterTextBoxArray[0])
            {
                ClearBarcodeInputStatus();
            }
            else if (filterFocusTextBox == twoDimBCTextBox)
            {
                if (twoDimBarcodeInputMode)
                {
                    analyzeTwoDimBCTextBox(twoDimBCTextBox);
                }
                else if (lotScanInputEnabled)
                {
                    if (OnLotScanInputEvent != null)
                    {
                        OnLotScanInputEvent(twoDimBCTextBox, twoDimBCTextBox.Text.Trim());
                    }
                }
                return;
            }

            if (filterFocusTextBox == filterTextBoxArray[1])
            {
                SetPairInfo2Grid(selectedProductName);
            }
            else if (filterFocusTextBox == filterTextBoxArray[0])
            {
                CreateProductList();
            }
        }

        /// <summary>
        /// Each button's handler is detached while its state is set, so the product list is rebuilt
        /// once at the end instead of once per button. Disabled buttons keep their state.
        /// </summary>
        private void allCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox checkBox = (CheckBox)sender;
            bool check = checkBox.Checked;
            checkBox.BackColor = check ? Color.GreenYellow : Color.FromKnownColor(KnownColor.Control);

            for (int i = 0; i < indexButtonList.Count; i++)
            {
                CheckBox button = indexButtonList[i];
                button.CheckedChanged -= new EventHandler(JobWinControl_CheckedChanged);
                if (button.Enabled) indexButtonList[i].Checked = check;
                button.CheckedChanged += new EventHandler(JobWinControl_CheckedChanged);
            }
            CreateProductList();
        }

        private void pairGridView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0) return;
            GetPairInfo(e.RowIndex);
        }

        /// <summary>
        /// Builds the pair file path as product\Info\file plus .par or .mpr from the first selected
        /// product row. The pair number column is one-based and is stored zero-based, so a cell
        /// value of 3 gives Pno 2. With no selected product row, the path has no product part.
        /// </summary>
        private void GetPairInfo(int row)
        {
            string pairName = string.Empty;
            if (productGridView.Rows.Count <= 0) return;

            for (int i = 0; i < productGridView.Rows.Count; i++)
            {
                if (productGridView.Rows[i].Selected)
                {
                    pairName = GetProductNameFromGridView(i);
                    break;
                }
            }

            string pairFile = OblelorWinUtil.CellToString(pairGridView, row, 0);
            pairName = pairName + Path.DirectorySeparatorChar + "Info" + Path.DirectorySeparatorChar + pairFile;
            pairName += measMode ? ".mpr" : ".par";
            int pairNo = OblelorWinUtil.CellToInt(pairGridView, row, pairGridView.Columns["Column11"].Index);

            selectedPair.Name = pairName;
            selectedPair.Pno = pairNo - 1;
            NotifyPairSelected(pairName, pairNo - 1);
        }

        /// <summary>
        /// Gives an empty string for an out-of-range row, so callers receive an empty path instead
        /// of an exception.
        /// </summary>
        private string GetProductNameFromGridView(int row)
        {
            if (row < 0 || row >= productGridView.RowCount) return string.Empty;
            return baseDir + Path.DirectorySeparatorChar + OblelorWinUtil.CellToString(productGridView, row, 0);
        }

        /// <summary>
        /// During a 2D barcode reading, the Ex event carries the selectedPair fields plus the
        /// barcode. Every caller sets those fields to the same values before the call. Otherwise
        /// OnPairSelected gets the arguments as given.
        /// </summary>
        private void NotifyPairSelected(string name, int no)
        {
            if (TwoDimBcdReading && TwoDimBcdTypeAInfo != null)
            {
                NotifyPairSelectedEx(selectedPair.Name, selectedPair.Pno, TwoDimBcdTypeAInfo.Barcode, TwoDimBcdTypeAInfo);
            }
            else
            {
                if (OnPairSelected != null) OnPairSelected(name, no);
            }
        }

        private void NotifyPairSelectedEx(string name, int no, string bcd, object obj)
        {
            if (OnPairSelectedEx != null)
            {
                OnPairSelectedEx(name, no, bcd, obj);
            }
        }

        /// <summary>
        /// Raised only while NextPanelWhenPairIsOne is set, with true telling the host to move to
        /// the next panel.
        /// </summary>
        private void NotifyPairSelectedNext(string name, int no)
        {
            if (NextPanelWhenPairIsOne)
            {
                if (OnPairSelectedNext != null) OnPairSelectedNext(name, no, true);
            }
        }

        /// <summary>
        /// Listeners receive an empty name and pair 0 as the cleared state.
        /// </summary>
        private void NotifyPairSelClearEvent()
        {
            if (OnPairSelClearEvent != null) OnPairSelClearEvent(string.Empty, 0);
        }
        #endregion

        #region message
        public McLibs.AlarmMsg AlarmMessage
        {
            set { alarmMsg = value; }
        }

        public McLibs.DimMsg Message
        {
            set { dimMsg = value; }
        }

        /// <summary>
        /// Replaces each header with its message text, passing the current header as the default.
        /// The six data columns use one message set in SingleMachineMode and another otherwise. The
        /// lot label gets a trailing colon.
        /// </summary>
        public void ChangeLabel()
        {
            Column1.HeaderText = MsgNoToString.ToMsg(dimMsg, 33027, Column1.HeaderText);
            Column4.HeaderText = MsgNoToString.ToMsg(dimMsg, 33130, Column4.HeaderText);
            Column2.HeaderText = MsgNoToString.ToMsg(dimMsg, 33131, Column2.HeaderText);
            Column3.HeaderText = MsgNoToString.ToMsg(dimMsg, 33132, Column3.HeaderText);
            Column11.HeaderText = MsgNoToString.ToMsg(dimMsg, 33263, Column11.HeaderText);
            if (SingleMachineMode)
            {
                Column5.HeaderText = MsgNoToString.ToMsg(dimMsg, 33134, Column5.HeaderText);
                Column6.HeaderText = MsgNoToString.ToMsg(dimMsg, 33135, Column6.HeaderText);
                Column7.HeaderText = MsgNoToString.ToMsg(dimMsg, 33136, Column7.HeaderText);
                Column8.HeaderText = MsgNoToString.ToMsg(dimMsg, 33137, Column8.HeaderText);
                Column9.HeaderText = MsgNoToString.ToMsg(dimMsg, 33138, Column9.HeaderText);
                Column10.HeaderText = MsgNoToString.ToMsg(dimMsg, 33139, Column10.HeaderText);
            }
            else
            {
                Column5.HeaderText = MsgNoToString.ToMsg(dimMsg, 33893, Column5.HeaderText);
                Column6.HeaderText = MsgNoToString.ToMsg(dimMsg, 33894, Column6.HeaderText);
                Column7.HeaderText = MsgNoToString.ToMsg(dimMsg, 33895, Column7.HeaderText);
                Column8.HeaderText = MsgNoToString.ToMsg(dimMsg, 33896, Column8.HeaderText);
                Column9.HeaderText = MsgNoToString.ToMsg(dimMsg, 33897, Column9.HeaderText);
                Column10.HeaderText = MsgNoToString.ToMsg(dimMsg, 33898, Column10.HeaderText);
            }
            bkcNo.HeaderText = MsgNoToString.ToMsg(dimMsg, 33616, "BCD");
            toolNoLabel.Text = StrTools.AddLastStr(MsgNoToString.ToMsg(dimMsg, 33199, "ロット番号"), ":");
        }
        #endregion

        #region selection
        public void SelectedList()
        {
            SetSelectedProductName(selectedProductName);
        }

        /// <summary>
        /// Matches the base name of the path without case against column 0 and selects the first
        /// matching row. It loads that product's pairs and then tries to select the remembered
        /// pair. Returns false when the grid has no names, the product is absent, or the pair is
        /// not found.
        /// </summary>
        private bool SetSelectedProductName(string prdname)
        {
            string[] names = OblelorWinUtil.CellToStringArray(productGridView, 0);
            if (names == null) return false;

            string baseName = FileUtil.Basename(prdname).ToLower();
            for (int i = 0; i < names.Length; i++)
            {
                if (CompareString.Lower(names[i], baseName))
                {
                    productGridView.Rows[i].Selected = true;
                    SetPairInfo2Grid(prdname);
                    return SetSelectedPairName(selectedPair.Name, selectedPair.Pno);
                }
            }
            return false;
        }

        /// <summary>
        /// A row must match both the base file name without extension (ignoring case) and the
        /// one-based pair number. For example, "...\Info\P1.par" with pno 0 needs a row named P1
        /// with 1 in Column11. On a match it raises the pair-selected notification.
        /// </summary>
        private bool SetSelectedPairName(string pname, int pno)
        {
            string[] names = OblelorWinUtil.CellToStringArray(pairGridView, 0);
            if (names == null) return false;

            string baseName = FileUtil.BasenameWithoutExtension(pname).ToLower();
            int pairNo = pno + 1;
            for (int i = 0; i < names.Length; i++)
            {
                if (CompareString.Lower(names[i], baseName))
                {
                    int cellNo = OblelorWinUtil.CellToInt(pairGridView, i, pairGridView.Columns["Column11"].Index);
                    if (cellNo == pairNo)
                    {
                        pairGridView.Rows[i].Selected = true;
                        NotifyPairSelected(pname, pno);
                        return true;
                    }
                }
            }
            return false;
        }
        #endregion

        #region filter buttons
        /// <summary>
        /// Clears whichever box has keypad focus and empties the reader buffer. Clearing the job
        /// box also drops the 2D barcode state. The list is then refreshed for the new text.
        /// </summary>
        private void clrButton_Click(object sender, EventArgs e)
        {
            filterFocusTextBox.Text = "";
            filterFocusTextBox.Focus();
            if (filterFocusTextBox == filterTextBoxArray[0])
            {
                ClearBarcodeInputStatus();
            }
            clearKbdReadText();
            refreshProductOrPairList();
        }

        /// <summary>
        /// BS and DEL share this handler through their tags. BS removes the character before the
        /// caret and DEL removes the one at the caret. With "ABC" and the caret at 2, BS gives "AC"
        /// with the caret at 1, and DEL gives "AB". BS at position 0 or DEL at the end changes
        /// nothing. Any selected text is ignored.
        /// </summary>
        private void bsButton_Click(object sender, EventArgs e)
        {
            TextBox textBox = filterFocusTextBox;
            string text = textBox.Text;
            int pos = textBox.SelectionStart;
            string tag = OblelorWinUtil.GetControlTag(sender);
            int step = tag == "bs" ? -1 : 0;

            if (text.Length > 0 && !(pos == 0 && tag == "bs"))
            {
                pos += step;
                if (pos < text.Length)
                {
                    textBox.Text = text.Remove(pos, 1);
                    setPosition(pos);
                }
            }
            textBox.Focus();
        }

        /// <summary>
        /// Unchecking the button fires this handler again, but it returns at the first check. A
        /// label longer than one character, such as a job-name button, first empties the job text,
        /// so the name replaces it instead of being appended.
        /// </summary>
        private void filterButton_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox button = (CheckBox)sender;
            if (!button.Checked) return;

            if (filterTextBox.TextLength > 0 && button.Text.Length > 1)
            {
                filterTextBox.Text = "";
                clearKbdReadText();
            }
            setFilterTextbox(OblelorWinUtil.GetControlTag(sender));
            button.Checked = false;
        }

        /// <summary>
        /// A zero-length selection puts the caret at pos without highlighting anything, and the box
        /// gets focus back.
        /// </summary>
        private void setPosition(int pos)
        {
            TextBox textBox = filterFocusTextBox;
            textBox.SelectionStart = pos;
            textBox.SelectionLength = 0;
            filterFocusTextBox.Focus();
        }

        /// <summary>
        /// Inserts a key's text at the caret of the focused box. It refuses the input when the job
        /// box is disabled, when '*' is pressed in the job box under the RMS interlock, when the
        /// keyboard interlock applies with no logged-in user, or when the box is full. In Lowercase
        /// mode the tag is lowercased first. Any selected text is removed before inserting.
        /// </summary>
        private void setFilterTextbox(string str)
        {
            if (!filterTextBoxEnabled && filterFocusTextBox == filterTextBox)
            {
                return;
            }
            if (rmsActionMode == RmsInterLockTypeID.Active && filterFocusTextBox == filterTextBox && str == "*")
            {
                return;
            }
            if (kbdInterLockMode && userLevel == UserLevel.No)
            {
                return;
            }

            string input = buttonCharType == (int)ButtonCharTypeID.Lowercase ? str.ToLower() : str;
            TextBox textBox = filterFocusTextBox;
            // 48 characters is the limit for every box, checked in addition to the lot-length and
            // 2D MaxLength limits below.
            if (textBox.Text.Length > 48)
            {
                return;
            }
            if (textBox == twoDimBCTextBox && textBox.TextLength >= twoDimBCTextBox.MaxLength)
            {
                return;
            }
            if (textBox == toolNoTextBox)
            {
                if (textBox.Text.Length >= maxLotNoLength)
                {
                    return;
                }
            }

            if (textBox.SelectedText.Length > 0)
            {
                textBox.Text = textBox.Text.Remove(textBox.SelectionStart, textBox.SelectionLength);
            }
            // Editing the job text by hand means it no longer matches the scanned barcode, so the
            // barcode state is dropped.
            if (textBox == filterTextBox)
            {
                ClearBarcodeInputStatus();
            }

            int pos = textBox.SelectionStart;
            textBox.Text = textBox.Text.Insert(pos, input);
            pos += input.Length;
            setPosition(pos);
            textBox.Focus();
        }

        /// <summary>
        /// Moves the caret one place left or right, using the button tag. A move that would go
        /// before 0 or past the end is ignored.
        /// </summary>
        private void moveButton_Click(object sender, EventArgs e)
        {
            TextBox textBox = filterFocusTextBox;
            int pos = textBox.SelectionStart;
            string tag = OblelorWinUtil.GetControlTag(sender);
            pos += tag == "back" ? -1 : 1;
            if (pos >= 0 && pos <= textBox.TextLength)
            {
                setPosition(pos);
            }
            textBox.Focus();
        }
        #endregion

        #region ovf selection
        /// <summary>
        /// Switches between the OVF grid and the pair grid, and shows the face selector only in OVF
        /// mode. The host is then notified with the original sender and event arguments.
        /// </summary>
        private void ovfSelCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox checkBox = (CheckBox)sender;
            CheckBoxColor checkBoxColor = new CheckBoxColor();
            checkBoxColor.ChangeColor(checkBox);
            checkBoxColor = null;

            ovfSelectMode = checkBox.Checked;
            changeDataSelectList(ovfSelectMode);
            faceSelGroupBox.Visible = ovfSelectMode;

            if (OnOvfSelectCheckedChange != null)
            {
                OnOvfSelectCheckedChange(sender, e);
            }
        }

        /// <summary>
        /// Exactly one of the two grids is visible, docked and in front. Calling the fill method
        /// with null refreshes it without a product, and both OVF picks are reset.
        /// </summary>
        private void changeDataSelectList(bool ovfMode)
        {
            if (ovfMode)
            {
                pairGridView.Visible = false;
                ovfGridView.Visible = true;
                ovfGridView.BringToFront();
                ovfGridView.Dock = DockStyle.Fill;
                SetOvfData2Grid(null);
            }
            else
            {
                ovfGridView.Visible = false;
                pairGridView.Visible = true;
                pairGridView.BringToFront();
                pairGridView.Dock = DockStyle.Fill;
                SetPairInfo2Grid(null);
            }
            faceSelGroupBox.Visible = ovfMode;
            resetOvfIndex();
        }

        /// <summary>
        /// Fires both for the radio button that loses its check and for the one that gains it. Only
        /// the checked one updates selectedOvfFace, so both get the color of the current face:
        /// GreenYellow for Top, Yellow for Bottom and LightSalmon for Both.
        /// </summary>
        private void ovfFaceRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton radioButton = (RadioButton)sender;
            CheckBoxColor checkBoxColor = new CheckBoxColor();
            Color color = Color.Empty;

            if (radioButton == topRadioButton && radioButton.Checked)
            {
                selectedOvfFace = (int)SelectedOvfFaceID.Top;
            }
            else if (radioButton == botRadioButton && radioButton.Checked)
            {
                selectedOvfFace = (int)SelectedOvfFaceID.Bottom;
            }
            else if (radioButton == bothRadioButton && radioButton.Checked)
            {
                selectedOvfFace = (int)SelectedOvfFaceID.Both;
            }

            color = ovfSelColor[selectedOvfFace];
            checkBoxColor.CheckedColor = color;
            checkBoxColor.ChangeColor(radioButton);
            checkBoxColor = null;
        }

        /// <summary>
        /// Both selects the row for top and bottom together. Clicking the selected row again for a
        /// single face clears it. After a single-face pick, the radio moves to the other face so
        /// the next click fills that side. After Both it returns to Top. The selection then goes to
        /// the host by OnOvfSelected.
        /// </summary>
        private void ovfGridView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            int row = e.RowIndex;
            if (selectedOvfFace == (int)SelectedOvfFaceID.Both)
            {
                selectedOvfIndex[0] = row;
                selectedOvfIndex[1] = row;
            }
            else
            {
                if (selectedOvfIndex[selectedOvfFace] == row)
                {
                    selectedOvfIndex[selectedOvfFace] = -1;
                }
                else
                {
                    selectedOvfIndex[selectedOvfFace] = row;
                }
            }

            // The grid is redrawn so the new top and bottom picks show before the radio button
            // moves on.
            SetOvfData2Grid(selectedProductName);

            if (selectedOvfFace == (int)SelectedOvfFaceID.Both)
            {
                topRadioButton.Checked = true;
            }
            else if (selectedOvfIndex[selectedOvfFace] == row)
            {
                if (selectedOvfFace == (int)SelectedOvfFaceID.Top) botRadioButton.Checked = true;
                else if (selectedOvfFace == (int)SelectedOvfFaceID.Bottom) topRadioButton.Checked = true;
            }

            if (OnOvfSelected != null) OnOvfSelected(selectedPairParam);
        }

        /// <summary>
        /// -1 in both slots means no top or bottom OVF row is chosen.
        /// </summary>
        private void resetOvfIndex()
        {
            selectedOvfIndex[0] = -1;
            selectedOvfIndex[1] = -1;
        }

        private void deselOvfButton_Click(object sender, EventArgs e)
        {
            resetOvfIndex();
            SetOvfData2Grid(selectedProductName);
        }
        #endregion

        #region filter TextBox events
        /// <summary>
        /// Shared by the job, sub and lot boxes. The clicked box becomes the target for on-screen
        /// keys and is highlighted.
        /// </summary>
        private void filterTextBox_Click(object sender, EventArgs e)
        {
            filterFocusTextBox = (TextBox)sender;
            filterTextBoxChangeColor();
        }

        private void filterTextBox_DoubleClick(object sender, EventArgs e)
        {
            ((TextBox)sender).SelectAll();
        }

        /// <summary>
        /// Highlights the focused one of the three filter boxes and resets the others. The 2D box
        /// is always reset, so callers that focus it color it again afterwards.
        /// </summary>
        private void filterTextBoxChangeColor()
        {
            for (int i = 0; i < filterTextBoxArray.Length; i++)
            {
                if (filterTextBoxArray[i] == filterFocusTextBox)
                {
                    filterTextBoxArray[i].BackColor = Color.GreenYellow;
                }
                else
                {
                    filterTextBoxArray[i].BackColor = Color.FromKnownColor(KnownColor.Window);
                }
            }
            twoDimBCTextBox.BackColor = Color.FromKnownColor(KnownColor.Window);
        }

        private void setCapsButtonCharType()
        {
            if (buttonCharType == (int)ButtonCharTypeID.Uppercase)
            {
                charTypeButton.Text = "AA";
            }
            else if (buttonCharType == (int)ButtonCharTypeID.Lowercase)
            {
                charTypeButton.Text = "aa";
            }
            else if (buttonCharType == (int)ButtonCharTypeID.Ignorecase)
            {
                charTypeButton.Text = "Aa";
            }
        }

        /// <summary>
        /// Cycles Uppercase, then Lowercase, then Ignorecase, then back to Uppercase. It relabels
        /// the letter keys and the case button to match.
        /// </summary>
        private void charTypeButton_Click(object sender, EventArgs e)
        {
            if (buttonCharType == (int)ButtonCharTypeID.Uppercase)
            {
                buttonCharType = (int)ButtonCharTypeID.Lowercase;
            }
            else if (buttonCharType == (int)ButtonCharTypeID.Lowercase)
            {
                buttonCharType = (int)ButtonCharTypeID.Ignorecase;
            }
            else if (buttonCharType == (int)ButtonCharTypeID.Ignorecase)
            {
                buttonCharType = (int)ButtonCharTypeID.Uppercase;
            }
            setCheckButtonLabel();
            setCapsButtonCharType();
        }

        private void setCheckButtonLabel()
        {
            if (buttonCharType == (int)ButtonCharTypeID.Lowercase) setCheckButtonLowercaseLabel();
            else setCheckButtonUppercaseLabel();
        }

        /// <summary>
        /// Only tags starting with A to Z are relabelled. Digits and symbols stay as they are, and
        /// a job-name tag that starts with an uppercase letter is lowercased as a whole.
        /// </summary>
        private void setCheckButtonLowercaseLabel()
        {
            for (int i = 0; i < indexButtonList.Count; i++)
            {
                string tag = (string)indexButtonList[i].Tag;
                if (tag[0] >= 'A' && tag[0] <= 'Z')
                {
                    indexButtonList[i].Text = tag.ToLower();
                }
            }
        }

        private void setCheckButtonUppercaseLabel()
        {
            for (int i = 0; i < indexButtonList.Count; i++)
            {
                string tag = (string)indexButtonList[i].Tag;
                if (tag[0] >= 'A' && tag[0] <= 'Z')
                {
                    indexButtonList[i].Text = tag;
                }
            }
        }

        /// <summary>
        /// Reloads the pairs when the sub box has focus. In QR mode, nothing runs while the lot box
        /// has focus. Otherwise the wildcard product search runs, whatever wildCardMode is.
        /// </summary>
        private void refreshProductOrPairList()
        {
            if (filterFocusTextBox == filterTextBoxArray[1])
            {
                SetPairInfo2Grid(selectedProductName);
            }
            else if (qrcodeJobSearchEnabled)
            {
                if (filterFocusTextBox != toolNoTextBox)
                {
                    CreateProductListByWildCard();
                }
            }
            else
            {
                CreateProductListByWildCard();
            }
        }

        /// <summary>
        /// The timer is created on the first Enter into the job or sub box. Only Std mode arms it
        /// here, with jobSearchWaitTime; other modes stop it and search on Enter instead.
        /// </summary>
        private void filterTextBox_Enter(object sender, EventArgs e)
        {
            if (filterFocusChgTextTimer == null)
            {
                filterFocusChgTextTimer = new Timer();
                filterFocusChgTextTimer.Tick += new EventHandler(filterFocusChgTextTimer_Tick);
                filterFocusChgTextTimer.Interval = 3000;
            }

            if (jobSearchType != JobSearchTypeID.Std)
            {
                filterFocusChgTextTimer.Enabled = false;
            }
            else if (!filterFocusChgTextTimer.Enabled)
            {
                filterFocusChgTextTimer.Enabled = true;
                filterFocusChgTextTimer.Interval = jobSearchWaitTime;
            }
        }

        /// <summary>
        /// The search runs only after a tick finds the text unchanged since the previous tick. With
        /// 500 ms, typing "AB" and pausing gives: tick 1 sees "AB" against "" and re-arms, then
        /// tick 2 sees "AB" again and searches. The timer then stays off until the next Enter.
        /// </summary>
        private void filterFocusChgTextTimer_Tick(object sender, EventArgs e)
        {
            filterFocusChgTextTimer.Enabled = false;
            if (filterFocusTextBox.Text == filterFocusTextBoxBefText)
            {
                refreshProductOrPairList();
            }
            else
            {
                filterFocusChgTextTimer.Enabled = true;
            }
            filterFocusTextBoxBefText = filterFocusTextBox.Text;
        }

        /// <summary>
        /// Stops the debounce and forgets the last text, so re-entering the box starts a fresh
        /// comparison.
        /// </summary>
        private void filterTextBox_Leave(object sender, EventArgs e)
        {
            filterFocusChgTextTimer.Enabled = false;
            filterFocusTextBoxBefText = string.Empty;
        }

        /// <summary>
        /// Cuts barcodeTrimStartLength characters from the front and barcodeTrimEndLength from the
        /// end. "XXJOB123YY" with 2 and 2 gives "JOB123", or "JOB123-YY" when barcodeTrimEndCharUse
        /// is "-". Text no longer than both counts together is returned unchanged, and
        /// barcodeTrimEndChar is reset on every call.
        /// </summary>
        private string excludeString(string str)
        {
            string result = str;
            barcodeTrimEndChar = string.Empty;

            if (barcodeTrimStartLength <= 0 && barcodeTrimEndLength <= 0)
            {
                return result;
            }

            int length = str.Length;
            if (length <= barcodeTrimStartLength + barcodeTrimEndLength)
            {
                return result;
            }

            length = str.Length - (barcodeTrimStartLength + barcodeTrimEndLength);
            result = str.Substring(barcodeTrimStartLength, length);

            if (!string.IsNullOrEmpty(barcodeTrimEndCharUse))
            {
                int endStart = str.Length - barcodeTrimEndLength;
                barcodeTrimEndChar = barcodeTrimEndCharUse + str.Substring(endStart, barcodeTrimEndLength);
                result += barcodeTrimEndChar;
            }
            return result;
        }

        /// <summary>
        /// Shared by the job, sub and lot boxes. Enter cleans the box text, refreshes the list and
        /// moves keypad focus to the next box. In the job box it first decides whether the text
        /// came from a reader. Other keys are buffered in readText and may be blocked by the
        /// interlocks.
        /// </summary>
        private void filterTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            bool keyboardInput = true;
            bool enterKey = e.KeyChar == (char)Keys.Enter || e.KeyChar == (char)Keys.Return;

            if (sender == filterTextBox)
            {
                if (enterKey)
                {
                    // If the keyboard interlock judges the burst to be hand typing, the buffer is
                    // cleared and the job box is set to it, which empties the box with no search.
                    if (!inputFromBarcodeReader())
                    {
                        clearKbdReadText();
                        filterTextBox.Text = readText;
                        return;
                    }
                    // For reader input the box gets the buffered characters. When the interlock is
                    // off, inputFromBarcodeReader has already set the buffer to the trimmed box
                    // text.
                    filterTextBox.Text = readText;
                    readText = string.Empty;
                    keyboardInput = false;
                }
                else
                {
                    // Characters are buffered before the interlock below may block them. A blocked
                    // reader burst is still put back into the box on Enter.
                    readText += e.KeyChar;
                }
            }

            // Restarts the burst clock whenever the buffer is empty, so the time is measured from
            // the first character of a burst.
            if (readText.Length <= 0)
            {
                keyDownStart = DateTime.Now;
            }

            if (enterKey)
            {
                TextBox textBox = (TextBox)sender;
                if (textBox == filterTextBoxArray[0])
                {
                    // Configured trim characters are stripped first, then the fixed start and end
                    // counts. The cleaned text is written back, and the barcode state is dropped.
                    string text = trimTextByBarcodeTextTrimChars(textBox.Text);
                    text = excludeString(text);
                    if (NextPanelWhenPairIsOne)
                    {
                        if (numOfFilters == 1 && !barcodeTextBoxVisible)
                        {
                            jobNameKeyPressed = true;
                        }
                        else if (numOfFilters == 2 && !barcodeTextBoxVisible && EcsOpcServerEnabled)
                        {
                            jobNameKeyPressed = true;
                        }
                    }
                    filterTextBoxArray[0].Text = text;
                    ClearBarcodeInputStatus();
                }

                refreshProductOrPairList();

                // On a job search with no results and the error option on, the pair is cleared and
                // focus stays on the job box.
                if (!checkProductListCount(textBox))
                {
                    NotifyPairSelClearEvent();
                    return;
                }

                // Focus moves from the job box to the sub box when it is shown and at least two
                // filters are visible, otherwise to the lot box when there are three filters. The
                // sub box leads to the lot box or back to the job box. The lot box always returns
                // to the job box.
                int nextIndex = 0;
                if (textBox == filterTextBoxArray[0])
                {
                    if (numOfFilters < 2)
                    {
                        nextIndex = 0;
                    }
                    else if (barcodeTextBoxVisible)
                    {
                        nextIndex = 1;
                    }
                    else
                    {
                        nextIndex = (numOfFilters < 3) ? 0 : 2;
                    }
                }
                else if (textBox == filterTextBoxArray[1])
                {
                    nextIndex = (numOfFilters < 3) ? 0 : 2;
                }
                else if (textBox == filterTextBoxArray[2])
                {
                    // The lot text is cleaned in a fixed order: cut the start, remove the
                    // configured span, strip trim characters, then remove the job-name prefix and
                    // pad. Each step works on the output of the one before.
                    string lotNo = lotNoTextTrimStart(textBox.Text);
                    lotNo = removeTextByChars(lotNo);
                    lotNo = trimTextByBarcodeTextTrimChars(lotNo);
                    lotNo = extractLotFromText(lotNo);
                    textBox.Text = lotNo;
                    nextIndex = 0;
                    if (NextPanelWhenPairIsOne)
                    {
                        jobNameKeyPressed = true;
                        SetPairInfo2Grid(selectedProductName);
                    }
                }

                filterFocusTextBox = filterTextBoxArray[nextIndex];
                filterFocusTextBox.Focus();
                filterTextBoxChangeColor();
                filterFocusTextBox.SelectAll();
            }
            else
            {
                // The RMS interlock blocks only '*' in the job box. The keyboard interlock blocks
                // every typed character, so only a reader burst rebuilt on Enter reaches the box.
                if (rmsActionMode == RmsInterLockTypeID.Active && filterFocusTextBox == filterTextBox && e.KeyChar == '*')
                {
                    e.Handled = true;
                }
                if (kbdInterLockMode && keyboardInput)
                {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Each time the control becomes visible, the job box gets focus with its text selected, so
        /// new input overwrites it.
        /// </summary>
        private void JobWinControl_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible)
            {
                filterTextBox.Select();
                filterTextBox.SelectAll();
            }
        }
        #endregion

        #region lot no
        public string GetLotNo()
        {
            return toolNoTextBox.Text.Trim();
        }

        /// <summary>
        /// Reads ExtractLotNoFromJobNo when set, so that flag must be set first. While extracting,
        /// the lot box accepts as many characters as the job box, because the scan still contains
        /// the job name.
        /// </summary>
        public int MaxLotNoLength
        {
            set
            {
                maxLotNoLength = value;
                if (ExtractLotNoFromJobNo)
                {
                    toolNoTextBox.MaxLength = filterTextBoxArray[0].MaxLength;
                }
                else
                {
                    toolNoTextBox.MaxLength = maxLotNoLength;
                }
            }
        }

        public bool LotNoLengthCheck
        {
            get { return lotNoLengthCheck; }
            set { lotNoLengthCheck = value; }
        }

        /// <summary>
        /// Checks the 2D box in lot-scan mode and the lot box otherwise. Any space fails. The
        /// length rules run only when lotNoLengthCheck is on. Failures raise OnErrorEvent and
        /// return false.
        /// </summary>
        public bool CheckLotNoLength()
        {
            string msg = string.Empty;
            string lotNo = toolNoTextBox.Text.Trim();
            if (lotScanInputEnabled)
            {
                lotNo = twoDimBCTextBox.Text.Trim();
            }

            if (lotNo.Contains(" "))
            {
                msg = MsgNoToString.ToMsg(alarmMsg, 32095, "空白が含まれています") + ", The space character exists !";
                ErrorNotifier(msg);
                return false;
            }

            if (lotNoLengthCheck)
            {
                msg = checkLotNoLengthByNoList(lotNo);
                if (msg.Length > 0)
                {
                    ErrorNotifier(msg);
                    return false;
                }
            }
            return true;
        }

        public void SetFocusInFilterTextBox()
        {
            filterFocusTextBox = filterTextBoxArray[0];
            filterFocusTextBox.Focus();
            filterTextBoxChangeColor();
            filterFocusTextBox.SelectAll();
        }

        public void ToolNoTextBoxClear()
        {
            toolNoTextBox.Text = "";
        }

        public void JobNameTextBoxClear()
        {
            filterTextBox.Text = "";
            jobNameKeyPressed = false;
        }

        public void BarCodeTextBoxClear()
        {
            subFilterTtextBox.Text = "";
        }

        /// <summary>
        /// Reports "product not found" only when the option is on, the box is the job box, its
        /// trimmed text is non-empty and the product grid is empty. Every other case passes.
        /// </summary>
        private bool checkProductListCount(TextBox tbox)
        {
            if (!ShowProductNameSearchError)
            {
                return true;
            }
            if (tbox == null || filterTextBoxArray[0] == null)
            {
                return true;
            }
            if (tbox != filterTextBoxArray[0])
            {
                return true;
            }

            string text = tbox.Text.Trim();
            if (text.Length <= 0)
            {
                return true;
            }
            if (productGridView.RowCount > 0)
            {
                return true;
            }

            ErrorNotifier(MsgNoToString.ToMsg(alarmMsg, 32111, "指定された製品名が存在しません。") + Environment.NewLine + text);
            return false;
        }

        public bool ShowProductNameSearchError
        {
            get { return showProductNameSearchError; }
            set { showProductNameSearchError = value; }
        }

        /// <summary>
        /// Setting false detaches the job box key handler, which turns off Enter handling and
        /// reader detection. Setting true later does not attach it again.
        /// </summary>
        public bool CodeReaderUse
        {
            set
            {
                codeReaderUse = value;
                if (!codeReaderUse)
                {
                    filterTextBox.KeyPress -= new KeyPressEventHandler(filterTextBox_KeyPress);
                }
            }
        }

        public bool ImportFileDateCheck
        {
            set { importFileDateCheck = value; }
        }

        public string ImportFileDateCheckDir
        {
            set { importFileDateCheckDir = value; }
        }

        public int BarcodeTrimEndLength
        {
            set
            {
                // The up-down control's handler is detached while its value is synchronised, so
                // the assignment does not loop back into the field. Values outside the control's 0
                // to 32 range make NumericUpDown throw.
                barcodeTrimEndLength = value;
                trimEndLengUpDown.ValueChanged -= new EventHandler(trimLengthUpDown_ValueChanged);
                trimEndLengUpDown.Value = barcodeTrimEndLength;
                trimEndLengUpDown.ValueChanged += new EventHandler(trimLengthUpDown_ValueChanged);
            }
        }

        public int BarcodeTrimStartLength
        {
            set
            {
                barcodeTrimStartLength = value;
                trimStartLengUpDown.ValueChanged -= new EventHandler(trimLengthUpDown_ValueChanged);
                trimStartLengUpDown.Value = barcodeTrimStartLength;
                trimStartLengUpDown.ValueChanged += new EventHandler(trimLengthUpDown_ValueChanged);
            }
        }

        public string BarcodeDelimiter
        {
            set
            {
                // A null or empty delimiter is stored as an empty string.
                if (!string.IsNullOrEmpty(value))
                {
                    barcodeDelimiter = value;
                }
                else
                {
                    barcodeDelimiter = string.Empty;
                }
            }
        }

        public bool ExtractLotNoFromJobNo
        {
            get { return extractLotNoFromJobNo; }
            set { extractLotNoFromJobNo = value; }
        }

        public string LotNoPaddingChar
        {
            set { lotNoPaddingChar = value; }
        }

        public bool LotNoPaddingEnd
        {
            set { lotNoPaddingEnd = value; }
        }

        public bool BarcodeTextBoxVisible
        {
            set
            {
                // Also decides where Enter in the job box moves focus, so changing it changes the
                // input order as well as the layout.
                barcodeTextBoxVisible = value;
                subFilterTtextBox.Visible = barcodeTextBoxVisible;
                underBarLabel1.Visible = barcodeTextBoxVisible;
            }
        }

        /// <summary>
        /// When extraction is on and the lot text starts with the job name (ignoring case, after
        /// skipping barcodeTrimStartLength characters), the rest becomes the lot number. With job
        /// "job1" and scan "JOB1A2B3" the result is "A2B3". With length checking, padding "0" and a
        /// maximum of 8, that becomes "A2B30000", or "0000A2B3" when padding goes in front. Longer
        /// results are cut to 8.
        /// </summary>
        private string extractLotFromText(string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return string.Empty;
            }

            string lotNo = str;
            if (!extractLotNoFromJobNo)
            {
                return lotNo;
            }

            string jobName = filterTextBoxArray[0].Text.ToLower();
            if (string.IsNullOrEmpty(jobName))
            {
                return lotNo;
            }

            // The job box may end with the suffix excludeString added, so that many characters are
            // removed from the job name before matching.
            if (barcodeTrimEndChar.Length > 0)
            {
                if (jobName.Length > barcodeTrimEndChar.Length)
                {
                    jobName = jobName.Remove(jobName.Length - barcodeTrimEndChar.Length, barcodeTrimEndChar.Length);
                }
            }

            int jobNameLength = jobName.Length;
            string lowerText = str.ToLower();
            // A lot text shorter than the job name plus the start cut cannot contain the job name,
            // so it is returned as is.
            if (jobNameLength + barcodeTrimStartLength > lowerText.Length)
            {
                return lotNo;
            }

            string trimmed = lotNo;
            if (barcodeTrimStartLength < lowerText.Length)
            {
                trimmed = str.Substring(barcodeTrimStartLength, str.Length - barcodeTrimStartLength);
                lowerText = trimmed.ToLower();
            }

            if (lowerText.StartsWith(jobName.ToLower()))
            {
                int start = jobNameLength;
                int length = lowerText.Length - start;
                if (length > 0)
                {
                    lotNo = trimmed.Substring(start, length);
                }
                else
                {
                    lotNo = string.Empty;
                }
            }

            if (!lotNoLengthCheck || string.IsNullOrEmpty(lotNoPaddingChar))
            {
                return lotNo;
            }

            if (maxLotNoLength < lotNo.Length)
            {
                lotNo = lotNo.Substring(0, maxLotNoLength);
            }
            else if (maxLotNoLength > lotNo.Length)
            {
                string padding = string.Empty;
                for (int i = 0; i < maxLotNoLength - lotNo.Length; i++)
                {
                    padding += lotNoPaddingChar;
                }
                if (lotNoPaddingEnd)
                {
                    lotNo += padding;
                }
                else
                {
                    lotNo = padding + lotNo;
                }
            }
            return lotNo;
        }

        public bool JobNoParamGroupBoxVisible
        {
            set
            {
                jobNoSettingGroupBox.Visible = value;
            }
        }

        public bool ExcludeJobNoUpDownVisible
        {
            set
            {
                trimEndLengUpDown.Visible = value;
                trimStartLengUpDown.Visible = value;
                label2.Visible = value;
                label3.Visible = value;
            }
        }

        /// <summary>
        /// Toggles the trim-length editor, and the button shows "-" while it is open.
        /// </summary>
        private void jobNoParamDispButton_Click(object sender, EventArgs e)
        {
            Button button = (Button)sender;
            string text = button.Text;
            bool visible = false;
            if (text == "+")
            {
                visible = true;
                text = "-";
            }
            else
            {
                text = "+";
            }
            ExcludeJobNoUpDownVisible = visible;
            button.Text = text;
        }

        /// <summary>
        /// Writes the edited value straight into the trim count, which excludeString and
        /// extractLotFromText use on the next Enter.
        /// </summary>
        private void trimLengthUpDown_ValueChanged(object sender, EventArgs e)
        {
            NumericUpDown upDown = (NumericUpDown)sender;
            if (upDown == trimEndLengUpDown)
            {
                barcodeTrimEndLength = (int)trimEndLengUpDown.Value;
            }
            else if (upDown == trimStartLengUpDown)
            {
                barcodeTrimStartLength = (int)trimStartLengUpDown.Value;
            }
        }

        public UserLevel UserLevel
        {
            set { userLevel = value; }
        }

        public string BarcodeTrimEndCharUse
        {
            set { barcodeTrimEndCharUse = value; }
        }

        /// <summary>
        /// Takes effect the next time filterTextBox_Enter arms the timer. A timer that is already
        /// running keeps its interval.
        /// </summary>
        public void SetJobSearchWaitTime(int value)
        {
            jobSearchWaitTime = value;
        }

        /// <summary>
        /// Stores a copy, so later changes to the caller's list do not change the allowed lengths.
        /// Null turns the list check off.
        /// </summary>
        public void SetLotNoLengthList(List<int> noList)
        {
            if (noList == null)
            {
                lotNoLengthList = null;
            }
            else
            {
                lotNoLengthList = new List<int>();
                lotNoLengthList.AddRange(noList);
            }
        }

        /// <summary>
        /// A non-empty length list takes precedence: the text must match one listed length. For
        /// list [8,10] and length 9, the message ends with ",8,10". Without a list and with
        /// checking off, the result is empty. Otherwise the environment Min to Max range applies
        /// when UserOption1 is set, and exactly maxLotNoLength is required when it is not. An empty
        /// result means the text is valid.
        /// </summary>
        private string checkLotNoLengthByNoList(string text)
        {
            string msg = "";
            bool found = false;

            if (lotNoLengthList != null && lotNoLengthList.Count > 0)
            {
                string lengths = "";
                for (int i = 0; i < lotNoLengthList.Count; i++)
                {
                    if (text.Length == lotNoLengthList[i])
                    {
                        found = true;
                        break;
                    }
                    lengths = lengths + "," + lotNoLengthList[i].ToString();
                }
                if (!found)
                {
                    msg = MsgNoToString.ToMsg(alarmMsg, 32133, "Lot番号の長さが違います。") + lengths;
                }
                return msg;
            }

            if (!lotNoLengthCheck)
            {
                return msg;
            }

            OblelorEnvParamEDi envParam = new OblelorEnvParamEDi();
            envParam.Read();
            if (envParam.UserOption1)
            {
                if (text.Length > envParam.LotNoLengthRange.Max || text.Length < envParam.LotNoLengthRange.Min)
                {
                    msg = MsgNoToString.ToMsg(alarmMsg, 32133, "Lot番号の長さが違います。")
                        + "Min = " + envParam.LotNoLengthRange.Min
                        + ", Max = " + envParam.LotNoLengthRange.Max
                        + ", Text = " + text.Length;
                }
            }
            else
            {
                if (text.Length < maxLotNoLength)
                {
                    msg = MsgNoToString.ToMsg(alarmMsg, 32095, "ロット名の文字数が不足しています。") + ", " + maxLotNoLength.ToString();
                }
                else if (text.Length > maxLotNoLength)
                {
                    msg = MsgNoToString.ToMsg(alarmMsg, 32096, "ロット名の文字数が超えています。") + ", " + maxLotNoLength.ToString();
                }
            }
            return msg;
        }
        #endregion

        #region two dimensional barcode
        /// <summary>
        /// Shows or hides the 2D box, and decides whether refButton analyses it as a type-A
        /// barcode.
        /// </summary>
        public void SetTwoDimBarcodeInputTypeA(bool mode)
        {
            twoDimBarcodeInputMode = mode;
            twoDimBCTextBox.Visible = mode;
        }

        /// <summary>
        /// Reads DigitDef.txt on every call. The text must have exactly the defined length, or at
        /// most that length when LessEqual is set; otherwise an exception with the message is
        /// thrown. A valid barcode is split into its fields, and the 2D box limit becomes the
        /// defined length.
        /// </summary>
        public BarcodeTypeA GetBarcodeTypeA(string text)
        {
            BarcodeTypeA barcode = new BarcodeTypeA();
            BarcodeDigitInfo digitInfo = new BarcodeDigitInfo();
            string digitDefFile = CommonPath + "\\Barcode\\DigitDef.txt";
            digitInfo.Load(digitDefFile);

            if ((text.Length != digitInfo.MaxBarcodeLength && !digitInfo.LessEqual) ||
                (text.Length > digitInfo.MaxBarcodeLength && digitInfo.LessEqual))
            {
                string msg = MsgNoToString.ToMsg(alarmMsg, 32147, "A barcode characters's length is lacking.")
                    + Environment.NewLine + "Length=" + digitInfo.MaxBarcodeLength;
                throw new Exception(msg);
            }

            barcode.DigitInfo = digitInfo;
            barcode.Barcode = text;
            barcode.SubString();
            twoDimBCTextBox.MaxLength = barcode.DigitInfo.MaxBarcodeLength;
            return barcode;
        }

        /// <summary>
        /// filterTextBoxChangeColor resets the 2D box, so the highlight is applied after it.
        /// </summary>
        private void twoDimBCTextBox_Click(object sender, EventArgs e)
        {
            TextBox textBox = (TextBox)sender;
            filterFocusTextBox = textBox;
            filterTextBoxChangeColor();
            textBox.BackColor = Color.GreenYellow;
        }

        private void twoDimBCTextBox_DoubleClick(object sender, EventArgs e)
        {
            TextBox textBox = (TextBox)sender;
            textBox.BackColor = Color.GreenYellow;
            if (textBox.TextLength > 0)
            {
                textBox.SelectAll();
            }
        }

        /// <summary>
        /// SetLotScanInputMode and SetQRcodeJobSearchEnabled replace this handler with their own.
        /// </summary>
        private void twoDimBCTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter || e.KeyChar == (char)Keys.Return)
            {
                analyzeTwoDimBCTextBox(sender);
            }
        }

        /// <summary>
        /// Clears the current pair first, then validates the barcode length and its board size,
        /// thickness and recipe codes. Any failure drops the barcode state, selects the text for
        /// rescanning, reports the error and empties the job and sub filters. On success it keeps a
        /// copy of the barcode, puts its job name and part number into the filters, refreshes the
        /// list and colours the filter panel green.
        /// </summary>
        private void analyzeTwoDimBCTextBox(object sender)
        {
            selectedPair.Init();
            NotifyPairSelClearEvent();

            BarcodeTypeA barcode;
            TextBox textBox = (TextBox)sender;
            try
            {
                barcode = GetBarcodeTypeA(textBox.Text);
            }
            catch (Exception ex)
            {
                ClearBarcodeInputStatus();
                textBox.SelectAll();
                ErrorNotifier(ex.Message + Environment.NewLine + ex.StackTrace);
                clearProductOrPairList();
                return;
            }

            if (barcode == null)
            {
                ClearBarcodeInputStatus();
                textBox.SelectAll();
                ErrorNotifier(MsgNoToString.ToMsg(alarmMsg, 32146, "Failed in analyzing a barcode character.") + "Text=" + textBox.Text);
                clearProductOrPairList();
                return;
            }

            try
            {
                checkTwoDimInfo(textBox, barcode);
            }
            catch (Exception ex)
            {
                ClearBarcodeInputStatus();
                textBox.SelectAll();
                ErrorNotifier(ex.Message + Environment.NewLine + ex.StackTrace);
                clearProductOrPairList();
                return;
            }

            TwoDimBcdReading = true;
            TwoDimBcdTypeAInfo = new BarcodeTypeA(barcode);
            if (textBox.Text.Length > 0)
            {
                textBox.SelectAll();
            }
            filterTextBoxArray[0].Text = barcode.JobName;
            filterTextBoxArray[1].Text = barcode.PartNo;
            refreshProductOrPairList();
            BarcodeInputNotification();
        }

        /// <summary>
        /// Builds the same path and zero-based number as GetPairInfo, but raises
        /// OnPairSelectedNext, and only while NextPanelWhenPairIsOne is set.
        /// </summary>
        private void GetPairInfo_New(int row)
        {
            string pairName = string.Empty;
            if (productGridView.Rows.Count <= 0) return;

            for (int i = 0; i < productGridView.Rows.Count; i++)
            {
                if (productGridView.Rows[i].Selected)
                {
                    pairName = GetProductNameFromGridView(i);
                    break;
                }
            }

            string pairFile = OblelorWinUtil.CellToString(pairGridView, row, 0);
            pairName = pairName + Path.DirectorySeparatorChar + "Info" + Path.DirectorySeparatorChar + pairFile;
            pairName += measMode ? ".mpr" : ".par";
            int pairNo = OblelorWinUtil.CellToInt(pairGridView, row, pairGridView.Columns["Column11"].Index);

            selectedPair.Name = pairName;
            selectedPair.Pno = pairNo - 1;
            NotifyPairSelectedNext(pairName, pairNo - 1);
        }

        /// <summary>
        /// Checks the barcode against BsizeTable.txt (board size code), a positive thickness, and
        /// RecipeTable.txt (recipe code). Each failure is thrown as an Exception whose message
        /// names the value and the file.
        /// </summary>
        private void checkTwoDimInfo(TextBox tbox, BarcodeTypeA bcd)
        {
            BoardSizeList boardSizeList = new BoardSizeList();
            string barcodeDir = CommonPath + "\\Barcode";
            string boardSizeFile = barcodeDir + "\\BsizeTable.txt";
            string msg;

            try
            {
                boardSizeList.Load(boardSizeFile);
                OblelorXYD boardXY = boardSizeList[bcd.Bsize];
                if (boardXY == null)
                {
                    msg = MsgNoToString.ToMsg(alarmMsg, 32144, "Specified board size is not found in the definition file.")
                        + " (" + bcd.Bsize + ")" + Environment.NewLine + "File : " + boardSizeFile;
                    throw new Exception(msg);
                }

                // Any error while reading the thickness, including a non-positive value, becomes
                // the same invalid-thickness message.
                try
                {
                    if (bcd.ThickToInt() <= 0)
                    {
                        throw new Exception("");
                    }
                }
                catch (Exception)
                {
                    msg = MsgNoToString.ToMsg(alarmMsg, 32110, "An invalid board thickness value was specified.") + " (" + bcd.Thick + ")";
                    throw new Exception(msg);
                }

                BoardSizeD boardSize = new BoardSizeD(boardXY.X, boardXY.Y, bcd.ThickToDouble());
            }
            catch (Exception ex)
            {
                throw ex;
            }

            BarcodeRecipeTable recipeTable = new BarcodeRecipeTable();
            string recipeName = "";
            string recipeTableFile = barcodeDir + "\\RecipeTable.txt";
            try
            {
                recipeTable.IgnoreCase = bcd.DigitInfo.IgnoreCase;
                recipeTable.RcpPath = CommonRcpPath;
                recipeTable.Load(recipeTableFile);
                recipeName = Path.GetFileName((string)recipeTable.Tables[bcd.Recipe]);
                // A recipe code that maps to no file name fails here with the definition file
                // named in the message.
                if (string.IsNullOrEmpty(recipeName))
                {
                    msg = MsgNoToString.ToMsg(alarmMsg, 32145, "Specified recipe file is not found in the definition file.")
                        + " (" + bcd.Recipe + ")" + Environment.NewLine + "File : " + recipeTableFile;
                    throw new Exception(msg);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Empties the job and sub filters, refreshes the list for that empty text and clears the
        /// reader buffer.
        /// </summary>
        private void clearProductOrPairList()
        {
            filterTextBoxArray[0].Text = "";
            filterTextBoxArray[1].Text = "";
            refreshProductOrPairList();
            clearKbdReadText();
        }

        /// <summary>
        /// Applies only in type-A, lot-scan or QR mode: it clears the 2D box and gives it focus.
        /// Only lot-scan and QR modes also make it the target for on-screen keys.
        /// </summary>
        public void SetFocusBCTextBox()
        {
            if (twoDimBarcodeInputMode || lotScanInputEnabled || qrcodeJobSearchEnabled)
            {
                twoDimBCTextBox.BackColor = Color.GreenYellow;
                twoDimBCTextBox.Text = "";
                filterFocusTextBox.BackColor = Color.FromKnownColor(KnownColor.Window);
                twoDimBCTextBox.Focus();
                if (lotScanInputEnabled || qrcodeJobSearchEnabled)
                {
                    filterFocusTextBox = twoDimBCTextBox;
                    twoDimBCTextBox.BackColor = Color.GreenYellow;
                }
            }
        }

        /// <summary>
        /// Ends a 2D barcode reading, so later pair picks raise the plain event again, and the
        /// panel color is reset.
        /// </summary>
        public void ClearBarcodeInputStatus()
        {
            TwoDimBcdReading = false;
            TwoDimBcdTypeAInfo = null;
            BarcodeInputNotification();
        }

        public void BarcodeInputNotification()
        {
            Color backColor = TwoDimBcdReading ? Color.LightGreen : Color.FromKnownColor(KnownColor.Control);
            // May be called from a non-UI thread, so the color change is marshalled with Invoke
            // when needed.
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() => filterPanel.BackColor = backColor));
            }
            else
            {
                filterPanel.BackColor = backColor;
            }
        }

        public string BarcodeTextTrimChars
        {
            get { return barcodeTextTrimChars; }
            set
            {
                // Null or empty is ignored and the previous trim set stays.
                if (!string.IsNullOrEmpty(value))
                {
                    barcodeTextTrimChars = value;
                    barcodeTextTrimCharsArray = value.ToCharArray();
                }
            }
        }

        /// <summary>
        /// Strips configured characters from both ends. A lone "*" is kept so a search for
        /// everything survives. For example, with trim set "*", "*JOB1*" becomes "JOB1".
        /// </summary>
        private string trimTextByBarcodeTextTrimChars(string text)
        {
            if (barcodeTextTrimCharsArray != null && !string.IsNullOrEmpty(text) && text.Length > 0)
            {
                if (text.Length != 1 || text != "*")
                {
                    return text.Trim(barcodeTextTrimCharsArray);
                }
            }
            return text;
        }

        /// <summary>
        /// Cuts the configured span only when it is set, starts before the last character, fits in
        /// the text, and the text is longer than maxLotNoLength. With start 2, length 3 and a
        /// maximum of 8, "AB123CDEFG" becomes "ABCDEFG".
        /// </summary>
        private string removeTextByChars(string text)
        {
            if (string.IsNullOrEmpty(text) || removeLotNoCharsStartIndex < 0 || removeLotNoCharsLength <= 0)
            {
                return text;
            }
            if (text.Length - 1 <= removeLotNoCharsStartIndex)
            {
                return text;
            }
            if (text.Length <= maxLotNoLength)
            {
                return text;
            }

            string result = text;
            if (removeLotNoCharsStartIndex >= 0 && removeLotNoCharsLength > 0)
            {
                if (result.Length >= removeLotNoCharsStartIndex + removeLotNoCharsLength)
                {
                    result = text.Remove(removeLotNoCharsStartIndex, removeLotNoCharsLength);
                }
            }
            return result;
        }

        public int RemoveLotNoCharsStartIndex
        {
            set { removeLotNoCharsStartIndex = value; }
        }

        public int RemoveLotNoCharsLength
        {
            set { removeLotNoCharsLength = value; }
        }

        /// <summary>
        /// Applies the limit to the lot box only while extraction is off. Otherwise MaxLotNoLength
        /// sizes the box like the job box.
        /// </summary>
        public int LotNoTextBoxMaxLength
        {
            set
            {
                lotNoTextBoxMaxLength = value;
                if (!ExtractLotNoFromJobNo)
                {
                    toolNoTextBox.MaxLength = lotNoTextBoxMaxLength;
                }
            }
        }

        /// <summary>
        /// A missing file throws McLibs.FileNotFoundException with the file-not-found suffix.
        /// Otherwise every line is returned in order.
        /// </summary>
        private List<string> infoFileCheckRead(string str)
        {
            List<string> lines = new List<string>();
            if (!File.Exists(str))
            {
                throw new McLibs.FileNotFoundException(str + Alarm.DIM.FileNotFound);
            }

            using (StreamReader reader = new StreamReader(str))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    try
                    {
                        lines.Add(line);
                    }
                    catch
                    {
                        throw new McLibs.FileNotFoundException(str + Alarm.DIM.FileReadError);
                    }
                }
            }
            return lines;
        }

        public int LotNoTrimStartLength
        {
            get { return lotNoTrimStartLength; }
            set { lotNoTrimStartLength = value; }
        }

        /// <summary>
        /// Cuts the leading characters only from text longer than maxLotNoLength. With a cut of 2
        /// and a maximum of 8, "XX12345678" becomes "12345678". Text no longer than the cut becomes
        /// empty.
        /// </summary>
        private string lotNoTextTrimStart(string str)
        {
            string result = str;
            if (lotNoTrimStartLength <= 0)
            {
                return result;
            }
            if (result.Length <= maxLotNoLength)
            {
                return result;
            }
            if (str.Length <= lotNoTrimStartLength)
            {
                return string.Empty;
            }
            result = str.Substring(lotNoTrimStartLength);
            return result;
        }
        #endregion

        #region product search
        /// <summary>
        /// Std search: globs on the first typed character, or "*text*" when the text equals a
        /// job-name button. Directories are then kept by case-aware prefix, or by contains for
        /// button names. Text starting with '*' keeps the glob "*" and returns every directory
        /// unfiltered. No match returns null without an error message.
        /// </summary>
        private List<string> SearchProductNameForJobNamePattern()
        {
            string text = filterTextBox.Text.Trim();
            if (string.IsNullOrEmpty(text)) return null;

            string pattern = text.Substring(0, 1);
            bool jobBtnMatch = false;
            if (jobBtnDefName != null && jobBtnDefName.Length > 0)
            {
                for (int i = 0; i < jobBtnDefName.Length; i++)
                {
                    if (string.IsNullOrEmpty(jobBtnDefName[i]))
                    {
                        continue;
                    }
                    if (text.ToLower() == jobBtnDefName[i].ToLower())
                    {
                        jobBtnMatch = true;
                        break;
                    }
                }
            }

            if (jobBtnMatch)
            {
                pattern = "*" + text + "*";
            }
            else if (pattern != "*")
            {
                pattern += "*";
            }

            List<string> dirList = OblelorDirUtil.GetDirectoriesWithSort(baseDir, pattern);
            if (dirList == null) return null;

            int count = dirList.Count;
            if (count == 0)
            {
                dirList = null;
                return null;
            }
            if (count < 0)
            {
                ErrorNotifier(MsgNoToString.ToMsg(alarmMsg, 32075, "プロダクトリストの作成に失敗しました。"));
                dirList = null;
                return null;
            }
            if (pattern == "*") return dirList;

            List<string> matchList = new List<string>();
            string dirName = string.Empty;
            bool ignoreCase = buttonCharType == (int)ButtonCharTypeID.Ignorecase;

            if (jobBtnMatch)
            {
                if (ignoreCase)
                {
                    string lowerText = text.ToLower();
                    for (int i = 0; i < dirList.Count; i++)
                    {
                        dirName = Path.GetFileName(dirList[i]);
                        if (dirName.ToLower().Contains(lowerText))
                        {
                            matchList.Add(dirList[i]);
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < dirList.Count; i++)
                    {
                        dirName = Path.GetFileName(dirList[i]);
                        if (dirName.Contains(text))
                        {
                            matchList.Add(dirList[i]);
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < dirList.Count; i++)
                {
                    dirName = Path.GetFileName(dirList[i]);
                    // Compares only the first text.Length characters, without case in Ignorecase
                    // mode. "ab" keeps "ABC1" and "abx" but not "xab".
                    if (string.Compare(dirName, 0, text, 0, text.Length, ignoreCase) == 0)
                    {
                        matchList.Add(dirList[i]);
                    }
                }
            }

            dirList.Clear();
            dirList.AddRange(matchList);
            matchList.Clear();
            matchList = null;
            return dirList;
        }

        /// <summary>
        /// Exact-name search: a job-name button text is matched by contains. Any other text must
        /// equal the directory name, ignoring case in Ignorecase mode. Text starting with '*' is
        /// rejected. Each empty outcome raises the "no matching job" error and returns null.
        /// </summary>
        private List<string> SearchProductNameAtFullAgreementSearch()
        {
            string text = filterTextBox.Text.Trim();
            if (string.IsNullOrEmpty(text))
            {
                return null;
            }

            string pattern = text.Substring(0, 1);
            bool jobBtnMatch = false;
            if (jobBtnDefName != null && jobBtnDefName.Length > 0)
            {
                for (int i = 0; i < jobBtnDefName.Length; i++)
                {
                    if (string.IsNullOrEmpty(jobBtnDefName[i]))
                    {
                        continue;
                    }
                    if (text.ToLower() == jobBtnDefName[i].ToLower())
                    {
                        jobBtnMatch = true;
                        break;
                    }
                }
            }

            if (jobBtnMatch)
            {
                pattern = "*" + text + "*";
            }
            else
            {
                if (pattern == "*")
                {
                    ErrorNotifier(MsgNoToString.ToMsg(alarmMsg, 32175, "一致するジョブは存在しません。再入力して下さい。"));
                    return null;
                }
                pattern = text + "*";
            }

            List<string> dirList = OblelorDirUtil.GetDirectoriesWithSort(baseDir, pattern);
            if (dirList == null)
            {
                ErrorNotifier(MsgNoToString.ToMsg(alarmMsg, 32175, "一致するジョブは存在しません。再入力して下さい。"));
                return null;
            }

            if (dirList.Count <= 0)
            {
                ErrorNotifier(MsgNoToString.ToMsg(alarmMsg, 32175, "一致するジョブは存在しません。再入力して下さい。"));
                dirList = null;
                return null;
            }

            List<string> matchList = new List<string>();
            string dirName = string.Empty;
            bool ignoreCase = buttonCharType == (int)ButtonCharTypeID.Ignorecase;

            if (jobBtnMatch)
            {
                if (ignoreCase)
                {
                    string lowerText = text.ToLower();
                    for (int i = 0; i < dirList.Count; i++)
                    {
                        dirName = Path.GetFileName(dirList[i]);
                        if (dirName.ToLower().Contains(lowerText))
                        {
                            matchList.Add(dirList[i]);
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < dirList.Count; i++)
                    {
                        dirName = Path.GetFileName(dirList[i]);
                        if (dirName.Contains(text))
                        {
                            matchList.Add(dirList[i]);
                        }
                    }
                }
            }
            else
            {
                if (ignoreCase)
                {
                    string lowerText = text.ToLower();
                    for (int i = 0; i < dirList.Count; i++)
                    {
                        dirName = Path.GetFileName(dirList[i]);
                        if (dirName.ToLower() == lowerText)
                        {
                            matchList.Add(dirList[i]);
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < dirList.Count; i++)
                    {
                        dirName = Path.GetFileName(dirList[i]);
                        if (dirName == text)
                        {
                            matchList.Add(dirList[i]);
                        }
                    }
                }
            }

            if (matchList.Count <= 0)
            {
                ErrorNotifier(MsgNoToString.ToMsg(alarmMsg, 32175, "一致するジョブは存在しません。再入力して下さい。"));
                dirList = null;
                return null;
            }

            dirList.Clear();
            dirList.AddRange(matchList);
            matchList.Clear();
            matchList = null;
            return dirList;
        }

        /// <summary>
        /// Keeps the directories whose whole name is a prefix of the typed text. For "ABC123_X",
        /// "ABC123" and "ABC" are kept but "ABC1234" is not. Job-name button text is matched by
        /// contains. The glob is always the first character plus '*'.
        /// </summary>
        private List<string> SearchProductNameAtJobContains()
        {
            string text = filterTextBox.Text.Trim();
            if (string.IsNullOrEmpty(text))
            {
                return null;
            }

            string pattern = text.Substring(0, 1);
            bool jobBtnMatch = false;
            if (jobBtnDefName != null && jobBtnDefName.Length > 0)
            {
                for (int i = 0; i < jobBtnDefName.Length; i++)
                {
                    if (string.IsNullOrEmpty(jobBtnDefName[i]))
                    {
                        continue;
                    }
                    if (text.ToLower() == jobBtnDefName[i].ToLower())
                    {
                        jobBtnMatch = true;
                        break;
                    }
                }
            }
            pattern += "*";

            List<string> dirList = OblelorDirUtil.GetDirectoriesWithSort(baseDir, pattern);
            if (dirList == null)
            {
                ErrorNotifier(MsgNoToString.ToMsg(alarmMsg, 32175, "一致するジョブは存在しません。再入力して下さい。"));
                return null;
            }

            if (dirList.Count <= 0)
            {
                ErrorNotifier(MsgNoToString.ToMsg(alarmMsg, 32175, "一致するジョブは存在しません。再入力して下さい。"));
                dirList = null;
                return null;
            }

            List<string> matchList = new List<string>();
            string dirName = string.Empty;
            bool ignoreCase = buttonCharType == (int)ButtonCharTypeID.Ignorecase;

            if (jobBtnMatch)
            {
                if (ignoreCase)
                {
                    string lowerText = text.ToLower();
                    for (int i = 0; i < dirList.Count; i++)
                    {
                        dirName = Path.GetFileName(dirList[i]);
                        if (dirName.ToLower().Contains(lowerText))
                        {
                            matchList.Add(dirList[i]);
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < dirList.Count; i++)
                    {
                        dirName = Path.GetFileName(dirList[i]);
                        if (dirName.Contains(text))
                        {
                            matchList.Add(dirList[i]);
                        }
                    }
                }
            }
            else
            {
                if (ignoreCase)
                {
                    string lowerText = text.ToLower();
                    for (int i = 0; i < dirList.Count; i++)
                    {
                        dirName = Path.GetFileName(dirList[i]);
                        if (dirName.Length <= lowerText.Length && lowerText.StartsWith(dirName.ToLower()))
                        {
                            matchList.Add(dirList[i]);
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < dirList.Count; i++)
                    {
                        dirName = Path.GetFileName(dirList[i]);
                        if (dirName.Length <= text.Length && text.StartsWith(dirName))
                        {
                            matchList.Add(dirList[i]);
                        }
                    }
                }
            }

            if (matchList.Count <= 0)
            {
                ErrorNotifier(MsgNoToString.ToMsg(alarmMsg, 32175, "一致するジョブは存在しません。再入力して下さい。"));
                dirList = null;
                return null;
            }

            dirList.Clear();
            dirList.AddRange(matchList);
            matchList.Clear();
            matchList = null;
            return dirList;
        }

        /// <summary>
        /// Returns the first configured job-name button whose name appears, ignoring case, in the
        /// product folder name of the path. Returns an empty string when there is none or no names
        /// are loaded.
        /// </summary>
        public string JobBtnDefNameContains(string path)
        {
            string result = string.Empty;
            if (string.IsNullOrEmpty(path) || jobBtnDefName == null || jobBtnDefName.Length <= 0)
            {
                return result;
            }

            string productDir = OblelorDirUtil.GetProductDir(path);
            if (string.IsNullOrEmpty(productDir))
            {
                return result;
            }

            productDir = Path.GetFileName(productDir);
            productDir = productDir.ToLower();
            for (int i = 0; i < jobBtnDefName.Length; i++)
            {
                if (string.IsNullOrEmpty(jobBtnDefName[i]))
                {
                    continue;
                }
                if (productDir.Contains(jobBtnDefName[i].ToLower()))
                {
                    result = jobBtnDefName[i];
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Substring search: globs "*text*", then keeps names containing the text, lowercasing both
        /// in Ignorecase mode. A lone "*" keeps everything. No match raises the error and returns
        /// null.
        /// </summary>
        private List<string> SearchProductNameAtPartialAgreementSearch()
        {
            string text = filterTextBox.Text.Trim();
            if (string.IsNullOrEmpty(text))
            {
                return null;
            }

            string pattern = "*" + text;
            pattern += "*";

            List<string> dirList = OblelorDirUtil.GetDirectoriesWithSort(baseDir, pattern);
            if (dirList == null)
            {
                ErrorNotifier(MsgNoToString.ToMsg(alarmMsg, 32175, "一致するジョブは存在しません。再入力して下さい。"));
                return null;
            }

            if (dirList.Count <= 0)
            {
                ErrorNotifier(MsgNoToString.ToMsg(alarmMsg, 32175, "一致するジョブは存在しません。再入力して下さい。"));
                dirList = null;
                return null;
            }

            List<string> matchList = new List<string>();
            string dirName = string.Empty;
            bool ignoreCase = buttonCharType == (int)ButtonCharTypeID.Ignorecase;

            if (ignoreCase)
            {
                string lowerText = text.ToLower();
                for (int i = 0; i < dirList.Count; i++)
                {
                    dirName = Path.GetFileName(dirList[i]).ToLower();
                    if (lowerText == "*")
                    {
                        matchList.Add(dirList[i]);
                    }
                    else if (lowerText.Length <= dirName.Length && dirName.IndexOf(lowerText) >= 0)
                    {
                        matchList.Add(dirList[i]);
                    }
                }
            }
            else
            {
                for (int i = 0; i < dirList.Count; i++)
                {
                    dirName = Path.GetFileName(dirList[i]);
                    if (text == "*")
                    {
                        matchList.Add(dirList[i]);
                    }
                    else if (text.Length <= dirName.Length && dirName.IndexOf(text) >= 0)
                    {
                        matchList.Add(dirList[i]);
                    }
                }
            }

            if (matchList.Count <= 0)
            {
                ErrorNotifier(MsgNoToString.ToMsg(alarmMsg, 32175, "一致するジョブは存在しません。再入力して下さい。"));
                dirList = null;
                return null;
            }

            dirList.Clear();
            dirList.AddRange(matchList);
            matchList.Clear();
            matchList = null;
            return dirList;
        }
        #endregion

        #region lot scan
        /// <summary>
        /// Shows the 2D box and routes its Enter key to OnLotScanInputEvent instead of barcode
        /// analysis. It creates the holder that SetLotScanResult copies into, so this must be
        /// called before any scan result arrives.
        /// </summary>
        public void SetLotScanInputMode(bool mode)
        {
            lotScanInputEnabled = mode;
            twoDimBCTextBox.Visible = mode;
            twoDimBCTextBox.KeyPress -= new KeyPressEventHandler(twoDimBCTextBox_KeyPress);
            twoDimBCTextBox.KeyPress += new KeyPressEventHandler(lotScanInputTextBox_KeyPress);
            currentLotScanRes = new LotScanResult();
            SelectLatestDate = mode;
        }

        private void lotScanInputTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter || e.KeyChar == (char)Keys.Return)
            {
                if (OnLotScanInputEvent != null)
                {
                    OnLotScanInputEvent((TextBox)sender, twoDimBCTextBox.Text.Trim());
                }
            }
        }

        /// <summary>
        /// A failed scan clears the filters and the list. Otherwise the job name is built as JobID,
        /// "-" LayerNo, "_" ProcCode, "_" InkType, skipping empty parts: J1, 2, P and an empty ink
        /// type give "J1-2_P". The lot ID goes into the lot box before the search runs.
        /// </summary>
        public void SetLotScanResult(LotScanResult scanRes)
        {
            if (!scanRes.Result)
            {
                ClearFilterTextBoxAndList();
                return;
            }

            currentLotScanRes.CopyFrom(scanRes);

            string jobName = scanRes.JobID;
            if (!string.IsNullOrEmpty(scanRes.LayerNo))
            {
                jobName = jobName + lotScanResLayerNoDelimChar + scanRes.LayerNo;
            }
            if (!string.IsNullOrEmpty(scanRes.ProcCode))
            {
                jobName = jobName + lotScanResDelimChar + scanRes.ProcCode;
            }
            if (!string.IsNullOrEmpty(scanRes.InkType))
            {
                jobName = jobName + lotScanResDelimChar + scanRes.InkType;
            }

            toolNoTextBox.Text = scanRes.LotID;
            filterTextBox.Text = jobName;
            CreateProductListByWildCard();

            if (productGridView.RowCount <= 0 && showProductNameSearchError)
            {
                ErrorNotifier(MsgNoToString.ToMsg(alarmMsg, 32111, "指定された製品名が存在しません。") + Environment.NewLine + jobName);
            }
        }

        /// <summary>
        /// Empties the lot and job filters and reruns the search, which clears the product list.
        /// </summary>
        public void ClearFilterTextBoxAndList()
        {
            toolNoTextBox.Text = string.Empty;
            filterTextBox.Text = string.Empty;
            CreateProductListByWildCard();
        }

        public string GetLotScanNo()
        {
            return twoDimBCTextBox.Text.Trim();
        }

        /// <summary>
        /// Returns the assigned value, which is always the empty string.
        /// </summary>
        public string LotScanNoTextBoxClear()
        {
            return twoDimBCTextBox.Text = "";
        }

        public int FilterTextBoxSize
        {
            set { _filterTextBoxSize = value; }
        }
        #endregion

        #region job select
        /// <summary>
        /// Selects a job from code by simulating Enter in the job box, with the keyboard interlock
        /// off and the debounce timer stopped. It then requires exactly one pair row or throws. The
        /// finally block restores the interlock and turns the timer on, so the timer must already
        /// exist, which happens on the first Enter into the job or sub box.
        /// </summary>
        public void SelectJobName(string jobName)
        {
            NextPanelWhenPairIsOne = true;
            string productName = jobName;
            selectedProductName = productName;
            TextBox textBox = filterTextBoxArray[0];
            textBox.Text = productName;
            bool interlockMode = kbdInterLockMode;
            try
            {
                filterFocusChgTextTimer.Enabled = false;
                kbdInterLockMode = false;
                KeyPressEventArgs keyArgs = new KeyPressEventArgs((char)Keys.Enter);
                filterTextBox_KeyPress(textBox, keyArgs);
                SelectedListByBarcode();
            }
            catch (Exception ex)
            {
                selectedProductName = string.Empty;
                throw ex;
            }
            finally
            {
                kbdInterLockMode = interlockMode;
                NextPanelWhenPairIsOne = false;
                filterFocusChgTextTimer.Enabled = true;
            }
        }

        /// <summary>
        /// Fewer or more than one pair row throws, so callers are never left to choose between
        /// pairs.
        /// </summary>
        public void SelectedListByBarcode()
        {
            SetSelectedProductName(selectedProductName);
            if (pairGridView.Rows.Count != 1)
            {
                throw new Exception(MsgNoToString.ToMsg(alarmMsg, 32111) + "," + selectedProductName);
            }
        }

        public void SetLotNoToToolNoTextBox(string lotNo)
        {
            toolNoTextBox.Text = lotNo;
        }

        public void SetLotScanLotNo(string lotNo)
        {
            twoDimBCTextBox.Text = lotNo;
        }

        public JobSearchTypeID JobSearchType
        {
            get { return jobSearchType; }
            set { jobSearchType = value; }
        }

        /// <summary>
        /// Loads QRCodeParamFile.txt from the folder. An empty path or any load failure leaves the
        /// table null, which turns replacement off.
        /// </summary>
        public void LoadReplaceCharTable(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                qrcodeParamFile = null;
                return;
            }

            try
            {
                qrcodeParamFile = new QRCodeParamFile();
                string paramFile = path + "\\QRCodeParamFile.txt";
                qrcodeParamFile.Load(paramFile);
            }
            catch
            {
                qrcodeParamFile = null;
            }
        }

        /// <summary>
        /// Removes ASCII and full-width spaces, applies each key to value replacement in lowercase
        /// (so only lowercase occurrences match), then collapses runs of the first concat character
        /// into one. With "-", "ab--c" becomes "ab-c".
        /// </summary>
        private string replaceJobNameChars(string text)
        {
            if (qrcodeParamFile == null || qrcodeParamFile.Tables.Count <= 0)
            {
                return text;
            }

            string result = text;
            result = result.Replace(" ", "");
            result = result.Replace("\u3000", "");

            foreach (string key in qrcodeParamFile.Tables.Keys)
            {
                if (!string.IsNullOrEmpty(key))
                {
                    string value = (string)qrcodeParamFile.Tables[key];
                    if (!string.IsNullOrEmpty(value))
                    {
                        result = result.Replace(key.ToLower(), value.ToLower());
                    }
                }
            }

            bool afterConcatChar = false;
            string source = result;
            result = string.Empty;
            for (int i = 0; i < source.Length; i++)
            {
                if (!afterConcatChar && source[i] == qrcodeParamFile.ConcatChar[0])
                {
                    afterConcatChar = true;
                    result += source[i];
                }
                else
                {
                    if (afterConcatChar && source[i] == qrcodeParamFile.ConcatChar[0])
                    {
                        continue;
                    }
                    afterConcatChar = false;
                    result += source[i];
                }
            }
            return result;
        }

        /// <summary>
        /// Only true does anything. It routes the 2D box Enter to QR handling, allows 128
        /// characters, widens the 2D box by 50 pixels and shifts the lot box right by the same
        /// amount.
        /// </summary>
        public void SetQRcodeJobSearchEnabled(bool mode)
        {
            if (mode)
            {
                qrcodeJobSearchEnabled = mode;
                lotScanInputEnabled = false;
                twoDimBCTextBox.Visible = mode;
                twoDimBCTextBox.KeyPress -= new KeyPressEventHandler(twoDimBCTextBox_KeyPress);
                twoDimBCTextBox.KeyPress += new KeyPressEventHandler(qrcodeInputTextBox_KeyPress);
                filterTextBoxArray[2].Visible = mode;
                twoDimBCTextBox.MaxLength = 128;

                int widthOffset = 50;
                twoDimBCTextBox.Width = filterTextBoxArray[0].Width + widthOffset;
                toolNoTextBox.Left += widthOffset;
                toolNoTextBox.Width -= widthOffset;
                toolNoLabel.Visible = false;
            }
        }

        /// <summary>
        /// A QR code with several words becomes JobName plus the concat character plus Revision,
        /// normalised by replaceJobNameChars. Other text is searched as typed. With no matching
        /// product, the job and lot boxes are cleared and the pair is cleared. Otherwise the lot
        /// number is filled, the pairs are loaded and focus returns to the job box.
        /// </summary>
        private void qrcodeInputTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter || e.KeyChar == (char)Keys.Return)
            {
                TextBox textBox = (TextBox)sender;
                string jobName = textBox.Text;
                BarcodeTextTypeE qrcode = new BarcodeTextTypeE();

                if (!string.IsNullOrEmpty(jobName) && jobName != "*")
                {
                    qrcode = new BarcodeTextTypeE(jobName, qrcodeParamFile);
                    if (qrcode.NumOfWords > 1)
                    {
                        string name = qrcode.JobName;
                        if (qrcodeParamFile != null)
                        {
                            name += qrcodeParamFile.ConcatChar;
                        }
                        name += qrcode.Revision;
                        jobName = replaceJobNameChars(name);
                    }
                }

                inputQRcode = qrcode;
                filterTextBoxArray[0].Text = jobName;
                refreshProductOrPairList();

                if (string.IsNullOrEmpty(jobName) || productGridView.RowCount <= 0)
                {
                    filterTextBoxArray[0].Text = string.Empty;
                    filterTextBoxArray[2].Text = string.Empty;
                    NotifyPairSelClearEvent();
                }
                else
                {
                    if (!string.IsNullOrEmpty(qrcode.LotNo))
                    {
                        filterTextBoxArray[2].Text = qrcode.LotNo;
                    }
                    SetPairInfo2Grid(selectedProductName);
                    filterFocusTextBox = filterTextBoxArray[0];
                    filterFocusTextBox.Focus();
                    filterTextBoxChangeColor();
                    filterFocusTextBox.SelectAll();
                }
            }
        }

        /// <summary>
        /// Same as the one-argument overload, but next-panel events stay off during the selection
        /// and NextPanelWhenPairIsOne is set to nextPanel afterwards.
        /// </summary>
        public void SelectJobName(string jobName, bool nextPanel)
        {
            NextPanelWhenPairIsOne = false;
            string productName = jobName;
            selectedProductName = productName;
            TextBox textBox = filterTextBoxArray[0];
            textBox.Text = productName;
            bool interlockMode = kbdInterLockMode;
            try
            {
                filterFocusChgTextTimer.Enabled = false;
                kbdInterLockMode = false;
                KeyPressEventArgs keyArgs = new KeyPressEventArgs((char)Keys.Enter);
                filterTextBox_KeyPress(textBox, keyArgs);
                SelectedListByBarcode();
            }
            catch (Exception ex)
            {
                selectedProductName = string.Empty;
                throw ex;
            }
            finally
            {
                kbdInterLockMode = interlockMode;
                NextPanelWhenPairIsOne = nextPanel;
                filterFocusChgTextTimer.Enabled = true;
            }
        }

        /// <summary>
        /// Resets the layer markers before and after the call, so only the keyword pair lookup made
        /// here can set them. If the marker stays at -1, SelectedListByBarcode throws, so a normal
        /// return is 0, or 1 when the duplicate flag was set.
        /// </summary>
        public int SelectJobName(string jobName, List<string> pairSelKeyword, bool nextPanel)
        {
            int result = -1;
            NextPanelWhenPairIsOne = false;
            string productName = jobName;
            selectedProductName = productName;
            layerNoPairSelection4Ecs = -1;
            dupLayerNoPairSelection4Ecs = false;
            TextBox textBox = filterTextBoxArray[0];
            textBox.Text = productName;
            bool interlockMode = kbdInterLockMode;
            try
            {
                filterFocusChgTextTimer.Enabled = false;
                kbdInterLockMode = false;
                KeyPressEventArgs keyArgs = new KeyPressEventArgs((char)Keys.Enter);
                filterTextBox_KeyPress(textBox, keyArgs);
                SelectedListByBarcode(pairSelKeyword);
                if (layerNoPairSelection4Ecs >= 0)
                {
                    result = dupLayerNoPairSelection4Ecs ? 1 : 0;
                }
            }
            catch (Exception ex)
            {
                selectedProductName = string.Empty;
                throw ex;
            }
            finally
            {
                kbdInterLockMode = interlockMode;
                NextPanelWhenPairIsOne = nextPanel;
                filterFocusChgTextTimer.Enabled = true;
                layerNoPairSelection4Ecs = -1;
                dupLayerNoPairSelection4Ecs = false;
            }
            return result;
        }

        /// <summary>
        /// The error lists the keywords, so ["L1","TOP"] appears as SearchKey="L1, TOP".
        /// </summary>
        public void SelectedListByBarcode(List<string> pairSelKeyword)
        {
            SetSelectedProductName(selectedProductName, pairSelKeyword);
            if (layerNoPairSelection4Ecs == -1)
            {
                string keywords = "SearchKey=\"";
                if (pairSelKeyword != null)
                {
                    for (int i = 0; i < pairSelKeyword.Count; i++)
                    {
                        if (i > 0)
                        {
                            keywords += ", ";
                        }
                        keywords += pairSelKeyword[i];
                    }
                }
                keywords += "\"";
                throw new Exception(MsgNoToString.ToMsg(alarmMsg, 32111) + "," + selectedProductName + Environment.NewLine + keywords);
            }
        }

        /// <summary>
        /// Same matching as SetSelectedProductName, but the pair grid is filled using the keywords
        /// before the remembered pair is selected again.
        /// </summary>
        private bool SetSelectedProductName(string prdname, List<string> pairSelKeyword)
        {
            string[] names = OblelorWinUtil.CellToStringArray(productGridView, 0);
            if (names == null) return false;

            string baseName = FileUtil.Basename(prdname).ToLower();
            for (int i = 0; i < names.Length; i++)
            {
                if (CompareString.Lower(names[i], baseName))
                {
                    productGridView.Rows[i].Selected = true;
                    SetPairInfo2Grid(prdname, pairSelKeyword);
                    return SetSelectedPairName(selectedPair.Name, selectedPair.Pno);
                }
            }
            return false;
        }
        #endregion

        #region interlock
        /// <summary>
        /// Disabling also empties the job text, the reader buffer and the barcode state, and
        /// refreshes the list, which leaves it empty.
        /// </summary>
        public void SetFilterTextBoxEnabled(bool mode)
        {
            filterTextBoxEnabled = mode;
            filterTextBox.Enabled = mode;
            if (!mode)
            {
                filterTextBox.Text = "";
                clearKbdReadText();
                ClearBarcodeInputStatus();
                refreshProductOrPairList();
            }
        }

        public int JobNameRowCount
        {
            get { return productGridView.RowCount; }
        }

        /// <summary>
        /// NotActive enables the job box and InputDisabled disables it. Active leaves the box as it
        /// is, but setFilterTextbox and filterTextBox_KeyPress then block '*' in it.
        /// </summary>
        public void SetRmsInterLockMode(RmsInterLockTypeID mode)
        {
            if (mode == RmsInterLockTypeID.NotActive)
            {
                SetFilterTextBoxEnabled(true);
            }
            else if (mode == RmsInterLockTypeID.InputDisabled)
            {
                SetFilterTextBoxEnabled(false);
            }
            rmsActionMode = mode;
        }

        public void SetKbdInterLockMode(bool interlockMode, int minLength, int timeSpan)
        {
            kbdInterLockMode = interlockMode;
            bcdInputMinLength = minLength;
            bcdInputJudgeTimeSpan = timeSpan;
        }

        /// <summary>
        /// Starts the burst clock on the first key when the buffer is empty, matching KeyPress and
        /// KeyDown.
        /// </summary>
        private void filterTextBox_KeyUp(object sender, KeyEventArgs e)
        {
            if (readText.Length <= 0)
            {
                keyDownStart = DateTime.Now;
            }
        }

        private void filterTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (readText.Length <= 0)
            {
                keyDownStart = DateTime.Now;
            }
        }

        /// <summary>
        /// MinValue makes any later elapsed time huge, so no burst is counted until a new first key
        /// sets the clock.
        /// </summary>
        private void clearKbdReadText()
        {
            readText = string.Empty;
            keyDownStart = DateTime.MinValue;
        }

        /// <summary>
        /// Without the keyboard interlock, or with a logged-in user, input always counts as reader
        /// input and the buffer becomes the trimmed box text. Otherwise it needs at least
        /// bcdInputMinLength buffered characters within bcdInputJudgeTimeSpan ms. With 5 and 100, a
        /// scanner's "ABCDE" in 40 ms passes, while five keys typed over two seconds do not.
        /// </summary>
        public bool inputFromBarcodeReader()
        {
            bool fromReader = false;
            if (!kbdInterLockMode || userLevel != UserLevel.No)
            {
                readText = filterTextBox.Text.Trim();
                keyDownStart = DateTime.MinValue;
                return true;
            }

            TimeSpan elapsed = DateTime.Now - keyDownStart;
            if (readText.Length >= bcdInputMinLength && elapsed.TotalMilliseconds < bcdInputJudgeTimeSpan)
            {
                fromReader = true;
            }
            return fromReader;
        }
        #endregion

        #region Designer
        private IContainer components = null;

        private Button refButton;
        private FlowLayoutPanel indexLayoutPanel;
        private Panel panel1;
        private Panel panel2;
        private DataGridView pairGridView;
        private SplitContainer gviewSplitContainer;
        private CheckBox allCheckBox;
        private Panel filterPanel;
        private TextBox filterTextBox;
        private Button clrButton;
        private Button rightMoveButton;
        private Button leftMoveButton;
        private Button bsButton;
        private Button delButton;
        private Panel panel3;
        private CheckBox ovfSelCheckBox;
        private GroupBox faceSelGroupBox;
        private RadioButton botRadioButton;
        private RadioButton topRadioButton;
        private DataGridView ovfGridView;
        private DataGridViewTextBoxColumn selCheckColumn;
        private DataGridViewTextBoxColumn ovfNameColumn;
        private DataGridViewTextBoxColumn rptNameColumn;
        private DataGridViewTextBoxColumn rcpColumn;
        private DataGridViewTextBoxColumn pariNoCOlumn;
        private DataGridViewTextBoxColumn dataAttrColumn;
        private RadioButton bothRadioButton;
        private Label underBarLabel1;
        private TextBox subFilterTtextBox;
        private Label label1;
        private Button deselOvfButton;
        private Label toolNoLabel;
        private TextBox toolNoTextBox;
        private Button charTypeButton;
        private DataGridView productGridView;
        private Label underBarLabel2;
        private DataGridViewTextBoxColumn Column1;
        private DataGridViewTextBoxColumn Column4;
        private DataGridViewTextBoxColumn Column2;
        private DataGridViewTextBoxColumn Column3;
        private DataGridViewTextBoxColumn bkcNo;
        private DataGridViewTextBoxColumn Column11;
        private DataGridViewTextBoxColumn Column5;
        private DataGridViewTextBoxColumn Column6;
        private DataGridViewTextBoxColumn Column7;
        private DataGridViewTextBoxColumn Column8;
        private DataGridViewTextBoxColumn Column9;
        private DataGridViewTextBoxColumn Column10;
        private GroupBox jobNoSettingGroupBox;
        private Button jobNoParamDispButton;
        private NumericUpDown trimEndLengUpDown;
        private Label label3;
        private Label label2;
        private NumericUpDown trimStartLengUpDown;
        private TextBox twoDimBCTextBox;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. BS and DEL share one click handler through their tags. Only the job and
        /// sub boxes get the Enter and Leave handlers that run the debounce timer, and the lot box
        /// shares the filter key-press handler.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(JobWinControl));
            this.indexLayoutPanel = new FlowLayoutPanel();
            this.refButton = new Button();
            this.panel1 = new Panel();
            this.panel2 = new Panel();
            this.allCheckBox = new CheckBox();
            this.pairGridView = new DataGridView();
            this.Column3 = new DataGridViewTextBoxColumn();
            this.bkcNo = new DataGridViewTextBoxColumn();
            this.Column11 = new DataGridViewTextBoxColumn();
            this.Column5 = new DataGridViewTextBoxColumn();
            this.Column6 = new DataGridViewTextBoxColumn();
            this.Column7 = new DataGridViewTextBoxColumn();
            this.Column8 = new DataGridViewTextBoxColumn();
            this.Column9 = new DataGridViewTextBoxColumn();
            this.Column10 = new DataGridViewTextBoxColumn();
            this.gviewSplitContainer = new SplitContainer();
            this.productGridView = new DataGridView();
            this.Column1 = new DataGridViewTextBoxColumn();
            this.Column4 = new DataGridViewTextBoxColumn();
            this.Column2 = new DataGridViewTextBoxColumn();
            this.panel3 = new Panel();
            this.jobNoSettingGroupBox = new GroupBox();
            this.label3 = new Label();
            this.label2 = new Label();
            this.trimStartLengUpDown = new NumericUpDown();
            this.jobNoParamDispButton = new Button();
            this.trimEndLengUpDown = new NumericUpDown();
            this.faceSelGroupBox = new GroupBox();
            this.deselOvfButton = new Button();
            this.label1 = new Label();
            this.bothRadioButton = new RadioButton();
            this.botRadioButton = new RadioButton();
            this.topRadioButton = new RadioButton();
            this.ovfSelCheckBox = new CheckBox();
            this.ovfGridView = new DataGridView();
            this.selCheckColumn = new DataGridViewTextBoxColumn();
            this.ovfNameColumn = new DataGridViewTextBoxColumn();
            this.rptNameColumn = new DataGridViewTextBoxColumn();
            this.rcpColumn = new DataGridViewTextBoxColumn();
            this.pariNoCOlumn = new DataGridViewTextBoxColumn();
            this.dataAttrColumn = new DataGridViewTextBoxColumn();
            this.filterPanel = new Panel();
            this.twoDimBCTextBox = new TextBox();
            this.underBarLabel2 = new Label();
            this.charTypeButton = new Button();
            this.toolNoLabel = new Label();
            this.toolNoTextBox = new TextBox();
            this.underBarLabel1 = new Label();
            this.subFilterTtextBox = new TextBox();
            this.delButton = new Button();
            this.clrButton = new Button();
            this.rightMoveButton = new Button();
            this.leftMoveButton = new Button();
            this.bsButton = new Button();
            this.filterTextBox = new TextBox();
            this.panel1.SuspendLayout();
            ((ISupportInitialize)(this.pairGridView)).BeginInit();
            ((ISupportInitialize)(this.gviewSplitContainer)).BeginInit();
            this.gviewSplitContainer.Panel1.SuspendLayout();
            this.gviewSplitContainer.Panel2.SuspendLayout();
            this.gviewSplitContainer.SuspendLayout();
            ((ISupportInitialize)(this.productGridView)).BeginInit();
            this.panel3.SuspendLayout();
            this.jobNoSettingGroupBox.SuspendLayout();
            ((ISupportInitialize)(this.trimStartLengUpDown)).BeginInit();
            ((ISupportInitialize)(this.trimEndLengUpDown)).BeginInit();
            this.faceSelGroupBox.SuspendLayout();
            ((ISupportInitialize)(this.ovfGridView)).BeginInit();
            this.filterPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // indexLayoutPanel
            // 
            this.indexLayoutPanel.AutoScroll = true;
            this.indexLayoutPanel.AutoSize = true;
            this.indexLayoutPanel.BackColor = SystemColors.Control;
            this.indexLayoutPanel.BorderStyle = BorderStyle.Fixed3D;
            this.indexLayoutPanel.Dock = DockStyle.Fill;
            this.indexLayoutPanel.Location = new Point(0, 0);
            this.indexLayoutPanel.Margin = new Padding(3, 4, 3, 4);
            this.indexLayoutPanel.Name = "indexLayoutPanel";
            this.indexLayoutPanel.Size = new Size(889, 174);
            this.indexLayoutPanel.TabIndex = 3;
            // 
            // refButton
            // 
            this.refButton.BackgroundImage = ((Image)(resources.GetObject("refButton.BackgroundImage")));
            this.refButton.BackgroundImageLayout = ImageLayout.Zoom;
            this.refButton.Location = new Point(765, 10);
            this.refButton.Margin = new Padding(4, 5, 4, 5);
            this.refButton.Name = "refButton";
            this.refButton.Size = new Size(48, 48);
            this.refButton.TabIndex = 2;
            this.refButton.UseVisualStyleBackColor = true;
            this.refButton.Visible = false;
            this.refButton.Click += new EventHandler(this.refButton_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.indexLayoutPanel);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Location = new Point(4, 5);
            this.panel1.Margin = new Padding(3, 4, 3, 4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(952, 174);
            this.panel1.TabIndex = 4;
            // 
            // panel2
            // 
            this.panel2.Dock = DockStyle.Right;
            this.panel2.Location = new Point(889, 0);
            this.panel2.Margin = new Padding(3, 4, 3, 4);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(63, 174);
            this.panel2.TabIndex = 4;
            this.panel2.Visible = false;
            // 
            // allCheckBox
            // 
            this.allCheckBox.Appearance = Appearance.Button;
            this.allCheckBox.BackgroundImage = ((Image)(resources.GetObject("allCheckBox.BackgroundImage")));
            this.allCheckBox.BackgroundImageLayout = ImageLayout.Stretch;
            this.allCheckBox.Location = new Point(814, 10);
            this.allCheckBox.Margin = new Padding(3, 4, 3, 4);
            this.allCheckBox.Name = "allCheckBox";
            this.allCheckBox.Size = new Size(48, 48);
            this.allCheckBox.TabIndex = 3;
            this.allCheckBox.TextAlign = ContentAlignment.MiddleRight;
            this.allCheckBox.UseVisualStyleBackColor = true;
            this.allCheckBox.CheckedChanged += new EventHandler(this.allCheckBox_CheckedChanged);
            // 
            // pairGridView
            // 
            this.pairGridView.AllowUserToAddRows = false;
            this.pairGridView.AllowUserToDeleteRows = false;
            this.pairGridView.AllowUserToResizeRows = false;
            this.pairGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.pairGridView.Columns.AddRange(new DataGridViewColumn[] {
                this.Column3,
                this.bkcNo,
                this.Column11,
                this.Column5,
                this.Column6,
                this.Column7,
                this.Column8,
                this.Column9,
                this.Column10});
            this.pairGridView.Location = new Point(20, 19);
            this.pairGridView.Margin = new Padding(3, 4, 3, 4);
            this.pairGridView.MultiSelect = false;
            this.pairGridView.Name = "pairGridView";
            this.pairGridView.ReadOnly = true;
            this.pairGridView.RowHeadersVisible = false;
            this.pairGridView.RowTemplate.Height = 21;
            this.pairGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.pairGridView.Size = new Size(878, 142);
            this.pairGridView.TabIndex = 5;
            this.pairGridView.CellClick += new DataGridViewCellEventHandler(this.pairGridView_CellClick);
            // 
            // Column3
            // 
            this.Column3.HeaderText = "ペアファイル名";
            this.Column3.MaxInputLength = 128;
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            this.Column3.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Column3.Width = 270;
            // 
            // bkcNo
            // 
            this.bkcNo.HeaderText = "BKC";
            this.bkcNo.MaxInputLength = 12;
            this.bkcNo.Name = "bkcNo";
            this.bkcNo.ReadOnly = true;
            this.bkcNo.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // Column11
            // 
            this.Column11.HeaderText = "ペアNo.";
            this.Column11.MaxInputLength = 5;
            this.Column11.Name = "Column11";
            this.Column11.ReadOnly = true;
            this.Column11.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Column11.Width = 60;
            // 
            // Column5
            // 
            this.Column5.HeaderText = "表面データ";
            this.Column5.MaxInputLength = 128;
            this.Column5.Name = "Column5";
            this.Column5.ReadOnly = true;
            this.Column5.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Column5.Width = 270;
            // 
            // Column6
            // 
            this.Column6.HeaderText = "裏面データ";
            this.Column6.MaxInputLength = 128;
            this.Column6.Name = "Column6";
            this.Column6.ReadOnly = true;
            this.Column6.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Column6.Width = 270;
            // 
            // Column7
            // 
            this.Column7.HeaderText = "表面レシピ";
            this.Column7.MaxInputLength = 128;
            this.Column7.Name = "Column7";
            this.Column7.ReadOnly = true;
            this.Column7.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Column7.Width = 150;
            // 
            // Column8
            // 
            this.Column8.HeaderText = "裏面レシピ";
            this.Column8.MaxInputLength = 128;
            this.Column8.Name = "Column8";
            this.Column8.ReadOnly = true;
            this.Column8.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Column8.Width = 150;
            // 
            // Column9
            // 
            this.Column9.HeaderText = "表面レポート";
            this.Column9.MaxInputLength = 8;
            this.Column9.Name = "Column9";
            this.Column9.ReadOnly = true;
            this.Column9.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Column9.Width = 120;
            // 
            // Column10
            // 
            this.Column10.HeaderText = "裏面リポート";
            this.Column10.MaxInputLength = 8;
            this.Column10.Name = "Column10";
            this.Column10.ReadOnly = true;
            this.Column10.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Column10.Width = 120;
            // 
            // gviewSplitContainer
            // 
            this.gviewSplitContainer.Dock = DockStyle.Fill;
            this.gviewSplitContainer.Font = new Font("MS UI Gothic", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.gviewSplitContainer.Location = new Point(4, 247);
            this.gviewSplitContainer.Margin = new Padding(3, 4, 3, 4);
            this.gviewSplitContainer.Name = "gviewSplitContainer";
            this.gviewSplitContainer.Orientation = Orientation.Horizontal;
            this.gviewSplitContainer.Panel1.Controls.Add(this.productGridView);
            this.gviewSplitContainer.Panel2.Controls.Add(this.pairGridView);
            this.gviewSplitContainer.Panel2.Controls.Add(this.panel3);
            this.gviewSplitContainer.Panel2.Controls.Add(this.ovfGridView);
            this.gviewSplitContainer.Size = new Size(952, 661);
            this.gviewSplitContainer.SplitterDistance = 391;
            this.gviewSplitContainer.TabIndex = 6;
            // 
            // productGridView
            // 
            this.productGridView.AllowUserToAddRows = false;
            this.productGridView.AllowUserToDeleteRows = false;
            this.productGridView.AllowUserToResizeRows = false;
            this.productGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.productGridView.Columns.AddRange(new DataGridViewColumn[] {
                this.Column1,
                this.Column4,
                this.Column2});
            this.productGridView.Location = new Point(95, 37);
            this.productGridView.Name = "productGridView";
            this.productGridView.ReadOnly = true;
            this.productGridView.RowHeadersVisible = false;
            this.productGridView.RowTemplate.Height = 21;
            this.productGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.productGridView.Size = new Size(620, 231);
            this.productGridView.TabIndex = 0;
            this.productGridView.CellClick += new DataGridViewCellEventHandler(this.productGridView_CellClick);
            // 
            // Column1
            // 
            this.Column1.HeaderText = "製品名";
            this.Column1.MaxInputLength = 128;
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Width = 450;
            // 
            // Column4
            // 
            this.Column4.HeaderText = "個数";
            this.Column4.MaxInputLength = 3;
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            this.Column4.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // Column2
            // 
            this.Column2.HeaderText = "作成日時";
            this.Column2.MaxInputLength = 32;
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            this.Column2.Width = 280;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.jobNoSettingGroupBox);
            this.panel3.Controls.Add(this.faceSelGroupBox);
            this.panel3.Controls.Add(this.ovfSelCheckBox);
            this.panel3.Dock = DockStyle.Bottom;
            this.panel3.Location = new Point(0, 210);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(952, 56);
            this.panel3.TabIndex = 6;
            // 
            // jobNoSettingGroupBox
            // 
            this.jobNoSettingGroupBox.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.jobNoSettingGroupBox.Controls.Add(this.label3);
            this.jobNoSettingGroupBox.Controls.Add(this.label2);
            this.jobNoSettingGroupBox.Controls.Add(this.trimStartLengUpDown);
            this.jobNoSettingGroupBox.Controls.Add(this.jobNoParamDispButton);
            this.jobNoSettingGroupBox.Controls.Add(this.trimEndLengUpDown);
            this.jobNoSettingGroupBox.Location = new Point(745, 3);
            this.jobNoSettingGroupBox.Name = "jobNoSettingGroupBox";
            this.jobNoSettingGroupBox.Size = new Size(194, 50);
            this.jobNoSettingGroupBox.TabIndex = 2;
            this.jobNoSettingGroupBox.TabStop = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(107, 22);
            this.label3.Name = "label3";
            this.label3.Size = new Size(20, 16);
            this.label3.TabIndex = 4;
            this.label3.Text = "E:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(33, 22);
            this.label2.Name = "label2";
            this.label2.Size = new Size(21, 16);
            this.label2.TabIndex = 3;
            this.label2.Text = "S:";
            // 
            // trimStartLengUpDown
            // 
            this.trimStartLengUpDown.Location = new Point(58, 19);
            this.trimStartLengUpDown.Maximum = new decimal(new int[] { 32, 0, 0, 0 });
            this.trimStartLengUpDown.Name = "trimStartLengUpDown";
            this.trimStartLengUpDown.Size = new Size(40, 23);
            this.trimStartLengUpDown.TabIndex = 2;
            this.trimStartLengUpDown.ValueChanged += new EventHandler(this.trimLengthUpDown_ValueChanged);
            // 
            // jobNoParamDispButton
            // 
            this.jobNoParamDispButton.Location = new Point(6, 18);
            this.jobNoParamDispButton.Name = "jobNoParamDispButton";
            this.jobNoParamDispButton.Size = new Size(23, 23);
            this.jobNoParamDispButton.TabIndex = 1;
            this.jobNoParamDispButton.Text = "+";
            this.jobNoParamDispButton.UseVisualStyleBackColor = true;
            this.jobNoParamDispButton.Click += new EventHandler(this.jobNoParamDispButton_Click);
            // 
            // trimEndLengUpDown
            // 
            this.trimEndLengUpDown.Location = new Point(131, 19);
            this.trimEndLengUpDown.Maximum = new decimal(new int[] { 32, 0, 0, 0 });
            this.trimEndLengUpDown.Name = "trimEndLengUpDown";
            this.trimEndLengUpDown.Size = new Size(40, 23);
            this.trimEndLengUpDown.TabIndex = 0;
            this.trimEndLengUpDown.ValueChanged += new EventHandler(this.trimLengthUpDown_ValueChanged);
            // 
            // faceSelGroupBox
            // 
            this.faceSelGroupBox.Controls.Add(this.deselOvfButton);
            this.faceSelGroupBox.Controls.Add(this.label1);
            this.faceSelGroupBox.Controls.Add(this.bothRadioButton);
            this.faceSelGroupBox.Controls.Add(this.botRadioButton);
            this.faceSelGroupBox.Controls.Add(this.topRadioButton);
            this.faceSelGroupBox.Location = new Point(113, 1);
            this.faceSelGroupBox.Name = "faceSelGroupBox";
            this.faceSelGroupBox.Padding = new Padding(0);
            this.faceSelGroupBox.Size = new Size(446, 50);
            this.faceSelGroupBox.TabIndex = 1;
            this.faceSelGroupBox.TabStop = false;
            // 
            // deselOvfButton
            // 
            this.deselOvfButton.Location = new Point(353, 12);
            this.deselOvfButton.Name = "deselOvfButton";
            this.deselOvfButton.Size = new Size(84, 35);
            this.deselOvfButton.TabIndex = 2;
            this.deselOvfButton.Text = "選択解除";
            this.deselOvfButton.UseVisualStyleBackColor = true;
            this.deselOvfButton.Click += new EventHandler(this.deselOvfButton_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(3, 19);
            this.label1.Name = "label1";
            this.label1.Size = new Size(64, 16);
            this.label1.TabIndex = 3;
            this.label1.Text = "面選択 :";
            // 
            // bothRadioButton
            // 
            this.bothRadioButton.Appearance = Appearance.Button;
            this.bothRadioButton.Location = new Point(260, 12);
            this.bothRadioButton.Name = "bothRadioButton";
            this.bothRadioButton.Size = new Size(88, 35);
            this.bothRadioButton.TabIndex = 2;
            this.bothRadioButton.TabStop = true;
            this.bothRadioButton.Text = "Both";
            this.bothRadioButton.TextAlign = ContentAlignment.MiddleCenter;
            this.bothRadioButton.UseVisualStyleBackColor = true;
            this.bothRadioButton.CheckedChanged += new EventHandler(this.ovfFaceRadioButton_CheckedChanged);
            // 
            // botRadioButton
            // 
            this.botRadioButton.Appearance = Appearance.Button;
            this.botRadioButton.Location = new Point(167, 12);
            this.botRadioButton.Name = "botRadioButton";
            this.botRadioButton.Size = new Size(88, 35);
            this.botRadioButton.TabIndex = 1;
            this.botRadioButton.TabStop = true;
            this.botRadioButton.Text = "Bottom";
            this.botRadioButton.TextAlign = ContentAlignment.MiddleCenter;
            this.botRadioButton.UseVisualStyleBackColor = true;
            this.botRadioButton.CheckedChanged += new EventHandler(this.ovfFaceRadioButton_CheckedChanged);
            // 
            // topRadioButton
            // 
            this.topRadioButton.Appearance = Appearance.Button;
            this.topRadioButton.Location = new Point(74, 12);
            this.topRadioButton.Name = "topRadioButton";
            this.topRadioButton.Size = new Size(88, 35);
            this.topRadioButton.TabIndex = 0;
            this.topRadioButton.TabStop = true;
            this.topRadioButton.Text = "Top";
            this.topRadioButton.TextAlign = ContentAlignment.MiddleCenter;
            this.topRadioButton.UseVisualStyleBackColor = true;
            this.topRadioButton.CheckedChanged += new EventHandler(this.ovfFaceRadioButton_CheckedChanged);
            // 
            // ovfSelCheckBox
            // 
            this.ovfSelCheckBox.Appearance = Appearance.Button;
            this.ovfSelCheckBox.Location = new Point(5, 15);
            this.ovfSelCheckBox.Name = "ovfSelCheckBox";
            this.ovfSelCheckBox.Size = new Size(80, 35);
            this.ovfSelCheckBox.TabIndex = 0;
            this.ovfSelCheckBox.Text = "OVF選択";
            this.ovfSelCheckBox.UseVisualStyleBackColor = true;
            this.ovfSelCheckBox.Visible = false;
            this.ovfSelCheckBox.CheckedChanged += new EventHandler(this.ovfSelCheckBox_CheckedChanged);
            // 
            // ovfGridView
            // 
            this.ovfGridView.AllowUserToAddRows = false;
            this.ovfGridView.AllowUserToDeleteRows = false;
            this.ovfGridView.AllowUserToResizeRows = false;
            this.ovfGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.ovfGridView.Columns.AddRange(new DataGridViewColumn[] {
                this.selCheckColumn,
                this.ovfNameColumn,
                this.rptNameColumn,
                this.rcpColumn,
                this.pariNoCOlumn,
                this.dataAttrColumn});
            this.ovfGridView.Location = new Point(20, 168);
            this.ovfGridView.Name = "ovfGridView";
            this.ovfGridView.RowHeadersVisible = false;
            this.ovfGridView.RowTemplate.Height = 21;
            this.ovfGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.ovfGridView.Size = new Size(878, 107);
            this.ovfGridView.TabIndex = 7;
            this.ovfGridView.CellClick += new DataGridViewCellEventHandler(this.ovfGridView_CellClick);
            // 
            // selCheckColumn
            // 
            this.selCheckColumn.HeaderText = "";
            this.selCheckColumn.MaxInputLength = 8;
            this.selCheckColumn.Name = "selCheckColumn";
            this.selCheckColumn.ReadOnly = true;
            this.selCheckColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.selCheckColumn.Width = 60;
            // 
            // ovfNameColumn
            // 
            this.ovfNameColumn.HeaderText = "Ovf name";
            this.ovfNameColumn.MaxInputLength = 128;
            this.ovfNameColumn.Name = "ovfNameColumn";
            this.ovfNameColumn.ReadOnly = true;
            this.ovfNameColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.ovfNameColumn.Width = 300;
            // 
            // rptNameColumn
            // 
            this.rptNameColumn.HeaderText = "Report name";
            this.rptNameColumn.MaxInputLength = 32;
            this.rptNameColumn.Name = "rptNameColumn";
            this.rptNameColumn.ReadOnly = true;
            this.rptNameColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.rptNameColumn.Width = 200;
            // 
            // rcpColumn
            // 
            this.rcpColumn.HeaderText = "Recipe";
            this.rcpColumn.MaxInputLength = 32;
            this.rcpColumn.Name = "rcpColumn";
            this.rcpColumn.ReadOnly = true;
            this.rcpColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.rcpColumn.Width = 200;
            // 
            // pariNoCOlumn
            // 
            this.pariNoCOlumn.HeaderText = "PNo";
            this.pariNoCOlumn.MaxInputLength = 2;
            this.pariNoCOlumn.Name = "pariNoCOlumn";
            this.pariNoCOlumn.ReadOnly = true;
            this.pariNoCOlumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.pariNoCOlumn.Width = 40;
            // 
            // dataAttrColumn
            // 
            this.dataAttrColumn.HeaderText = "Attr";
            this.dataAttrColumn.Name = "dataAttrColumn";
            this.dataAttrColumn.ReadOnly = true;
            this.dataAttrColumn.Width = 60;
            // 
            // filterPanel
            // 
            this.filterPanel.BorderStyle = BorderStyle.Fixed3D;
            this.filterPanel.Controls.Add(this.twoDimBCTextBox);
            this.filterPanel.Controls.Add(this.allCheckBox);
            this.filterPanel.Controls.Add(this.refButton);
            this.filterPanel.Controls.Add(this.underBarLabel2);
            this.filterPanel.Controls.Add(this.charTypeButton);
            this.filterPanel.Controls.Add(this.toolNoLabel);
            this.filterPanel.Controls.Add(this.toolNoTextBox);
            this.filterPanel.Controls.Add(this.underBarLabel1);
            this.filterPanel.Controls.Add(this.subFilterTtextBox);
            this.filterPanel.Controls.Add(this.delButton);
            this.filterPanel.Controls.Add(this.clrButton);
            this.filterPanel.Controls.Add(this.rightMoveButton);
            this.filterPanel.Controls.Add(this.leftMoveButton);
            this.filterPanel.Controls.Add(this.bsButton);
            this.filterPanel.Controls.Add(this.filterTextBox);
            this.filterPanel.Dock = DockStyle.Top;
            this.filterPanel.Font = new Font("MS UI Gothic", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.filterPanel.Location = new Point(4, 179);
            this.filterPanel.Name = "filterPanel";
            this.filterPanel.Size = new Size(952, 68);
            this.filterPanel.TabIndex = 7;
            // 
            // twoDimBCTextBox
            // 
            this.twoDimBCTextBox.BackColor = SystemColors.Window;
            this.twoDimBCTextBox.Location = new Point(3, 36);
            this.twoDimBCTextBox.MaxLength = 32;
            this.twoDimBCTextBox.Name = "twoDimBCTextBox";
            this.twoDimBCTextBox.Size = new Size(179, 23);
            this.twoDimBCTextBox.TabIndex = 14;
            this.twoDimBCTextBox.Tag = "";
            this.twoDimBCTextBox.Text = "AB12FBCD1111____";
            this.twoDimBCTextBox.Click += new EventHandler(this.twoDimBCTextBox_Click);
            this.twoDimBCTextBox.DoubleClick += new EventHandler(this.twoDimBCTextBox_DoubleClick);
            this.twoDimBCTextBox.KeyPress += new KeyPressEventHandler(this.twoDimBCTextBox_KeyPress);
            // 
            // underBarLabel2
            // 
            this.underBarLabel2.AutoSize = true;
            this.underBarLabel2.Location = new Point(282, 40);
            this.underBarLabel2.Name = "underBarLabel2";
            this.underBarLabel2.Size = new Size(13, 16);
            this.underBarLabel2.TabIndex = 13;
            this.underBarLabel2.Text = "_";
            // 
            // charTypeButton
            // 
            this.charTypeButton.Location = new Point(717, 10);
            this.charTypeButton.Name = "charTypeButton";
            this.charTypeButton.Size = new Size(48, 48);
            this.charTypeButton.TabIndex = 12;
            this.charTypeButton.Text = "A";
            this.charTypeButton.UseVisualStyleBackColor = true;
            this.charTypeButton.Click += new EventHandler(this.charTypeButton_Click);
            // 
            // toolNoLabel
            // 
            this.toolNoLabel.AutoSize = true;
            this.toolNoLabel.Location = new Point(188, 39);
            this.toolNoLabel.Name = "toolNoLabel";
            this.toolNoLabel.Size = new Size(72, 16);
            this.toolNoLabel.TabIndex = 11;
            this.toolNoLabel.Text = "ロット番号";
            // 
            // toolNoTextBox
            // 
            this.toolNoTextBox.Location = new Point(298, 36);
            this.toolNoTextBox.MaxLength = 32;
            this.toolNoTextBox.Name = "toolNoTextBox";
            this.toolNoTextBox.Size = new Size(174, 23);
            this.toolNoTextBox.TabIndex = 10;
            this.toolNoTextBox.Tag = "";
            this.toolNoTextBox.Click += new EventHandler(this.filterTextBox_Click);
            this.toolNoTextBox.DoubleClick += new EventHandler(this.filterTextBox_DoubleClick);
            this.toolNoTextBox.KeyPress += new KeyPressEventHandler(this.filterTextBox_KeyPress);
            // 
            // underBarLabel1
            // 
            this.underBarLabel1.AutoSize = true;
            this.underBarLabel1.Location = new Point(282, 10);
            this.underBarLabel1.Name = "underBarLabel1";
            this.underBarLabel1.Size = new Size(13, 16);
            this.underBarLabel1.TabIndex = 9;
            this.underBarLabel1.Text = "_";
            // 
            // subFilterTtextBox
            // 
            this.subFilterTtextBox.Location = new Point(298, 5);
            this.subFilterTtextBox.MaxLength = 32;
            this.subFilterTtextBox.Name = "subFilterTtextBox";
            this.subFilterTtextBox.Size = new Size(174, 23);
            this.subFilterTtextBox.TabIndex = 8;
            this.subFilterTtextBox.Tag = "";
            this.subFilterTtextBox.Click += new EventHandler(this.filterTextBox_Click);
            this.subFilterTtextBox.Enter += new EventHandler(this.filterTextBox_Enter);
            this.subFilterTtextBox.KeyPress += new KeyPressEventHandler(this.filterTextBox_KeyPress);
            this.subFilterTtextBox.Leave += new EventHandler(this.filterTextBox_Leave);
            // 
            // delButton
            // 
            this.delButton.Font = new Font("MS UI Gothic", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.delButton.Location = new Point(622, 10);
            this.delButton.Name = "delButton";
            this.delButton.Size = new Size(48, 48);
            this.delButton.TabIndex = 6;
            this.delButton.Tag = "del";
            this.delButton.Text = "DEL";
            this.delButton.UseVisualStyleBackColor = true;
            this.delButton.Click += new EventHandler(this.bsButton_Click);
            // 
            // clrButton
            // 
            this.clrButton.Font = new Font("MS UI Gothic", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.clrButton.Location = new Point(669, 10);
            this.clrButton.Name = "clrButton";
            this.clrButton.Size = new Size(48, 48);
            this.clrButton.TabIndex = 4;
            this.clrButton.Text = "CLR";
            this.clrButton.UseVisualStyleBackColor = true;
            this.clrButton.Click += new EventHandler(this.clrButton_Click);
            // 
            // rightMoveButton
            // 
            this.rightMoveButton.Location = new Point(526, 10);
            this.rightMoveButton.Name = "rightMoveButton";
            this.rightMoveButton.Size = new Size(48, 48);
            this.rightMoveButton.TabIndex = 3;
            this.rightMoveButton.Tag = "forward";
            this.rightMoveButton.Text = "->";
            this.rightMoveButton.UseVisualStyleBackColor = true;
            this.rightMoveButton.Click += new EventHandler(this.moveButton_Click);
            // 
            // leftMoveButton
            // 
            this.leftMoveButton.Location = new Point(478, 10);
            this.leftMoveButton.Name = "leftMoveButton";
            this.leftMoveButton.Size = new Size(48, 48);
            this.leftMoveButton.TabIndex = 2;
            this.leftMoveButton.Tag = "back";
            this.leftMoveButton.Text = "<-";
            this.leftMoveButton.UseVisualStyleBackColor = true;
            this.leftMoveButton.Click += new EventHandler(this.moveButton_Click);
            // 
            // bsButton
            // 
            this.bsButton.Location = new Point(574, 10);
            this.bsButton.Name = "bsButton";
            this.bsButton.Size = new Size(48, 48);
            this.bsButton.TabIndex = 1;
            this.bsButton.Tag = "bs";
            this.bsButton.Text = "BS";
            this.bsButton.UseVisualStyleBackColor = true;
            this.bsButton.Click += new EventHandler(this.bsButton_Click);
            // 
            // filterTextBox
            // 
            this.filterTextBox.BackColor = SystemColors.Window;
            this.filterTextBox.Font = new Font("MS UI Gothic", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.filterTextBox.Location = new Point(3, 5);
            this.filterTextBox.MaxLength = 32;
            this.filterTextBox.Name = "filterTextBox";
            this.filterTextBox.Size = new Size(272, 23);
            this.filterTextBox.TabIndex = 0;
            this.filterTextBox.Tag = "";
            this.filterTextBox.Click += new EventHandler(this.filterTextBox_Click);
            this.filterTextBox.DoubleClick += new EventHandler(this.filterTextBox_DoubleClick);
            this.filterTextBox.Enter += new EventHandler(this.filterTextBox_Enter);
            this.filterTextBox.KeyDown += new KeyEventHandler(this.filterTextBox_KeyDown);
            this.filterTextBox.KeyPress += new KeyPressEventHandler(this.filterTextBox_KeyPress);
            this.filterTextBox.KeyUp += new KeyEventHandler(this.filterTextBox_KeyUp);
            this.filterTextBox.Leave += new EventHandler(this.filterTextBox_Leave);
            // 
            // JobWinControl
            // 
            this.AutoScaleDimensions = new SizeF(10F, 19F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoSize = true;
            this.Controls.Add(this.gviewSplitContainer);
            this.Controls.Add(this.filterPanel);
            this.Controls.Add(this.panel1);
            this.Font = new Font("MS UI Gothic", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.Margin = new Padding(4, 5, 4, 5);
            this.Name = "JobWinControl";
            this.Padding = new Padding(4, 5, 4, 5);
            this.Size = new Size(960, 913);
            this.VisibleChanged += new EventHandler(this.JobWinControl_VisibleChanged);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((ISupportInitialize)(this.pairGridView)).EndInit();
            this.gviewSplitContainer.Panel1.ResumeLayout(false);
            this.gviewSplitContainer.Panel2.ResumeLayout(false);
            ((ISupportInitialize)(this.gviewSplitContainer)).EndInit();
            this.gviewSplitContainer.ResumeLayout(false);
            ((ISupportInitialize)(this.productGridView)).EndInit();
            this.panel3.ResumeLayout(false);
            this.jobNoSettingGroupBox.ResumeLayout(false);
            this.jobNoSettingGroupBox.PerformLayout();
            ((ISupportInitialize)(this.trimStartLengUpDown)).EndInit();
            ((ISupportInitialize)(this.trimEndLengUpDown)).EndInit();
            this.faceSelGroupBox.ResumeLayout(false);
            this.faceSelGroupBox.PerformLayout();
            ((ISupportInitialize)(this.ovfGridView)).EndInit();
            this.filterPanel.ResumeLayout(false);
            this.filterPanel.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
