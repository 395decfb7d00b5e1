/*
 * Holds the per-face file settings of one pairing, with index 0 for TOP and 1 for BOT: data file
 * name, report name, data format, recipe and job name, plus a JOB file name, a barcode and a board
 * size. Setting a data name through the two-argument SetDataName, the indexer or TopName/BotName
 * also derives its report name via MakeReportName, while the three-argument overload and
 * SetReportName store a report name as given. For long data, the list overload of SetDataName
 * fills the two-dimensional dataNames/rptNames tables, and ChangeLongDataFile later swaps a chosen
 * segment in as a face's current names. Initialize is virtual, so derived classes extend the
 * reset, and CopyFrom copies the per-face arrays element by element.
 */
using System;
using System.Collections.Generic;

using Oblelor.McLibs;
using System.IO;

namespace Oblelor.JobInfoLib
{
    /// <summary>
    /// ペアリングデータファイルパラメータクラス
    /// </summary>
    public class PairingParameter
    {
        /// <summary>JOBファイル名</summary>
        protected string dfrName;

        /// <summary>データ名</summary>
        protected string[] dataName = new string[2];

        /// <summary>レポート名</summary>
        protected string[] rptName = new string[2];

        /// <summary>データフォーマット</summary>
        protected string[] dataFormat = new string[2];

        /// <summary>レシピ名</summary>
        protected string[] rcpName = new string[2];

        /// <summary>Job名</summary>
        protected string[] jobNames = new string[2];

        /// <summary>
        /// Reset to empty by Initialize; ToString prints an empty value when it is null or empty.
        /// </summary>
        public string Barcode;              //バーコード

        /// <summary>
        /// Null after Initialize; CopyFrom copies the reference, so both objects then refer to the
        /// same BoardSizeD.
        /// </summary>
        public BoardSizeD Bsize;            //ボードサイズ

        /// <summary>
        /// ロングデータの場合のデータファイル名一覧
        /// </summary>
        public string[,] dataNames = new string[2, 2];

        /// <summary>
        /// ロングデータの場合のレポートファイル名一覧
        /// </summary>
        public string[,] rptNames = new string[2, 2];

        /// <summary>
        /// コンストラクタルーチン
        /// </summary>
        public PairingParameter()
        {
            // Initialize is virtual, so a derived override runs here, before the derived
            // constructor body but after the derived field initializers.
            Initialize();
        }

        /// <summary>
        /// 初期化ルーチン（継承クラスで初期値を変更したいときは基底クラスで呼出し後に実施）
        /// </summary>
        public virtual void Initialize()
        {
            // Face defaults: data and report names "none", format "Unknown", recipe and job names
            // empty.
            dfrName = string.Empty;

            for (int i = 0; i < 2; i++)
            {
                dataName[i] = "none";
                rptName[i] = "none";
                dataFormat[i] = "Unknown";
                rcpName[i] = string.Empty;
                jobNames[i] = string.Empty;
            }

            Barcode = "";
            Bsize = null;
            // The long-data tables are dropped, so the list overload of SetDataName must be called
            // with idx 0 before idx 1 or before ChangeLongDataFile.
            dataNames = null;
            rptNames = null;
        }

        /// <summary>
        /// JOBファイル名アクセッサ
        /// </summary>
        public string DfrName
        {
            get { return dfrName; }
            set { dfrName = value; }
        }

        /// <summary>
        /// インデックス範囲チェック
        /// </summary>
        /// <param name="idx">インデックス（0:TOP、1:BOT）</param>
        protected bool CheckIndex(int idx)
        {
            // The valid indexes are 0 and 1, bounded by the length of dataName.
            if (idx < 0 || idx >= dataName.Length) return false;

            return true;
        }

        /// <summary>
        /// データ名アクセッサ
        /// </summary>
        /// <param name="idx">インデックス（0:TOP、1:BOT）</param>
        /// <returns>データ名</returns>
        public virtual string this[int idx]
        {
            get
            {
                // The getter returns the stored value unchanged, whereas the setter goes through
                // SetDataName and so also rebuilds the report name.
                if (idx < 0 || idx >= dataName.Length)
                    throw new IndexOutOfRangeException("Index=" + idx.ToString());

                return dataName[idx];
            }
            set
            {
                SetDataName(idx, value);
            }
        }

        /// <summary>
        /// データ名設定
        /// </summary>
        /// <param name="idx">インデックス（0:TOP、1:BOT）</param>
        /// <param name="name">データ名</param>
        public void SetDataName(int idx, string name)
        {
            if (!CheckIndex(idx)) throw new IndexOutOfRangeException("Index=" + idx.ToString());
            // A name that IsNameNone accepts is stored as "none" and the report name keeps its old
            // value; any other name also replaces the report name with one derived from it.
            if (FileUtil.IsNameNone(name))
            {
                dataName[idx] = "none";
            }
            else
            {
                dataName[idx] = name;
                rptName[idx] = MakeReportName(name);       //レポート名作成
            }
        }

        /// <summary>
        /// データ名設定
        /// </summary>
        /// <param name="idx">インデックス（0:TOP、1:BOT）</param>
        /// <param name="name">データ名</param>
        /// <param name="rptname">レポート名</param>
        public void SetDataName(int idx, string name, string rptname)
        {
            // Unlike the two-argument form, the report name is not derived; each of the two names
            // is normalized to "none" independently.
            if (!CheckIndex(idx)) throw new IndexOutOfRangeException("Index=" + idx.ToString());
            if (FileUtil.IsNameNone(name))
            {
                dataName[idx] = "none";
            }
            else
            {
                dataName[idx] = name;
            }

            if (FileUtil.IsNameNone(rptname))
            {
                rptName[idx] = "none";
            }
            else
            {
                rptName[idx] = rptname;
            }
        }

        /// <summary>
        /// レポート名設定
        /// </summary>
        /// <param name="idx">インデックス（0:TOP、1:BOT）</param>
        /// <param name="rptname">レポート名</param>
        public void SetReportName(int idx, string rptname)
        {
            if (!CheckIndex(idx)) throw new IndexOutOfRangeException("Index=" + idx.ToString());
            // A none-like report name is stored as the literal "none".
            if (FileUtil.IsNameNone(rptname))
            {
                rptName[idx] = "none";
            }
            else
            {
                rptName[idx] = rptname;
            }
        }

        public void SetJobName(int idx, string jobname)
        {
            if (!CheckIndex(idx)) throw new IndexOutOfRangeException("Index=" + idx.ToString());
            // Null or empty becomes string.Empty rather than "none", unlike the data and report
            // names.
            if (!string.IsNullOrEmpty(jobname))
            {
                jobNames[idx] = jobname;
            }
            else
            {
                jobNames[idx] = string.Empty;
            }
        }

        /// <summary>
        /// レポート名作成
        /// OVELレポートの場合はINFOフォルダがない。そのためレポート名を作成するとき不正になる。
        /// </summary>
        /// <param name="dname">データファイル名</param>
        /// <returns>レポート名</returns>
        public virtual string MakeReportName(string dname)
        {
            // Example: for "D:\w\job\Data\a.ovf", WorkDir gives "Data" and Basename gives "a.ovf",
            // so path is "Data\a.ovf" and the result is "D:\w\job\Info\a.rpt".
            string workdir = FileUtil.WorkDir(dname);
            string basename = FileUtil.Basename(dname);

            // データファイル群のフォルダ名までのフルパスを作っとく
            string path = workdir + Path.DirectorySeparatorChar + basename;

            // レポートファイルのpathとnameを実際に作成するぜ
            string reportfile = "Info" + Path.DirectorySeparatorChar + FileUtil.BasenameWithoutExtension(basename) + ".rpt";

            // Replace changes every occurrence of the folder-and-file tail in dname; if that tail
            // does not occur, dname is returned unchanged.
            return dname.Replace(path, reportfile);
        }

        /// <summary>
        /// データベース名取得（ファイル名のフォルダを除いた名前）
        /// </summary>
        /// <param name="idx">インデックス（0:TOP、1:BOT）</param>
        /// <returns>データベース名</returns>
        public string GetDataBaseName(int idx)
        {
            if (!CheckIndex(idx)) throw new IndexOutOfRangeException("Index=" + idx.ToString());
            // Any name that IsNameNone accepts, not only the literal "none", reads back as "none".
            if (FileUtil.IsNameNone(dataName[idx])) return "none";

            return FileUtil.Basename(dataName[idx]);
        }

        /// <summary>
        /// データ名取得
        /// </summary>
        /// <param name="idx">インデックス（0:TOP、1:BOT）</param>
        /// <returns>データ名</returns>
        public string GetDataName(int idx)
        {
            if (!CheckIndex(idx)) throw new IndexOutOfRangeException("Index=" + idx.ToString());
            // This normalizes on read, unlike the indexer, which returns the stored value as is.
            if (FileUtil.IsNameNone(dataName[idx])) return "none";

            return dataName[idx];
        }

        /// <summary>
        /// TOPパターンファイル名（ファイル名のフォルダを除いた名前）
        /// </summary>
        public string TopBaseName
        {
            get
            {
                return GetDataBaseName(0);
            }
        }

        /// <summary>
        /// TOPパターンファイル名
        /// </summary>
        public string TopName
        {
            get
            {
                return GetDataName(0);
            }
            set
            {
                // Setting TOP also rebuilds TopReportName through SetDataName.
                SetDataName(0, value);
            }
        }

        /// <summary>
        /// BOTパターンファイル名（ファイル名のフォルダを除いた名前）
        /// </summary>
        public string BotBaseName
        {
            get
            {
                return GetDataBaseName(1);
            }
        }

        /// <summary>
        /// BOTパターンファイル名
        /// </summary>
        public string BotName
        {
            get
            {
                return GetDataName(1);
            }
            set
            {
                // Setting BOT also rebuilds BotReportName through SetDataName.
                SetDataName(1, value);
            }
        }

        /// <summary>
        /// TOPレポートファイル名
        /// </summary>
        public string TopReportName
        {
            get
            {
                return rptName[0];
            }
            set
            {
                // A direct assignment with no "none" normalization, unlike SetReportName.
                rptName[0] = value;
            }
        }

        /// <summary>
        /// BOTレポートファイル名
        /// </summary>
        public string BotReportName
        {
            get
            {
                return rptName[1];
            }
            set
            {
                // A direct assignment for BOT, with the same lack of normalization.
                rptName[1] = value;
            }
        }

        /// <summary>
        /// レポートファイル名
        /// </summary>
        /// <param name="idx">インデックス（0：TOP, 1：BOT）</param>
        /// <returns>レポートファイル名</returns>
        public string GetReportName(int idx)
        {
            if (!CheckIndex(idx)) throw new IndexOutOfRangeException("Index=" + idx.ToString());

            // Returned as stored, so a face still at its defaults reads "none".
            return rptName[idx];
        }

        /// <summary>
        /// 拡張子を除いたデータファイル名
        /// </summary>
        /// <param name="idx">インデックス（0：TOP, 1：BOT）</param>
        /// <returns>拡張子を除いたデータファイル名</returns>
        public string DataNameWithoutExt(int idx)
        {
            if (!CheckIndex(idx)) throw new IndexOutOfRangeException("Index=" + idx.ToString());
            // The same "none" rule as GetDataName applies before the extension is stripped.
            if (FileUtil.IsNameNone(dataName[idx])) return "none";

            return FileUtil.BasenameWithoutExtension(dataName[idx]);
        }

        /// <summary>
        /// コンバート
        /// </summary>
        public override string ToString()
        {
            // Builds one "Key = value" line per item; the final BoardSize line has no trailing
            // newline, and a null Bsize prints as empty.
            string str = "DfrName = " + dfrName + System.Environment.NewLine;

            //ファイル名一覧作成
            str += "Top = " + TopName + System.Environment.NewLine;
            str += "Bot = " + BotName + System.Environment.NewLine;

            //レポート名一覧作成
            str += "TopReport = " + TopReportName + System.Environment.NewLine;
            str += "BotReport = " + BotReportName + System.Environment.NewLine;

            //データフォーマット
            str += "TopFormat = " + TopFormat + System.Environment.NewLine;
            str += "BotFormat = " + BotFormat + System.Environment.NewLine;

            //レシピ名
            str += "TopRecipe = " + TopRecipeName + System.Environment.NewLine;
            str += "BotRecipe = " + BotRecipeName + System.Environment.NewLine;

            //ジョブ名
            str += "TopJobName = " + TopJobName + System.Environment.NewLine;
            str += "BotJobName = " + BotJobName + System.Environment.NewLine;

            str += "Barcode = " + (!string.IsNullOrEmpty(Barcode) ? Barcode : "") + System.Environment.NewLine;
            str += "BoardSize = " + (Bsize != null ? Bsize.ToString() : "");

            return str;
        }

        /// <summary>
        /// 代入
        /// </summary>
        /// <param name="src">コピー元</param>
        public void CopyFrom(PairingParameter src)
        {
            // A null source raises OblelorException rather than ArgumentNullException, to match the
            // library's result codes.
            if (src == null) throw new OblelorException(ResultCode.STC_CMPXFER_EPARAM);
            if (object.ReferenceEquals(this, src)) return;

            // The long-data tables dataNames and rptNames are not copied here.
            dfrName = src.dfrName;

            // Copying element by element keeps this object's own arrays, so later edits to src do
            // not show up here.
            for (int i = 0; i < 2; i++)
            {
                dataName[i] = src.dataName[i];
                dataFormat[i] = src.dataFormat[i];
                rptName[i] = src.rptName[i];
                rcpName[i] = src.rcpName[i];
                jobNames[i] = src.jobNames[i];
            }

            Barcode = src.Barcode;
            // Only the reference is copied, so the board size object is shared with src.
            Bsize = src.Bsize;
        }

        /// <summary>
        /// データフォーマット設定
        /// </summary>
        /// <param name="idx">インデックス（0：TOP、1：BOT）</param>
        /// <param name="format">データフォーマット（OVF、OVF2、OVL、Unknown）</param>
        public void SetDataFormat(int idx, string format)
        {
            if (!CheckIndex(idx)) throw new IndexOutOfRangeException("Index=" + idx.ToString());

            // Only these four exact, case-sensitive strings are accepted; anything else, including
            // null or "ovf", throws a plain Exception and leaves the stored format unchanged.
            if (format != "Unknown" && format != "OVF" && format != "OVF2" && format != "OVL")
            {
                throw new Exception("Format=" + format);
            }

            dataFormat[idx] = format;
        }

        /// <summary>
        /// 指定面のデータフォーマット取得
        /// </summary>
        /// <param name="idx">インデックス（0：TOP、1：BOT）</param>
        /// <returns>データフォーマット（OVF、OVF2、OVL、Unknown）</returns>
        public string GetDataFormat(int idx)
        {
            if (!CheckIndex(idx)) throw new IndexOutOfRangeException("Index=" + idx.ToString());

            return dataFormat[idx];
        }

        /// <summary>
        /// TOPデータフォーマットアクセッサ
        /// </summary>
        public string TopFormat
        {
            get
            {
                return dataFormat[0];
            }
            set
            {
                // An invalid format is rethrown with throw x, so its stack trace starts at this
                // setter.
                try
                {
                    SetDataFormat(0, value);
                }
                catch (Exception x)
                {
                    throw x;
                }
            }
        }

        /// <summary>
        /// BOTデータフォーマットアクセッサ
        /// </summary>
        public string BotFormat
        {
            get
            {
                return dataFormat[1];
            }
            set
            {
                try
                {
                    SetDataFormat(1, value);
                }
                catch (Exception x)
                {
                    throw x;
                }
            }
        }

        /// <summary>
        /// 継承元で初期化するときに(継承元のコンストラクタ呼出し後にメンバの初期化を変更したい場合）
        /// </summary>
        public virtual void InitializeFace(int idx)
        {
            // Out-of-range indexes are ignored silently here, whereas the setters throw; a valid
            // face gets the same defaults Initialize uses.
            if (idx < 0 || idx > 1) return;

            dataName[idx] = "none";
            rptName[idx] = "none";
            dataFormat[idx] = "Unknown";
            rcpName[idx] = string.Empty;
            jobNames[idx] = string.Empty;
        }

        /// <summary>
        /// 指定面のレシピ名設定
        /// </summary>
        /// <param name="idx">インデックス（0：TOP、1：BOT）</param>
        /// <param name="rcpname">レシピ名</param>
        public void SetRecipeName(int idx, string rcpname)
        {
            if (!CheckIndex(idx)) throw new IndexOutOfRangeException("Index=" + idx.ToString());
            // A none-like recipe is stored as "none", although Initialize and InitializeFace leave
            // the recipe empty.
            if (FileUtil.IsNameNone(rcpname))
            {
                rcpName[idx] = "none";
            }
            else
            {
                rcpName[idx] = rcpname;
            }
        }

        /// <summary>
        /// 指定面のレシピ名取得
        /// </summary>
        /// <param name="idx">インデックス（0：TOP、1：BOT）</param>
        /// <returns>レシピ名</returns>
        public string GetRecipeName(int idx)
        {
            if (!CheckIndex(idx)) throw new IndexOutOfRangeException("Index=" + idx.ToString());

            return rcpName[idx];
        }

        /// <summary>
        /// TOPレシピ名アクセッサ
        /// </summary>
        public string TopRecipeName
        {
            get
            {
                // TopRecipeName and BotRecipeName bypass SetRecipeName, so values are stored as
                // given.
                return rcpName[0];
            }
            set
            {
                rcpName[0] = value;
            }
        }

        /// <summary>
        /// BOTレシピ名アクセッサ
        /// </summary>
        public string BotRecipeName
        {
            get
            {
                return rcpName[1];
            }
            set
            {
                rcpName[1] = value;
            }
        }

        /// <summary>
        /// ATシート集約判定
        /// </summary>
        public bool IsSame
        {
            get
            {
                // True only when both faces hold the same data and report names, compared as
                // ordinal strings; right after Initialize both are "none", so the result is true.
                if (dataName[0] != dataName[1]) return false;
                if (rptName[0] != rptName[1]) return false;

                return true;
            }
        }

        /// <summary>
        /// TOP面Jobアクセッサ
        /// </summary>
        public string TopJobName
        {
            get
            {
                return jobNames[0];
            }
            set
            {
                jobNames[0] = value;
            }
        }

        /// <summary>
        /// BOT面Jobアクセッサ
        /// </summary>
        public string BotJobName
        {
            get
            {
                return jobNames[1];
            }
            set
            {
                jobNames[1] = value;
            }
        }

        /// <summary>
        /// 両面のJobアクセッサ
        /// </summary>
        public string JobName
        {
            get
            {
                string jname = string.Empty;

                // Equal names, including two empty ones, return that name; otherwise TOP wins if
                // IsNameNone rejects it as none, then BOT, else empty; e.g. TOP "J1" and BOT "J2"
                // give "J1".
                if (jobNames[0] == jobNames[1])
                {
                    jname = jobNames[0];
                }
                else
                {
                    if (!FileUtil.IsNameNone(jobNames[0]))
                    {
                        jname = jobNames[0];
                    }
                    else if (FileUtil.IsNameNone(jobNames[0]) && !FileUtil.IsNameNone(jobNames[1]))
                    {
                        jname = jobNames[1];
                    }
                }

                return jname;
            }
            set
            {
                // The same value goes to both faces through SetJobName, so null becomes empty on
                // each.
                for (int i = 0; i < 2; i++)
                {
                    SetJobName(i, value);
                }
            }
        }

        /// <summary>
        /// データ名とレポート名を一気に設定（ロングできた用に作ったよ
        /// </summary>
        public void SetDataName(int idx, List<string> list)
        {
            // list holds data/report pairs in order, e.g. ["d0","r0","d1","r1"], so it needs an
            // even number of entries; an idx 0 call reallocates both tables and so discards any
            // BOT row set earlier.
            if (idx == 0)
            {
                // インデックスが0の時配列数取得
                int count = list.Count / 2;
                // Both rows are sized from the TOP list, e.g. 4 entries give 2 columns, so a
                // longer BOT list overruns the table.
                dataNames = new string[2, count];
                rptNames = new string[2, count];
            }
 
            // 一気に代入 
            for (int col = 0, i = 0; i < list.Count; i++)
            {
                // i steps by two per pass (the i++ below plus the loop's), with col counting
                // pairs, so list[i+1] is the report paired with data list[i].
                dataNames[idx, col] = list[i];
                rptNames[idx, col] = list[i+1];
                i++;
                col++;
            }

            // The first pair becomes the face's current names with no normalization or report
            // derivation; an empty list fails here.
            dataName[idx] = dataNames[idx, 0];
            rptName[idx] = rptNames[idx, 0];
        }

        /// <summary>
        /// ロングデータ面切り替え用
        /// データとレポートのアドレスを切り替える
        /// </summary>
        public void ChangeLongDataFile(int idx, int longDataNum)
        {
            // 切り替え！
            dataName[idx] = dataNames[idx, longDataNum];

            // Assigning through the property runs SetDataName again, which derives a report name
            // from the data name; the segment's own report name is set after it.
            if (idx == 0)
            {
                // idx must be 0 or 1, longDataNum must be below the column count, and the tables
                // must exist, or the array accesses throw.
                TopName = dataName[0];
            }
            else
            {
                BotName = dataName[1];
            }
            // This runs last so the segment's stored report name replaces the derived one; a
            // none-like segment name still makes dataName "none", but the report comes from the
            // table.
            rptName[idx] = rptNames[idx, longDataNum];
        }
    }
}
