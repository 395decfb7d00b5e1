/*
 * Parses an adjust configuration into an ordered list of AdjustQueue entries plus thresholds,
 * light powers, band lists and switches, which the rest of the program reads through properties.
 * Read first calls initialize, which runs Init to clear the list and reset part of the state, and
 * then calls Load. setParameter handles each token list by its lowercased first token. Lines
 * starting with plot, meas, align or both become AdjustQueue entries, whose mode, alignment shape
 * and target are mapped from text to enums; each other recognised keyword overwrites one setting,
 * and unknown keywords are ignored. storeParameters emits nothing, so settings are only read.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Oblelor.JobInfoLib
{
    using Oblelor.McLibs;
    using Oblelor.McLibs.Values;

    /// <summary> キューファイルに格納するアジャスト指定を格納 </summary>
    public class AdjustQueue
    {
        /// <summary>
        /// Alignment shape of a queue entry, set from text by SetAlignType; None is also what any
        /// unrecognised text maps to.
        /// </summary>
        public enum AdjAlignType : int
        {
            None = 0,   //  none
            Rect,       //  rect
            Para,       //  para
            Trape,      //  trape
        }

        /// <summary>
        /// Which target an align entry configures, set by SetTargetType from "pad", "ring" or
        /// "padring"; any other text maps to None.
        /// </summary>
        public enum AdjAlignSetType : int
        {
            None = 0,   //  none
            Pad,        //  setPad
            Ring,       //  setRing
            PadAndRing, //  setBoth
        }

        /// <summary>
        /// Set from text by SetMode, which the string constructor always calls; the word "both"
        /// maps to AdjustActionMode.Complex.
        /// </summary>
        public AdjustActionMode Mode;
        public AdjAlignType AlignType = AdjAlignType.None;
        public AdjAlignSetType SetTarget = AdjAlignSetType.None;  // アライメント設定時の設定対象
        /// <summary>
        /// For entries built by AdjustQueueList.setParameter this holds AdjDir joined with the file
        /// name token, not the bare token.
        /// </summary>
        public string Name;

        /// <summary>
        /// Lowercase spellings that SetTargetType compares against after lowering its input, so
        /// "PadRing" written in a file still matches "padring".
        /// </summary>
        private const string SetTypePad = "pad";
        private const string SetTypeRing = "ring";
        private const string SetTypePadAndRing = "padring";
        private const string TypeNone = "none";

        /// <summary>
        /// Lowercase spellings that SetAlignType compares against after lowering its input.
        /// </summary>
        private const string AlignNone = "none";
        private const string AlignRect = "rect";
        private const string AlignPara = "para";
        private const string AlignTrape = "trape";


        /// <summary>
        /// The mode text goes through SetMode, so mixed case is accepted and unknown text gives
        /// AdjustActionMode.None; AlignType and SetTarget stay None until their setters run.
        /// </summary>
        public AdjustQueue(string mode, string path)
        {
            SetMode(mode);
            this.Name = path;
        }

        /// <summary>
        /// Copy constructor used by AdjustQueueList's indexer so callers get a separate object; a
        /// null src leaves every field at its initial value because CopyFrom returns early.
        /// </summary>
        public AdjustQueue(AdjustQueue src)
        {
            CopyFrom(src);
        }

        /// <summary> 文字列データから、Modeを設定する[両面処理の専用]</summary>
        public void SetMode(string str)
        {
            // str must not be null because ToLower is called on it; matching is case-insensitive,
            // so "ALIGN" and "Align" both give Align, and anything unrecognised, including an
            // empty string, gives None.
            string work = str.ToLower();
            if (work == "align")
            {
                Mode = AdjustActionMode.Align;
            }
            else if (work == "plot")
            {
                Mode = AdjustActionMode.Plot;
            }
            else if (work == "meas")
            {
                Mode = AdjustActionMode.Meas;
            }
            else if (work == "both")
            {
                Mode = AdjustActionMode.Complex;
            }
            else
            {
                Mode = AdjustActionMode.None;
            }
        }

        public void SetTargetType(string str)
        {
            // Same case folding as SetMode; "none" and any unknown word both end in
            // AdjAlignSetType.None.
            string work = str.ToLower();
            if (work == SetTypePad)
            {
                SetTarget = AdjAlignSetType.Pad;
            }
            else if (work == SetTypeRing)
            {
                SetTarget = AdjAlignSetType.Ring;
            }
            else if (work == SetTypePadAndRing)
            {
                SetTarget = AdjAlignSetType.PadAndRing;
            }
            else
            {
                SetTarget = AdjAlignSetType.None;
            }
        }

        /// <summary> 文字列データから、AlignTypeを設定する </summary>
        public void SetAlignType(string str)
        {
            // "none" and any unknown word both give AdjAlignType.None, the same result as never
            // calling this method.
            string work = str.ToLower();
            if (work == AlignRect)
            {
                AlignType = AdjAlignType.Rect;
            }
            else if (work == AlignPara)
            {
                AlignType = AdjAlignType.Para;
            }
            else if (work == AlignTrape)
            {
                AlignType = AdjAlignType.Trape;
            }
            else
            {
                AlignType = AdjAlignType.None;
            }
        }

        /// <summary> SRCのフィールドデータをコピーする </summary>
        public void CopyFrom(AdjustQueue src)
        {
            // A null source is ignored rather than throwing, leaving this object unchanged.
            if (src == null) { return; }
            // Copying an object onto itself would change nothing, so it returns at once.
            if (Object.ReferenceEquals(this, src)) { return; }

            // All four public fields are copied; a field added to AdjustQueue must be added here
            // too, or the copies handed out by AdjustQueueList's indexer will lose it.
            this.Mode = src.Mode;
            this.Name = src.Name;
            this.AlignType = src.AlignType;
            this.SetTarget = src.SetTarget;
        }

        /// <summary>
        /// True only for Trape; Rect, Para and None all give false.
        /// </summary>
        public bool IsLinear
        {
            get
            {
                if (AlignType == AdjAlignType.Trape)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// True for every AlignType except Para, so None, Rect and Trape all count as rect; IsRect
        /// and IsPara are therefore never both true and never both false.
        /// </summary>
        public bool IsRect
        {
            get { return (AlignType == AdjAlignType.Trape || AlignType != AdjAlignType.Para) ? true : false; }
        }

        /// <summary>
        /// True only for Para.
        /// </summary>
        public bool IsPara
        {
            get { return (AlignType == AdjAlignType.Para) ? true : false; }
        }
    }

    /// <summary> アジャストキューファイルを管理するクラス </summary>
    public class AdjustQueueList : ConfigFile
    {
        /// <summary>
        /// The two accepted AdjType values; an adjtype line with any other word leaves AdjType
        /// unchanged.
        /// </summary>
        private const string DansaMode = "dansa";
        private const string AlignMode = "align";
        private const string cpkmode = "def";

        /// <summary>
        /// Prefixed to every queue file name in setParameter; changing it after Read does not alter
        /// names already stored in the list.
        /// </summary>
        public string AdjDir = @"Z:\DXP3301\Common\Adjust";

        /// <summary>
        /// Default bounds for both alignJudgeX and alignJudgeY; Init restores both ranges to these
        /// at the start of every Read.
        /// </summary>
        public const double AlignJudgeMin = 0.005;  // $mm
        public const double AlignJudgeMax = 0.01;  // $mm


        /// <summary> ブルズアイ部ランクの良否の限界判定値 </summary>
        private OblelorRangeD okRange = new OblelorRangeD(0.0, 0.002);  // $
        /// <summary> ブルズアイ部ランク自動調整の調整範囲  </summary>
        private OblelorRangeD autoRange = new OblelorRangeD(0.002, 0.005);  // $
        /// <summary>  ブルズアイ部ランク確認の限界判定値 </summary>
        private OblelorRangeD confRange = new OblelorRangeD(0.005, 0.01);  // $ .010

        /// <summary>
        /// Replaced by alignjudgex and alignjudgey lines and put back to the defaults by Init.
        /// </summary>
        private OblelorRangeD alignJudgeX = new OblelorRangeD(AlignJudgeMin, AlignJudgeMax);
        private OblelorRangeD alignJudgeY = new OblelorRangeD(AlignJudgeMin, AlignJudgeMax);

        /// <summary> 外形検査する基板サイズマージン /// </summary>
        private double[] boardSizeMargin = new double[2];

        /// <summary>
        /// Holds lowercase text, DansaMode or AlignMode when set from a file; IsAlignMode compares
        /// it exactly, so a value with other casing assigned from outside reads as not align.
        /// </summary>
        public string AdjType = DansaMode;

        /// <summary>
        /// Entries in file order; the indexer getter hands out copies, while its setter stores the
        /// given object itself.
        /// </summary>
        private List<AdjustQueue> qlist = null;  // アジャスト指示リスト
        /// <summary>
        /// Message of the last exception caught by Read; Init clears it.
        /// </summary>
        private string errMsg = string.Empty;   // 最後のエラーメッセージ

        /// <summary>
        /// Distinct band numbers gathered from every excludeband line of a file; Init empties it.
        /// </summary>
        private List<int> excludeBand = null;

        /// <summary>
        /// Index 0 is set by measureinifile and index 1 by measfilering; Init does not clear them,
        /// so values persist across Read calls on the same object.
        /// </summary>
        public string[] adjmeasFile = new string[2];   // 測定結果ファイル

        /// <summary>
        /// First index is the row chosen by the command (alignringlight 0, alignringlight2 1,
        /// alignvertlight 2, aligncoaxiallight 3), second index is the channel token "0" to "3";
        /// Init sets only row 0 to 10.
        /// </summary>
        private int[,] camLightPower = new int[4, 4];   // CCDカメラのライトの値 [0]リニア [1]同軸
        /// <summary> スケール測定時のライトパワー </summary>
        private int[,] camScaleLightPower = new int[4, 4];   // CCDカメラのライトの値 [0]リニア [1]同軸
        /// <summary> アライメント時の、リングとバーティカルの照射オンオフ </summary>
        private string lightPosition = null;

        /// <summary> 自動キャプチャ時のマークスコアの上下限チェック値 </summary>
        private OblelorRangeD markScoreLimit = new OblelorRangeD(0.3, 1.0);
        /// <summary> 自動キャプチャ時のマークスケールの上下限チェック値 </summary>
        private OblelorRangeD markScaleLimit = new OblelorRangeD(0.9, 1.1);
        /// <summary> 自動キャプチャ時のマッチング位置エラーの上下限チェック値 </summary>
        private OblelorRangeD picthErrorLimit = new OblelorRangeD(-1.0, 1.0);
        /// <summary> 自動キャプチャ評価時のスケールX対スケールYのエラーの上下限チェック値 </summary>
        private OblelorRangeD scaleXLimit = new OblelorRangeD(0.9, 1.1);
        /// <summary>
        /// scaleXLimit and scaleYLimit are replaced whole by scalexlimit and scaleylimit lines;
        /// like the other capture limits, Init does not reset them.
        /// </summary>
        private OblelorRangeD scaleYLimit = new OblelorRangeD(0.9, 1.1);

        /// <summary> 自動キャプチャ開始時間（mm）の下限値
        /// 自動キャプチャモードのキャプチャ撮りは無視する </summary>
        private double sameCaptuerLength = 0.1;
        /// <summary> 測定用バンド </summary>
        private List<int> measBandList = null;
        /// <summary> オンザフライを行うかどうか </summary>
        private bool adjOnTheFly = false;
        /// <summary> テーブル移動速度 </summary>
        private double adjTableSpeed = 500.0;
        /// <summary> マスターガラス測定を専用処理で行うかどうか </summary>
        private bool adjMastarGlassMeas = false;
        /// <summary>
        /// Set to true by a plotposition line with "on"; nothing in this class sets it back to
        /// false.
        /// </summary>
        private bool adjPlotPosition = false;
        /// <summary> 測定領域 </summary>
        private OblelorRectD measSize = new OblelorRectD(0.0, 0.0);
        /// <summary> マスターガラスを使用しない </summary>
        private bool adjMasterGlassSkip = false;
        /// <summary> パッド測定を行う </summary>
        private bool adjPadMeasure = false;
        /// <summary> [アライメント時の]画像取り込みモード </summary>
        private bool adjCaptureMode = false;
        /// <summary> プロットモード  </summary>
        public PlotMode adjPlotMode = PlotMode.Both;
        /// <summary> プロット位置自動保存する </summary>
        private bool adjPositionAutoSave = false;
        /// <summary> アルゴリズム座標自動保存する </summary>
        private bool adjAlgCoordAutoSave = false;

        /// <summary>
        /// Both save modes come from int.Parse of the line's value; an unparsable value keeps the
        /// previous mode, and Init resets both to 0.
        /// </summary>
        private int adjAlgCoordSaveMode = 0;
        private int adjPositionSaveMode = 0;

        /// <summary>プレアライメント時の照明パワー </summary>
        private int[,] preLightPower = new int[1, 4];


        /// <summary>
        /// The list must exist before Init runs, because Init clears it.
        /// </summary>
        public AdjustQueueList()
        {
            qlist = new List<AdjustQueue>();
            Init();
        }

        /// <summary>
        /// Resets only the members named below; okRange, autoRange, confRange, boardSizeMargin,
        /// adjmeasFile, the scale and pre-alignment light arrays, the capture limits and flags such
        /// as adjPadMeasure keep whatever earlier reads set.
        /// </summary>
        public void Init()
        {
            qlist.Clear();

            this.errMsg = string.Empty;
            this.AdjType = DansaMode;
            if (this.excludeBand != null)
            {
                this.excludeBand.Clear();
            }
            else 
            {
                this.excludeBand = new List<int>();
            }

            this.alignJudgeX = new OblelorRangeD(AlignJudgeMin, AlignJudgeMax);
            this.alignJudgeY = new OblelorRangeD(AlignJudgeMin, AlignJudgeMax);

            // Cleared in place rather than replaced, so a list a caller obtained from MeasBandList
            // is emptied and refilled by the next Read.
            if (this.measBandList != null)
            {
                this.measBandList.Clear();
            }
            else
            {
                this.measBandList = new List<int>();
            }

            // ライトパワーは、デフォルトで10とする
            for (int light_idx = 0; light_idx < (this.camLightPower.GetLength(1)); light_idx++)
            {
                // アライメント時に照明スイッチONで、値が設定されていない場合に使われる
                this.camLightPower[0, light_idx] = 10;
            }

            this.adjOnTheFly = false;
            this.adjMasterGlassSkip = false;
            this.adjPlotMode = PlotMode.Both;
            this.adjPositionAutoSave = false;
            this.adjAlgCoordAutoSave = false;
            this.adjAlgCoordSaveMode = 0; //現状維持
            this.adjPositionSaveMode = 0; //現状維持
        }

        /// <summary>
        /// Called by Read before loading, so every Read starts from Init's state.
        /// </summary>
        override protected void initialize()
        {
            Init();

        }

        /// <summary>
        /// The first token is the keyword, compared in lowercase, and the rest are values; lists
        /// with fewer than two tokens are dropped here, so each branch below can read args[1].
        /// </summary>
        override protected void setParameter(List<string> args)
        {
            if (args.Count <= 1)
            {
                return;
            }

            string type = this.getString(args, 0);
            string cmd = type.ToLower();
            // Queue lines pass the original-case keyword to AdjustQueue, whose SetMode lowers it;
            // "align" and "both" create entries just as "plot" and "meas" do.
            if (cmd == "plot" || cmd == "meas" || cmd == AlignMode || cmd == "both")
            {
                // Example: tokens plot, q1.txt give Name = AdjDir + separator + "q1.txt", Mode
                // Plot, and AlignType and SetTarget None.
                string pathName = AdjDir + System.IO.Path.DirectorySeparatorChar + getString(args, 1);
                AdjustQueue work = new AdjustQueue(type, pathName);
                // Two tokens leave shape and target at None, three set the shape, four or more set
                // shape and target, and further tokens are ignored.
                if (args.Count == 3)
                {
                    work.SetAlignType(args[2]);
                }
                else if (args.Count >= 4)
                {
                    // align時
                    work.SetAlignType(args[2]);
                    work.SetTargetType(args[3]);
                }

                // Appended in file order, so indexer position matches the order of queue lines in
                // the file.
                qlist.Add(work);
            }
            else if (cmd == "okrange")
            {
                if (args.Count >= 2)
                {
                    // Only the upper bound comes from the file and its sign is dropped; the lower
                    // bound is forced to 0. Example: okrange -0.003 gives 0.0 to 0.003.
                    double value = Math.Abs(this.getDouble(args, 1));
                    this.okRange.Min = 0.0;
                    this.okRange.Max = value;
                }
            }
            else if (cmd == "autorange")
            {
                if (args.Count >= 3)
                {
                    // Both bounds lose their sign but are not reordered, so autorange 0.005 0.002
                    // stores Min 0.005 and Max 0.002.
                    double min = Math.Abs(this.getDouble(args, 1));
                    double max = Math.Abs(this.getDouble(args, 2));
                    autoRange.Min = min;
                    autoRange.Max = max;
                }
            }
            else if (cmd == "confrange")
            {
                if (args.Count >= 3)
                {
                    // Same sign handling as autorange, applied to confRange.
                    double min = Math.Abs(this.getDouble(args, 1));
                    double max = Math.Abs(this.getDouble(args, 2));
                    confRange.Min = min;
                    confRange.Max = max;
                }
            }
            else if (cmd == "boardsizemargin")
            {
                if (args.Count >= 3)
                {
                    // Margins keep their sign, unlike the ranges above.
                    double x = this.getDouble(args, 1);
                    double y = this.getDouble(args, 2);
                    this.boardSizeMargin[0] = x;
                    this.boardSizeMargin[1] = y;
                }
            }
            else if (cmd == "adjtype")
            {
                // AdjType は 'align'か'dansa'
                if (args.Count >= 2)
                {
                    // Stored lowercased; words other than dansa and align are ignored and the
                    // previous AdjType stays.
                    string fileType = args[1].ToLower();

                    if (fileType == DansaMode || fileType == AlignMode)
                    {
                        this.AdjType = fileType;
                    }
                }
            }
            else if (cmd == "alignjudgex")
            {
                if (args.Count >= 3)
                {
                    // Both value tokens go to the OblelorRangeD constructor as text, so any
                    // parsing happens there.
                    this.alignJudgeX = new OblelorRangeD(args[1], args[2]);
                }
            }
            else if (cmd == "alignjudgey")
            {
                if (args.Count >= 3)
                {
                    this.alignJudgeY = new OblelorRangeD(args[1], args[2]);
                }
            }
            else if (cmd == "excludeband")
            {
                // バンド番号除くは、何バンドでもOKとする
                if (args.Count > 1)
                {
                    int i;
                    // Each token after the keyword is tried; non-integers are skipped and repeats
                    // are not added twice. Example: excludeband 3 x 3 5 adds 3 and 5.
                    for (i = 1; i < args.Count; i++)
                    {
                        int value = -1;
                        if (int.TryParse(args[i], out value) == false)
                        {
                            continue;
                        }
                        else
                        {
                            if (this.excludeBand.Contains(value) == false)
                            {
                                this.excludeBand.Add(value);
                            }
                        }
                    }
                }
            }
            else if (cmd == "measureinifile")
            {
                // 目視
                if (args.Count > 1)
                {
                    // Only the first value token is used.
                    this.adjmeasFile[0] = args[1];
                }
            }
            else if (cmd == "measfilering")
            {
                // リング
                if (args.Count > 1)
                {
                    this.adjmeasFile[1] = args[1];
                }
            }
            else if (cmd == "alignringlight")
            {
                // The channel token must be exactly "0" to "3", so text such as "01" changes
                // nothing; the power goes through int.Parse, which throws on non-integer text
                // instead of skipping it.
                if (args[1] == "0")
                {
                    this.camLightPower[0, 0] = int.Parse(args[2]);
                }
                else if (args[1] == "1")
                {
                    this.camLightPower[0, 1] = int.Parse(args[2]);
                }
                else if (args[1] == "2")
                {
                    this.camLightPower[0, 2] = int.Parse(args[2]);
                }
                else if (args[1] == "3")
                {
                    this.camLightPower[0, 3] = int.Parse(args[2]);
                }
            }
            else if (cmd == "alignringlight2")
            {
                // Same channel rules as alignringlight, writing row 1.
                if (args[1] == "0")
                {
                    this.camLightPower[1, 0] = int.Parse(args[2]);
                }
                else if (args[1] == "1")
                {
                    this.camLightPower[1, 1] = int.Parse(args[2]);
                }
                else if (args[1] == "2")
                {
                    this.camLightPower[1, 2] = int.Parse(args[2]);
                }
                else if (args[1] == "3")
                {
                    this.camLightPower[1, 3] = int.Parse(args[2]);
                }
            }
            else if (cmd == "alignvertlight")
            {
                // Same channel rules, writing row 2.
                if (args[1] == "0")
                {
                    this.camLightPower[2, 0] = int.Parse(args[2]);
                }
                else if (args[1] == "1")
                {
                    this.camLightPower[2, 1] = int.Parse(args[2]);
                }
                else if (args[1] == "2")
                {
                    this.camLightPower[2, 2] = int.Parse(args[2]);
                }
                else if (args[1] == "3")
                {
                    this.camLightPower[2, 3] = int.Parse(args[2]);
                }
            }
            else if (cmd == "aligncoaxiallight")
            {
                // Same channel rules, writing row 3.
                if (args[1] == "0")
                {
                    this.camLightPower[3, 0] = int.Parse(args[2]);
                }
                else if (args[1] == "1")
                {
                    this.camLightPower[3, 1] = int.Parse(args[2]);
                }
                else if (args[1] == "2")
                {
                    this.camLightPower[3, 2] = int.Parse(args[2]);
                }
                else if (args[1] == "3")
                {
                    this.camLightPower[3, 3] = int.Parse(args[2]);
                }
            }
            else if (cmd == "scaleringlight")
            {
                // Same channel rules as the align lights, writing row 0 of camScaleLightPower
                // instead of camLightPower.
                if (args[1] == "0")
                {
                    this.camScaleLightPower[0, 0] = int.Parse(args[2]);
                }
                else if (args[1] == "1")
                {
                    this.camScaleLightPower[0, 1] = int.Parse(args[2]);
                }
                else if (args[1] == "2")
                {
                    this.camScaleLightPower[0, 2] = int.Parse(args[2]);
                }
                else if (args[1] == "3")
                {
                    this.camScaleLightPower[0, 3] = int.Parse(args[2]);
                }
            }
            else if (cmd == "scaleringlight2")
            {
                // Writes row 1 of camScaleLightPower.
                if (args[1] == "0")
                {
                    this.camScaleLightPower[1, 0] = int.Parse(args[2]);
                }
                else if (args[1] == "1")
                {
                    this.camScaleLightPower[1, 1] = int.Parse(args[2]);
                }
                else if (args[1] == "2")
                {
                    this.camScaleLightPower[1, 2] = int.Parse(args[2]);
                }
                else if (args[1] == "3")
                {
                    this.camScaleLightPower[1, 3] = int.Parse(args[2]);
                }
            }
            else if (cmd == "scalevertlight")
            {
                // Writes row 2 of camScaleLightPower.
                if (args[1] == "0")
                {
                    this.camScaleLightPower[2, 0] = int.Parse(args[2]);
                }
                else if (args[1] == "1")
                {
                    this.camScaleLightPower[2, 1] = int.Parse(args[2]);
                }
                else if (args[1] == "2")
                {
                    this.camScaleLightPower[2, 2] = int.Parse(args[2]);
                }
                else if (args[1] == "3")
                {
                    this.camScaleLightPower[2, 3] = int.Parse(args[2]);
                }
            }
            else if (cmd == "scalecoaxiallight")
            {
                // Writes row 3 of camScaleLightPower.
                if (args[1] == "0")
                {
                    this.camScaleLightPower[3, 0] = int.Parse(args[2]);
                }
                else if (args[1] == "1")
                {
                    this.camScaleLightPower[3, 1] = int.Parse(args[2]);
                }
                else if (args[1] == "2")
                {
                    this.camScaleLightPower[3, 2] = int.Parse(args[2]);
                }
                else if (args[1] == "3")
                {
                    this.camScaleLightPower[3, 3] = int.Parse(args[2]);
                }
            }
            else if (cmd == "lightposition")
            {
                // Kept as raw text with no case folding or check.
                this.lightPosition = args[1];
            }
            else if (cmd == "markscorelimit")
            {
                // Applied only when the first value is "0"; the lower bound comes from args[2] and
                // the upper bound is always 1.0.
                if (args[1] == "0")
                {
                    this.markScoreLimit = new OblelorRangeD(System.Double.Parse(args[2]), 1.0);
                }
            }
            else if (cmd == "markscalelimit")
            {
                if (args[1] == "0")
                {
                    // Also gated on a first value of "0"; both bounds are parsed from args[2] and
                    // args[3].
                    this.markScaleLimit = new OblelorRangeD(System.Double.Parse(args[2]), System.Double.Parse(args[3]));
                }
            }
            else if (cmd == "pitcherrorlimit")
            {
                // Both selector tokens must be "0"; the range then comes from the fourth and fifth
                // tokens.
                if (args[1] == "0" && args[2] == "0")
                {
                    this.picthErrorLimit = new OblelorRangeD(System.Double.Parse(args[3]), System.Double.Parse(args[4]));
                }
            }
            else if (cmd == "scalexlimit")
            {
                // Unlike alignjudgex, the bounds are parsed here with double.Parse, which follows
                // the current culture's number format.
                this.scaleXLimit = new OblelorRangeD(System.Double.Parse(args[1]), System.Double.Parse(args[2]));
            }
            else if (cmd == "scaleylimit")
            {
                this.scaleYLimit = new OblelorRangeD(System.Double.Parse(args[1]), System.Double.Parse(args[2]));
            }
            else if (cmd == "samecapturelength")
            {
                // Parsed with double.Parse, so non-numeric text throws.
                this.sameCaptuerLength = double.Parse(args[1]);
            }
            else if (cmd == "measbandlist")
            {
                // アジャスト開始バンド+測定バンドは、何バンドでもオッケーにする
                if (args.Count > 1)
                {
                    int i;
                    // The loop starts at index 0, so the keyword is tried too; it fails
                    // int.TryParse and is skipped. Numbers keep their order of first appearance
                    // without repeats, and later lines append to the same list.
                    for (i = 0; i < args.Count; i++)
                    {
                        int value = -1;
                        if (int.TryParse(args[i], out value) == false)
                        {
                            continue;
                        }
                        else
                        {
                            if (this.measBandList.Contains(value) == false)
                            {
                                this.measBandList.Add(value);
                            }
                        }
                    }
                }

            }
            else if (cmd == "adjonthefly")
            {
                // Only "on" changes the flag; "off" or any other word leaves it as it was, and
                // Init resets it to false.
                if (args[1].ToLower() == "on")
                {
                    this.adjOnTheFly = true;
                }
            }
            else if (cmd == "tablespeed")
            {
                this.adjTableSpeed = double.Parse(args[1]);
            }
            else if (cmd == "glassmeas")
            {
                // Only "on" matters; Init does not reset this flag, so once set it stays true for
                // later reads on the same object.
                if (args[1].ToLower() == "on")
                {
                    // マスターガラスをして測定する仕様に変更予定
                    this.adjMastarGlassMeas = true;
                }
            }
            else if (cmd == "plotposition")
            {
                if (args[1].ToLower() == "on")
                {
                    this.adjPlotPosition = true;
                }
            }
            else if (cmd == "meassize")
            {
                if (args.Count > 2)
                {
                    // The two value tokens go to OblelorRectD as text; with fewer tokens the
                    // previous size is kept.
                    this.measSize = new OblelorRectD(args[1], args[2]);
                }
            }
            else if (cmd == "skip")
            {
                if (args[1].ToLower() == "on")
                {
                    // Reset to false by Init, unlike glassmeas.
                    this.adjMasterGlassSkip = true;
                }
            }
            // パッド測定
            else if (cmd == "padmeas")
            {
                if (args[1].ToLower() == "on")
                {
                    // Like glassmeas, Init does not clear this flag.
                    this.adjPadMeasure = true;
                }
            }
            // アライメント時の画像取り込みモード
            else if (cmd == "capturemode")
            {
                if (args[1].ToLower() == "fine")
                {
                    // The word "fine" turns the mode on; any other word leaves it unchanged, and
                    // Init does not reset it.
                    this.adjCaptureMode = true;
                }
            }
            else if (cmd == "plotmode")
            {
                if (args.Count >= 2)
                {
                    // Any word other than top or bottom, including a misspelling, gives Both.
                    if (args[1].ToLower() == "top")
                    {
                        adjPlotMode = PlotMode.Top;
                    }
                    else if (args[1].ToLower() == "bottom")
                    {
                        adjPlotMode = PlotMode.Bottom;
                    }
                    else
                    {
                        adjPlotMode = PlotMode.Both;
                    }
                }
            }
            else if (cmd == "plotpositionautosave")
            {
                if (args[1].ToLower() == "on")
                {
                    this.adjPositionAutoSave = true;
                }
            }
            else if (cmd == "algcoordautosave")
            {
                if (args[1].ToLower() == "on")
                {
                    this.adjAlgCoordAutoSave = true;
                }
            }
            else if (cmd == "algcoordsavemode")
            {
                try
                {
                    // A non-integer value is swallowed by the empty catch and the previous mode
                    // stays.
                    this.adjAlgCoordSaveMode = int.Parse(args[1]);
                }
                catch
                { }
            }
            else if (cmd == "positionsavemode")
            {
                try
                {
                    this.adjPositionSaveMode = int.Parse(args[1]);
                }
                catch
                { }
            }
            else if (cmd == "prealignlaight")
            {
                if (args[1] == "0")
                {
                    // Only one row exists, so each channel token "0" to "3" writes row 0.
                    this.preLightPower[0, 0] = int.Parse(args[2]);
                }
                else if (args[1] == "1")
                {
                    this.preLightPower[0, 1] = int.Parse(args[2]);
                }
                else if (args[1] == "2")
                {
                    this.preLightPower[0, 2] = int.Parse(args[2]);
                }
                else if (args[1] == "3")
                {
                    this.preLightPower[0, 3] = int.Parse(args[2]);
                }
            }
        }

        /// <summary> データベースを更新したいため、未サポートとする</summary>
        override protected void storeParameters(StreamWriter writer)
        {
            // Emits no lines, so this class cannot write its settings back to a file.
            return;
        }

        public bool Read(string name)
        {
            // '=' is listed with spaces, tabs, commas and line breaks among the separators given
            // to Load.
            char[] delimiters = new char[] { '=', '\n', '\r', '\t', ' ', ',' };
            
            // Resets state first, so entries from an earlier file do not pile up in qlist.
            initialize();

            try
            {
                this.Load(name, delimiters);
            }
            catch (Exception ex)
            {
                // Only the message is kept; the list may already hold entries parsed before the
                // failure.
                this.errMsg = ex.Message;
                return false;
            }

            return true;
        }

        #region プロパティ

        /// <summary>
        /// Out-of-range indexes throw here, whereas PairingFile's indexer returns null; the getter
        /// returns a copy so edits to it do not reach the list.
        /// </summary>
        public AdjustQueue this[int idx]
        {
            get
            {
                if (idx < 0 || idx >= qlist.Count)
                {
                    throw new IndexOutOfRangeException("idx=" + idx + " @ AdjustQueue.get");
                }

                return new AdjustQueue(qlist[idx]);
            }
            set
            {
                if (idx < 0 || idx >= qlist.Count)
                {
                    throw new IndexOutOfRangeException("idx=" + idx + " @ AdjustQueue.set");
                }

                qlist[idx] = value;
            }
        }

        public string ErrMsg
        {
            get { return errMsg; }
        }

        public int Count
        {
            get { return qlist.Count; }
        }

        public OblelorRangeD OkRange
        {
            // Each range getter returns a new OblelorRangeD constructed from the stored one.
            get { return new OblelorRangeD(okRange); }    // アライメントラジオOK判定の基準値を取得
        }

        public OblelorRangeD AutoRange
        {
            get { return new OblelorRangeD(autoRange); }  // アライメントラジオアリREPEAT判定の基準値を取得
        }

        public OblelorRangeD ConfRange
        {
            get { return new OblelorRangeD(confRange); }  // アライメントラジオ確認判定の基準値を取得
        }

        public double[] BoardSizeMargin
        {
            // A fresh two-element array, X at index 0 and Y at index 1, as set by boardsizemargin.
            get { return new double[] { boardSizeMargin[0], boardSizeMargin[1] }; }
        }

        public bool IsAlignMode
        {
            // Exact comparison with "align"; values read from adjtype lines are lowercased before
            // storage.
            get { return (this.AdjType == AlignMode) ? true : false; }
        }

        public List<int> ExcludeBand
        {
            get
            {
                // A new list on every call, so changes to it do not affect the stored bands.
                List<int> excludeBand = new List<int>();
                if (this.excludeBand.Count > 0)
                {
                    excludeBand.AddRange(this.excludeBand);
                }
                return excludeBand;
            }
        }

        public int[,] CamLigthPower
        {
            // Returns the stored array itself, so writes by a caller change the values this object
            // holds; the same holds for CamScaleLightPower and MeasBandList.
            get { return this.camLightPower; }
        }

        public int[,] CamScaleLightPower
        {
            get { return this.camScaleLightPower; }
        }

        public OblelorRangeD MarkScoreLimit
        {
            get { return new OblelorRangeD(markScoreLimit); }
        }

        public OblelorRangeD MarkScaleLimit
        {
            get { return new OblelorRangeD(markScaleLimit); }
        }

        public OblelorRangeD PicthErrorLimit
        {
            get { return new OblelorRangeD(picthErrorLimit); }
        }

        public OblelorRangeD ScaleXLimit
        {
            get { return new OblelorRangeD(scaleXLimit); }
        }

        public OblelorRangeD ScaleYLimit
        {
            get { return new OblelorRangeD(scaleYLimit); }
        }

        public double SameCaptuerLength
        {
            get { return sameCaptuerLength; }
        }

        public List<int> MeasBandList
        {
            get { return measBandList; }
        }

        public bool AdjOnTheFly
        {
            get { return adjOnTheFly; }
        }

        public double AdjTableSpeed
        {
            get { return adjTableSpeed; }
        }

        public bool AdjMasterGlassMeas
        {
            get { return this.adjMastarGlassMeas; }
        }

        public bool AdjPlotPosition
        {
            get { return this.adjPlotPosition; }
        }

        public OblelorRectD MeasSize
        {
            get { return this.measSize; }
        }

        public bool AdjMasterGlassSkip
        {
            get { return this.adjMasterGlassSkip; }
        }

        public bool AdjPadMeas
        {
            get
            {
                return this.adjPadMeasure;
            }
        }

        public bool AdjCaptureMode
        {
            get
            { return adjCaptureMode; }
        }

        public bool AdjPositionAutoSve
        {
            get { return this.adjPositionAutoSave; }
        }

        public bool AdjAlgCoordAutoSave
        {
            get { return this.adjAlgCoordAutoSave; }
        }

        public int AdjAlgcoordSaveMode
        {
            get { return this.adjAlgCoordSaveMode; }
        }

        public int AdjPositionSaveMode
        {
            get { return this.adjPositionSaveMode; }
        }

        #endregion
    }
}
