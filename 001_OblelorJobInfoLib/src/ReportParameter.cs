/*
 * Holds the parameters of one job report file: board geometry, plot settings, alignment regions
 * and mark shapes, barcode and DataMatrix data, text stamps, lighting levels and measurement
 * limits. Read records the file name and passes it to the base ConfigFile loader with equals,
 * comma, line-break, tab and space as separators. setParameter, the override that receives each
 * line's tokens, matches the lower-cased first token against the known keys and stores the values
 * in public fields. Out-of-range alignment and mark entries throw, and keys it does not recognise
 * are kept in OtherParameter. SaveParamToString and ParamToString turn the fields back into key =
 * value text, and the text-stamp methods write, read or delete the stamp files in a job folder.
 * SetParamToSettingsParam and SetParamToRecipeParam copy the values that were actually given into
 * settings or alignment objects for side 0 or 1.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Diagnostics;

using Oblelor.McLibs;
using Oblelor.RecipeFile;
using Oblelor.ReVectors;
using Oblelor.SocketLibs;
using Oblelor.CommonControls;
using Values = Oblelor.McLibs.Values;

namespace Oblelor.JobInfoLib
{
	/// <summary>
	/// The token helpers getInteger, getDouble, getBoolean and getString are not declared here, so
	/// they come from ConfigFile, which also supplies Load. The withAlign constructor runs
	/// initialize, and Read then fills the fields one line at a time through setParameter.
	/// </summary>
	public class ReportParameter : ConfigFile
	{
		/// <summary>
		/// Bound for the column index of algInfo; AlignRegion, CorrectionCenter and AlignMark lines
		/// must give a column from 0 to 149.
		/// </summary>
		public const int MaxDataCol = 150;
		/// <summary>
		/// Bound for the row index of algInfo; a row of 150 or more on an AlignRegion or
		/// CorrectionCenter line throws.
		/// </summary>
		public const int MaxDataRow = 150;
		/// <summary>
		/// Column count of DataMatrixMarkPoint; initialize fills all 8 x 8 cells, so output loops
		/// can call methods on every cell.
		/// </summary>
		public const int OutsideMaxDataCol = 8;
		/// <summary>
		/// Row count of DataMatrixMarkPoint, walked in full by both ParamToString and
		/// SaveParamToString.
		/// </summary>
		public const int OutsideMaxDataRow = 8;
		/// <summary>
		/// Size of the idChk grid.
		/// </summary>
		public const int MaxDataCol4Barcode = 8;
		/// <summary>
		/// Size of the idChk grid.
		/// </summary>
		public const int MaxDataRow4Barcode = 8;
		/// <summary>
		/// Row count of offsOut. An OutlineOffset line with a band index must give 0 to 255, and
		/// the three-token form writes the same offset to all 256 rows.
		/// </summary>
		public const int MaxBand = 256;
		/// <summary>
		/// File name of the main text stamp file, joined to a folder path by the create, read,
		/// exists and delete methods.
		/// </summary>
		public const string StampName = "text-stamp.cfg";
		/// <summary>
		/// Base name for the numbered copies text-stamp0.cfg to text-stamp4.cfg removed by
		/// DeleteTextStampFile.
		/// </summary>
		public const string StampName2 = "text-stamp";
		/// <summary>
		/// First mark number listed by MeasMarkTableToString and the default of
		/// MeasStartingShapeId. It is also the upper bound of the scaled MarkScoreLimit check, so
		/// 100 there means a score of 1.00.
		/// </summary>
		public const int MeasStartMarkNo = 100;

		/// <summary>
		/// アライメントリージョンの情報
		/// </summary>
		public int[] numCols = new int[8];
		/// <summary>
		/// Grid size per alignment area (8 areas). An AlignRegion line only ever grows it to the
		/// highest row index seen plus one.
		/// </summary>
		public int[] numRows = new int[8];
		/// <summary>
		/// Alignment cells indexed by [area, row, column]. A cell stays null until an AlignRegion
		/// line creates it, and CorrectionCenter and AlignMark lines write into that existing cell.
		/// </summary>
		public AlignHoleInfo[, ,] algInfo   = new AlignHoleInfo[8, MaxDataCol, MaxDataRow];
		/// <summary>
		/// Outline offset per band, X in column 0 and Y in column 1, set by OutlineOffset lines.
		/// </summary>
		public int[,] offsOut = new int[MaxBand, 2];
		/// <summary>
		/// Path given to Read, printed as the Name line of ParamToString.
		/// </summary>
		private string myName = string.Empty;

		/// <summary>
		/// Replaced by a new object in initialize, then filled by CopyFrom when a BoardSize line
		/// with width and height is read.
		/// </summary>
		public BoardSizeD bsize;			// 基板サイズ
		public OblelorDotPitch dataPitch;			// データピッチ
		public string jobName;				// ジョブ名
		public BoardType btype;				// 層指定
		public BoardFace face;				// Face指定
		public double minLwidth;			// 最小線幅
		public double minSpace;				// 最小スペース
		public OblelorPointD bpos;				// 基板基準点
		public OblelorScaleD scale;			// X/Y Scale
		public PlotPolarity polarity;		// 露光極性
		public Mirror mirror;				// Mirror
		public int rotation;					// 回転角度
		public OblelorRegionD plotArea;		// PlotArea
		/// <summary>
		/// Collects the points of MeasMark lines, which must all use row 0 and column 0.
		/// </summary>
		public AlignHoleInfo MeasPoint = new AlignHoleInfo();
		/// <summary>
		/// Regions from OutsideAlignRegion lines in file order; SaveParamToString writes them only
		/// when MultiAlignArea is empty.
		/// </summary>
		public List<OblelorRegionD> OutsideAlgInfo = new List<OblelorRegionD>();

		/// <summary>
		/// Two aperture offsets; an OffsetAperture line needs at least three tokens and sets both.
		/// </summary>
		public int[] offsAp = new int[2];			// Apertureオフセット
		public string comment;				// コメント
		public StepRepeat step;				// Step & Repeat
		public string dfrName;				// DFRファイル
		/// <summary>
		/// Each entry is a rebuilt TextStamp line such as TextStamp=$DATE,10,20 with space-holding
		/// values in double quotes. Entries are written as they stand into the stamp files and into
		/// SaveParamToString.
		/// </summary>
		public List<string> stamp;				// 露光テキスト
		public string bmpName;				// Bitmapファイル
		/// <summary>
		/// Distinct bitmap names in file order; bmpName keeps only the first one read.
		/// </summary>
		public List<string> bmpNameList = new List<string>();		// Bitmapファイル
		/// <summary>
		/// Stored as the base name without extension, whatever path the PlotRecipe line gives.
		/// </summary>
		public string plotRecipe;             // 露光レシピファイル

		/// <summary>
		/// other
		/// </summary>
		public MarkShape[] MarkShapes = new MarkShape[200];		//アライメントマーク設定
		public int numOfHeads = 8;							// 露光ヘッド数
		/// <summary>
		/// SaveParamToString and ParamToString write one OutlineOffset line for each band up to
		/// this count, reading offsOut, which has MaxBand rows.
		/// </summary>
		public int numOfBands = 24;							// 露光バンド数
		/// <summary>
		/// Not assigned in this class; when set from outside, the output writes its first
		/// MarkPositionLimit.
		/// </summary>
		public OblelorAlignCfgLimit algLimit = null;			// アライメント関連上下限 
		public string Barcode = string.Empty;				// SimpleMesMode用のパラメータ（バーコード）
		/// <summary>
		/// Defaults to (1, 1) in initialize; SpecifyFixScaleAverage tells whether a report line
		/// replaced it.
		/// </summary>
		public OblelorXYD FixScaleAverage;			// FixScale設定値を直接指定（平均値）
		/// <summary>
		/// Two ranges, X then Y, each defaulting to 0.995 to 1.005 in initialize.
		/// </summary>
		public OblelorRangeD[] FixScaleTolerance;	// FixScale設定値を直接指定（下限・上限）
		/// <summary>
		/// First FixScaleFile read; later ones go only into FixScaleFileList.
		/// </summary>
		public string FixScaleFile = string.Empty;			// FixScale設定ファイル
		public int MeasStartingShapeId = MeasStartMarkNo;	// 計測シフト開始ID
		/// <summary>
		/// One entry per DataMatrix line with at least 10 tokens, written back in the same order.
		/// </summary>
		public List<DataMatrixInfo> DataMatrixList;
		/// <summary>
		/// Lines whose key is not recognised, read only in alignment mode, written back between ###
		/// lines by both output methods.
		/// </summary>
		public List<NameValueParam> OtherParameter;
		public bool SpecifyFixScaleAverage = false;			// FixScale設定値を直接指定する設定になっているかどうか（平均値）
		public bool SpecifyFixScaleTolerance = false;		// FixScale設定値を直接指定する設定になっているかどうか（下限・上限）
		public List<string> FixScaleFileList = new List<string>();			// FixScale設定ファイルリスト
		public List<string> FixScaleCenterList = new List<string>();			// FixScale Center設定ファイルリスト

		/// <summary>
		/// Only positive values from the SpeedMag key replace the default 1.0; zero or negative
		/// values leave the current value.
		/// </summary>
		public double SpeedMag = 1.0;
		/// <summary>
		/// Like SpeedMag, only a positive PartitionSize replaces the stored value.
		/// </summary>
		public double PartitionSize = 0;
		public double PlotPitch = 0;
		public int EdacBuffer = 0;
		public int HighPlot = 0;
		public int AveragePlot = 0;
		public bool OutReverse = false;
		public double SfcSpeed = 0;
		/// <summary>
		/// Margin X at index 0 and Y at index 1, set together by BoardSizeMargin or one at a time
		/// by the X and Y keys.
		/// </summary>
		public double[] BoardSizeMargin = new double[2];
		public string ImportFileName = string.Empty;
		/// <summary>
		/// Stays DateTime.MinValue until an ImportFileUpdateTime line is read.
		/// </summary>
		public DateTime ImportFileUpdateTime = DateTime.MinValue;
		public int NumberOfSheets = 0;
		public bool[,] idChk = new bool[MaxDataRow4Barcode, MaxDataCol4Barcode];
		public int MarkAveChkCnt = 0;
		public int MeasAveChkCnt = 0;
		public string DataVersion = string.Empty;
		/// <summary>
		/// -1 until an AlignRegionErrors line is read.
		/// </summary>
		public int AlignRegionErrors = -1;
		/// <summary>
		/// Default counter type written back as DaysCounterType; initialize restores it to "iso".
		/// </summary>
		public string DaysCounterType = "iso";
		public int DataMatrixNumVariable = 0;
		public int NumberOfDataMatrix = 0;
		public int NumberOfPieces = 0;
		public string DfrNameForMagazineChange = string.Empty;
		public string AreaScaleFileName = string.Empty;
		/// <summary>
		/// DataMatrixMark lines only accept row 0 and column 0, so only cell [0, 0] can hold a
		/// position.
		/// </summary>
		public AlignHoleInfo[,] DataMatrixMarkPoint = new AlignHoleInfo[OutsideMaxDataRow, OutsideMaxDataCol];
		/// <summary>
		/// Mirrors NumberOfStripsArray[0]; the keys NumberOfStrips and NumberOfStrips1 both set it.
		/// </summary>
		public int NumberOfStrips = 0;
		/// <summary>
		/// Strip counts for NumberOfStrips1 to NumberOfStrips10, stored at index suffix minus one.
		/// </summary>
		public int[] NumberOfStripsArray = new int[10];
		public string IncludeUnitAreaFile = string.Empty;
		/// <summary>
		/// Min and max each come from their own key, and each key keeps the other end of the
		/// current range.
		/// </summary>
		public OblelorRangeD PitchErrorLimit = new OblelorRangeD(0, 0);
		public double ThicknessOffset = 0d;
		public int AlignAreaCount = 0;
		/// <summary>
		/// Per-area label built from the last keyed AlignRegion line of that area, as one-based
		/// "row x column" text.
		/// </summary>
		public string[] AlignAreaName = new string[8];
		public string DataMatrixUserName = string.Empty;
		public string DataMatrixFixDataCode = string.Empty;
		/// <summary>
		/// Distinct text-stamp variable names beginning with $, with the text in parentheses as
		/// value and the stamp rotation as extra info.
		/// </summary>
		public List<NameValueParam> textStampVariable = null;
		/// <summary>
		/// Distinct DataMatrix variable names beginning with $, each with an empty value.
		/// </summary>
		public List<NameValueParam> DataMatrixVariable = null;
		/// <summary>
		/// -1 until a NumberOfTextStamps line is read.
		/// </summary>
		public int NumberOfTextStamps = -1;
		/// <summary>
		/// Set only through the unknown-key branch, when a BandWidth line carries a positive
		/// number.
		/// </summary>
		public bool ReadBandWidth = false;
		public bool ReadBandPitch = false;
		/// <summary>
		/// File details of the last successful Read plus the two band flags, as comma-separated
		/// text.
		/// </summary>
		public string LoadedFileInfo = string.Empty;
		public string MesMethod = string.Empty;
		public DateTime DataCreatedTime = DateTime.MinValue;

		public string RingDimmerFile;
		public string MeasIniFile;
		public OblelorRangeD[] MarkScoreLimit;
		/// <summary>
		/// Four slots, one per numbered key; a slot stays null until a min or max line for it is
		/// read.
		/// </summary>
		public OblelorRangeD[] MarkScaleLimit;

		/// <summary>
		/// 1 or 0 from a ThicknessMeasUse line; SaveParamToString writes it whenever it is not -1.
		/// </summary>
		public int ThicknessMeasUse;		// D-Maker項目
		/// <summary>
		/// Stored in thousandths of the value in the file, so 1.2 in the file is held as 1200; -1
		/// marks "not given".
		/// </summary>
		public double ThicknessMeasLimit;	// D-Maker項目
		///<summary>D-Maker D-Job Maker_SameInspArea_20150625</summary>
		public OblelorXYD SameCaptureLength;
		/// <summary>
		/// Holds "PE" or "JE" once a valid AlignJudgeMode line is read.
		/// </summary>
		public string AlignJudgeMode;		// D-Maker項目
		/// <summary>
		/// -1 marks "not given"; a read value lies from 0 to 5.
		/// </summary>
		public double JeLimit;				// D-Maker項目
		public bool ThroughMode = false;	// D-Maker項目
		public Values.PlotMode  PlotMode;			// D-Maker項目
		public Values.AlignTypeID  AlignType;		// D-Maker項目
		public Values.ScaleType ScaleType;			// D-Maker項目
		/// <summary>
		/// X and Y come from separate keys; each key keeps the other axis, or uses 1.0 when none
		/// was stored yet.
		/// </summary>
		public OblelorXYD AlignScale;					// D-Maker項目
		public OblelorXYD AlignOffset;					// D-Maker項目
		public OblelorXYD AlignSlope;					// D-Maker項目
		public OblelorXYD BoardOffset;					// D-Maker項目
		public Values.ClampOperationMode ClampOperation;	// D-Maker項目
		/// <summary>
		/// X and Y from separate keys, each from 2 to 10; a missing axis is filled with 5.0.
		/// </summary>
		public OblelorXYD ClampArea;					// D-Maker項目
		public double AutoFocusOffset;				// D-Maker項目
		/// <summary>
		/// -1 marks "not given", otherwise 1 for true and 0 for false.
		/// </summary>
		public int NumberingEnabled;				// D-Maker項目
		/// <summary>
		/// Sequence number from 1 to 9999 kept as its integer text, so "0042" in the file becomes
		/// "42".
		/// </summary>
		public string SeqNo;						// D-Maker項目
		public string SeqNoBottom;                  // D-Maker項目
		public string NumberOfScaleMeasCount;       // D-Maker項目
         
		// JMレポートからアライメント設定
		public LightInfo AlignRingYellow = null;
		public LightInfo AlignRingGreen = null;
		public LightInfo AlignRingIR = null;
		public LightInfo CamScaleRingYellow = null;
		public LightInfo CamScaleRingGreen = null;
		public LightInfo CamScaleRingIR = null;
		/// <summary>
		/// NONE means no LightPosition line was read, and then the value is neither written out nor
		/// copied to settings.
		/// </summary>
		public Values.LightPosition LightPosition = Values.LightPosition.NONE;

		public OblelorRangeD ScaleXLimit = null;
		public OblelorRangeD ScaleYLimit = null;
		/// <summary>
		/// Created on the first PaintArea line with at least five tokens.
		/// </summary>
		public PaintAreaList PaintArea = null;

		public LightInfo AlignTransmittedLight = null;

		/// <summary>
		/// -1 marks "not given"; a ScaleMeasMode line sets 1 or 0.
		/// </summary>
		public int ScaleMeasMode = -1;

		public string LotNumber = string.Empty;

		/// <summary>
		/// No report key sets these two; they reach settings only when assigned from outside.
		/// </summary>
		public LightInfo AlignCoaxial = null;
		public LightInfo CamScaleCoaxial = null;

		public int AlignTransmittedLightEnabled;

		/// <summary>
		/// Written back only when its magnitude is at least 0.0001.
		/// </summary>
		public double RollRewindLength = 0;		// ローラー巻き戻し(m) [2014.07.11]

		/// <summary>
		/// Created in initialize; CreateTextStampFile uses its flag-file writer when time stamps
		/// are enabled.
		/// </summary>
		private SettingsFileManager settingsFile;

		/// <summary>
		/// Message of the last exception caught by Read, returned by GetErrorMsg.
		/// </summary>
		private string errMsg = string.Empty;


		/// <summary>
		/// When false, alignment region, mark and measurement keys are ignored and unknown keys are
		/// not collected.
		/// </summary>
		private bool withAlignMode = true;
		/// <summary>
		/// Turned on by a MeasMark line that lists more than one mark number; nothing in this class
		/// sets it back to false.
		/// </summary>
		public bool SecondMode = false;

		#region プロパティ定義

		/// <summary>
		/// Counts from their own keys, written back only when positive.
		/// </summary>
		public int NumberOfAlignInfo = 0;
		public int NumberOfAlignRegions = 0;
		public int NumberOfRows = 0;
		public int NumberOfColumns = 0;

		public Oblelor.McLibs.Mirror TextStampMirror = new Oblelor.McLibs.Mirror();
		public Oblelor.McLibs.Mirror DataMatrixMirror = new Oblelor.McLibs.Mirror();

		/// <summary>
		/// レポートファイルの情報（初期作成日時から該当する編集内容）と該当レポートの階荘を吸収出来るパラメータを持つクラス
		/// </summary>
		#region ExtReportInfoAbsorbedParams

		public int NumberOfBlockSeq4TextStamp = 0;
		/// <summary>
		/// DataMatrix $BLOCKSEQ entries with their numbers, kept unique by number.
		/// </summary>
		public List<NameValueParam> BlockSeq4DataMatrix = null;

		#endregion // ExtReportInfoAbsorbedParams

		/// <summary>
		/// No report key sets this; it is copied to settings only when assigned from outside.
		/// </summary>
		public LightInfo PreCamLightPower = null;

		public float StageAbsorptionFreq = 0;

		#endregion // プロパティ定義

		#region A100ドキュマーカー送り対応
		/// <summary>
		/// レポートファイル内のDataMatrixorテキストスタンプ上の各パラメータをキーとしてユニーク文字へ・・・
		/// </summary>
		public string UniqueText = string.Empty;
		/// <summary>
		/// Trimmed value of a DataMatrixDmTypeId line with exactly two tokens.
		/// </summary>
		public string DataMatrixDmTypeId = string.Empty;
		public string DataMatrixPlaceTypeId = string.Empty;
		#endregion

		/// <summary>
		/// Only the exact value "on" sets this; any other value clears it.
		/// </summary>
		public bool ChipEffectiveAreaMarks = false;

		/// <summary>
		/// Written back only when both X and Y are positive.
		/// </summary>
		public OblelorXYD AppointedBoardSize = new OblelorXYD(0, 0);

		public double RollXPitch = 0d;

		/// <summary>
		/// OuterAlignArea and MultiAlignArea stay parallel: each outer area adds an empty sublist
		/// at the same index, and MultiAlignArea lines append to the newest sublist.
		/// </summary>
		public List<OblelorRegionD> OuterAlignArea = new List<OblelorRegionD>();
		public List<List<OblelorRegionD>> MultiAlignArea = new List<List<OblelorRegionD>>();
		public bool BcdReading = false;

		/// <summary>
		/// Runs no initialize of its own; fields keep their declared initial values.
		/// </summary>
		public ReportParameter()
		{
		}

		public ReportParameter(bool withAlign)
		{
			// Set before initialize because initialize reads the flag to decide whether to reset
			// the alignment grids and mark shapes.
			withAlignMode = withAlign;
			initialize();
		}

		#region メソッド
		/// <summary>
		/// 初期化処理を実行する<para>Execute the initialize.</para>
		/// </summary>
		protected override void initialize()
		{
			// Puts every field back to its "not loaded" value so the instance can read a file from
			// a clean start.
			settingsFile = new SettingsFileManager();
			errMsg = string.Empty;
			myName = string.Empty;
			LoadedFileInfo = string.Empty;

			bsize = new BoardSizeD();

			// The per-area grid sizes are cleared only in alignment mode; otherwise Read later
			// gives the areas a 1 x 1 grid.
			if (withAlignMode)
			{
				for (int i = 0; i < numRows.Length; i++)
				{
					numRows[i] = 0;
					numCols[i] = 0;
				}
			}

			dataPitch = new OblelorDotPitch();
			jobName = "none";
			btype = new BoardType();
			face = new BoardFace();
			minLwidth = 0;
			minSpace = 0;
			bpos = new OblelorPointD();
			scale = new OblelorScaleD();

			mirror = new Mirror();
			polarity = new PlotPolarity();
			rotation = 0;

			plotArea = new OblelorRegionD();
			// Fills every band offset with zero.
			InitValue.Set(offsOut, 0 );
			for (int i = 0; i < offsAp.Length; i++)
			{
				offsAp[i] = 0;
			}

			comment = string.Empty;
			step = new StepRepeat();
			dfrName = "none";
			stamp = new List<string>();
			bmpName = "none";
			// Entries are nulled before the list is cleared.
			if (bmpNameList != null)
			{
				for (int i = 0; i < bmpNameList.Count; i++)
				{
					bmpNameList[i] = null;
				}
			}
			bmpNameList.Clear();
			//露光レシピ
			plotRecipe = "none";

			// Mark shapes are dropped only in alignment mode, the only mode in which most mark
			// keys are read.
			if (withAlignMode)
			{
				for (int i = 0; i < MarkShapes.Length; i++)
				{
					MarkShapes[i] = null;
				}
			}

			Barcode = string.Empty;
			FixScaleAverage = new OblelorXYD(1, 1);
			// A fresh array of two ranges, X then Y, so tolerance lines set through Set on objects
			// this instance owns.
			FixScaleTolerance = new OblelorRangeD[2];
			SpecifyFixScaleAverage = false;
			SpecifyFixScaleTolerance = false;
			for (int i = 0; i < 2; i++)
			{
				FixScaleTolerance[i] = new OblelorRangeD(0.995, 1.005);
			}

			FixScaleFile = string.Empty;
			FixScaleFileList.Clear();
			FixScaleCenterList.Clear();

			SpeedMag = 1.0;
			PartitionSize = 0;
			PlotPitch = 0;
			EdacBuffer = 0;
			HighPlot = 0;
			AveragePlot = 0;			
			OutReverse = false;

			InitValue.Set(BoardSizeMargin);

			SfcSpeed = 0;

			ImportFileName = string.Empty;
			ImportFileUpdateTime = DateTime.MinValue;
			NumberOfSheets = 0;
			DataVersion = string.Empty;
			AlignRegionErrors = -1;

			// A fresh list, so DataMatrix lines of an earlier load do not carry over.
			DataMatrixList = new List<DataMatrixInfo>();
			DaysCounterType = "iso";
			DataMatrixNumVariable = 0;
			NumberOfDataMatrix = 0;

			MarkAveChkCnt = 0;
			MeasAveChkCnt = 0;

			NumberOfPieces = 0;
			DfrNameForMagazineChange = string.Empty;
			OtherParameter = new List<NameValueParam>();

			// DataMatrixMarkPos
			for (int i = 0; i < OutsideMaxDataRow; ++i)
			{
				for (int j = 0; j < OutsideMaxDataCol; ++j)
				{
					// Every cell gets an object, so DataMatrixMark lines and both output loops can
					// use each cell without a null check.
					this.DataMatrixMarkPoint[i, j] = new AlignHoleInfo();
				}
			}

			IncludeUnitAreaFile = string.Empty;

			PitchErrorLimit = new OblelorRangeD(0, 0);
			ThicknessOffset = 0d;

			ScaleXLimit = null;
			ScaleYLimit = null;

			DataMatrixUserName = string.Empty;
			DataMatrixFixDataCode = string.Empty;

			textStampVariable = null;
			DataMatrixVariable = null;
			NumberOfTextStamps = -1;

			ReadBandWidth = false;
			ReadBandPitch = false;

			AlignTransmittedLight = null;
			MesMethod = string.Empty;
			DataCreatedTime = DateTime.MinValue;

			AlignTransmittedLightEnabled = 0;

			OutsideAlgInfo.Clear();

			// Both mirrors start off until TextStampMirror or DataMatrixMirror lines are read.
			TextStampMirror.Value = Values.MirrorType.Off;
			DataMatrixMirror.Value = Values.MirrorType.Off;

			NumberOfBlockSeq4TextStamp = 0;
			BlockSeq4DataMatrix = null;

			StageAbsorptionFreq = 0;

			UniqueText = string.Empty;
			DataMatrixDmTypeId = string.Empty;
			DataMatrixPlaceTypeId = string.Empty;

			AppointedBoardSize = new OblelorXYD(0, 0);

			RollXPitch = 0;

			// All ten strip counts start at zero.
			for (int i = 0; i < NumberOfStripsArray.Length; ++i)
			{
				NumberOfStripsArray[i] = 0;
			}

			BcdReading = false;

			// D-Makerでは上書きしないパラメータ
			ThicknessMeasLimit = -1;
			// These -1 and None values mark "not given"; SaveParamToString and
			// SetParamToSettingsParam test for them and skip the field.
			PlotMode = Values.PlotMode.None;
			AlignType = Values.AlignTypeID.Unknown;
			ClampOperation = Values.ClampOperationMode.None;
			NumberingEnabled = -1;
			JeLimit = -1;
			AlignTransmittedLightEnabled = -1;
		}


		public bool Read(string fname)
		{
			// Recorded before loading, so the name is set even when the load fails.
			myName = fname;

			try
			{
				FileUtil.Exists(fname);
				// Each line is split on equals, comma, CR, LF, tab and space; exceptions thrown by
				// setParameter while loading end up in the catch below.
				base.Load(fname, "=,\n\r\t ".ToCharArray());
			}
			catch (Exception ex)
			{
				// Read reports failure through the return value; the message stays available from
				// GetErrorMsg.
				errMsg = ex.Message;
				return false;
			}

			// Without alignment mode no region lines were read, so each area from 0 to
			// AlignAreaCount whose grid is still 0 x 0 is given a 1 x 1 grid.
			if (withAlignMode == false)
			{
				for (int i = 0; i < AlignAreaCount + 1; ++i)
				{
					if (numRows[i] == 0 && numCols[i] == 0)
					{
						numRows[i] = 1;
						numCols[i] = 1;
					}
				}
			}

			// Example result: the basic file details followed by
			// ",ReadBandWidth,True,ReadBandPitch,False".
			LoadedFileInfo = FileUtil.GetBasicFileInfo(fname, ",") + ",ReadBandWidth," + ReadBandWidth + ",ReadBandPitch," + ReadBandPitch;

			return true;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="token"></param>
		protected override void setParameter(List<string> token)
		{
			// Handles one tokenized line, with token[0] as the key and the rest as values. Lines
			// with fewer than two tokens are ignored, and most keys also ignore lines with too few
			// values. Bad alignment, mark and rotation values throw.
			int n;
			string param;

			//---------------------------------------------------
			if (token == null)
			{
				return;
			}
			else if ((n = token.Count) <= 1)
			{
				return;
			}

			// param is used only in exception messages; tokens [FreeMark, 1, 2, 3] become
			// "FreeMark=1, 2, 3".
			param = "";
			#region 表示用パラメータの作成
			// n is at least 2 here, so this block runs for every line that reaches it.
			if (0 < n)
			{
				param = token[0] + "=";
				for (int i = 1; i < n; i++)
				{
					if (i == 1)
					{
						param += token[i];
					}
					else
					{
						param += ", " + token[i];
					}
				}
			}
			#endregion

			//---------------------------------------------------
			string key = token[0].ToLower().Trim();
			// The key is lower-cased and trimmed and every comparison uses a lower-cased literal,
			// so keys match in any letter case.
			if (key == "BoardSize".ToLower())
			{
				if (3 <= n)
				{
					BoardSizeD  siz = new BoardSizeD();

					OblelorParameterParser.ParseValue(token, out siz);
					//---------------------------------------------------
					bsize.CopyFrom(siz);
				}
			}
			else if (key == "AlignRegion".ToLower()
				|| key.IndexOf("AlignRegion(".ToLower()) >= 0
				|| key == "AlignArea".ToLower()
				|| key.IndexOf("AlignArea(".ToLower()) >= 0)
			{
				// Region keys are read only in alignment mode and need at least six tokens: key,
				// row, column and region values.
				if (withAlignMode)
				{
					if (6 <= n)
					{
						#region アライメントリージョンパラメータの設定
						// Index 1, 2 => Row&Column
						int row, col;

						#region 0行目は、＋1しない（それ以外の行列には、＋1が付加される）
						// Row and column are zero-based and taken as written. A value outside 0 to
						// 149 throws, and Read then stores the message and returns false.
						row = getInteger(token, 1);
						col = getInteger(token, 2);

						if (row < 0 || row >= MaxDataRow)
						{
							throw new Exception("Out of range.(1～" + MaxDataRow + ")  AlignRegion Row=" + row);
						}
						if (col < 0 || col >= MaxDataCol)
						{
							throw new Exception("Out of range.(1～" + MaxDataCol + ")  AlignRegion Column=" + col);
						}
						#endregion // 0行目は、＋1しない（それ以外の行列には、＋1が付加される）

						// Index 3 ～ => ユーザーフレーム座標
						OblelorRegionD region = new OblelorRegionD();
						OblelorParameterParser.ParseValue(token, out region);

						if (withAlignMode)
						{
							// The bracketed form, for example AlignRegion(2), selects alignment
							// area 2; the plain form always writes area 0.
							if (key.IndexOf("(") >= 0)
							{
								int rforReport = row + 1;
								int cforReport = col + 1;

								// Reads the single character after the opening bracket, so an
								// area number is one digit (0 to 9) and also
								// indexes AlignAreaName and numRows/numCols, which hold 8 entries.
								string scnoStr = key.Substring(key.IndexOf("(") + 1, 1);
								// AlignAreaCount becomes the area of this line. Following
								// CorrectionCenter and AlignMark lines use it, and the output
								// loops walk areas 0 to AlignAreaCount, so areas should appear in
								// ascending order.
								this.AlignAreaCount = int.Parse(scnoStr);

								// The cell is created on its first region line; a later line for
								// the same cell replaces only its region and keeps its mark
								// positions.
								if (this.algInfo[this.AlignAreaCount, row, col] == null)
								{
									this.algInfo[this.AlignAreaCount, row, col] = new AlignHoleInfo();
								}
								this.algInfo[this.AlignAreaCount, row, col].Region = new OblelorRegionD(region);

								// Example: row 0 and column 2 give rforReport 1 and cforReport 3,
								// so the area is labelled "1x3".
								this.AlignAreaName[this.AlignAreaCount] = string.Format("{0}x{1}", rforReport, cforReport);
							}
							else
							{
								if (this.algInfo[0, row, col] == null)
								{
									this.algInfo[0, row, col] = new AlignHoleInfo();
								}

								this.algInfo[0, row, col].Region = new OblelorRegionD(region);
							}
						}
						// Grows the grid to cover this cell; column 4 with numCols 2 gives numCols
						// 5, while a smaller column leaves it as is.
						numCols[AlignAreaCount] = (numCols[AlignAreaCount] <= col) ? (col + 1) : numCols[AlignAreaCount];
						numRows[AlignAreaCount] = (numRows[AlignAreaCount] <= row) ? (row + 1) : numRows[AlignAreaCount];

						#endregion // アライメントリージョンパラメータの設定
					}
				}
			}
			else if ((key == "CorrectionCenter".ToLower()
				|| key.IndexOf("CorrectionCenter(".ToLower()) >= 0) && withAlignMode)
			{
				#region 補正原点位置の設定
				// Index 1, 2 => Row&Column
				int row, col;
				// The correction centre goes into the cell of the current AlignAreaCount, which
				// must already exist, so its AlignRegion line has to come first.
				row = getInteger(token, 1);
				col = getInteger(token, 2);

				if (row < 0 || row >= MaxDataRow)
				{
					throw new Exception("Out of range.(1～" + MaxDataRow + ")  AlignRegion Row=" + row);
				}
				if (col < 0 || col >= MaxDataCol)
				{
					throw new Exception("Out of range.(1～" + MaxDataCol + ")  AlignRegion Column=" + col);
				}

				// Index 3 ～ => ユーザーフレーム座標
				this.algInfo[this.AlignAreaCount, row, col].CorrectionCenter = new OblelorPointD(getDouble(token, 3), getDouble(token, 4));
				#endregion // アライメントリージョンパラメータの設定
			}
			else if ((key == "AlignMark".ToLower()
				|| key.IndexOf("AlignMark(".ToLower()) >= 0) && withAlignMode
				|| (key == "MarkPosition".ToLower()
				|| key.IndexOf("MarkPosition(".ToLower()) >= 0) && withAlignMode)
			{
				#region アライメントマーク座標リストの設定
				// Index 1, 2 => Row&Column
				int row, col;
				// Example AlignMark = 0, 1, 12.5, 3.0, 4, 5 adds point (12.5, 3.0) with marks 4
				// and 5 to cell [area, 0, 1].
				OblelorPointD pos = new OblelorPointD();
				List<int> mlist = new List<int>();

				row = getInteger(token, 1);
				col = getInteger(token, 2);
				pos = new OblelorPointD(getDouble(token, 3), getDouble(token, 4));
				// Every value from index 5 on is a mark number from 0 to 199 whose shape must
				// already be defined, or the line throws.
				for (int i = 5; i < token.Count; i++)
				{
					int mno = getInteger(token, i);
					if (mno < 0 || MarkShapes.Length <= mno)
					{
						throw new Exception("Out of range.(0～" + (MarkShapes.Length - 1) + ")  Bad Align Mark No(" + mno + ")");
					}
					if (MarkShapes[mno] == null)
					{
						throw new Exception("MarkShapes is null.  Bad Align Mark No(" + mno + "), Mark Shape is Empty");
					}
					mlist.Add(mno);
				}

				// The cell must already have been created by an AlignRegion line for the same
				// area, row and column.
				int npos = this.algInfo[this.AlignAreaCount, row, col].HolePos.Count;

				if (row < 0 || MaxDataRow <= row)
				{
					throw new Exception("Out of range.(1～150)  AlignRegion Row=" + row);
				}
				if (col < 0 || MaxDataCol <= row)
				{
					throw new Exception("Out of range.(1～150)  AlignRegion Column=" + col);
				}

				// Appends the point with its mark list, so repeated AlignMark lines for one cell
				// build up a list of positions.
				this.algInfo[this.AlignAreaCount, row, col].AddPosition(pos, mlist);
				#endregion // アライメントマーク座標リストの設定
			}
			else if (key == "MeasMark".ToLower()
				&& withAlignMode)
			{
				#region 計測位置座標リストの設定
				// Index 1, 2 => Row&Column
				int row, col;
				OblelorPointD pos;
				List<int> mlist = new List<int>();

				// Measurement marks belong to a single region, so both row and column must be 0 or
				// the line throws.
				row = getInteger(token, 1);
				col = getInteger(token, 2);
				if (row != 0)
				{
					throw new Exception("Row is not 0.  Bad Measure Region Row No(" + row + ")");
				}
				if (col != 0)
				{
					throw new Exception("Column is not 0.  Bad Measure Region Column No(" + col + ")");
				}
				pos = new OblelorPointD(getDouble(token, 3), getDouble(token, 4));
				for (int i = 5; i < token.Count; i++)
				{
					int mno = getInteger(token, i);
					if (mno < 0 || MarkShapes.Length <= mno)
					{
						throw new Exception("Out of range.(1～200)  Bad Measure Mark No(" + mno + ")");
					}
					if (MarkShapes[mno] == null)
					{
						throw new Exception(" MarkShapes is null.  Bad Measure Mark No(" + mno + "), Mark Shape is Empty");
					}
					mlist.Add(mno);
				}

				MeasPoint.AddPosition(pos, mlist);
				// Two or more mark numbers on one MeasMark line switch on two-point measurement.
				if (mlist.Count > 1)
				{
					this.SecondMode = true;	// ２点計測を有効にする
				}
				#endregion // 計測位置座標リストの設定
			}
			else if (key == "OuterAlignArea".ToLower()
				&& withAlignMode)
			{
				// Each outer area opens a new empty sublist in MultiAlignArea at the same index.
				OuterAlignArea.Add(new OblelorRegionD(getDouble(token, 1), getDouble(token, 2), getDouble(token, 3), getDouble(token, 4)));
				MultiAlignArea.Add(new List<OblelorRegionD>());
			}
			else if (key == "MultiAlignArea".ToLower()
				&& withAlignMode)
			{
				// Appends to the newest outer area. A MultiAlignArea line with no OuterAlignArea
				// line before it gives lastIndex -1 and fails, so the outer line must come first.
				int lastIndex = MultiAlignArea.Count - 1;
				MultiAlignArea[lastIndex].Add(new OblelorRegionD(getDouble(token, 1), getDouble(token, 2), getDouble(token, 3), getDouble(token, 4)));
			}

			//---------------------------------------------------
			#region マークパラメータ
			else if (key == "FreeMark".ToLower()
				&& withAlignMode)
			{
				double vx;
				double vy;
				double vr;
				int pol;
				int mno;

				#region Parameter Get
				// FreeMark takes X, Y, a diameter and the mark number, with an optional polarity
				// before the number.
				vx = getDouble(token, 1);
				vy = getDouble(token, 2);
				// The third value is a diameter and is halved to a radius; 0.6 becomes 0.3.
				vr = getDouble(token, 3) / 2;

				// Five tokens mean no polarity value, so polarity is 0; six tokens read polarity
				// from index 4 and the mark number from index 5.
				if (n == 5)
				{
					pol = 0;
					mno = getInteger(token, 4);
				}
				else if (n == 6)
				{
					pol = getInteger(token, 4);
					mno = getInteger(token, 5);
				}
				else
				{
					throw new Exception("Bad Free Mark Parameter  ( " + param + ")");
				}
				#endregion

				// A mark number from 0 to 199 gets the new shape, replacing any shape defined
				// before under that number.
				if ((0 <= mno) && (mno < MarkShapes.Length))
				{
					MarkShapes[mno] = new CircleMarkShape(vr, vx, vy, pol);
				}
				else
				{
					throw new Exception("Out of range.(0～199)  Bad Free Mark No(" + mno + ")");
				}
			}
			else if (key == "RingMark".ToLower()
				&& withAlignMode)
			{
				double vx;
				double vy;
				int vn;
				double vr;
				int pol;
				int mno;

				#region Parameter Get
				// RingMark takes X, Y, an integer count, a diameter halved to a radius and the
				// mark number.
				vx = getDouble(token, 1);
				vy = getDouble(token, 2);
				vn = getInteger(token, 3);
				vr = getDouble(token, 4) / 2;

				// Six tokens leave polarity 0; seven tokens read polarity before the mark number.
				if (n == 6)
				{
					pol = 0;
					mno = getInteger(token, 5);
				}
				else if (n == 7)
				{
					pol = getInteger(token, 5);
					mno = getInteger(token, 6);
				}
				else
				{
					throw new Exception("Bad Ring Mark Parameter   ( " + param + ")");
				}
				#endregion

				if ((0 <= mno) && (mno < MarkShapes.Length))
				{
					MarkShapes[mno] = new RingMarkShape(vr, vx, vy, vn, pol);
				}
				else
				{
					throw new Exception("Out of range.(0～199)  Bad Ring Mark No(" + mno + ")");
				}
			}
			else if (key == "BoxMark".ToLower()
				&& withAlignMode)
			{
				double vx;
				double vy;
				int rx;
				int ry;
				double vr;
				int pol = 0;
				int mno = 0;

				#region Parameter Get
				// BoxMark takes X, Y, two integers, a diameter halved to a radius and the mark
				// number.
				vx = getDouble(token, 1);
				vy = getDouble(token, 2);
				rx = getInteger(token, 3);
				ry = getInteger(token, 4);
				vr = getDouble(token, 5) / 2;

				// Seven tokens leave polarity 0; eight tokens read polarity before the mark
				// number.
				if (n == 7)
				{
					pol = 0;
					mno = getInteger(token, 6);
				}
				else if (n == 8)
				{
					pol = getInteger(token, 6);
					mno = getInteger(token, 7);
				}
				else
				{
					throw new Exception("Bad Box Mark Parameter   ( " + param + ")");
				}
				#endregion

				if ((0 <= mno) && (mno < MarkShapes.Length))
				{
					MarkShapes[mno] = new BoxMarkShape(vr, vx, vy, rx, ry, pol);
				}
				else
				{
					throw new Exception("Out of range.(0～199)  Bad Box Mark No(" + mno + ")");
				}
			}
			else if (key == "CrossMark".ToLower()
				&& withAlignMode)
			{
				double vx;
				double vy;
				double wx;
				double wy;
				double th;
				double ts;
				int pol = 0;
				int mno = 0;

				#region Parameter Get
				// CrossMark takes six decimal values followed by the mark number, with an optional
				// polarity before it.
				vx = getDouble(token, 1);
				vy = getDouble(token, 2);
				wx = getDouble(token, 3);
				wy = getDouble(token, 4);
				th = getDouble(token, 5);
				ts = getDouble(token, 6);

				// Eight tokens leave polarity 0; nine tokens read polarity before the mark number.
				if (n == 8)
				{
					pol = 0;
					mno = getInteger(token, 7);
				}
				else if (n == 9)
				{
					pol = getInteger(token, 7);
					mno = getInteger(token, 8);
				}
				else
				{
					throw new Exception("Bad Cross Mark Parameter   ( " + param + ")");
				}
				#endregion

				if ((0 <= mno) && (mno < MarkShapes.Length))
				{
					MarkShapes[mno] = new CrossMarkShape(vx, vy, wx, wy, th, ts, pol);
				}
				else
				{
					throw new Exception("Out of range.(0～199)  Bad Cross Mark No(" + mno + ")");
				}
			}
			else if (key == "Corner".ToLower()
				&& withAlignMode)
			{
				double vx;
				double vy;
				double wx;
				double wy;
				int pol = 0;
				int mno = 0;

				#region Parameter Get
				// Corner takes four decimal values and the mark number, with an optional polarity;
				// six tokens mean polarity 0.
				vx = getDouble(token, 1);
				vy = getDouble(token, 2);
				wx = getDouble(token, 3);
				wy = getDouble(token, 4);

				if (n == 6)
				{
					pol = 0;
					mno = getInteger(token, 5);
				}
				else if (n == 7)
				{
					pol = getInteger(token, 5);
					mno = getInteger(token, 6);
				}
				else
				{
					throw new Exception("Bad Conner Mark Parameter   ( " + param + ")");
				}
				#endregion

				if ((0 <= mno) && (mno < MarkShapes.Length))
				{
					MarkShapes[mno] = new CornerShape(vx, vy, wx, wy, pol);
				}
				else
				{
					throw new Exception("Out of range.(0～199)  Bad Corner Mark No(" + mno + ")");
				}
			}
			else if (key == "Edge".ToLower()
				&& withAlignMode)
			{
				double vx;
				double vy;
				double wx;
				double wy;
				int pol = 0;
				int mno = 0;

				#region Parameter Get
				// Edge has the same layout as Corner: four values, optional polarity and the mark
				// number.
				vx = getDouble(token, 1);
				vy = getDouble(token, 2);
				wx = getDouble(token, 3);
				wy = getDouble(token, 4);

				if (n == 6)
				{
					pol = 0;
					mno = getInteger(token, 5);
				}
				else if (n == 7)
				{
					pol = getInteger(token, 5);
					mno = getInteger(token, 6);
				}
				else
				{
					throw new Exception("Bad Edge Mark Parameter  ( " + param + ")");
				}
				#endregion

				if ((0 <= mno) && (mno < MarkShapes.Length))
				{
					MarkShapes[mno] = new EdgeShape(vx, vy, wx, wy, pol);
				}
				else
				{
					throw new Exception("Out of range.(0～199)  Bad Edge Mark No(" + mno + ")");
				}
			}
			else if (key == "CircleMarkArea".ToLower())
			{
				// Multi-shape keys are read even without alignment mode. This one needs exactly
				// five tokens: inside or outside, width, height and mark number.
				if (n != 5)
				{
					throw new Exception("Bad Parameter Number of Multi Circle Mark   ( " + param + ")");
				}
				int mno = getInteger(token, 4);
				if (mno < 0 || (MarkShapes.Length <= mno))
				{
					throw new Exception("Out of range.(0～199)  Bad Multi Circle Mark No(" + mno + ")");
				}

				// The multi shape is created on its first line; a number that already holds a
				// different kind of shape throws. Every multi-shape key follows this rule.
				if (MarkShapes[mno] == null)
				{
					MarkShapes[mno] = new MultiShapes();
				}
				else if (MarkShapes[mno].getShapeType() != MarkShapeConstant.Multi)
				{
					throw new Exception("MarkShapes is not MultiShapes.  Bad Multi Circle Mark No(" + mno + ")");
				}

				MultiShapes multiShape = (MultiShapes)MarkShapes[mno];
				// Only "inside" selects the inside region; any other word sets the outside region.
				// Width 2.0 and height 1.0 give min (-1.0, -0.5) and max (1.0, 0.5), centred on
				// the origin.
				if (token[1].ToLower() == "inside")
				{
					multiShape.InsideRegion.Min.X = -getDouble(token, 2) / 2;
					multiShape.InsideRegion.Min.Y = -getDouble(token, 3) / 2;
					multiShape.InsideRegion.Max.X = getDouble(token, 2) / 2;
					multiShape.InsideRegion.Max.Y = getDouble(token, 3) / 2;
				}
				else
				{
					multiShape.OutsideRegion.Min.X = -getDouble(token, 2) / 2;
					multiShape.OutsideRegion.Min.Y = -getDouble(token, 3) / 2;
					multiShape.OutsideRegion.Max.X = getDouble(token, 2) / 2;
					multiShape.OutsideRegion.Max.Y = getDouble(token, 3) / 2;
				}
			}
			else if (key == "MarkArea".ToLower())
			{
				// MarkArea gives the region corners directly: min X, min Y, max X, max Y, then the
				// mark number, seven tokens in all.
				if (n != 7)
				{
					throw new Exception("Bad Parameters of Multi Shapes(MarkArea)  ( " + param + ")");
				}
				int mno = getInteger(token, 6);
				if (mno < 0 || (MarkShapes.Length <= mno))
				{
					throw new Exception("Out of range.(1～200)  Bad Multi Circle Mark No(" + mno + ")");
				}

				if (MarkShapes[mno] == null)
				{
					MarkShapes[mno] = new MultiShapes();
				}
				else if (MarkShapes[mno].getShapeType() != MarkShapeConstant.Multi)
				{
					throw new Exception("MarkShapes is not MultiShapes.  Bad Multi Circle Mark No(" + mno + ")");
				}

				MultiShapes multiShape = (MultiShapes)MarkShapes[mno];

				// As with CircleMarkArea, only "inside" selects the inside region.
				if (token[1].ToLower() == "inside")
				{
					multiShape.InsideRegion.Min.X = getDouble(token, 2);
					multiShape.InsideRegion.Min.Y = getDouble(token, 3);
					multiShape.InsideRegion.Max.X = getDouble(token, 4);
					multiShape.InsideRegion.Max.Y = getDouble(token, 5);
				}
				else
				{
					multiShape.OutsideRegion.Min.X = getDouble(token, 2);
					multiShape.OutsideRegion.Min.Y = getDouble(token, 3);
					multiShape.OutsideRegion.Max.X = getDouble(token, 4);
					multiShape.OutsideRegion.Max.Y = getDouble(token, 5);
				}
			}
			else if (key == "MultiShapeModelName".ToLower())
			{
				if (n != 3)
				{
					throw new Exception("Bad Parameters of Model Name  ( " + param + ")");
				}
				// Token 1 is the model name and token 2 the mark number; exactly three tokens are
				// required.
				int mno = getInteger(token, 2);
				if (mno < 0 || (MarkShapes.Length <= mno))
				{
					throw new Exception("Out of range.(1～200)  Bad Multi Shape Mark No(" + mno + ")");
				}

				if (MarkShapes[mno] == null)
				{
					MarkShapes[mno] = new MultiShapes();
				}
				else if (MarkShapes[mno].getShapeType() != MarkShapeConstant.Multi)
				{
					throw new Exception("MarkShapes is not MultiShapes.  Bad Multi Shape Mark No(" + mno + ")");
				}

				MultiShapes multiShape = (MultiShapes)MarkShapes[mno];
				multiShape.ModelName = token[1];
			}
			else if (key == "CircleMarkEnable".ToLower())
			{
				// Token 1 is the on/off flag for the circle part and token 2 the mark number.
				int mno = getInteger(token, 2);
				if (mno < 0 || (MarkShapes.Length <= mno))
				{
					throw new Exception("Out of range.(1～200)  Bad Multi Circle Mark No(" + mno + ")");
				}

				if (MarkShapes[mno] == null)
				{
					MarkShapes[mno] = new MultiShapes();
				}
				else if (MarkShapes[mno].getShapeType() != MarkShapeConstant.Multi)
				{
					throw new Exception("MarkShapes is not MultiShapes.  Bad Multi Circle Mark No(" + mno + ")");
				}

				MultiShapes multiShape = (MultiShapes)MarkShapes[mno];
				multiShape.CircleShapeEnable = getBoolean(token, 1);
			}
			else if (key == "CircleRadiusOffset".ToLower())
			{
				// Token 1 is the radius offset and token 2 the mark number of the multi shape.
				int mno = getInteger(token, 2);
				if (mno < 0 || (MarkShapes.Length <= mno))
				{
					throw new Exception("Out of range.(1～200)  Bad Multi Circle Mark No(" + mno + ")");
				}

				if (MarkShapes[mno] == null)
				{
					MarkShapes[mno] = new MultiShapes();
				}
				else if (MarkShapes[mno].getShapeType() != MarkShapeConstant.Multi)
				{
					throw new Exception("MarkShapes is not MultiShapes.  Bad Multi Circle Mark No(" + mno + ")");
				}

				MultiShapes multiShape = (MultiShapes)MarkShapes[mno];
				multiShape.CircleRadiusOffset = getDouble(token, 1);
			}

			else if (key == "CircleMark".ToLower())
			{
				double vx;
				double vy;
				double vr;
				int pol;
				int mno;

				#region Parameter Get
				// Same value layout as FreeMark, but the circle is added to a multi shape rather
				// than replacing the mark.
				vx = getDouble(token, 1);
				vy = getDouble(token, 2);
				vr = getDouble(token, 3) / 2;

				if (n == 5)
				{
					pol = 0;
					mno = getInteger(token, 4);
				}
				else if (n == 6)
				{
					pol = getInteger(token, 4);
					mno = getInteger(token, 5);
				}
				else
				{
					throw new Exception("Bad Multi Circle Mark Parameter  ( " + param + ")");
				}
				#endregion

				if (mno < 0 || (MarkShapes.Length <= mno))
				{
					throw new Exception("Out of range.(1～200)  Bad Multi Circle Mark No(" + mno + ")");
				}

				if (MarkShapes[mno] == null)
				{
					MarkShapes[mno] = new MultiShapes();
				}
				else if (MarkShapes[mno].getShapeType() != MarkShapeConstant.Multi)
				{
					throw new Exception("MarkShapes is not MultiShapes.  Bad Multi Circles Mark No(" + mno + ")");
				}

				MultiShapes multiShape = (MultiShapes)MarkShapes[mno];
				// Each CircleMark line appends one circle, with half of the third value as radius.
				multiShape.Circles.Add(new CircleMarkShape(getDouble(token, 3) / 2, getDouble(token, 1), getDouble(token, 2), pol));
			}
			else if (key == "PolyMarkEnable".ToLower())
			{
				// Token 1 is the on/off flag for the polygon part and token 2 the mark number.
				int mno = getInteger(token, 2);
				if ((mno < 0) || (MarkShapes.Length <= mno))
				{
					throw new Exception("Out of range.(1～200)  Bad Multi Circle Mark No(" + mno + ")");
				}

				if (MarkShapes[mno] == null)
				{
					MarkShapes[mno] = new MultiShapes();
				}
				else if (MarkShapes[mno].getShapeType() != MarkShapeConstant.Multi)
				{
					throw new Exception("MarkShapes is not MultiShapes.  Bad Multi Circle Mark No(" + mno + ")");
				}

				MultiShapes multiShape = (MultiShapes)MarkShapes[mno];
				multiShape.PolygonShapeEnable = getBoolean(token, 1);
			}
			else if (key == "PolyMark".ToLower())
			{
				int pol;
				int mno;

				#region Parameter Get
				// PolyMark takes a start flag, X, Y, an optional polarity and the mark number.
				if (n == 5)
				{
					pol = 0;
					mno = getInteger(token, 4);
				}
				else if (n == 6)
				{
					pol = getInteger(token, 4);
					mno = getInteger(token, 5);
				}
				else
				{
					throw new Exception("Bad Multi Polygon Mark Parameter  ( " + param + ")");
				}
				#endregion

				if (mno < 0 || (MarkShapes.Length <= mno))
				{
					throw new Exception("Out of range.(1～200)  Bad Multi Polygon Mark No(" + mno + ")");
				}

				if (MarkShapes[mno] == null)
				{
					MarkShapes[mno] = new MultiShapes();
				}
				else if (MarkShapes[mno].getShapeType() != MarkShapeConstant.Multi)
				{
					throw new Exception("MarkShapes is not MultiShapes.  Bad Multi Polygon Mark No(" + mno + ")");
				}

				MultiShapes multiShape = (MultiShapes)MarkShapes[mno];
				// A case-sensitive "S" starts a new polygon carrying this line's polarity. Any
				// other flag adds to the last polygon, so the first PolyMark line of a mark must
				// use "S".
				if (token[1] == "S")
				{
					multiShape.Polygons.Add(new PolygonShape());
					multiShape.Polygons[multiShape.Polygons.Count - 1].Polarity = pol;
				}
				int index = multiShape.Polygons.Count - 1;
				// Example: "S, 0, 0, 7" then "P, 1, 0, 7" give mark 7 one polygon with vertices
				// (0, 0) and (1, 0).
				multiShape.Polygons[index].Vertices.Add(new OblelorPointD(getDouble(token, 2), getDouble(token, 3)));
			}
			#endregion
			//---------------------------------------------------
			#region ジョブ形状情報

			else if (key == "DataPitch".ToLower())
			{
				OblelorDotPitch pit;
				// Only token 1 is parsed as the pitch; it is copied into the existing dataPitch
				// object.
				if (2 <= n)
				{
					OblelorParameterParser.ParseValue(token[1], out pit);
					dataPitch.CopyFrom(pit);
				}
			}
			else if (key == "JobName".ToLower())
			{
				string nm;
				if (2 <= n)
				{
					// The parser is given the key with the value; the result replaces jobName.
					OblelorParameterParser.ParseValue(token[0], token[1], out nm);
					jobName = nm;
				}
			}
			else if (key == "Layer".ToLower())
			{
				BoardType typ;
				if (2 <= n)
				{
					// The layer value is copied into the existing btype object, which
					// SaveParamToString writes as Layer.
					OblelorParameterParser.ParseValue(token[1], out typ);
					btype.CopyFrom(typ);
				}
			}
			else if (key == "Surface".ToLower())
			{
				BoardFace face1;

				if (2 <= n)
				{
					OblelorParameterParser.ParseValue(token[1], out face1);
					face.CopyFrom(face1);
				}
			}
			else if (key == "MinimumLineWidth".ToLower())
			{
				double w;

				if (2 <= n)
				{
					// MinimumLineWidth and MinimumSpace are written back with six decimals.
					OblelorParameterParser.ParseValue(token[0], token[1], out w);
					minLwidth = w;
				}
			}
			else if (key == "MinimumSpace".ToLower())
			{
				double w;

				if (2 <= n)
				{
					OblelorParameterParser.ParseValue(token[0], token[1], out w);
					minSpace = w;
				}
			}
			else if (key == "BoardPosition".ToLower())
			{
				OblelorPointD pit;

				// BoardPosition needs two values after the key; the whole token list goes to the
				// parser.
				if (3 <= n)
				{
					OblelorParameterParser.ParseValue(token, out pit);
					bpos.CopyFrom(pit);
				}
			}

			else if (key == "Scale".ToLower())
			{
				OblelorScaleD scl;

				// Scale needs at least four values after the key.
				if (5 <= n)
				{
					OblelorParameterParser.ParseValue(token, out scl);
					scale.CopyFrom(scl);
				}
			}
			else if (key == "Polarity".ToLower())
			{
				PlotPolarity pol;

				if (2 <= n)
				{
					OblelorParameterParser.ParseValue(token, out pol);
					polarity.CopyFrom(pol);
				}
			}
			else if (key == "Mirror".ToLower())
			{
				Mirror mir;

				if (2 <= n)
				{
					OblelorParameterParser.ParseValue(token, out mir);
					mirror.CopyFrom(mir);
				}
			}
			else if (key == "Rotation".ToLower())
			{
				int rot;

				if (2 <= n)
				{
					OblelorParameterParser.ParseValue(token[0], token[1], out rot);
					// Only quarter turns are accepted; any other angle throws and ends the read.
					switch (rot)
					{
						case 0:
						case 90:
						case 180:
						case 270:
							rotation = rot;
							break;
						default:
							throw new InvalidValueException("Rotation=" + token[1]);
					}
				}
			}
			else if (key == "PlotArea".ToLower())
			{
				OblelorRegionD reg;

				if (5 <= n)
				{
					OblelorParameterParser.ParseValue(token, out reg);
					// Unlike most keys, the parsed region object replaces plotArea instead of
					// being copied into it.
					plotArea = reg;
				}
			}
			else if (key == "OutlineOffset".ToLower())
			{
				if (withAlignMode)
				{
					// Three tokens give one X and Y offset for every band; four or more tokens
					// give a band index first.
					if (3 == n)
					{
						int x = OblelorParameterParser.GetInteger(token, 1);
						int y = OblelorParameterParser.GetInteger(token, 2);
						for (int i = 0; i < this.offsOut.GetLength(0); ++i)
						{
							offsOut[i, 0] = x;
							offsOut[i, 1] = y;
						}
					}
					else if (4 <= n)
					{
						// Example OutlineOffset = 3, 10, -5 sets band 3 to (10, -5); an index
						// outside 0 to 255 throws.
						int j = OblelorParameterParser.GetInteger(token, 1);
						if (j < 0 || j >= this.offsOut.GetLength(0))// ヘッドの数で判定している。変えた方がいいか？
						{
							throw new InvalidValueException("OutlineOffset=" + token[1]);
						}
						int x = OblelorParameterParser.GetInteger(token, 2);
						int y = OblelorParameterParser.GetInteger(token, 3);
						offsOut[j, 0] = x;
						offsOut[j, 1] = y;
					}
				}
			}
			else if (key == "OffsetAperture".ToLower())
			{
				int off;
				int i;

				if (3 <= n)
				{
					// Both aperture offsets are parsed from tokens 1 and 2.
					for (i = 0; i < offsAp.Length; i++)
					{
						OblelorParameterParser.ParseValue(token[0], token[i + 1], out off);
						offsAp[i] = off;
					}
				}
			}
			else if (key == "Comment".ToLower())
			{
				string rem;

				if (2 <= n)
				{
					OblelorParameterParser.ParseValue(token[0], token[1], out rem);
					comment = rem;
				}
			}
			else if (key == "StepRepeat".ToLower())
			{
				StepRepeat rep;

				if (5 <= n)
				{
					OblelorParameterParser.ParseValue(token, out rep);
					step.CopyFrom(rep);
				}
			}

			else if (key == "DfrName".ToLower())
			{
				string fname;

				if (2 <= n)
				{
					OblelorParameterParser.ParseValue(token[0], token[1], out fname);
					dfrName = fname;
				}
			}
			else if (key == "TextStamp".ToLower())
			{
				string text;

				// A text stamp needs at least five values after the key.
				if (6 <= n)
				{
					// The key keeps its case from the file, so the rebuilt line starts as written,
					// for example TextStamp=.
					text = token[0];
					int start = 1;
					Oblelor.McLibs.Values.RotateType rotate = Values.RotateType.Off;
					// With more than ten tokens, token 9 gives the stamp rotation, which is stored
					// with each variable of the line.
					if (10 < n)
					{
						rotate = token[9].StrToRotate();
					}
					for (int i = start; i < token.Count; i++)
					{
						if (i == start) text += "=";
						else text += ",";
						// Values holding a space are wrapped in double quotes so the line splits
						// the same way when read again.
						if (token[i].IndexOf(' ') != -1)
						{
							text += "\"" + token[i] + "\"";
						}
						else
						{
							text += token[i];
						}

						// Every value is offered as a variable; only those starting with $ are
						// recorded.
						addTextStampVariable(token[i], rotate);

					}
					// Example: tokens TextStamp, $DATE, 10, 20, A B, x, y give
					// TextStamp=$DATE,10,20,"A B",x,y.
					stamp.Add(text);
				}
			}
			else if (key == "BitmapFile".ToLower())
			{
				string fname;

				if (2 <= n)
				{
					OblelorParameterParser.ParseValue(token[0], token[1], out fname);
					// The first bitmap also becomes bmpName; a name already in the list is not
					// added twice.
					if (bmpNameList.Count == 0)
					{
						bmpName = fname;// 検索用
					}
					if (bmpNameList.Contains(fname) == false)
					{
						bmpNameList.Add(fname);
					}
				}
			}

			else if (key == "PlotRecipe".ToLower())
			{
				string fname;

				if (2 <= n)
				{
					OblelorParameterParser.ParseValue(token[0], token[1], out fname);
					// A PlotRecipe value of C:\r\abc.rcp is stored as abc.
					plotRecipe = FileUtil.BasenameWithoutExtension(fname);
				}
			}
			#endregion
			//---------------------------------------------------
			#region 露光パラメータ

			else if (key == "NumberOfHeads".ToLower())
			{
				int nh;

				if (2 <= n)
				{
					OblelorParameterParser.ParseValue(token[0], token[1], out nh);
					numOfHeads = nh;
				}
			}
			else if (key == "NumberOfBands".ToLower())
			{
				int nb;

				if (2 <= n)
				{
					OblelorParameterParser.ParseValue(token[0], token[1], out nb);
					// No range check here; the output writes one OutlineOffset line per band up to
					// this count.
					numOfBands = nb;
				}
			}
			#endregion
			//---------------------------------------------------
			#region 計測パラメータ

			else if (key == "Barcode".ToLower())
			{
				string bcode;
				if (2 <= n)
				{
					// Barcode text for the simple MES mode.
					OblelorParameterParser.ParseValue(token[0], token[1], out bcode);
					Barcode = bcode;
				}
			}
			    
			else if (key == "FixScaleAverage".ToLower())
			{
				if (3 <= n)
				{
					OblelorXYD d;

					OblelorParameterParser.ParseValue(token, out d);
					FixScaleAverage.CopyFrom(d);

					// The flag records that the average came from the report instead of the (1, 1)
					// default.
					SpecifyFixScaleAverage = true;
				}
			}
			else if (key == "FixScaleAverageP".ToLower())
			{
				if (3 <= n)
				{
					OblelorXYD d;

					OblelorParameterParser.ParseValue(token, out d);
					FixScaleAverage.CopyFrom(d);
					// Same as FixScaleAverage, but CnvMag then converts the stored X and Y values
					// in place.
					FixScaleAverage.CnvMag();

					SpecifyFixScaleAverage = true;
				}
			}
			else if (key == "FixScaleTolerance".ToLower())
			{
				// Three tokens give one value per axis, X then Y, each turned into a range around
				// 1.
				if (n == 3)
				{
					double d1 = 0;
					double d2 = 0;
					for (int i = 0; i < 2; i++)
					{
						d1 = getDouble(token, i + 1);
						// A value of zero or less leaves that axis at its current range.
						if (d1 <= 0)
						{
							continue;
						}
						d2 = 1.0 - d1;
						// A value above 1 becomes the max and its mirror the min: 1.002 gives
						// 0.998 to 1.002, while 0.997 gives 0.997 to 1.003.
						if (d1 > 1.0)
						{
							FixScaleTolerance[i].Set(1 + d2, d1);
						}
						else
						{
							FixScaleTolerance[i].Set(d1, 1 + d2);
						}
					}
					// The flag is set even when both values were skipped.
					SpecifyFixScaleTolerance = true;
				}
				else if (n >= 5)
				{
					// Five or more tokens give explicit min and max, X from tokens 1 and 2 and Y
					// from 3 and 4; four tokens are ignored.
					double[] values = new double[2];
					for (int i = 0; i < 2; i++)
					{
						values[0] = getDouble(token, i * 2 + 1);
						values[1] = getDouble(token, i * 2 + 2);
						FixScaleTolerance[i].Set(values[0], values[1]);
					}
					SpecifyFixScaleTolerance = true;
				}
			}
			else if (key == "FixScaleToleranceP".ToLower())
			{
				// The percent form: three tokens give one symmetric percentage per axis.
				if (n == 3)
				{
					double d1 = 0;
					for (int i = 0; i < 2; i++)
					{
						d1 = getDouble(token, i + 1);
						// A negative percentage leaves that axis unchanged and does not set the
						// flag.
						if (d1 < 0)
						{
							continue;
						}
						// Percentage d becomes the range from PercentToMag(-d) to PercentToMag(d).
						FixScaleTolerance[i].Set( ScaleUnit.PercentToMag(-d1), ScaleUnit.PercentToMag(d1));
						SpecifyFixScaleTolerance = true;
					}
				}
				else if (n >= 5)
				{
					// Five or more tokens give explicit min and max percentages for X and then Y.
					double[] values = new double[2];
					for (int i = 0; i < 2; i++)
					{
						values[0] = getDouble(token, i * 2 + 1);
						values[1] = getDouble(token, i * 2 + 2);
						FixScaleTolerance[i].Set(ScaleUnit.PercentToMag(values[0]), ScaleUnit.PercentToMag(values[1]));
						SpecifyFixScaleTolerance = true;
					}
				}
			}
			else if (key == "FixScaleFile".ToLower())
			{
				if (2 <= n)
				{
					string fileName;

					OblelorParameterParser.ParseValue(token[0], token[1], out fileName);
					// Only the first file is kept in FixScaleFile; every file goes into the list.
					if (this.FixScaleFile.Length <= 0)
					{
						FixScaleFile = fileName;
					}
					this.FixScaleFileList.Add(fileName);
				}
			}
			else if (key == "MeasStartingShapeId".ToLower())
			{
				if (2 <= n)
				{
					// Read from the file, while MeasMarkTableToString writes the constant
					// MeasStartMarkNo.
					MeasStartingShapeId = this.getInteger(token, 1);
				}
			}
			else if (key == "FixScaleCenterFile".ToLower())
			{
				if (2 <= n)
				{
					string fileName;

					OblelorParameterParser.ParseValue(token[0], token[1], out fileName);
					// Every center file is appended, so repeated lines are kept in order.
					this.FixScaleCenterList.Add(fileName);
				}
			}

			else if (key == "ThruMode".ToLower() || key == "ThroughMode".ToLower() || key == "Thru".ToLower())
			{
				if (2 <= n)
				{
					string thru = string.Empty;
					// Accepted under three key spellings; any value other than true clears the
					// mode.
					OblelorParameterParser.ParseValue(token[0], token[1], out thru);

					if (CompareString.Lower(thru, "true"))	// 小文字に変換して比較
						ThroughMode = true;
					else
						ThroughMode = false;
				}
			}

			else if (key == "SpeedMag".ToLower())
			{
				if (2 <= n)
				{
					double mag = getDouble(token, 1);

					// Zero or negative values are ignored, keeping the previous factor.
					if (mag > 0)
					{
						SpeedMag = mag;
					}
				}
			}
			else if (key == "PartitionSize".ToLower())
			{
				if (2 <= n)
				{
					double siz = getDouble(token, 1);
					if (siz > 0)
					{
						PartitionSize = siz;
					}
				}
			}
			else if (key == "PlotPitch".ToLower())
			{
				if (2 <= n)
				{
					double pitch = getDouble(token, 1);
					if (pitch > 0)
					{
						PlotPitch = pitch;
					}
				}
			}
			else if (key == "EdacBuffer".ToLower())
			{
				if (2 <= n)
				{
					int buf = getInteger(token, 1);
					if (buf > 0)
					{
						EdacBuffer = buf;
					}
				}
			}
			else if (key == "HighPlot".ToLower())
			{
				if (2 <= n)
				{
					int lines = getInteger(token, 1);
					if (lines > 0)
					{
						HighPlot = lines;
					}
				}
			}
			else if (key == "AveragePlot".ToLower())
			{
				if (2 <= n)
				{
					int lines = getInteger(token, 1);
					if (lines > 0)
					{
						AveragePlot = lines;
					}
				}
			}
			else if (key == "OutReverse".ToLower())
			{
				if (2 <= n)
				{
					OutReverse = getBoolean(token, 1);
				}
			}

			else if (key == "BoardSizeMargin".ToLower())
			{
				if (3 <= n)
				{
					// Both values are required here; the X and Y keys below set one at a time.
					for (int i = 0; i < 2; i++)
					{
						BoardSizeMargin[i] = getDouble(token, i + 1);
					}
				}
			}
			else if (key == "BoardSizeMarginX".ToLower())
			{
				if (2 <= n)
				{
					BoardSizeMargin[0] = getDouble(token, 1);
				}
			}
			else if (key == "BoardSizeMarginY".ToLower())
			{
				if (2 <= n)
				{
					BoardSizeMargin[1] = getDouble(token, 1);
				}
			}

			else if (key == "SFCSpeed".ToLower())
			{
				if (2 <= n)
				{
					double speed = getDouble(token, 1);
					// A zero or negative speed keeps the previous value.
					if (speed > 0)
					{
						SfcSpeed = speed;
					}
				}
			}
			#endregion
			//---------------------------------------------------
			#region 搬送用データファイル

			else if (key == "ImportFileName".ToLower())
			{
				if (2 <= n)
				{
					string fname;
					OblelorParameterParser.ParseValue(token[0], token[1], out fname);
					ImportFileName = fname;
				}
			}
			else if (key == "ImportFileUpdateTime".ToLower())
			{
				if (2 <= n)
				{
					string tm;
					OblelorParameterParser.ParseValue(token[0], token[1], out tm);
					// The time text is converted by StrToDateTime; no line keeps
					// DateTime.MinValue.
					ImportFileUpdateTime = StrTools.StrToDateTime(tm);
				}
			}
			else if (key == "NumberOfSheets".ToLower())
			{
				if (2 <= n)
				{
					int sheets = getInteger(token, 1);
					// Zero or negative sheet counts are ignored.
					if (sheets > 0)
					{
						NumberOfSheets = sheets;
					}
				}
			}
			else if (key == "DataVersion".ToLower())
			{
				if (2 <= n)
				{
					DataVersion = getString(token, 1);
				}
			}
			else if (key == "AlignRegionErrors".ToLower())
			{
				if (2 <= n)
				{
					AlignRegionErrors = getInteger(token, 1);
				}
			}
			else if (key == "DataMatrix".ToLower())
			{
				// A DataMatrix line needs at least nine values after the key.
				if (10 <= n)
				{
					Oblelor.McLibs.DataMatrixInfo data = new Oblelor.McLibs.DataMatrixInfo();
					// DataMatrixInfo takes the whole token list, key included.
					data.SetArgsWithTextList(token);
					DataMatrixList.Add(data);
					for (int i = 1; i < token.Count; i++)
					{
						// Each value beginning with $ is recorded once in DataMatrixVariable.
						addDataMatrixVariable(token[i]);//マクロ文ではないもの 又は 他の変数が護送していた場合も考慮する
						// A $BLOCKSEQ value is paired with the token after it, which holds its
						// number.
						if (token[i].Contains("$BLOCKSEQ"))
						{
							if (i + 1 < token.Count)
								addBlockSeqList4DataMatrix(token[i], token[i + 1]);
						}
						else if (token[i].Contains("$UNIQUE"))// UNIQUE_TEXTに対応
						{
							if (i + 1 < token.Count)
							{
								// The token after $UNIQUE becomes UniqueText unless it is itself a
								// variable; "$UNIQUE, LOT7" gives LOT7, "$UNIQUE, $SEQ" gives an
								// empty text.
								if (token[i + 1][0] != '$')
								{
									UniqueText = token[i + 1];
								}
								else
								{
									UniqueText = string.Empty;// 変数を設定されている場合はブランクにする
								}
							}
								
						}
					}
				}
			}


			else if (key == "DaysCounterType".ToLower())
			{
				if (2 <= n)
				{
					DaysCounterType = getString(token, 1);
				}
			}
			else if (key == "DataMatrixNumVariable".ToLower())
			{
				if (2 <= n)
				{
					DataMatrixNumVariable = getInteger(token, 1);
				}
			}
			else if (key == "NumberOfDataMatrix".ToLower())
			{
				if (2 <= n)
				{
					// Count of DataMatrix codes as stated in the report, kept apart from
					// DataMatrixList.
					NumberOfDataMatrix = getInteger(token, 1);
				}
			}

			else if (key == "NumberOfPieces".ToLower())
			{
				if (2 <= n)
				{
					NumberOfPieces = getInteger(token, 1);
				}
			}
			else if (key == "DfrNameForMagazineChange".ToLower())
			{
				string fname;

				if (2 <= n)
				{
					OblelorParameterParser.ParseValue(token[0], token[1], out fname);
					DfrNameForMagazineChange = fname;
				}
			}
			else if (key == "TransformFile".ToLower())
			{
				// Only a line with exactly one value sets the transform file name.
				if (n == 2)
				{
					AreaScaleFileName = token[1];
				}
			}
			else if (key == "DataMatrixMark".ToLower())
			{
				int mno;
				// Six tokens carry a mark number at index 5; any other count uses mark number 0.
				if (6 == n)
				{
					//パラメータで設定されたときは種類を見て決める
					mno = getInteger(token, 5);
				}
				else
				{
					//0で固定
					mno = 0;
				}
				// A negative mark number throws, whatever the token count.
				if (mno < 0)
				{
					throw new Exception("AlignRagionParam is not.  DataMatrixMark No(" + mno + ")");
				}

				// Position lines need at least row, column, X and Y, and only row 0 and column 0
				// are accepted.
				if (5 <= n)
				{
					int row;
					int col;
					OblelorPointD pos = new OblelorPointD();
					List<int> mlist = new List<int>();

					#region  位置情報の設定
					row = getInteger(token, 1);
					col = getInteger(token, 2);
					if (row != 0)
					{
						throw new Exception("Row is not 0.  AlignRegion Row=" + row);
					}
					if (col != 0)
					{
						throw new Exception("Column is not 0. AlignRegion Column=" + col);
					}
					pos = new OblelorPointD();
					pos.X = getDouble(token, 3);
					pos.Y = getDouble(token, 4);
					#endregion

					#region mlistだけ暫定。0で必ず追加して終わる形に＆　１行目に特別対応　Ticket #18475 #18603 #18655
					// Only the first DataMatrixMark line stores a point; later lines are ignored.
					// The stored mark list is always {0}, whatever number the line gave.
					if (this.DataMatrixMarkPoint[row, col].HolePos.Count <= 0)
					{
						mlist = new List<int>();
						mlist.Add(0);
						this.DataMatrixMarkPoint[row, col].AddPosition(pos, mlist);
					}
					#endregion
				}
			}
			else if (key.IndexOf("numberofstrips") >= 0)
			{
				// Matched by substring, so NumberOfStrips2 to NumberOfStrips10 reach this branch
				// as well as NumberOfStrips.
				if (2 <= n)
				{
					int strips = getInteger(token, 1);
					// The text after "numberofstrips" picks the slot; "numberofstrips3" leaves
					// "3".
					string lastchar = key.Replace("numberofstrips", "");
					int idx = -1;
					if (!string.IsNullOrEmpty(lastchar))
					{
						if (StrNumConvert.IntTryParse(lastchar, out idx, -1))
						{
							// Suffixes 1 to 10 fill slot suffix minus one, so NumberOfStrips3 = 4
							// sets NumberOfStripsArray[2] to 4. A non-numeric or out-of-range
							// suffix is ignored.
							if (idx > 0 && idx <= NumberOfStripsArray.Length)
							{
								NumberOfStripsArray[idx - 1] = strips;
								if (idx == 1)
								{
									NumberOfStrips = strips;
								}
							}
						}
					}
					else
					{
						// The bare key sets both NumberOfStrips and slot 0, as the suffix 1 does.
						NumberOfStrips = strips;
						NumberOfStripsArray[0] = strips;
					}
				}
			}
			else if (key == "IncludeUnitAreaFile".ToLower())
			{
				if (2 <= n)
				{
					IncludeUnitAreaFile = getString(token, 1);
				}
			}
			else if (key == "PitchErrorLimitMin".ToLower())
			{
				if (n == 2)
				{
					// Builds a new range from the new min and the current max.
					double dmin = getDouble(token, 1);
					double dmax = PitchErrorLimit.Max;
					PitchErrorLimit = new OblelorRangeD(dmin, dmax);
				}
			}
			else if (key == "PitchErrorLimitMax".ToLower())
			{
				if (n == 2)
				{
					double dmax = getDouble(token, 1);
					double dmin = PitchErrorLimit.Min;
					PitchErrorLimit = new OblelorRangeD(dmin, dmax);
				}
			}
			else if (key == "ThicknessOffset".ToLower())
			{
				if (n == 2)
				{
					double d = getDouble(token, 1);
					// Offsets with a magnitude above 3 are ignored.
					if (Math.Abs(d) <= 3)
					{
						ThicknessOffset = d;
					}
				}
			}
			else if (key == "PaintArea".ToLower())
			{
				if (5 <= n)
				{
					// The list is created on the first PaintArea line.
					if (this.PaintArea == null)
					{
						this.PaintArea = new PaintAreaList();
					}
					// A line the list cannot take is dropped and reading goes on.
					try
					{
						PaintArea.Add(token);
					}
					catch
					{
					}
				}
			}
			else if (key == "DataMatrixUserName".ToLower())
			{
				if (2 <= n)
				{
					string name;

					OblelorParameterParser.ParseValue(token[0], token[1], out name);
					DataMatrixUserName = name;
				}
			}
			else if (key == "DataMatrixFixDataCode".ToLower())
			{
				if (2 <= n)
				{
					string name;

					OblelorParameterParser.ParseValue(token[0], token[1], out name);
					DataMatrixFixDataCode = name;
				}
			}
			else if (key == "NumberOfTextStamps".ToLower())
			{
				if (2 <= n)
				{
					NumberOfTextStamps = getInteger(token, 1);
				}
			}
			else if (key == "MesMethod".ToLower())
			{
				if (2 <= n)
				{
					// The value is split again with StrToken; it must yield exactly one word.
					List<string> vals = token[1].StrToken();
					// Anything else is stored as InvalidType(...) with the raw value, and is
					// written back that way.
					if (vals.Count == 1)
					{
						MesMethod = vals[0];
					}
					else
					{
						MesMethod = "InvalidType(" + token[1] + ")";
					}
				}
			}
			else if (key == "Created".ToLower())
			{
				if (2 <= n)
				{
					string name;

					OblelorParameterParser.ParseValue(token[0], token[1], out name);
					// Converted to a date and time, written back as Created.
					DataCreatedTime = name.StrToDateTime();
				}
			}
			else if (key == "TextStampMirror".ToLower())
			{
				if (2 <= n)
				{
					Mirror mir;

					OblelorParameterParser.ParseValue(token, out mir);
					// Parsed like Mirror and copied into the existing TextStampMirror object.
					TextStampMirror.CopyFrom(mir);
				}
			}
			else if (key == "DataMatrixMirror".ToLower())
			{
				if (2 <= n)
				{
					Mirror mir;

					OblelorParameterParser.ParseValue(token, out mir);
					DataMatrixMirror.CopyFrom(mir);
				}
			}
			#endregion

			#region 露光台吸収
			else if (key == "StageAbsorptionFreq".ToLower())
			{
				if (2 == n)
				{
					// Needs exactly one value; stored as float.
					StageAbsorptionFreq = (float)getDouble(token, 1);
				}
			}
			#endregion

			else if (key == "DataMatrixDmTypeId".ToLower())
			{
				if (2 == n)
				{
					// Whitespace is trimmed; lines with more than one value are ignored.
					DataMatrixDmTypeId = token[1].Trim();
				}
			}
			else if (key == "DataMatrixPlaceTypeId".ToLower())
			{
				if (2 == n)
				{
					DataMatrixPlaceTypeId = token[1].Trim();
				}
			}
			else if (key == "BcdReading".ToLower())
			{
				if (2 <= n)
				{
					BcdReading = getBoolean(token, 1);
				}
			}


			else if (key == "AlignRingYellow".ToLower()
				|| key == "AlignRingYellow1".ToLower()
				|| key == "AlignRingYellow2".ToLower()
				|| key == "AlignRingYellow3".ToLower()
				|| key == "AlignRingYellow4".ToLower())
			{
				// ring lighting for the multi-cams alignment.
				//                              [0]                                  [1]            
				// AlignRingYellow = <0～15 8bit_value of 4lamps>
				// AlignRingYellow1 = <0～15>
				// AlignRingYellow2 = <0～15>
				// AlignRingYellow3 = <0～15>
				// AlignRingYellow4 = <0～15>
				if (n == 2)
				{
					// Lamp levels outside 0 to 15 are ignored.
					int val = getInteger(token, 1);
					if (val >= 0 && val <= 15)
					{
						// -1 means the plain key, which sets every lamp; keys ending 1 to 4 map to
						// lamps 0 to 3.
						int i = -1;
						if (key == "AlignRingYellow1".ToLower())
						{
							i = 0;
						}
						else if (key == "AlignRingYellow2".ToLower())
						{
							i = 1;
						}
						else if (key == "AlignRingYellow3".ToLower())
						{
							i = 2;
						}
						else if (key == "AlignRingYellow4".ToLower())
						{
							i = 3;
						}

						// Created on the first valid line; lamps not named keep the LightInfo
						// initial values.
						if (AlignRingYellow == null)
						{
							AlignRingYellow = new LightInfo();
						}



						// Example: AlignRingYellow = 6 sets all lamps to 6, then AlignRingYellow3
						// = 9 changes only lamp 2.
						if (i == -1)
						{
							// key = "AlignRingYellow",
							for (i = 0; i < AlignRingYellow.Length; ++i)
							{
								AlignRingYellow[i] = val;
							}
						}
						else
						{
							// key = "AlignRingYellow1".ToLower(), 2, 3, 4, ...
							AlignRingYellow[i] = val;
						}
					}
				}
			}

			else if (key == "AlignRingGreen".ToLower()
				|| key == "AlignRingGreen1".ToLower()
				|| key == "AlignRingGreen2".ToLower()
				|| key == "AlignRingGreen3".ToLower()
				|| key == "AlignRingGreen4".ToLower())
			{
				// ring lighting for the multi-cams alignment.
				if (n == 2)
				{
					// Same 0 to 15 check and lamp mapping as AlignRingYellow.
					int val = getInteger(token, 1);
					if (val >= 0 && val <= 15)
					{
						int i = -1;
						if (key == "AlignRingGreen1".ToLower())
						{
							i = 0;
						}
						else if (key == "AlignRingGreen2".ToLower())
						{
							i = 1;
						}
						else if (key == "AlignRingGreen3".ToLower())
						{
							i = 2;
						}
						else if (key == "AlignRingGreen4".ToLower())
						{
							i = 3;
						}

						if (AlignRingGreen == null)
						{
							AlignRingGreen = new LightInfo();
						}

						if (i == -1)
						{
							// key = "AlignRingGreen",
							for (i = 0; i < AlignRingGreen.Length; ++i)
							{
								AlignRingGreen[i] = val;
							}
						}
						else
						{
							// key = "AlignRingGreen1".ToLower(), 2, 3, 4, ...
							AlignRingGreen[i] = val;
						}
					}
				}
			}

			else if (key == "AlignRingIR".ToLower()
				|| key == "AlignRingIR1".ToLower()
				|| key == "AlignRingIR2".ToLower()
				|| key == "AlignRingIR3".ToLower()
				|| key == "AlignRingIR4".ToLower())
			{
				// ring lighting for the multi-cams alignment.
				if (n == 2)
				{
					// Same 0 to 15 check and lamp mapping as AlignRingYellow; these levels go to
					// CamVert in SetParamToSettingsParam.
					int val = getInteger(token, 1);
					if (val >= 0 && val <= 15)
					{
						int i = -1;
						if (key == "AlignRingIR1".ToLower())
						{
							i = 0;
						}
						else if (key == "AlignRingIR2".ToLower())
						{
							i = 1;
						}
						else if (key == "AlignRingIR3".ToLower())
						{
							i = 2;
						}
						else if (key == "AlignRingIR4".ToLower())
						{
							i = 3;
						}

						if (AlignRingIR == null)
						{
							AlignRingIR = new LightInfo();
						}

						if (i == -1)
						{
							// key = "AlignRingIR",
							for (i = 0; i < AlignRingIR.Length; ++i)
							{
								AlignRingIR[i] = val;
							}
						}
						else
						{
							// key = "AlignRingIR1".ToLower(), 2, 3, 4, ...
							AlignRingIR[i] = val;
						}
					}
				}
			}

			else if (key == "CamScaleRingYellow".ToLower()
				|| key == "CamScaleRingYellow1".ToLower()
				|| key == "CamScaleRingYellow2".ToLower()
				|| key == "CamScaleRingYellow3".ToLower()
				|| key == "CamScaleRingYellow4".ToLower())
			{
				// ring lighting for the multi-cams alignment.
				if (n == 2)
				{
					// Same 0 to 15 check and lamp mapping as the alignment ring keys.
					int val = getInteger(token, 1);
					if (val >= 0 && val <= 15)
					{
						int i = -1;
						if (key == "CamScaleRingYellow1".ToLower())
						{
							i = 0;
						}
						else if (key == "CamScaleRingYellow2".ToLower())
						{
							i = 1;
						}
						else if (key == "CamScaleRingYellow3".ToLower())
						{
							i = 2;
						}
						else if (key == "CamScaleRingYellow4".ToLower())
						{
							i = 3;
						}

						if (CamScaleRingYellow == null)
						{
							CamScaleRingYellow = new LightInfo();
						}

						if (i == -1)
						{
							// key = "CamScaleRingYellow",
							for (i = 0; i < CamScaleRingYellow.Length; ++i)
							{
								CamScaleRingYellow[i] = val;
							}
						}
						else
						{
							// key = "CamScaleRingYellow1".ToLower(), 2, 3, 4, ...
							CamScaleRingYellow[i] = val;
						}
					}
				}
			}

			else if (key == "CamScaleRingGreen".ToLower()
				|| key == "CamScaleRingGreen1".ToLower()
				|| key == "CamScaleRingGreen2".ToLower()
				|| key == "CamScaleRingGreen3".ToLower()
				|| key == "CamScaleRingGreen4".ToLower())
			{
				// ring lighting for the multi-cams alignment.
				if (n == 2)
				{
					// Same 0 to 15 check and lamp mapping as the alignment ring keys.
					int val = getInteger(token, 1);
					if (val >= 0 && val <= 15)
					{
						int i = -1;
						if (key == "CamScaleRingGreen1".ToLower())
						{
							i = 0;
						}
						else if (key == "CamScaleRingGreen2".ToLower())
						{
							i = 1;
						}
						else if (key == "CamScaleRingGreen3".ToLower())
						{
							i = 2;
						}
						else if (key == "CamScaleRingGreen4".ToLower())
						{
							i = 3;
						}

						if (CamScaleRingGreen == null)
						{
							CamScaleRingGreen = new LightInfo();
						}

						if (i == -1)
						{
							// key = "CamScaleRingGreen",
							for (i = 0; i < CamScaleRingGreen.Length; ++i)
							{
								CamScaleRingGreen[i] = val;
							}
						}
						else
						{
							// key = "CamScaleRingGreen1".ToLower(), 2, 3, 4, ...
							CamScaleRingGreen[i] = val;
						}
					}
				}
			}

			else if (key == "CamScaleRingIR".ToLower()
				|| key == "CamScaleRingIR1".ToLower()
				|| key == "CamScaleRingIR2".ToLower()
				|| key == "CamScaleRingIR3".ToLower()
				|| key == "CamScaleRingIR4".ToLower())
			{
				// ring lighting for the multi-cams alignment.
				if (n == 2)
				{
					// Same 0 to 15 check and lamp mapping as the alignment ring keys.
					int val = getInteger(token, 1);
					if (val >= 0 && val <= 15)
					{
						int i = -1;
						if (key == "CamScaleRingIR1".ToLower())
						{
							i = 0;
						}
						else if (key == "CamScaleRingIR2".ToLower())
						{
							i = 1;
						}
						else if (key == "CamScaleRingIR3".ToLower())
						{
							i = 2;
						}
						else if (key == "CamScaleRingIR4".ToLower())
						{
							i = 3;
						}

						if (CamScaleRingIR == null)
						{
							CamScaleRingIR = new LightInfo();
						}

						if (i == -1)
						{
							// key = "CamScaleRingIR",
							for (i = 0; i < CamScaleRingIR.Length; ++i)
							{
								CamScaleRingIR[i] = val;
							}
						}
						else
						{
							// key = "CamScaleRingIR1".ToLower(), 2, 3, 4, ...
							CamScaleRingIR[i] = val;
						}
					}
				}
			}
			else if (key == "LightPosition".ToLower())
			{
				if (n == 2)
				{
					// Only low and high in any case are accepted; other words leave the position
					// unchanged.
					string pos = getString(token, 1).ToLower();
					if (pos == "low")
					{
						LightPosition = Values.LightPosition.LOW;
					}
					else if (pos == "high")
					{
						LightPosition = Values.LightPosition.HIGH;
					}
				}
			}
			else if (key == "RingDimmerFile".ToLower())
			{
				if (n == 2)
				{
					// The file name is stored in lower case.
					RingDimmerFile = getString(token, 1).ToLower();
				}
			}
			else if (key == "MeasIniFile".ToLower())
			{
				if (n == 2)
				{
					// The file name is stored in lower case.
					MeasIniFile = getString(token, 1).ToLower();
				}
			}
			// MarkScoreLimit設定
			// Alignment Markの適正さを判断する閾値を変更（小数第二位まで設定可能）、要求仕様もこの形で記載されている。
			// ユーザー仕様は小数第二位までとしているため、切捨て処理と有効桁数外処理は行わない。
			else if (key == "MarkScoreLimit".ToLower()
				|| key == "MarkScoreLimit1".ToLower()
				|| key == "MarkScoreLimit2".ToLower()
				|| key == "MarkScoreLimit3".ToLower()
				|| key == "MarkScoreLimit4".ToLower())
			{
				if (n == 2)
				{
					double d = getDouble(token, 1);// 1.0;
					// The score is scaled by 100 and rounded; 0.855 gives 86. Only 0 to 100 is
					// accepted, so scores from 0 to about 1.004.
					int val1 = (int)(d * 100.0 + 0.5);// 有効桁数小数第二位まで（文字列上の処理）
					if (val1 >= 0 && val1 <= MeasStartMarkNo)
					{
						int i = -1;
						if (key == "MarkScoreLimit1".ToLower())
						{
							i = 0;
						}
						else if (key == "MarkScoreLimit2".ToLower())
						{
							i = 1;
						}
						else if (key == "MarkScoreLimit3".ToLower())
						{
							i = 2;
						}
						else if (key == "MarkScoreLimit4".ToLower())
						{
							i = 3;
						}

						// Four slots, filled by the numbered keys 1 to 4 or all at once by the
						// plain key.
						if (MarkScoreLimit == null)
						{
							MarkScoreLimit = new OblelorRangeD[4];
						}

						if (i == -1)
						{

							for (i = 0; i < MarkScoreLimit.Length; ++i)
							{
								MarkScoreLimit[i] = new OblelorRangeD(d, 1);
							}
						}
						else
						{
							// The range runs from the given score to 1, so only the minimum is
							// written back.
							MarkScoreLimit[i] = new OblelorRangeD(d, 1);
						}
					}
				}
			}
			// MarkScaleLimit設定
			// Alignment Markの適正さを判断する閾値を変更（小数第二位まで設定可能）、要求仕様もこの形で記載されている。
			// ユーザー仕様は小数第二位までとしているため、切捨て処理と有効桁数外処理は行わない。
			else if (key == "MarkScaleLimitMin".ToLower()
				|| key == "MarkScaleLimitMin1".ToLower()
				|| key == "MarkScaleLimitMin2".ToLower()
				|| key == "MarkScaleLimitMin3".ToLower()
				|| key == "MarkScaleLimitMin4".ToLower())
			{
				if (n == 2)
				{
					double dmin = getDouble(token, 1);// 1.0;
					// Used as max only when the slot has no range yet.
					double dmax = 1.1;
					int val1 = (int)(dmin * 100.0 + 0.5);// 有効桁数小数第三位まで（文字列上の処理）
					// Scaled by 100 and rounded, so 70 to 130 accepts about 0.695 to 1.304; 0.9
					// gives 90 and is kept.
					if (val1 >= 70 && val1 <= 130)
					{
						int i = -1;
						if (key == "MarkScaleLimitMin1".ToLower())
						{
							i = 0;
						}
						else if (key == "MarkScaleLimitMin2".ToLower())
						{
							i = 1;
						}
						else if (key == "MarkScaleLimitMin3".ToLower())
						{
							i = 2;
						}
						else if (key == "MarkScaleLimitMin4".ToLower())
						{
							i = 3;
						}

						if (MarkScaleLimit == null)
						{
							MarkScaleLimit = new OblelorRangeD[4];
						}

						if (i == -1)
						{
							for (i = 0; i < MarkScaleLimit.Length; ++i)
							{
								// An existing slot keeps its max, so a first min of 0.9 gives 0.9
								// to 1.1, and a later max line changes only the upper end.
								if (MarkScaleLimit[i] != null)
								{
									dmax = MarkScaleLimit[i].Max;
								}
								MarkScaleLimit[i] = new OblelorRangeD(dmin, dmax);
							}
						}
						else
						{
							if (MarkScaleLimit[i] != null)
							{
								dmax = MarkScaleLimit[i].Max;
							}
							MarkScaleLimit[i] = new OblelorRangeD(dmin, dmax);
						}
					}
				}
			}
			// MarkScaleLimit設定
			// Alignment Markの適正さを判断する閾値を変更（小数第二位まで設定可能）、要求仕様もこの形で記載されている。
			// ユーザー仕様は小数第二位までとしているため、切捨て処理と有効桁数外処理は行わない。
			else if (key == "MarkScaleLimitMax".ToLower()
				|| key == "MarkScaleLimitMax1".ToLower()
				|| key == "MarkScaleLimitMax2".ToLower()
				|| key == "MarkScaleLimitMax3".ToLower()
				|| key == "MarkScaleLimitMax4".ToLower())
			{
				if (n == 2)
				{
					double dmax = getDouble(token, 1);// 1.0;
					// Used as min only when the slot has no range yet.
					double dmin = 0.9;
					int val1 = (int)(dmax * 100.0 + 0.5);// 有効桁数小数第三位まで（文字列上の処理）
					if (val1 >= 70 && val1 <= 130)
					{
						int i = -1;
						if (key == "MarkScaleLimitMax1".ToLower())
						{
							i = 0;
						}
						else if (key == "MarkScaleLimitMax2".ToLower())
						{
							i = 1;
						}
						else if (key == "MarkScaleLimitMax3".ToLower())
						{
							i = 2;
						}
						else if (key == "MarkScaleLimitMax4".ToLower())
						{
							i = 3;
						}

						if (MarkScaleLimit == null)
						{
							MarkScaleLimit = new OblelorRangeD[4];
						}

						if (i == -1)
						{
							for (i = 0; i < MarkScaleLimit.Length; ++i)
							{
								// An existing slot keeps its min and only its max is replaced.
								if (MarkScaleLimit[i] != null)
								{
									dmin = MarkScaleLimit[i].Min;
								}
								MarkScaleLimit[i] = new OblelorRangeD(dmin, dmax);
							}
						}
						else
						{
							if (MarkScaleLimit[i] != null)
							{
								dmin = MarkScaleLimit[i].Min;
							}
							MarkScaleLimit[i] = new OblelorRangeD(dmin, dmax);
						}
					}
				}
			}
			else if (key == "ScaleXLimitMin".ToLower())
			{
				if (n == 2)
				{
					double dmin = getDouble(token, 1);// 1.0;
					double dmax = 1.005;
					// Scaled by 1000 and rounded; 800 to 1200 accepts about 0.7995 to 1.2004, and
					// 0.997 gives 997.
					int val1 = (int)(dmin * 1000.0 + 0.5);// 有効桁数小数第四位まで（文字列上の処理）
					if (val1 >= 800 && val1 <= 1200)
					{
						if (ScaleXLimit == null)
						{
							ScaleXLimit = new OblelorRangeD(dmin, dmax);
						}
						else
						{
							// An existing range keeps its max; a first min of 0.997 gives 0.997 to
							// 1.005.
							dmax = ScaleXLimit.Max;

							ScaleXLimit = new OblelorRangeD(dmin, dmax);
						}
					}
				}
			}
			else if (key == "ScaleXLimitMax".ToLower())
			{
				if (n == 2)
				{
					double dmax = getDouble(token, 1);// 1.0;
					// Used as min only when no X range exists yet.
					double dmin = 0.995;
					int val1 = (int)(dmax * 1000.0 + 0.5);// 有効桁数小数第四位まで（文字列上の処理）
					if (val1 >= 800 && val1 <= 1200)
					{
						if (ScaleXLimit == null)
						{
							ScaleXLimit = new OblelorRangeD(dmin, dmax);
						}
						else
						{
							dmin = ScaleXLimit.Min;

							ScaleXLimit = new OblelorRangeD(dmin, dmax);
						}
					}
				}
			}
			else if (key == "ScaleYLimitMin".ToLower())
			{
				if (n == 2)
				{
					double dmin = getDouble(token, 1);// 1.0;
					double dmax = 1.005;
					// Same check and defaults as the X limits.
					int val1 = (int)(dmin * 1000.0 + 0.5);// 有効桁数小数第四位まで（文字列上の処理）
					if (val1 >= 800 && val1 <= 1200)
					{
						if (ScaleYLimit == null)
						{
							ScaleYLimit = new OblelorRangeD(dmin, dmax);
						}
						else
						{
							dmax = ScaleYLimit.Max;

							ScaleYLimit = new OblelorRangeD(dmin, dmax);
						}
					}
				}
			}
			else if (key == "ScaleYLimitMax".ToLower())
			{
				if (n == 2)
				{
					double dmax = getDouble(token, 1);// 1.0;
					double dmin = 0.995;// X軸と同じ値
					int val1 = (int)(dmax * 1000.0 + 0.5);// 有効桁数小数第四位まで（文字列上の処理）
					if (val1 >= 800 && val1 <= 1200)
					{
						if (ScaleYLimit == null)
						{
							ScaleYLimit = new OblelorRangeD(dmin, dmax);
						}
						else
						{
							dmin = ScaleYLimit.Min;

							ScaleYLimit = new OblelorRangeD(dmin, dmax);
						}
					}
				}
			}

			else if (key == "ThicknessMeasUse".ToLower())
			{
				if (n == 2)
				{
					// Stored as 1 or 0 so that -1 can mean "not given".
					ThicknessMeasUse = getBoolean(token, 1) ? 1 : 0;
				}
			}

			else if (key == "ThicknessMeasLimit".ToLower())
			{
				if (n == 2)
				{
					double d = getDouble(token, 1);// 1.0;
					// Stored in thousandths; 1.2 becomes 1200 and is accepted, since the bound
					// 3000 allows inputs from 0 to 3.0.
					d *= 1000;
					int val1 = (int)(d + 0.5);// 有効桁数小数第四位まで（文字列上の処理）
					if (val1 >= 0 && val1 <= 3000)
					{
						ThicknessMeasLimit = d;
					}
				}
			}

			else if (key == "SameCaptureHeightLength".ToLower())
			{
				if (n == 2)
				{
					double d = getDouble(token, 1);// 1.0;
					// Scaled by 10000, so lengths from 0 to 10 are accepted.
					int val1 = (int)(d * 10000.0 + 0.5);// 有効桁数小数第四位まで（文字列上の処理）
					if (val1 >= 0 && val1 <= 100000)
					{
						if (SameCaptureLength == null)
						{
							SameCaptureLength = new OblelorXYD();
						}
						// The height length is stored as X; the width key below stores Y.
						SameCaptureLength.X = d;
					}
				}
			}

			else if (key == "SameCaptureWidthLength".ToLower())
			{
				if (n == 2)
				{
					double d = getDouble(token, 1);// 1.0;
					int val1 = (int)(d * 10000.0 + 0.5);// 有効桁数小数第四位まで（文字列上の処理）
					if (val1 >= 0 && val1 <= 100000)
					{
						if (SameCaptureLength == null)
						{
							SameCaptureLength = new OblelorXYD();
						}
						SameCaptureLength.Y = d;
					}
				}
			}

			else if (key == "AlignJudgeMode".ToLower())
			{
				if (n == 2)
				{
					// Only pe or je in any case are accepted, stored in upper case.
					if (token[1].ToLower() == "pe")
					{
						AlignJudgeMode = "PE";
					}
					else if (token[1].ToLower() == "je")
					{
						AlignJudgeMode = "JE";
					}
				}
			}

			else if (key == "JeLimit".ToLower())
			{
				if (n == 2)
				{
					double val = getDouble(token, 1);
					// Scaled by 10000 and limited to 50000, so limits from 0 to 5.
					int val1 = (int)(val * 10000.0 + 0.5);
					if (val1 >= 0 && val1 <= 50000)
					{
						JeLimit = val;
					}
				}
			}
			else if (key == "PlotMode".ToLower())
			{
				if (n == 2)
				{
					// Only both, top or bottom in any case; other words leave the mode unchanged.
					if (token[1].ToLower() == "both")
					{
						PlotMode = Values.PlotMode.Both;
					}
					else if (token[1].ToLower() == "top")
					{
						PlotMode = Values.PlotMode.Top;
					}
					else if (token[1].ToLower() == "bottom")
					{
						PlotMode = Values.PlotMode.Bottom;
					}
				}
			}
			else if (key == "AlignType".ToLower())
			{
				if (n == 2)
				{
					// Maps the lower-cased name to the alignment type; unknown names leave
					// AlignType unchanged.
					if (token[1].ToLower() == "none")
					{
						AlignType = Values.AlignTypeID.None;
					}
					else if (token[1].ToLower() == "rectangle")
					{
						AlignType = Values.AlignTypeID.Rectangle;
					}
					else if (token[1].ToLower() == "parallelogram")
					{
						AlignType = Values.AlignTypeID.Parallelogram;
					}
					else if (token[1].ToLower() == "trapezoid")
					{
						AlignType = Values.AlignTypeID.Trapezoid;
					}
					else if (token[1].ToLower() == "led")
					{
						AlignType = Values.AlignTypeID.Led;
					}
					else if (token[1].ToLower() == "twopoint")
					{
						AlignType = Values.AlignTypeID.TwoPoint;
					}
					else if (token[1].ToLower() == "diebydie")
					{
						AlignType = Values.AlignTypeID.DieByDie;
					}
					else if (token[1].ToLower() == "edge")
					{
						AlignType = Values.AlignTypeID.Edge;
					}
				}
			}
			else if (key == "ScaleType".ToLower())
			{
				if (n == 2)
				{
					// auto, fixed, step and areafixed are accepted in any case.
					if (token[1].ToLower() == "auto")
					{
						ScaleType = Values.ScaleType.Auto;
					}
					else if (token[1].ToLower() == "fixed")
					{
						ScaleType = Values.ScaleType.Fixed;
					}
					else if (token[1].ToLower() == "step")
					{
						ScaleType = Values.ScaleType.Step;
					}
					else if (token[1].ToLower() == "areafixed")
					{
						ScaleType = Values.ScaleType.AreaFixed;
					}
				}
			}

			else if (key == "AlignScaleX".ToLower())
			{
				if (n == 2)
				{
					double d = getDouble(token, 1);// 1.0;
					double d2 = 1.0;
					// Scaled by 100000 and limited to 80000 to 120000, so scales from 0.8 to 1.2.
					int val1 = (int)(d * 100000.0 + 0.5);// 有効桁数小数第五位まで（文字列上の処理）
					if (val1 >= 80000 && val1 <= 120000)
					{
						// Keeps the stored Y; a first AlignScaleX = 1.0002 gives (1.0002, 1.0).
						if (AlignScale != null)
						{
							d2 = AlignScale.Y;
						}
						AlignScale = new OblelorXYD(d, d2);
					}
				}
			}
			else if (key == "AlignScaleY".ToLower())
			{
				if (n == 2)
				{
					double d = getDouble(token, 1);// 1.0;
					double d2 = 1.0;
					int val1 = (int)(d * 100000.0 + 0.5);// 有効桁数小数第五位まで（文字列上の処理）
					if (val1 >= 80000 && val1 <= 120000)
					{
						if (AlignScale != null)
						{
							d2 = AlignScale.X;
						}
						// Keeps the stored X, or uses 1.0 when no scale exists yet.
						AlignScale = new OblelorXYD(d2, d);
					}
				}
			}
			else if (key == "AlignOffsetX".ToLower())
			{
				if (n == 2)
				{
					double d = getDouble(token, 1);
					double d2 = 0.0;
					// Scaled by 100000; the bound of 50000 accepts X offsets from -0.5 to 0.5.
					int val1 = (int)(d * 100000.0 + 0.5);// 有効桁数小数第五位まで（文字列上の処理）
					if (val1 >= -50000 && val1 <= 50000)
					{
						if (AlignOffset != null)
						{
							d2 = AlignOffset.Y;
						}
						AlignOffset = new OblelorXYD(d, d2);
					}
				}
			}
			else if (key == "AlignOffsetY".ToLower())
			{
				if (n == 2)
				{
					double d = getDouble(token, 1);
					double d2 = 0.0;
					int val1 = (int)(d * 100000.0 + 0.5);// 有効桁数小数第五位まで（文字列上の処理）
					// The bound of 500000 accepts Y offsets from -5 to 5; the stored X is kept, or
					// 0.0 is used.
					if (val1 >= -500000 && val1 <= 500000)
					{
						if (AlignOffset != null)
						{
							d2 = AlignOffset.X;
						}
						AlignOffset = new OblelorXYD(d2, d);
					}
				}
			}
			else if (key == "AlignSlopeX".ToLower())
			{
				if (n == 2)
				{
					double d = getDouble(token, 1);
					double d2 = 0.0;
					int val1 = (int)(d * 100000.0 + 0.5);// 有効桁数小数第五位まで（文字列上の処理）
					// Scaled by 100000 and limited to plus or minus 20000, so slopes from -0.2 to
					// 0.2.
					if (val1 >= -20000 && val1 <= 20000)
					{
						if (AlignSlope != null)
						{
							d2 = AlignSlope.Y;
						}
						AlignSlope = new OblelorXYD(d, d2);
					}
				}
			}
			else if (key == "AlignSlopeY".ToLower())
			{
				if (n == 2)
				{
					double d = getDouble(token, 1);
					double d2 = 0.0;
					int val1 = (int)(d * 100000.0 + 0.5);// 有効桁数小数第五位まで（文字列上の処理）
					if (val1 >= -20000 && val1 <= 20000)
					{
						if (AlignSlope != null)
						{
							d2 = AlignSlope.X;
						}
						AlignSlope = new OblelorXYD(d2, d);
					}
				}
			}
			else if (key == "BoardOffsetX".ToLower())
			{
				if (n == 2)
				{
					double d = getDouble(token, 1);
					double d2 = 0.0;
					int val1 = (int)(d * 100000.0 + 0.5);// 有効桁数小数第五位まで（文字列上の処理）
					// Scaled by 100000 and limited to plus or minus 5000000, so offsets from -50
					// to 50.
					if (val1 >= -5000000 && val1 <= 5000000)
					{
						if (BoardOffset != null)
						{
							d2 = BoardOffset.Y;
						}
						BoardOffset = new OblelorXYD(d, d2);
					}
				}
			}
			else if (key == "BoardOffsetY".ToLower())
			{
				if (n == 2)
				{
					double d = getDouble(token, 1);
					double d2 = 0.0;
					int val1 = (int)(d * 100000.0 + 0.5);// 有効桁数小数第五位まで（文字列上の処理）
					if (val1 >= -5000000 && val1 <= 5000000)
					{
						if (BoardOffset != null)
						{
							d2 = BoardOffset.X;
						}
						BoardOffset = new OblelorXYD(d2, d);
					}
				}
			}
			else if (key == "ClampOperation".ToLower())
			{
				if (n == 2)
				{
					// Accepts unused, xon, xyoff, xyon and yon in any case.
					if (token[1].ToLower() == "unused")
					{
						ClampOperation = Values.ClampOperationMode.UNUSED;
					}
					else if (token[1].ToLower() == "xon")
					{
						ClampOperation = Values.ClampOperationMode.X_ON;
					}
					else if (token[1].ToLower() == "xyoff")
					{
						ClampOperation = Values.ClampOperationMode.XY_OFF;
					}
					else if (token[1].ToLower() == "xyon")
					{
						ClampOperation = Values.ClampOperationMode.XY_ON;
					}
					else if (token[1].ToLower() == "yon")
					{
						ClampOperation = Values.ClampOperationMode.Y_ON;
					}
				}
			}
			else if (key == "ClampAreaX".ToLower())
			{
				if (n == 2)
				{
					double d = getDouble(token, 1);// 1.0;
					// Scaled by 100000 and limited to 200000 to 1000000, so 2 to 10; the other
					// axis defaults to 5.0.
					double d2 = 5.0;
					int val1 = (int)(d * 100000.0 + 0.5);// 有効桁数小数第五位まで（文字列上の処理）
					if (val1 >= 200000 && val1 <= 1000000)
					{
						if (ClampArea != null)
						{
							d2 = ClampArea.Y;
						}
						ClampArea = new OblelorXYD(d, d2);
					}
				}
			}

			else if (key == "ClampAreaY".ToLower())
			{
				if (n == 2)
				{
					double d = getDouble(token, 1);// 1.0;
					double d2 = 5.0;
					int val1 = (int)(d * 100000.0 + 0.5);// 有効桁数小数第五位まで（文字列上の処理）
					if (val1 >= 200000 && val1 <= 1000000)
					{
						if (ClampArea != null)
						{
							d2 = ClampArea.X;
						}
						ClampArea = new OblelorXYD(d2, d);
					}
				}
			}
			else if (key == "AutoFocusOffset".ToLower())
			{
				if (n == 2)
				{
					double d = getDouble(token, 1);
					int val1 = (int)(d * 100000.0 + 0.5);// 有効桁数小数第三位まで（文字列上の処理）
					// Scaled by 100000 and limited to plus or minus 10000, so offsets from -0.1 to
					// 0.1.
					if (val1 >= -10000 && val1 <= 10000)
					{
						AutoFocusOffset = d;
					}
				}
			}
			else if (key == "NumberingEnabled".ToLower())
			{
				if (n == 2)
				{
					// Stored as 1 or 0 so that -1 can mean "not given".
					NumberingEnabled = getBoolean(token, 1) ? 1 : 0;
				}
			}
			else if (key == "SeqNo".ToLower())
			{
				if (n == 2)
				{
					int i = getInteger(token, 1);
					// Only numbers from 1 to 9999 are kept, as plain integer text.
					if (i >= 1 && i <= 9999)
					{
						SeqNo = i.ToString();
					}
				}
			}
			else if (key == "AlignTransmittedLight".ToLower()
				|| key == "AlignTransmittedLight1".ToLower()
				|| key == "AlignTransmittedLight2".ToLower()
				|| key == "AlignTransmittedLight3".ToLower()
				|| key == "AlignTransmittedLight4".ToLower())
			{
				// transmitted light for the multi-cams alignment.
				if (n == 2)
				{
					// Same 0 to 15 check and lamp mapping as the ring keys.
					int val = getInteger(token, 1);
					if (val >= 0 && val <= 15)
					{
						int i = -1;
						if (key == "AlignTransmittedLight1".ToLower())
						{
							i = 0;
						}
						else if (key == "AlignTransmittedLight2".ToLower())
						{
							i = 1;
						}
						else if (key == "AlignTransmittedLight3".ToLower())
						{
							i = 2;
						}
						else if (key == "AlignTransmittedLight4".ToLower())
						{
							i = 3;
						}

						if (AlignTransmittedLight == null)
						{
							AlignTransmittedLight = new LightInfo();
						}

						if (i == -1)
						{
							// key = "AlignTransmittedLight",
							for (i = 0; i < AlignTransmittedLight.Length; ++i)
							{
								AlignTransmittedLight[i] = val;
							}
						}
						else
						{
							// key = "AlignTransmittedLight1".ToLower(), 2, 3, 4, ...
							AlignTransmittedLight[i] = val;
						}
					}
				}
			}
			else if (key == "SeqNoBottom".ToLower())
			{
				if (n == 2)
				{
					int i = getInteger(token, 1);
					// Same 1 to 9999 rule as SeqNo.
					if (i >= 1 && i <= 9999)
					{
						SeqNoBottom = i.ToString();
					}
				}
			}

			else if (key == "ScaleMeasMode".ToLower())
			{
				if (n == 2)
				{
					// Stored as 1 or 0 so that -1 can mean "not given".
					ScaleMeasMode = getBoolean(token, 1) ? 1 : 0;
				}
			}
			else if (key == "NumberOfScaleMeasPanels".ToLower())
			{
				if (n == 2)
				{
					int i = getInteger(token, 1);
					if (i >= 1 && i <= 9999)
					{
						// The panel count from 1 to 9999 is stored as text in
						// NumberOfScaleMeasCount.
						NumberOfScaleMeasCount = i.ToString();
					}
				}
			}
			else if (key == "RollRewindLength".ToLower())
			{
				if (n == 2)
				{
					// Taken without a range check.
					RollRewindLength = OblelorParameterParser.GetDouble(token, 1);
				}
			}
			else if (key == "AppointedBoardSize".ToLower())
			{
				if (n == 3)
				{
					// Needs exactly X and Y; written back only when both are positive.
					AppointedBoardSize.X = OblelorParameterParser.GetDouble(token, 1);
					AppointedBoardSize.Y = OblelorParameterParser.GetDouble(token, 2);
				}
			}
			else if (key == "LotNumber".ToLower())
			{
				if (2 <= n)
				{
					// Stored as written; empty means no lot number is passed to settings.
					LotNumber = token[1];
				}
			}
			else if (key == "NumberOfAlignInfo".ToLower())
			{
				if (2 <= n)
				{
					// Report counts kept as given; written back only when positive.
					NumberOfAlignInfo = getInteger(token, 1);
				}
			}
			else if (key == "NumberOfAlignRegions".ToLower())
			{
				if (2 <= n)
				{
					NumberOfAlignRegions = getInteger(token, 1);
				}
			}
			else if (key == "NumberOfRows".ToLower())
			{
				if (2 <= n)
				{
					NumberOfRows = getInteger(token, 1);
				}
			}
			else if (key == "NumberOfColumns".ToLower())
			{
				if (2 <= n)
				{
					NumberOfColumns = getInteger(token, 1);
				}
			}
			else if (key == "AlignTransmittedLightEnabled".ToLower())
			{
				if (n == 2)
				{
					AlignTransmittedLightEnabled = getBoolean(token, 1) ? 1 : 0;
				}
			}
			else if (key == "OutsideAlignRegion".ToLower())
			{
				// Seven tokens carry the region in tokens 3 to 6, six tokens in tokens 2 to 5; any
				// other count throws.
				if (n == 7)
				{
					OutsideAlgInfo.Add(new OblelorRegionD(getDouble(token, 3), getDouble(token, 4), getDouble(token, 5), getDouble(token, 6)));
				}
				else if (n == 6)
				{
					OutsideAlgInfo.Add(new OblelorRegionD(getDouble(token, 2), getDouble(token, 3), getDouble(token, 4), getDouble(token, 5)));
				}
				else
				{
					throw new Exception("inputErr Number of Token  OutsideAlignRegion ntoken =" + n);
				}
			}
			//ChipEffectiveAreaMarks
			else if (key == "ChipEffectiveAreaMarks".ToLower())
			{
				if (2 <= n)
				{
					string onOff;
					OblelorParameterParser.ParseValue(token[0], token[1], out onOff);
					// A case-sensitive compare, so On or ON leave the marks off.
					if (onOff == "on")
					{
						this.ChipEffectiveAreaMarks = true;
					}
					else
					{
						this.ChipEffectiveAreaMarks = false;
					}
				}
			}
            else if (key == "rollxpitch")
            {
                if (n == 2)
                {
                    // Needs exactly one value; written back only when its magnitude is above
                    // 0.0001.
                    this.RollXPitch = OblelorParameterParser.GetDouble(token, 1);
                }
            }
			else
			{
				#region デバッグ用：その他の項目をリストに入れる
				// Any key not matched above is kept with its values so that SaveParamToString
				// writes it back.
				if (withAlignMode)
				{
					if (2 <= n)
					{
						// A value holding any of these characters is quoted on output so it splits
						// the same way when read again.
						string[] checkStr = { " ", "\\", "/", ",", ":", "=" };
						NameValueParam other = new NameValueParam();
						// The name keeps its case from the file.
						other.Name = token[0];
						string paramStr = string.Empty;
						for (int i = 1; i < n; ++i)
						{
							if (i > 1)
							{
								paramStr += ", ";
							}
							bool isCheck = false;
							foreach (var c in checkStr)
							{
								if (token[i].Contains(c))
								{
									isCheck = true;
									break;
								}
							}
							// Values C:\a and 3 give the stored text "C:\a", 3.
							if (isCheck)
							{
								paramStr += "\"" + token[i] + "\"";
							}
							else
							{
								paramStr += token[i];
							}
						}
						other.Value = paramStr;
						OtherParameter.Add(other);

						// BandWidth and BandPitch have no branch of their own, so they are kept
						// here and also set a flag when their first value is positive.
						if (key == "BandWidth".ToLower())
						{
							try
							{
								double v = getDouble(token, 1);
								if (v > 0)
								{
									ReadBandWidth = true;
								}
							}
							catch
							{
								ReadBandWidth = false;
							}
						}
						else if (key == "BandPitch".ToLower())
						{
							try
							{
								double v = getDouble(token, 1);
								if (v > 0)
								{
									ReadBandPitch = true;
								}
							}
							catch
							{
								ReadBandPitch = false;
							}
						}
					}
				}
				#endregion
			}
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="writer"></param>
		protected override void storeParameters(StreamWriter writer)
		{
			//ファイルビューアの表示・ＮＴファイルの出力用に単独表示作成へ戻す 2014.6.24
			// The file is written in the same key form that setParameter reads.
			writer.Write(SaveParamToString());
			return ;
		}

		#region ファイルビューア及びファイル出力用に変更　2014.06.24

		/// <summary>
		/// 
		/// </summary>
		/// <returns></returns>
		public virtual string ParamToString()
		{
			// Builds a listing of the loaded values. Labels such as BoardType, BoardFace, Step,
			// OutlineOffset[i] and TextStamp[i] are not keys that setParameter matches.
			StringBuilder s = new StringBuilder(2048);

			// The file name recorded by Read.
			s.AppendLine("Name = " + myName);
			s.AppendLine("BoardSize = " + bsize.ToString(4));
			s.AppendLine("BoardSizeMargin = " + BoardSizeMargin[0].ToString() + ", " + BoardSizeMargin[1].ToString());

			s.AppendLine("DataPitch = " + dataPitch.Mm.DoubleToString(4));
			s.AppendLine("JobName =" + jobName);
			s.AppendLine("PlotRecipe = " + plotRecipe);

			s.AppendLine("BoardType = " + btype.ToString());
			s.AppendLine("BoardFace = " + face.ToString());

			s.AppendLine("MinimumLineWidth = " + minLwidth.DoubleToString(6));
			s.AppendLine("MinimumSpace = " + minSpace.DoubleToString(6));

			s.AppendLine("BoardPosition = " + bpos.ToString(4));

			s.AppendLine("Scale = " + scale.ToString());

			s.AppendLine("Polarity = " + polarity.ToString());
			s.AppendLine("Mirror = " + mirror.ToString());
			s.AppendLine("Rotation = " + rotation.ToString());
			s.AppendLine("PlotArea = " + plotArea.ToString());

			s.AppendLine("NumberOfHeads = " + numOfHeads.ToString());
			s.AppendLine("NumberOfBands = " + numOfBands.ToString());

			// One line per band up to numOfBands.
			for (int i = 0; i < numOfBands; i++)
			{
				s.AppendLine("OutlineOffset[" + i.ToString() + "] = " + offsOut[i, 0].ToString() + ", " + offsOut[i, 1].ToString());
			}

			s.AppendLine("OffsetAperture = " + offsAp[0].ToString() + ", " + offsAp[1].ToString());

			s.AppendLine("Comment = " + comment);
			s.AppendLine("Step = " + step.ToString());
			s.AppendLine("DfrName = " + dfrName);

			s.AppendLine("Barcode = \"" + Barcode + "\"");

			s.AppendLine("ThruMode = \"" + ThroughMode.ToString() + "\"");

			s.AppendLine("OutReverse = " + ((this.OutReverse == true) ? "on" : "off"));

			for (int i = 0; i < this.FixScaleFileList.Count; ++i)
			{
				s.AppendLine("FixScaleFile = " + this.FixScaleFileList[i]);
			}

			for (int i = 0; i < this.FixScaleCenterList.Count; ++i)
			{
				s.AppendLine("FixScaleCenterFle = " + this.FixScaleCenterList[i]);
			}

			if (algLimit != null)
			{
				// Prints the first MarkPositionLimit entry as a whole.
				s.AppendLine("MarkPositionLimit = " + algLimit.MarkPositionLimit[0].ToString());
			}

			for (int i = 0; i < bmpNameList.Count; i++)
			{
				s.AppendLine("BitmapFile = " + this.bmpNameList[i]);
			}

			s.AppendLine("NumberOfSheets = " + NumberOfSheets);
			s.AppendLine("NumberOfPieces = " + this.NumberOfPieces);

			s.AppendLine("NumberOfStrips = " + this.NumberOfStrips);
            
			// Starts at index 1 because NumberOfStrips already covers slot 0; the labels run
			// NumberOfStrips2 to NumberOfStrips10.
			for (int i = 1; i < this.NumberOfStripsArray.Length; ++i)
			{
				s.AppendLine("NumberOfStrips" + (i + 1) + " = " + NumberOfStripsArray[i]);
			}
            
			s.AppendLine();
			s.AppendLine("DaysCounterType = " + this.DaysCounterType);
			s.AppendLine("DataMatrixNumVariable = " + this.DataMatrixNumVariable);

			s.AppendLine("NumberOfDataMatrix = " + this.NumberOfDataMatrix);

			for (int j = 0; j < DataMatrixList.Count; j++)
			{
				s.AppendLine(DataMatrixList[j].ToStringTextValue("DataMatrix = "));
			}

			s.AppendLine();
			s.AppendLine("DataMatrixUserName = \"" + this.DataMatrixUserName + "\"");
			s.AppendLine("DataMatrixFixDataCode = \"" + this.DataMatrixFixDataCode + "\"");
			s.AppendLine("DataMatrixMirror = " + DataMatrixMirror.ToString());

			s.AppendLine("NumberOfTextStamps = " + this.NumberOfTextStamps);
			for (int i = 0; i < stamp.Count; i++)
			{
				s.AppendLine("TextStamp[" + i.ToString() + "] = " + this.stamp[i]);
			}

			s.AppendLine("MesMethod =  \"" + this.MesMethod + "\"");

			s.AppendLine("TextStampMirror = " + TextStampMirror.ToString());

			// Walks areas 0 to AlignAreaCount over each area's grid and skips cells that were
			// never created.
			for (int a = 0; a < AlignAreaCount + 1; ++a)
			{
				for (int i = 0; i < numRows[a]; i++)
				{
					for (int j = 0; j < numCols[a]; j++)
					{
						if (algInfo[a, i, j] == null)
						{
							continue;
						}
						s.Append(algInfo[a, i, j].ToString());
					}
				}
			}

			// Every cell exists after initialize, so no null check is needed.
			for (int i = 0; i < OutsideMaxDataRow; i++)
			{
				for (int j = 0; j < OutsideMaxDataCol; j++)
				{
					s.Append(this.DataMatrixMarkPoint[i, j].DataMatrixMarkToString());
				}
			}
			s.AppendLine("IncludeUnitAreaFile=" + IncludeUnitAreaFile.ToString());

			s.AppendLine("#");
			s.AppendLine("SpeedMag = " + SpeedMag.ToString());
			s.AppendLine("PartitionSize = " + PartitionSize.ToString("f10"));
			s.AppendLine("PlotPitch = " + PlotPitch.ToString("f10"));
			s.AppendLine("EdacBuffer = " + EdacBuffer.ToString());
			s.AppendLine("HighPlot = " + HighPlot.ToString());
			s.AppendLine("AveragePlot = " + AveragePlot.ToString());
			s.AppendLine("SFCSpeed = " + SfcSpeed.ToString());

			s.AppendLine("#");
			s.AppendLine("ImportFileName = " + this.ImportFileName);
			s.AppendLine("ImportFileUpdateTime = " + this.ImportFileUpdateTime.BasicTimeStampYYYY());
			s.AppendLine("DataVersion = \"" + this.DataVersion + "\"");
			s.AppendLine("AlignRegionErrors = " + this.AlignRegionErrors.ToString());

			s.AppendLine("DfrNameForMagazineChange = \"" + this.DfrNameForMagazineChange + "\"");

			s.AppendLine("ThicknessOffset = " + this.ThicknessOffset.ToString());
			s.AppendLine("PitchErrorLimitMin = " + this.PitchErrorLimit.Min.ToString());
			s.AppendLine("PitchErrorLimitMax = " + this.PitchErrorLimit.Max.ToString());
			s.AppendLine("StageAbsorptionFreq = " + StageAbsorptionFreq.ToString("f3"));

			s.AppendLine("DataMatrixDmTypeId = \"" + this.DataMatrixDmTypeId + "\"");
			s.AppendLine("DataMatrixPlaceTypeId = \"" + this.DataMatrixPlaceTypeId + "\"");

			if (this.PaintArea != null && this.PaintArea.Count > 0)
			{
				s.Append(this.PaintArea.ToString());
			}

			s.AppendLine("BcdReading = " + (BcdReading == true ? "true" : "false"));

			s.AppendLine("Created = \"" + DataCreatedTime.BasicTimeStampYYYY() + "\"");
			s.AppendLine("TransformFile = " + AreaScaleFileName);


			if (ScaleXLimit != null)
			{
				s.AppendLine("ScaleXLimit = " + ScaleXLimit.ToString());
			}

			if (ScaleYLimit != null)
			{
				s.AppendLine("ScaleYLimit = " + ScaleYLimit.ToString());
			}

			if (ScaleMeasMode != -1)
			{
				s.AppendLine("ScaleMeasMode = " + this.ScaleMeasMode.ToString());
			}

			if (0 < NumberOfAlignInfo)
			{
				s.AppendLine("NumberOfAlignInfo = " + NumberOfAlignInfo.ToString());
			}
			if (0 < NumberOfAlignRegions)
			{
				s.AppendLine("NumberOfAlignRegions = " + NumberOfAlignRegions.ToString());
			}
			if (0 < NumberOfRows)
			{
				s.AppendLine("NumberOfRows = " + NumberOfRows.ToString());
			}
			if (0 < NumberOfColumns)
			{
				s.AppendLine("NumberOfColumns = " + NumberOfColumns.ToString());
			}

			// Unknown keys are listed between ### lines.
			if (OtherParameter.Count > 0)
			{
				s.AppendLine("###");
				for (int i = 0; i < OtherParameter.Count; ++i)
				{
					s.AppendLine(OtherParameter[i].Name + " = " + (string)OtherParameter[i].Value);

				}
				s.AppendLine("###");
			}

			// Returns the built text; the builder is released by setting it to null.
			string retStr = s.ToString();
			s = null;


			return retStr;
		}
		#endregion

		#region メソッド
		/// <summary>
		/// パラメータを文字列に変換して返す
		/// </summary>
		public virtual string SaveParamToString()
		{
			// Writes every value under the key that setParameter reads, so the text can be loaded
			// again.
			StringBuilder s = new StringBuilder();

			s.AppendLine("BoardSize = " + bsize.ToString(4));
			s.AppendLine("BoardSizeMargin = " + BoardSizeMargin[0].ToString() + ", " + BoardSizeMargin[1].ToString());

			s.AppendLine("DataPitch = " + dataPitch.Mm.DoubleToString(4));
			// FileUtil.IsNameNone tests the name, and when it holds an empty value is written
			// instead; initialize sets jobName to "none".
			s.AppendLine("JobName =" + (FileUtil.IsNameNone(jobName) ? "" : jobName));
			s.AppendLine("PlotRecipe = " + (FileUtil.IsNameNone(plotRecipe) ? "" : plotRecipe));

			s.AppendLine("Layer = " + btype.ToString());
			// The face is written in lower case under the key Surface.
			s.AppendLine("Surface = " + face.ToString().ToLower());

			s.AppendLine("MinimumLineWidth = " + minLwidth.DoubleToString(6));
			s.AppendLine("MinimumSpace = " + minSpace.DoubleToString(6));

			s.AppendLine("BoardPosition = " + bpos.ToString(4));

			s.AppendLine("Scale = " + scale.ToString());

			s.AppendLine("Polarity = " + polarity.ToString());

			s.AppendLine("Mirror = " + mirror.ToString());

			s.AppendLine("Rotation = " + rotation.ToString());

			s.AppendLine("PlotArea = " + plotArea.ToString());

			s.AppendLine("NumberOfHeads = " + numOfHeads.ToString());
			s.AppendLine("NumberOfBands = " + numOfBands.ToString());

			s.AppendLine("OffsetAperture = " + offsAp[0].ToString() + ", " + offsAp[1].ToString());

			// Uses the "OutlineOffset = band, x, y" form, which the four-token branch of
			// setParameter reads back per band.
			for (int i = 0; i < numOfBands; i++)
			{
				s.AppendLine("OutlineOffset = " + i + ", " + offsOut[i, 0].ToString() + ", " + offsOut[i, 1].ToString());
			}

			s.AppendLine("Comment = " + comment);

			s.AppendLine("StepRepeat = " + step.ToString());
			s.AppendLine("DfrName = " + (FileUtil.IsNameNone(dfrName) ? "" : dfrName));
			// Barcode uses the same empty-name rule as JobName and DfrName.
			s.AppendLine("Barcode = " + (FileUtil.IsNameNone(Barcode) ? "" : Barcode));

			s.AppendLine("ThruMode = \"" + ThroughMode.ToString() + "\"");

			s.AppendLine("OutReverse = " + ((this.OutReverse == true) ? "on" : "off"));

			for (int i = 0; i < this.FixScaleFileList.Count; ++i)
			{
				s.AppendLine("FixScaleFile = " + this.FixScaleFileList[i]);
			}

			for (int i = 0; i < this.FixScaleCenterList.Count; ++i)
			{
				s.AppendLine("FixScaleCenterFile = " + this.FixScaleCenterList[i]);
			}

			if (algLimit != null)
			{
				s.AppendLine("MarkPositionLimit = " + algLimit.MarkPositionLimit[0].Max);
			}



			for (int i = 0; i < bmpNameList.Count; i++)
			{
				s.AppendLine("BitmapFile = " + this.bmpNameList[i]);
			}

			s.AppendLine();
			s.AppendLine("DaysCounterType = " + this.DaysCounterType);			
			s.AppendLine("DataMatrixNumVariable = " + this.DataMatrixNumVariable);
			s.AppendLine("NumberOfDataMatrix = " + this.NumberOfDataMatrix);

			for (int j = 0; j < DataMatrixList.Count; j++)
			{
				s.AppendLine(DataMatrixList[j].ToStringTextValue("DataMatrix = "));
			}

			s.AppendLine();
			s.AppendLine("DataMatrixUserName = \"" + this.DataMatrixUserName + "\"");
			s.AppendLine("DataMatrixFixDataCode = \"" + this.DataMatrixFixDataCode + "\"");
			s.AppendLine("DataMatrixMirror = " + DataMatrixMirror.ToString());

			s.AppendLine("NumberOfTextStamps = " + this.NumberOfTextStamps);
			s.AppendLine("TextStampMirror = " + TextStampMirror.ToString());

			// Stamp entries already begin with the TextStamp key, so they are written as they
			// stand.
			for (int i = 0; i < stamp.Count; i++)
			{
				s.AppendLine(this.stamp[i]);
			}

			s.AppendLine("MesMethod = \"" + this.MesMethod + "\"");

			// Mark shapes are written before any alignment or measurement line, since those lines
			// need their shapes defined when read.
			s.AppendLine(this.MarkListToString());

			// Without multi-areas the outside regions and the report form of each cell are
			// written; otherwise each outer area is followed by its multi-areas and the second
			// report form is used.
			if (this.MultiAlignArea.Count == 0)
			{
				for (int i = 0; i < this.OutsideAlgInfo.Count; i++)
				{
					s.AppendLine("OutsideAlignRegion = " + i + "," + this.OutsideAlgInfo[i].ToString());
				}

				for (int j = 0; j < this.AlignAreaCount + 1; ++j)
				{
					for (int i = 0; i < this.numRows[j]; i++)
					{
						for (int k = 0; k < this.numCols[j]; k++)
						{
							if (algInfo[j, i, k] == null) continue;
                            
							//NTファイルレポートに、アライメントマーク数１の時はindex=1だが、ソース上エラー検出
							s.Append(algInfo[j, i, k].ToStringForReport(i, k));
						}
					}
				}
			}
			else
			{
				for (int j = 0; j < this.OuterAlignArea.Count; ++j)
				{
					// Corners are written with four decimals, min X, min Y, max X and max Y.
					s.AppendLine("OuterAlignArea = " + this.OuterAlignArea[j].Min.X.ToString("F4") + ", " + this.OuterAlignArea[j].Min.Y.ToString("F4") + ", " + this.OuterAlignArea[j].Max.X.ToString("F4") + ", " + this.OuterAlignArea[j].Max.Y.ToString("F4"));
					for (int k = 0; k < this.MultiAlignArea[j].Count; ++k)
					{
						s.AppendLine("MultiAlignArea = " + this.MultiAlignArea[j][k].Min.X.ToString("F4") + ", " + this.MultiAlignArea[j][k].Min.Y.ToString("F4") + ", " + this.MultiAlignArea[j][k].Max.X.ToString("F4") + ", " + this.MultiAlignArea[j][k].Max.Y.ToString("F4"));
					}
				}

				// Same walk as above, over areas 0 to AlignAreaCount, skipping null cells.
				for (int j = 0; j < this.AlignAreaCount + 1; ++j)
				{
					for (int i = 0; i < this.numRows[j]; i++)
					{
						for (int k = 0; k < this.numCols[j]; k++)
						{
							if (algInfo[j, i, k] == null) continue;

							s.Append(algInfo[j, i, k].ToStringForReport2(i, k));
						}
					}
				}
			}
			s.AppendLine();
			// Sends the text built so far to the debug listeners; Debug.WriteLine is compiled only
			// into debug builds.
			System.Diagnostics.Debug.WriteLine(s.ToString());
			s.AppendLine("ChipEffectiveAreaMarks = " + ((this.ChipEffectiveAreaMarks == true) ? "on" : "off").ToString());

			// Lists the measurement shapes from MeasStartMarkNo up, then the measurement points.
			s.AppendLine(this.MeasMarkTableToString());
			s.Append(this.MeasPoint.MeasPointToStringForReport());

			// Every DataMatrixMarkPoint cell is offered with its row and column.
			for (int i = 0; i < OutsideMaxDataRow; i++)
			{
				for (int j = 0; j < OutsideMaxDataCol; j++)
				{
					s.Append(this.DataMatrixMarkPoint[i, j].DataMatrixMarkToStringForReport(i, j));
				}
			}

			s.AppendLine("IncludeUnitAreaFile=" + IncludeUnitAreaFile.ToString());
			s.AppendLine("#");
			s.AppendLine("SpeedMag = " + SpeedMag.ToString("f6"));
			s.AppendLine("PartitionSize = " + PartitionSize.ToString("f10"));
			s.AppendLine("PlotPitch = " + this.PlotPitch.ToString("f10"));
			s.AppendLine("EdacBuffer = " + EdacBuffer.ToString());
			s.AppendLine("HighPlot = " + HighPlot.ToString());
			s.AppendLine("AveragePlot = " + AveragePlot.ToString());
			s.AppendLine("SFCSpeed = " + SfcSpeed.ToString());

			s.AppendLine("#");
			s.AppendLine("ImportFileName = \"" + this.ImportFileName + "\"");
			s.AppendLine("ImportFileUpdateTime = \"" + this.ImportFileUpdateTime.BasicTimeStampYYYY() + "\"");
			s.AppendLine("NumberOfSheets = " + NumberOfSheets.ToString());
			s.AppendLine("NumberOfPieces = " + this.NumberOfPieces.ToString());
			s.AppendLine("NumberOfStrips = " + this.NumberOfStrips.ToString());
			// NumberOfStrips2 to NumberOfStrips10 follow the plain count, as in ParamToString.
			for (int i = 1; i < this.NumberOfStripsArray.Length; ++i)
			{
				s.AppendLine("NumberOfStrips" + (i + 1) + " = " + NumberOfStripsArray[i].ToString());
			}
			s.AppendLine("DataVersion = \"" + this.DataVersion + "\"");
			s.AppendLine("AlignRegionErrors = " + this.AlignRegionErrors.ToString());
			s.AppendLine("DfrNameForMagazineChange = \"" + this.DfrNameForMagazineChange.ToString() + "\"");

			s.AppendLine("PitchErrorLimitMin = " + this.PitchErrorLimit.Min.ToString());
			s.AppendLine("PitchErrorLimitMax = " + this.PitchErrorLimit.Max.ToString());
			s.AppendLine("StageAbsorptionFreq = " + StageAbsorptionFreq.ToString("f3"));

			s.AppendLine("DataMatrixDmTypeId = \"" + DataMatrixDmTypeId + "\"");
			s.AppendLine("DataMatrixPlaceTypeId = \"" + DataMatrixPlaceTypeId + "\"");

			if (this.PaintArea != null && this.PaintArea.Count > 0)
			{
				s.Append(this.PaintArea.ToString());
			}

			s.AppendLine("BcdReading = " + (BcdReading == true ? "true" : "false"));
			s.AppendLine("Created = \"" + DataCreatedTime.BasicTimeStampYYYY() + "\"");

			// Each lamp is written under its numbered key.
			if (AlignRingYellow != null)
			{
				for (int i = 0; i < AlignRingYellow.Length; ++i)
				{
					// Negative lamp values are skipped, so lamps no report line set are not
					// written.
					if (AlignRingYellow[i] < 0)
					{
						continue;
					}
					s.AppendLine("AlignRingYellow" + (i + 1).ToString() + " = " + AlignRingYellow[i]);
				}
			}

			if (AlignRingGreen != null)
			{
				for (int i = 0; i < AlignRingGreen.Length; ++i)
				{
					if (AlignRingGreen[i] < 0)
					{
						continue;
					}
					s.AppendLine("AlignRingGreen" + (i + 1).ToString() + " = " + AlignRingGreen[i]);
				}
			}

			if (AlignRingIR != null)
			{
				for (int i = 0; i < AlignRingIR.Length; ++i)
				{
					if (AlignRingIR[i] < 0)
					{
						continue;
					}
					s.AppendLine("AlignRingIR" + (i + 1).ToString() + " = " + AlignRingIR[i]);
				}
			}

			if (CamScaleRingYellow != null)
			{
				for (int i = 0; i < CamScaleRingYellow.Length; ++i)
				{
					if (CamScaleRingYellow[i] < 0)
					{
						continue;
					}
					s.AppendLine("CamScaleRingYellow" + (i + 1).ToString() + " = " + CamScaleRingYellow[i]);
				}
			}

			if (CamScaleRingGreen != null)
			{
				for (int i = 0; i < CamScaleRingGreen.Length; ++i)
				{
					if (CamScaleRingGreen[i] < 0)
					{
						continue;
					}
					s.AppendLine("CamScaleRingGreen" + (i + 1).ToString() + " = " + CamScaleRingGreen[i]);
				}
			}

			if (CamScaleRingIR != null)
			{
				for (int i = 0; i < CamScaleRingIR.Length; ++i)
				{
					if (CamScaleRingIR[i] < 0)
					{
						continue;
					}
					s.AppendLine("CamScaleRingIR" + (i + 1).ToString() + " = " + CamScaleRingIR[i]);
				}
			}
			// HIGH is written as high, anything else as low.
			if(LightPosition != Values.LightPosition.NONE)
			{
				s.AppendLine("LightPosition = " + ((LightPosition == Values.LightPosition.HIGH) ? "high" : "low"));
			}
			if(!String.IsNullOrEmpty(RingDimmerFile))
			{
				s.AppendLine("RingDimmerFile = " + RingDimmerFile);
			}
			if(!String.IsNullOrEmpty(MeasIniFile))
			{
				s.AppendLine("MeasIniFile = " + MeasIniFile);
			}

			if (MarkScoreLimit != null && MarkScoreLimit.Length > 0)
			{
				for (int i = 0; i < MarkScoreLimit.Length; i++)
				{
					if (MarkScoreLimit[i] != null)
					{
						// Only the minimum is written, since setParameter always sets the maximum
						// to 1.
						s.AppendLine("MarkScoreLimit" + (i + 1).ToString() + " = " + MarkScoreLimit[i].Min.ToString());
					}
				}
			}

			if (MarkScaleLimit != null && MarkScaleLimit.Length > 0)
			{
				for (int i = 0; i < MarkScaleLimit.Length; i++)
				{
					if (MarkScaleLimit[i] != null)
					{
						// Both ends are written under the numbered Min and Max keys.
						s.AppendLine("MarkScaleLimitMin" + (i + 1).ToString() + " = " + MarkScaleLimit[i].Min.ToString());
						s.AppendLine("MarkScaleLimitMax" + (i + 1).ToString() + " = " + MarkScaleLimit[i].Max.ToString());
					}
				}
			}

			if (ScaleXLimit != null)
			{
				s.AppendLine("ScaleXLimitMin = " + ScaleXLimit.Min.ToString());
				s.AppendLine("ScaleXLimitMax = " + ScaleXLimit.Max.ToString());
			}
			if (ScaleYLimit != null)
			{
				s.AppendLine("ScaleYLimitMin = " + ScaleYLimit.Min.ToString());
				s.AppendLine("ScaleYLimitMax = " + ScaleYLimit.Max.ToString());
			}

			// With no ThicknessMeasUse line the field keeps its default of 0, which is not -1, so
			// false is written.
			if (ThicknessMeasUse != -1)
			{
				s.AppendLine("ThicknessMeasUse = " + ((ThicknessMeasUse == 1) ? "true" : "false"));
			}
			// True for values above about -0.000001, so the -1 placeholder is skipped; dividing by
			// 1000 restores the value read, 1200 giving 1.2.
			if (Math.Abs(ThicknessMeasLimit) < 0.000001 || ThicknessMeasLimit >= 0)
			{
				s.AppendLine("ThicknessMeasLimit = " + (ThicknessMeasLimit / 1000).ToString());
			}
			if (SameCaptureLength != null)
			{
				// Same test as above: a negative length is left out.
				if (Math.Abs(SameCaptureLength.X) <= 0.000001 || SameCaptureLength.X >= 0)
				{
					s.AppendLine("SameCaptureHeightLength = " + SameCaptureLength.X.ToString());
				}
				if (Math.Abs(SameCaptureLength.Y) <= 0.000001 || SameCaptureLength.Y >= 0)
				{
					s.AppendLine("SameCaptureWidthLength = " + SameCaptureLength.Y.ToString());
				}
			}
			else
			{
				// Without lengths, zero placeholders are written behind a #.
				s.AppendLine("#SameCaptureHeightLength = 0");
				s.AppendLine("#SameCaptureWidthLength = 0");
			}

			if (String.IsNullOrEmpty(AlignJudgeMode) == false)
			{
				s.AppendLine("AlignJudgeMode = \"" + AlignJudgeMode + "\"");
			}
			// The -1 placeholder is skipped by the same near-zero-or-positive test.
			if (Math.Abs(JeLimit) < 0.000001 || JeLimit >= 0)
			{
				s.AppendLine("JeLimit = " + JeLimit.ToString());
			}
			if (PlotMode != Values.PlotMode.None)
			{
				s.AppendLine("PlotMode = \"" + PlotMode.ToString() + "\"");
			}
			// Unknown is skipped, and None falls through to the default text "none".
			if (AlignType != Values.AlignTypeID.Unknown)
			{
				string txt = "none";
				if (AlignType == Values.AlignTypeID.Rectangle)
				{
					txt = "Rectangle";
				}
				else if (AlignType == Values.AlignTypeID.Parallelogram)
				{
					txt = "Parallelogram";
				}
				else if (AlignType == Values.AlignTypeID.Trapezoid)
				{
					txt = "Trapezoid";
				}
				else if (AlignType == Values.AlignTypeID.Led)
				{
					txt = "Led";
				}
				else if (AlignType == Values.AlignTypeID.TwoPoint)
				{
					txt = "TwoPoint";
				}
				else if (AlignType == Values.AlignTypeID.DieByDie)
				{
					txt = "DieByDie";
				}
				else if (AlignType == Values.AlignTypeID.Edge)
				{
					txt = "Edge";
				}
				s.AppendLine("AlignType = \"" + txt + "\"");
			}
			// Auto is the default text for any value not matched below.
			if (ScaleType != Values.ScaleType.None)
			{
				string txt = "Auto";
				if (ScaleType == Values.ScaleType.Fixed)
				{
					txt = "Fixed";
				}
				if (ScaleType == Values.ScaleType.Step)
				{
					txt = "Step";
				}

				if (ScaleType == Values.ScaleType.AreaFixed)
				{
					txt = "AreaFixed";
				}
				s.AppendLine("ScaleType = \"" + txt + "\"");
			}
			if (AlignScale != null)
			{
				// Scale and slope are written with ten decimals.
				s.AppendLine("AlignScaleX = " + AlignScale.X.ToString("f10"));
				s.AppendLine("AlignScaleY = " + AlignScale.Y.ToString("f10"));
			}
			if (AlignOffset != null)
			{
				s.AppendLine("AlignOffsetX = " + AlignOffset.X.ToString());
				s.AppendLine("AlignOffsetY = " + AlignOffset.Y.ToString());
			}
			if (AlignSlope != null)
			{
				s.AppendLine("AlignSlopeX = " + AlignSlope.X.ToString("f10"));
				s.AppendLine("AlignSlopeY = " + AlignSlope.Y.ToString("f10"));
			}
			if (BoardOffset != null)
			{
				s.AppendLine("BoardOffsetX = " + BoardOffset.X.ToString());
				s.AppendLine("BoardOffsetY = " + BoardOffset.Y.ToString());
			}
			if (ClampOperation != Values.ClampOperationMode.None)
			{
				s.AppendLine("ClampOperation = \"" + ClampOperation.ToString() + "\"");
			}
			if (ClampArea != null)
			{
				s.AppendLine("ClampAreaX = " + ClampArea.X.ToString());
				s.AppendLine("ClampAreaY = " + ClampArea.Y.ToString());
			}
			// Zero means no AutoFocusOffset line was read, so it is left out.
			if (Math.Abs(AutoFocusOffset) > 0.000001)
			{
				s.AppendLine("AutoFocusOffset = " + AutoFocusOffset.ToString());
			}
			// -1 means not given; 1 is written as true and 0 as false.
			if (NumberingEnabled != -1)
			{
				s.AppendLine("NumberingEnabled = " + ((NumberingEnabled == 1) ? "true" : "false"));
			}
			if (String.IsNullOrEmpty(SeqNo) == false)
			{
				s.AppendLine("SeqNo = " + SeqNo);
			}
			s.AppendLine("TransformFile = " + AreaScaleFileName.ToString());
			if (AlignTransmittedLight != null)
			{
				for (int i = 0; i < AlignTransmittedLight.Length; ++i)
				{
					if (AlignTransmittedLight[i] < 0)
					{
						continue;
					}
					s.AppendLine("AlignTransmittedLight" + (i + 1).ToString() + " = " + AlignTransmittedLight[i]);
				}
			}
			if (String.IsNullOrEmpty(SeqNoBottom) == false)
			{
				s.AppendLine("SeqNoBottom = " + SeqNoBottom);
			}

			// -1 means not given; 1 is written as true and 0 as false.
			if (ScaleMeasMode != -1)
			{
				s.AppendLine("ScaleMeasMode = " + ((ScaleMeasMode == 1) ? "true" : "false"));
			}
			if (String.IsNullOrEmpty(NumberOfScaleMeasCount) == false)
			{
				s.AppendLine("NumberOfScaleMeasPanels = " + NumberOfScaleMeasCount);
			}

			// Lengths with a magnitude below 0.0001 are left out.
			if (Math.Abs(RollRewindLength) >= 0.0001)	// ローラー巻き戻し(m) [2014.07.11]
			{
				s.AppendLine("RollRewindLength = " + RollRewindLength.ToString());
			}
			// Both sides must be positive before the size is written.
			if (0 < AppointedBoardSize.X && 0 < AppointedBoardSize.Y)
			{
				s.AppendLine("AppointedBoardSize = " + AppointedBoardSize.X.ToString() + ", " + AppointedBoardSize.Y.ToString());
			}
			if (String.IsNullOrEmpty(LotNumber) == false)
			{
				s.AppendLine("LotNumber = " + LotNumber);
			}
			if (0 < NumberOfAlignInfo)
			{
				s.AppendLine("NumberOfAlignInfo = " + NumberOfAlignInfo.ToString());
			}
			if (0 < NumberOfAlignRegions)
			{
				s.AppendLine("NumberOfAlignRegions = " + NumberOfAlignRegions.ToString());
			}
			if (0 < NumberOfRows)
			{
				s.AppendLine("NumberOfRows = " + NumberOfRows.ToString());
			}
			if (0 < NumberOfColumns)
			{
				s.AppendLine("NumberOfColumns = " + NumberOfColumns.ToString());
			}
			if (Math.Abs(RollXPitch) > 0.0001)	// ローラーx方向ピッチ 2014.07.11
			{
				s.AppendLine("RollXPitch = " + RollXPitch.ToString());
			}
			if (AlignTransmittedLightEnabled != -1)
			{
				s.AppendLine("AlignTransmittedLightEnabled = " + ((AlignTransmittedLightEnabled == 1) ? "true" : "false"));
			}
			// Unknown keys are written back between ### lines in the order they were read.
			if (OtherParameter.Count > 0)
			{
				s.AppendLine("###");
				for (int i = 0; i < OtherParameter.Count; ++i)
				{
					s.AppendLine(OtherParameter[i].Name + " = " + (string)OtherParameter[i].Value);

				}
				s.AppendLine("###");
			}
			// The band flags are written with a leading #.
			s.AppendLine("#ReadBandWidth = " + ((ReadBandWidth == true) ? "true" : "false"));
			s.AppendLine("#ReadBandPitch = " + ((ReadBandPitch == true) ? "true" : "false"));

			string retStr = s.ToString();
			s = null;


			return retStr;
		}

		#region TextStamp対応（ファイル生成）
		#region 検証版
		/// <summary>
		/// TextStampファイルを登録されたパスにファイル作成する
		/// </summary>
		/// <param name="path"></param>
		public void CreateTextStampFile(string path)
		{
			// With no stamps, any stamp files left in the folder are deleted instead of written.
			string fname = path + Path.DirectorySeparatorChar + StampName;
			if (stamp.Count <= 0)
			{
				DeleteTextStampFile(path);
			}
			else
			{
				// One time value is used for both stamp lines, so the text and binary forms agree.
				System.DateTime thisTime = System.DateTime.Now;

				StringBuilder flags = new StringBuilder();

				int i;
				for (i = 0; i < stamp.Count; i++)
				{
					flags.AppendLine(stamp[i]);
				}

				// Example footer: a # line, then DimStamp with the formatted time.
				flags.AppendLine("#" + Environment.NewLine + "DimStamp = " + StampTools.TimeStamp(thisTime));

				// The same time as a DateTime binary value.
				flags.AppendLine("DimBinaryStamp = " + thisTime.ToBinary());

				#region TimeStampべた出力作業中
				try
				{

					//タイムスタンプ試験評価中
					if (SettingsFileManager.TimeStampEnable==true)
					{
						settingsFile.FileIF_Flag.OutputCfg(fname, flags.ToString(), false);		//TimeStampEnable  
						settingsFile.FileIF_Flag.OutputManyCfgs(fname, flags.ToString(), false);// 専用ファイル用
					}
					else
					{
						// Otherwise the main file is written directly, followed by five numbered
						// copies.
						using (System.IO.StreamWriter sw = new System.IO.StreamWriter(fname))
						{
							sw.WriteLine(flags.ToString());
						}

						// 本来はこの1行だけだが、バージョン1．８2用に念の為ファイルを5つ作っておく
						string sFname = Path.GetFileNameWithoutExtension(StampName);
						for (i = 0; i < 5; i++)
						{
							// The copies are text-stamp0.cfg to text-stamp4.cfg in the same
							// folder.
							fname = path + Path.DirectorySeparatorChar + sFname + i.ToString() + ".cfg";
							using (System.IO.StreamWriter sw = new System.IO.StreamWriter(fname))
							{
								sw.WriteLine(flags.ToString());
							}
						}
					}
				}
				catch
				{
					// Any write error removes every stamp file, so no partly written set is left,
					// and is passed on to the caller.
					DeleteTextStampFile(path);// フル生成パターンも考慮する
					throw;
				}
				#endregion // TimeStampべた出力作業中
			}
		}
		
		/// <summary>
		/// TextStampファイルを登録されたパスにファイル作成する
		/// </summary>
		/// <param name="path"></param>
		/// <param name="face"></param>
		public void CreateTextStampFile(string path, int face)
		{
			// Face 0 writes text-stamp-1.cfg and face 1 writes text-stamp-2.cfg.
			string fname = GetTextStampFileName(path, face);
			// With no stamps, every stamp file in the folder is removed, including those of the
			// other face.
			if (stamp.Count <= 0)
			{
				DeleteTextStampFile(path);// 片面・両面のイメージ生成および削除
			}
			else
			{
				// Only the stamp lines are written, without the time footer of the one-argument
				// form.
				using (System.IO.StreamWriter sw = new System.IO.StreamWriter(fname))
				{
					for (int i = 0; i < stamp.Count; i++)
					{
						sw.WriteLine(stamp[i]);
					}
				}
			}
		}

		/// <summary>
		/// TextStampファイルを返す
		/// </summary>
		/// <param name="path"></param>
		/// <returns></returns>
		public static string GetTextStampFile(string path)
		{
			// Reads the main stamp file as one string.
			string fname = path + Path.DirectorySeparatorChar + StampName;
			if (File.Exists(fname) == false)
			{
				// A missing file gives a # line with the full path instead of an exception.
				return "# File not found : " + fname;
			}
			using (System.IO.StreamReader sr = new System.IO.StreamReader(fname))
			{
				return sr.ReadToEnd();
			}
		}
		public static bool TextStampFileExists(string path)
		{
			// Checks only the main stamp file, not the per-face or numbered files.
			return File.Exists(path + Path.DirectorySeparatorChar + StampName);
		}

		/// <summary>
		/// テキストスタンプファイル削除
		/// </summary>
		/// <param name="path"></param>
		public static void DeleteTextStampFile(string path)
		{
			// Deletes the main file, the two per-face files and the five numbered copies, each
			// only when it exists.
			string fname = path + Path.DirectorySeparatorChar + StampName;
            
			if (File.Exists(fname) == true)
			{
				FileUtil.Delete(fname);
			}

			//片面対応
			for (int i = 0; i < 2; ++i)
			{
				// Per-face files text-stamp-1.cfg and text-stamp-2.cfg.
				fname = path + Path.DirectorySeparatorChar + "text-stamp-" + (i + 1).ToString() + ".cfg";
				if (File.Exists(fname) == true)
				{
					FileUtil.Delete(fname);
				}
			}

			for (int i = 0; i < 5; ++i)
			{
				// Also removes the numbered copies text-stamp0.cfg to text-stamp4.cfg.
				fname = path + Path.DirectorySeparatorChar + StampName2 + i.ToString() + ".cfg";
				if (File.Exists(fname) == true)
				{
					FileUtil.Delete(fname);
				}
			}
		}
		#endregion
		#endregion

		public string MarkListToString()
		{
			// Joins the lines of every defined mark shape in mark-number order.
			string rStr = string.Empty;
			for (int i = 0; i < MarkShapes.Length; ++i)
			{
				if (this.MarkShapes[i] != null)
				{
					rStr += MarkListToString(i, this.MarkShapes[i]);
				}
			}

			return rStr;
		}

		public string MarkListToString(int mno, MarkShape mark)
		{
			string rStr;
			// Every shape's text is followed by ", " and the mark number, which setParameter reads
			// from the last token.
			switch (mark.getShapeType())
			{
				case MarkShapeConstant.Circle:
					{
						CircleMarkShape m = (CircleMarkShape)mark;
						rStr = m.ToString() + ", " + mno + Environment.NewLine;
					}
					break;
				case MarkShapeConstant.Ring:
					{
						RingMarkShape m = (RingMarkShape)mark;
						rStr = m.ToString() + ", " + mno + Environment.NewLine;
					}
					break;
				case MarkShapeConstant.Cross:
					{
						CrossMarkShape m = (CrossMarkShape)mark;
						rStr = m.ToString() + ", " + mno + Environment.NewLine;
					}
					break;
				case MarkShapeConstant.Corner:
					{
						CornerShape m = (CornerShape)mark;
						rStr = m.ToString() + ", " + mno + Environment.NewLine;
					}
					break;
				case MarkShapeConstant.Edge:
					{
						EdgeShape m = (EdgeShape)mark;
						rStr = m.ToString() + ", " + mno + Environment.NewLine;
					}
					break;
				case MarkShapeConstant.Box:
					{
						BoxMarkShape m = (BoxMarkShape)mark;
						rStr = m.ToString() + ", " + mno + Environment.NewLine;
					}
					break;
				case MarkShapeConstant.Multi:
					{
						MultiShapes m = (MultiShapes)mark;
						// A multi shape writes its own lines and takes the mark number as an
						// argument.
						rStr = m.ToString(mno);
					}
					break;

				default:
					// Unmatched shape kinds still produce a line carrying the mark number.
					rStr = "Unknown Mark Shape , " + mno + Environment.NewLine;
					break;
			}

			return rStr;
		}


		public string MeasMarkTableToString()
		{
			// Example start: a # line and MeasStartingShapeId=100, then the shapes numbered 100
			// and above.
			string rStr = "#" + Environment.NewLine;
			rStr += "MeasStartingShapeId=" + MeasStartMarkNo + Environment.NewLine;
			for (int i = MeasStartMarkNo; i < this.MarkShapes.Length; ++i)
			{
				if (this.MarkShapes[i] != null)
				{
					rStr += MarkListToString(i, this.MarkShapes[i]);
				}
			}

			return rStr;
		}

		#endregion

		// 各情報取得
		/// <summary>
		/// エラー情報（最後のエラー一つ）を返す
		/// </summary>
		/// <returns></returns>
		public string GetErrorMsg()
		{
			// Empty until a Read fails.
			return errMsg;
		}

		/// <summary>
		/// TextStampファイル名取得（両面用）
		/// </summary>
		/// <param name="path"></param>
		/// <param name="face"></param>
		/// <returns></returns>
		public static string GetTextStampFileName(string path, int face)
		{
			// Face 0 gives path\text-stamp-1.cfg.
			return path + Path.DirectorySeparatorChar + "text-stamp-" + (face + 1).ToString() + ".cfg";
		}

		/// <summary>
		/// Textstampファイル内に変数があるか確認する
		/// </summary>
		/// <param name="variable"></param>
		/// <returns></returns>
		public bool VariableContainsInTextStamp(string variable)
		{
			// Substring search over every stamp line; false when there are no stamps.
			if (this.stamp == null || this.stamp.Count <= 0)
			{
				return false;
			}
			for (int i = 0; i < stamp.Count; ++i)
			{
				if (stamp[i].Contains(variable))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// TextStampファイル内の変数をリストに登録する（あれば登録出来ないのが確認できる）
		/// </summary>
		/// <param name="text"></param>
		private void addTextStampVariable(string text, Oblelor.McLibs.Values.RotateType rotate)
		{
			// Empty text and text not starting with $ are ignored.
			if (string.IsNullOrEmpty(text) || (text.Length <= 0))
			{
				// null, or ""
			}
			else if(text[0] != '$')
			{
				// "$" で始まる文字列だけ扱う。
			}
			else
			{
				// Splits on parentheses; $DATE(yyMMdd) gives $DATE and yyMMdd.
				List<string> value = OblelorStringToken.StrToken(text, "()".ToCharArray());
				int count = value.Count;
				if (count <= 0)
				{
					return;// 実はあり得ない。
				}

                
				// The full text, parentheses included, is the variable name; the part inside the
				// first parentheses is its value.
				string name = text;
				string info = string.Empty;
				if (2 <= count)
				{
					info = value[1];
				}

				// The list is created on the first variable.
				if (this.textStampVariable == null)
				{
					this.textStampVariable = new List<NameValueParam>();
					textStampVariable.Add(new NameValueParam(name, info,rotate));
					if (name.Contains("$BLOCKSEQ")) NumberOfBlockSeq4TextStamp++;
				}
				else
				{
					// A name already recorded is skipped, so each $BLOCKSEQ name adds only one to
					// NumberOfBlockSeq4TextStamp.
					for (int i = 0; i < this.textStampVariable.Count; ++i)
					{
						if (textStampVariable[i].Name == text)
						{
							return;// ロジック保調連、ヒットしたので処理を中断する。
						}
					}

					this.textStampVariable.Add(new NameValueParam(name, info, rotate));
					if (name.Contains("$BLOCKSEQ"))
					{
						NumberOfBlockSeq4TextStamp++;
					}
				}
			}
		}

		/// <summary>
		/// TextStampファイル内に指定された変数のうち、レポートファイル生成に必要な情報だけ吐き出す
		/// </summary>
		/// <param name="valList"></param>
		/// <returns></returns>
		public string GetTextStampVariable(List<string> valList)
		{
			// Returns one name = "value" line for each recorded variable whose name contains a
			// requested text, or an empty string when none were recorded.
			if (this.textStampVariable == null || this.textStampVariable.Count <= 0)
			{
				return string.Empty;
			}
			else
			{
				System.Text.StringBuilder sb = new System.Text.StringBuilder(1024);

				List<string> listvals = new List<string>();

				// $STRIPSEQ is added to the requested texts when the caller did not ask for it and
				// NumberOfStrips is 0 or less.
				string defaultVal = "$STRIPSEQ";
				bool defaultValFlg = false;

				if (valList == null || valList.Count <= 0)
				{
					// An empty request with a positive strip count returns empty text.
					if (this.textStampVariable == null || this.textStampVariable.Count <= 0 || 0 < this.NumberOfStrips)
					{
						return string.Empty;
					}
				}
				else
				{
					// The requested texts are copied, noting whether one already holds $STRIPSEQ.
					for (int i = 0; i < valList.Count; ++i)
					{
						listvals.Add(valList[i]);
						if (0 > valList[i].IndexOf(defaultVal))
						{
						}
						else
						{
							defaultValFlg = true;
						}
					}
				}

				// ストリップ数1以下のものはデフォルトのものを変数として減らして、ヘッダーへ吐き出すため.
				if ((!defaultValFlg) &&  (0 >= this.NumberOfStrips))
				{
					// Added so $STRIPSEQ variables are still written when the report gives no
					// strip count.
					listvals.Add(defaultVal);
				}

				// A name is tested against every requested text, so it is written once for each
				// text it contains.
				for (int i = 0; i < this.textStampVariable.Count; ++i)
				{
					string text = this.textStampVariable[i].Name;

					for (int j = 0; j < listvals.Count; ++j)
					{
						if (text.Contains(listvals[j]))
						{
							// The value is reversed according to TextStampMirror and the rotation
							// stored with the variable.
							sb.AppendLine(text + " = \"" + (this.textStampVariable[i].Value as string).ReverseTextByMirror(TextStampMirror, (Values.RotateType)this.textStampVariable[i].ExtInfo) + "\"");// Mirror対応
						}
					}
				}

				return sb.ToString();
			}
		}

		private void addDataMatrixVariable(string text)
		{
			// Same $ rule as addTextStampVariable, but no value or rotation is kept.
			if (string.IsNullOrEmpty(text) || (text.Length <= 0))
			{
				// null, or ""
			}
			else if (text[0] != '$')
			{
				// "$" で始まる文字列だけ扱う。
			}
			else
			{

				string name = text;
				string info = string.Empty;

				// The list is created on the first variable; later names already present are
				// skipped.
				if (this.DataMatrixVariable == null)
				{
					this.DataMatrixVariable = new List<NameValueParam>();
					DataMatrixVariable.Add(new NameValueParam(name, info));
				}
				else
				{
					for (int i = 0; i < this.DataMatrixVariable.Count; ++i)
					{
						if (DataMatrixVariable[i].Name == text)
						{
							return;// ロジック保調連、ヒットしたので処理を中断する。
						}
					}

					this.DataMatrixVariable.Add(new NameValueParam(name, info));
				}
			}
		}

		/// <summary>
		/// 指定されたヘッドのみの露光情報に変換する
		/// </summary>
		public void SetParamToSettingsParam(int idx, ref SettingChangeParameter param, Oblelor.McLibs.OblelorEnvParamEDi envParam)
		{
			// Only side 0 or 1 is accepted, and null objects leave the settings untouched.
			if (idx < 0 || idx > 1)
			{
				return;
			}
			if (param == null || envParam == null)
			{
				return;
			}

			// Turned on by any value copied below.
			bool setFromReport = false;

			#region アライメント設定
			//  ReportParameter to SettingParams
			if (AlignRingYellow != null)
			{
				// Negative lamp values mean unset and are not copied.
				for (int i = 0; i < AlignRingYellow.Length; ++i)
				{
					if (AlignRingYellow[i] >= 0)
					{
						int tmp = AlignRingYellow[i];
						// A level above the machine maximum for this side is clamped; level 15
						// with a maximum of 10 gives 10.
						if (tmp > envParam.LightMaxPower[idx])
						{
							tmp = envParam.LightMaxPower[idx];
						}
						param.CamRing[idx][i] = tmp;
						setFromReport = true;
					}
				}
			}

			if (AlignRingGreen != null)
			{
				for (int i = 0; i < AlignRingGreen.Length; ++i)
				{
					if (AlignRingGreen[i] >= 0)
					{
						int tmp = AlignRingGreen[i];
						if (tmp > envParam.LightMaxPower[idx])
						{
							tmp = envParam.LightMaxPower[idx];
						}
						param.CamRing2[idx][i] = tmp;
						setFromReport = true;
					}
				}
			}

			if (AlignRingIR != null)
			{
				for (int i = 0; i < AlignRingIR.Length; ++i)
				{
					if (AlignRingIR[i] >= 0)
					{
						int tmp = AlignRingIR[i];
						if (tmp > envParam.LightMaxPower[idx])
						{
							tmp = envParam.LightMaxPower[idx];
						}
						// Infrared ring levels go to the CamVert settings.
						param.CamVert[idx][i] = tmp;
						setFromReport = true;
					}
				}
			}

			if (CamScaleRingYellow != null)
			{
				for (int i = 0; i < CamScaleRingYellow.Length; ++i)
				{
					if (CamScaleRingYellow[i] >= 0)
					{
						int tmp = CamScaleRingYellow[i];
						if (tmp > envParam.LightMaxPower[idx])
						{
							tmp = envParam.LightMaxPower[idx];
						}
						param.ScaleCamRingYellow[idx][i] = tmp;
						setFromReport = true;
					}
				}
			}

			if (CamScaleRingIR != null)
			{
				for (int i = 0; i < CamScaleRingIR.Length; ++i)
				{
					if (CamScaleRingIR[i] >= 0)
					{
						int tmp = CamScaleRingIR[i];
						if (tmp > envParam.LightMaxPower[idx])
						{
							tmp = envParam.LightMaxPower[idx];
						}
						param.ScaleCamRingIr[idx][i] = tmp;
						setFromReport = true;
					}
				}
			}

			if (CamScaleRingGreen != null)
			{
				for (int i = 0; i < CamScaleRingGreen.Length; ++i)
				{
					if (CamScaleRingGreen[i] >= 0)
					{
						int tmp = CamScaleRingGreen[i];
						if (tmp > envParam.LightMaxPower[idx])
						{
							tmp = envParam.LightMaxPower[idx];
						}
						param.ScaleCamRingGreen[idx][i] = tmp;
						setFromReport = true;
					}
				}
			}

			// Lighting position and the two file names are copied only when given.
			if (this.LightPosition != Values.LightPosition.NONE)
			{
				param.LightPosition[idx] = this.LightPosition;
				setFromReport = true;
			}
			if (!String.IsNullOrEmpty(RingDimmerFile))
			{
				param.RingDimmerFile[idx] = RingDimmerFile;
				setFromReport = true;
			}
			if (!String.IsNullOrEmpty(MeasIniFile))
			{
				param.MeasIniFile[idx] = MeasIniFile;
				setFromReport = true;
			}


			// Each score and scale slot is copied as a reference, null slots included.
			if (MarkScoreLimit != null)
			{
				for (int i = 0; i < MarkScoreLimit.Length; i++)
				{
					param.MarkScoreLimit[idx, i] = MarkScoreLimit[i];
					setFromReport = true;
				}
			}
			if (MarkScaleLimit != null)
			{
				for (int i = 0; i < MarkScaleLimit.Length; i++)
				{
					param.MarkScaleLimit[idx, i] = MarkScaleLimit[i];
					setFromReport = true;
				}
			}

			if (ScaleXLimit != null)
			{
				param.ScaleXLimit[idx] = ScaleXLimit;
				setFromReport = true;
			}
			if (ScaleYLimit != null)
			{
				param.ScaleYLimit[idx] = ScaleYLimit;
				setFromReport = true;
			}



			// Copied only when the field is above 0.
			if (ThicknessMeasUse > 0)
			{
				param.ThickMeasEnabled = (ThicknessMeasUse == 1) ? true : false;
				setFromReport = true;
			}

			// The -1 placeholder is skipped; a value read from the report is passed on in its
			// stored thousandths.
			if (Math.Abs(ThicknessMeasLimit) < 0.000001 || ThicknessMeasLimit >= 0)
			{
				param.ThickMeasLimit = ThicknessMeasLimit;
				setFromReport = true;
			}

			if (SameCaptureLength != null)
			{
				// && binds tighter than ||, so this is X near zero, or X not negative with Y near
				// zero, or Y not negative.
				if (Math.Abs(SameCaptureLength.X) <= 0.000001 || SameCaptureLength.X >= 0 && Math.Abs(SameCaptureLength.Y) <= 0.000001 || SameCaptureLength.Y >= 0)
				{
					param.SameCapture = SameCaptureLength;
					setFromReport = true;
				}
			}

			if (this.PlotMode != Values.PlotMode.None)
			{
				param.PlotMode = this.PlotMode;
				setFromReport = true;
			}

			// Unknown means no AlignType line was read.
			if (AlignType != Values.AlignTypeID.Unknown)
			{
				// UV marking is turned on for Led and off for every other type.
				param.UvMarkingActive = false;
				if (AlignType == Values.AlignTypeID.None)
				{
					param.AlignType[idx].Value = Values.AlignType.NONE;
				}
				else if (AlignType == Values.AlignTypeID.Rectangle)
				{
					param.AlignType[idx].Value = Values.AlignType.RECTTANGLE;
				}
				else if (AlignType == Values.AlignTypeID.Parallelogram)
				{
					param.AlignType[idx].Value = Values.AlignType.PARALLELOGRAM;
				}
				else if (AlignType == Values.AlignTypeID.Trapezoid)
				{
					param.AlignType[idx].Value = Values.AlignType.TRAPEZOID;
				}
				else if (AlignType == Values.AlignTypeID.Led)
				{
					param.AlignType[idx].Value = Values.AlignType.LED;
					param.UvMarkingActive = true;
				}
				else if (AlignType == Values.AlignTypeID.TwoPoint)
				{
					param.AlignType[idx].Value = Values.AlignType.TWO_POINT;
				}
				else if (AlignType == Values.AlignTypeID.Edge)
				{
					param.AlignType[idx].Value = Values.AlignType.EDGE;
				}
				else if (AlignType == Values.AlignTypeID.DieByDie)
				{
					param.AlignType[idx].Value = Values.AlignType.DIE_BY_DIE;
				}
				setFromReport = true;
			}
			if (ScaleType != Values.ScaleType.None)
			{
				param.ScaleType[idx].Value = ScaleType;
				setFromReport = true;
			}
			if (AlignScale != null)
			{
				param.AlignScale[idx].CopyFrom(AlignScale);
				setFromReport = true;
			}
			if (AlignOffset != null)
			{
				param.AlignOffset[idx].CopyFrom(AlignOffset);
				setFromReport = true;
			}
			if (AlignSlope != null)
			{
				param.AlignRotate[idx].CopyFrom(AlignSlope);
				setFromReport = true;
			}
			if (BoardOffset != null)
			{
				param.BoardOffset[idx].CopyFrom(BoardOffset);
				setFromReport = true;
			}
			if (ClampOperation != Values.ClampOperationMode.None)
			{
				param.ClampOperation = ClampOperation;
				setFromReport = true;
			}
			if (ClampArea != null)
			{
				param.ClampArea.CopyFrom(ClampArea);
				setFromReport = true;
			}
			if (Math.Abs(AutoFocusOffset) >= 0.000001)
			{
				param.AutoFocusOffset = AutoFocusOffset;
				setFromReport = true;
			}
			if (NumberingEnabled != -1)
			{
				param.Numbering = (NumberingEnabled == 1) ? true:false;
				setFromReport = true;
			}
			if (!String.IsNullOrEmpty(SeqNo))
			{
				param.SeqNo =SeqNo;
				setFromReport = true;
			}


			// PE gives 0 and any other stored mode, which can only be JE, gives 1.
			if (!String.IsNullOrEmpty(AlignJudgeMode))
			{
				if (AlignJudgeMode == "PE")
				{
					param.PeJeMode = 0;
				}
				else
				{
					param.PeJeMode = 1;
				}
				setFromReport = true;
			}
			// Only limits of 0 or more are copied, so the -1 placeholder is skipped.
			if (JeLimit >= 0.0)
			{
				param.JeLimit = JeLimit;
				setFromReport = true;
			}
			// The environment chooses whether the bottom side uses its own number or the top
			// SeqNo.
			if (!String.IsNullOrEmpty(SeqNoBottom))
			{
				if (envParam.BottomNumberingStartNo)
				{
					param.SeqNoBottom = SeqNoBottom;
				}
				else
				{
					param.SeqNoBottom = SeqNo;
				}
				setFromReport = true;
			}
			if (ScaleMeasMode != -1)
			{
				param.ScaleMeasMode = ScaleMeasMode;
				setFromReport = true;
			}
			if (!String.IsNullOrEmpty(NumberOfScaleMeasCount))
			{
				param.NumberOfScaleMeasCount = NumberOfScaleMeasCount;
				setFromReport = true;
			}
			if(!string.IsNullOrEmpty(this.LotNumber))
			{
				param.LotNo = this.LotNumber;
				setFromReport = true;
			}

			// for exposure check
			if (CamScaleCoaxial != null)
			{
				// Coaxial and pre-camera levels use the same clamp as the ring levels.
				for (int i = 0; i < CamScaleCoaxial.Length; ++i)
				{
					if (CamScaleCoaxial[i] >= 0)
					{
						int tmp = CamScaleCoaxial[i];
						if (tmp > envParam.LightMaxPower[idx])
						{
							tmp = envParam.LightMaxPower[idx];
						}
						param.ScaleCamCoaxial[idx][i] = tmp;
						setFromReport = true;
					}
				}
			}
			if (AlignCoaxial != null)
			{
				for (int i = 0; i < AlignCoaxial.Length; ++i)
				{
					if (AlignCoaxial[i] >= 0)
					{
						int tmp = AlignCoaxial[i];
						if (tmp > envParam.LightMaxPower[idx])
						{
							tmp = envParam.LightMaxPower[idx];
						}
						param.CamCoaxial[idx][i] = tmp;
						setFromReport = true;
					}
				}
			}
			if (AlignTransmittedLightEnabled != -1)
			{
				param.AlgLightTransEnableChecked = (AlignTransmittedLightEnabled == 1) ? true : false;
				setFromReport = true;
			}
			if(PreCamLightPower != null)
			{
				for(int i = 0; i < PreCamLightPower.Length; ++i)
				{
					if(PreCamLightPower[i] >= 0)
					{
						int tmp = PreCamLightPower[i];
						if (tmp > envParam.LightMaxPower[idx])
						{
							tmp = envParam.LightMaxPower[idx];
						}
						param.PreCamLightPower[idx][i] = tmp;
						setFromReport = true;
					}
				}
			}
			if (AlignTransmittedLight != null)
			{
				for (int i = 0; i < AlignTransmittedLight.Length; ++i)
				{
					if (AlignTransmittedLight[i] >= 0)
					{
						int tmp = AlignTransmittedLight[i];
						if (tmp > envParam.LightMaxPower[idx])
						{
							tmp = envParam.LightMaxPower[idx];
						}
						param.TransmittedLight[idx][i] = tmp;
						setFromReport = true;
					}
				}
			}

			#endregion  // アライメント設定

			// The flag is only ever set to true here, never cleared.
			if (setFromReport)
			{
				param.SetParamFromReport = setFromReport;
			}
		}

		/// <summary>
		/// アライメント用パラメータファイル生成
		/// </summary>
		/// <param name="idx"></param>
		/// <param name="algCfg">reportで指定</param>
		public void SetParamToRecipeParam(int idx, ref OblelorAlignCfgFile algCfg)
		{
			// Only side 0 or 1 is accepted; idx is not otherwise used.
			if (idx < 0 || idx > 1)
			{
				return;
			}
			if(algCfg == null)
			{
				return;
			}

			#region アライメント設定

			// The scale limits are copied into the existing limit objects of the alignment file.
			if (ScaleXLimit != null)
			{
				algCfg.Limit.ScaleXLimit.CopyFrom(ScaleXLimit);
			}
			if (ScaleYLimit != null)
			{
				algCfg.Limit.ScaleYLimit.CopyFrom(ScaleYLimit);
			}

			if (MarkScoreLimit != null)
			{
				for (int i = 0; i < MarkScoreLimit.Length; i++)
				{
                    // Null slots are skipped, so limits not given in the report keep their current
                    // values.
                    if (MarkScoreLimit[i] != null)
                    {
                        algCfg.Limit.MarkScoreLimit[i].CopyFrom(MarkScoreLimit[i]);
                    }
				}
			}
			if (MarkScaleLimit != null)
			{
				for (int i = 0; i < MarkScaleLimit.Length; i++)
				{
                    if (MarkScaleLimit[i] != null)
                    {
					    algCfg.Limit.MarkScaleLimit[i].CopyFrom(MarkScaleLimit[i]);
                    }
				}
			}

			#endregion  // アライメント設定

		}

		public string GetBasicFileInfo(string fname)
		{
			// Same details string that Read puts at the start of LoadedFileInfo.
			return FileUtil.GetBasicFileInfo(fname, ",");
		}

		/// <summary>
		/// ファイルを開いて、そのパラメータからアライメントリージョンの数を取り出して返す。
		/// </summary>
		/// <param name="fname"></param>
		/// <returns></returns>
		public int[] GetNumOfAlignArea(string fname)
		{
			// Both counts default to 1 when the file has no such line.
			int row = 1;
			int col = 1;

			// Opened read-only while allowing other readers and writers, so a file open elsewhere
			// can still be scanned.
			using (System.IO.FileStream fs = new System.IO.FileStream(fname, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
			{
				// The reader is not disposed separately; the using block closes the underlying
				// stream.
				System.IO.StreamReader reader = new System.IO.StreamReader(fs);

				string s;
				while (true)
				{
					s = reader.ReadLine();
					if (s == null)
					{
						break;
					}
					if (string.IsNullOrEmpty(s))
					{
						continue;//空文字の場合は、不要なので飛ばす。
					}

					// A case-sensitive substring test; the last matching line wins.
					if (-1 != s.IndexOf("NumberOfRows"))
					{
						List<string> token = s.StrToken();
						int n;
						if ((n = token.Count) < 2)
						{
							continue;
						}
						// Only this method's local counts change; the instance fields are left
						// alone.
						row = this.getInteger(token, 1);
					}
					else if (-1 != s.IndexOf("NumberOfColumns"))
					{
						List<string> token = s.StrToken();
						int n;
						if ((n = token.Count) < 2)
						{
							continue;
						}
						col = this.getInteger(token, 1);
					}
				}
			}

			// Returns rows at index 0 and columns at index 1.
			return new int[] { row, col };
		}

		private void addBlockSeqList4DataMatrix(string name, string no)
		{
			// Duplicates are judged by number, not name; two $BLOCKSEQ entries with number 2 keep
			// only the first.
			if (BlockSeq4DataMatrix == null)
			{
				BlockSeq4DataMatrix = new List<NameValueParam>();
			}
			else
			{
				for (int i = 0; i < BlockSeq4DataMatrix.Count; i++)
				{
					NameValueParam param = BlockSeq4DataMatrix[i];
					if ((string)param.Value == no)
					{
						return;
					}
				}
			}
			// The first entry is added right after the list is created.
			BlockSeq4DataMatrix.Add(new NameValueParam(name, no));
		}
		#endregion
	}
}
