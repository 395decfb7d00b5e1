/*
 * Reads, writes and builds plot queue parameter files: "key=value" text that names a job's top and
 * bottom pattern data, their report files, recipes, formats and optional long-data file lists.
 * Read clears the state and hands the file to the ConfigFile base Load, which passes each split
 * line back through setParameter. Save goes the other way: base Save calls storeParameters, which
 * writes the fields in the same key layout. CreateFromPairFile builds a queue from one pairing
 * entry, checking pattern, recipe and OVF files in turn, each failure type raising its own
 * OblelorException code. ReadReport and CreateTextStamp load report parameters, reusing a
 * ReportFileInfo cache when it already holds the same report name.
 */
using System;
using System.Collections.Generic;
using System.IO;

using Oblelor.McLibs;
using Oblelor.RecipeFile;
using Oblelor.ReVectors;

using System.Windows.Forms;

namespace Oblelor.JobInfoLib
{
    /// <summary>
    /// Holds one PlotQueueParameter and its file name; the Info property, CopyFrom and
    /// CreateFromPairParam copy values in and out field by field, so callers never share the
    /// internal parameter object.
    /// </summary>
    public class PlottingQueueFile : ConfigFile
    {
        /// <summary>
        /// Path of the queue file; set by Read, FileName or SaveQueueFile, and written back out as
        /// the "Name=" line.
        /// </summary>
        private string myName;

        private PlotQueueParameter info = new PlotQueueParameter();
        private string errMsg = string.Empty;

        /// <summary>
        /// Diagnostic text rebuilt by each ReadReport call: the chosen report path and folder,
        /// whether each exists, and the read error if the read fails.
        /// </summary>
        public string ReadRptResMsg = string.Empty;

        /// <summary>
        /// Report cache consulted by ReadReport(face) and CreateTextStamp; it is replaced through
        /// SetReportInfo and is not cleared by Initialize.
        /// </summary>
        private ReportFileInfo reportInfo = new ReportFileInfo();

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public PlottingQueueFile()
        {
            Initialize();
        }

        /// <summary>
        /// プロットキューファイルを読み込む
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public bool Read(string name)
        {
            // Each of these characters splits a line into tokens, so "Top=\"a\",\"b\"" yields a
            // key plus two values, and the key always arrives as args[0].
            char[] delimiters = {'=', '\n', '\r', '\t', ' ', ','};

            // Clears values left by an earlier Read, so keys missing from this file do not keep
            // old values.
            initialize();
            myName = name;

            try
            {
                Load(name, delimiters);
            }
            catch (Exception e)
            {
                // A failed load is reported only by the false return; the exception text is kept
                // in errMsg.
                errMsg = e.Message;
                return false;
            }
            return true;
        }

        /// <summary>
        /// 初期化
        /// </summary>
        public void Initialize()
        {
            // Resets the name, error text and parameters, but leaves ReadRptResMsg and the report
            // cache untouched.
            myName = string.Empty;
            errMsg = string.Empty;
            info.Initialize();
        }

        /// <summary>
        /// 初期化処理
        /// </summary>
        protected override void initialize() { Initialize(); }

        /// <summary>
        /// プロットキューファイルのパラメータを設定する
        /// </summary>
        /// <param name="args"></param>
        protected override void setParameter(List<string> args)
        {
            // A key with no value is ignored, as is any key with no branch below, including the
            // "Name" line that storeParameters writes; FileName comes from Read's argument
            // instead.
            if (args.Count <= 1) return;
            if (args[0] == "DfrName")
            {
                info.DfrName = getString(args, 1);
            }
            else if (args[0] == "JobName")
            {
                info.JobName = getString(args, 1);
            }
            else if (args[0] == "Top")
            {
                info.TopName = getString(args, 1);                

                // The report name is optional: "Top=a" sets only TopName, while "Top=a,b" also
                // sets TopReportName.
                if (args.Count == 3)
                {
                    info.TopReportName = getString(args, 2);
                }
            }
            else if (args[0] == "Bottom")
            {
                info.BotName = getString(args, 1);

                if (args.Count == 3)
                {
                    info.BotReportName = getString(args, 2);
                }
            }
            else if (args[0] == "TopRecipe")
            {
                info.TopRecipe = getString(args, 1);
            }
            else if (args[0] == "BottomRecipe")
            {
                info.BotRecipe = getString(args, 1);
            }
            else if (args[0] == "PairNo")
            {
                info.PairNo = getInteger(args, 1);
            }
            else if (args[0] == "PairName")
            {
                info.PairName = getString(args, 1);
            }
            else if (args[0] == "TopFormat")
            {
                info.TopFormat = getString(args, 1);
            }
            else if (args[0] == "BotFormat")
            {
                info.BotFormat = getString(args, 1);
            }
            else if (args[0].ToLower() == "barcode")
            {
                if (args.Count >= 2)
                {
                    info.Barcode = getString(args, 1);
                }
            }
            else if (args[0].ToLower() == "boardsize")
            {
                if (args.Count >= 4)
                {
                    // Width, height and a third value are passed to BoardSizeD as raw strings;
                    // lines with fewer than three values leave Bsize unchanged.
                    info.Bsize = new BoardSizeD(args[1], args[2], args[3]);
                }
            }
            else if (args[0].ToLower() == "longdatacount")
            {
                if (args.Count == 2)
                {
                    // Sizes both name tables as 2 by count, one row per face; for example
                    // LongDataCount=3 gives [2,3], so valid entries are face 0 or 1 and position 0
                    // to 2.
                    info.IsLongDataMode = true;
                    info.LongDataCount = getInteger(args, 1);                    
                    info.dataNames = new string[2, info.LongDataCount];
                    info.rptNames = new string[2, info.LongDataCount];
                }
            }
            else if (args[0].ToLower() == "datafiles")
            {
                if (args.Count == 4)
                {
                    int fidx = getInteger(args, 1);
                    int idx = getInteger(args, 2);
                    // Writes into the table allocated by the LongDataCount branch, so that line
                    // has to come first; an index outside the table raises
                    // IndexOutOfRangeException.
                    info.dataNames[fidx, idx] = args[3];
                }
            }
            else if (args[0].ToLower() == "rptfiles")
            {
                if (args.Count == 4)
                {
                    int fidx = getInteger(args, 1);
                    int idx = getInteger(args, 2);
                    info.rptNames[fidx, idx] = args[3];
                }
            }
        }

        /// <summary>
        /// プロットキューファイルを保存する
        /// </summary>
        /// <param name="fname"></param>
        public override void Save(string fname)
        {
            try
            {
                // Fixes the extension passed to the base Save as ".par"; any exception is passed
                // on to the caller.
                base.Save(fname, ".par");
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// パラメータを保存する
        /// </summary>
        /// <param name="writer"></param>
        protected override void storeParameters(StreamWriter writer)
        {
            writer.WriteLine("# Created : " + StampTools.TimeNowStamp());
            // WriteLine already ends the line, so the extra NewLine leaves a blank line after the
            // name.
            writer.WriteLine("Name=" + myName + Environment.NewLine);
            writer.WriteLine("#");
            writer.WriteLine("DfrName=" + info.DfrName);
            // Both names are quoted and comma-separated, matching the three-token form that
            // setParameter reads for "Top" and "Bottom".
            writer.WriteLine("Top=\"" + info.TopName + "\",\"" + info.TopReportName + "\"");
            writer.WriteLine("Bottom=\"" + info.BotName + "\",\"" + info.BotReportName + "\"");
            writer.WriteLine("JobName=" + info.JobName);
            // Recipe names are stored with ".xcf": a TopRecipe of "abc" is written as
            // "TopRecipe=abc.xcf", while "abc.xcf" is written unchanged.
            if (!FileUtil.CheckFileExtension(info.TopRecipe, ".xcf")) writer.WriteLine("TopRecipe=" + info.TopRecipe + ".xcf"); else writer.WriteLine("TopRecipe=" + info.TopRecipe);
            if (!FileUtil.CheckFileExtension(info.BotRecipe, ".xcf")) writer.WriteLine("BottomRecipe=" + info.BotRecipe + ".xcf"); else writer.WriteLine("BottomRecipe=" + info.BotRecipe);
            writer.WriteLine("PairNo=" + info.PairNo.ToString());
            writer.WriteLine("PairName=\"" + info.PairName + "\"");
            writer.WriteLine("TopFormat=" + info.TopFormat);
            writer.WriteLine("BotFormat=" + info.BotFormat);
            // Barcode and BoardSize lines are written only when set, so a file without them reads
            // back with those fields left at their reset values.
            if (!string.IsNullOrEmpty(info.Barcode))
            {
                writer.WriteLine("Barcode=" + info.Barcode);
            }
            if (info.Bsize != null)
            {
                writer.WriteLine("BoardSize=" + info.Bsize.ToString());
            }

            if (info.IsLongDataMode)
            {
                // The table is 2 by N, so Length is 2N and halving it gives N; a [2,3] table
                // writes "LongDataCount =3" and then six DataFiles and six RptFiles lines.
                int len = info.rptNames.Length / 2;
                writer.WriteLine("LongDataCount ="+len);
                for (int i = 0; i < 2; i++)
                {
                    for (int j = 0; j < len; j++)
                    {
                        // Each entry carries face index, position and name in the order
                        // setParameter reads them as args[1], args[2] and args[3].
                        writer.WriteLine("DataFiles=," + i+"," + j + ",\"" +info.dataNames[i, j] + "\"" );
                    }
                }

                for (int i = 0; i < 2; i++)
                {
                    for (int j = 0; j < len; j++)
                    {
                        writer.WriteLine("RptFiles=," + i + "," + j + ",\"" + info.rptNames[i, j] + "\"");
                    }
                }
            }
        }

        /// <summary>
        /// プロットキューパラメータ
        /// </summary>
        public PlotQueueParameter Info
        {
            get
            {
                // Returns a fresh copy, so changes a caller makes to the result do not reach this
                // queue file's own parameters.
                PlotQueueParameter info = new PlotQueueParameter();

                info.TopName = this.info.TopName;
                info.TopRecipe = this.info.TopRecipe;
                info.BotName = this.info.BotName;
                info.BotRecipe = this.info.BotRecipe;
                info.DfrName = this.info.DfrName;
                info.JobName = this.info.JobName;
                info.PairName = this.info.PairName;
                info.PairNo = this.info.PairNo;
                info.TopFormat = this.info.TopFormat;
                info.BotFormat = this.info.BotFormat;
                info.TopReportName = this.info.TopReportName;
                info.BotReportName = this.info.BotReportName;
                info.Barcode = this.info.Barcode;

                if (this.info.Bsize != null)
                {
                    // The board size is rebuilt through BoardSizeD's copy constructor, so the copy
                    // and the original never hold the same BoardSizeD object; a null size stays
                    // null.
                    info.Bsize = new BoardSizeD(this.info.Bsize);
                }
                else
                {
                    info.Bsize = this.info.Bsize;
                }

                info.CopyFromLongDataInfo(this.info);

                return info;
            }

            set
            {
                // Copies each field into the existing info object instead of replacing the
                // reference, with the same fields, board size handling and long-data copy as the
                // getter.
                info.TopName = value.TopName;
                info.TopRecipe = value.TopRecipe;
                info.BotName = value.BotName;
                info.BotRecipe = value.BotRecipe;
                info.DfrName = value.DfrName;
                info.JobName = value.JobName;
                info.PairName = value.PairName;
                info.PairNo = value.PairNo;
                info.TopFormat = value.TopFormat;
                info.BotFormat = value.BotFormat;
                info.TopReportName = value.TopReportName;
                info.BotReportName = value.BotReportName;
                info.Barcode = value.Barcode;
                if (value.Bsize != null)
                {
                    info.Bsize = new BoardSizeD(value.Bsize);
                }
                else
                {
                    info.Bsize = value.Bsize;
                }

                info.CopyFromLongDataInfo(value);
            }
        }

        /// <summary>
        /// パラメーターをコピーする
        /// </summary>
        /// <param name="src"></param>
        public void CopyFrom(PlotQueueParameter src)
        {
            // A null source raises OblelorException 32009 before any field is changed.
            if (src == null) throw new OblelorException(32009);
            if (object.ReferenceEquals(this, src)) return;

            info.TopName = src.TopName;
            info.TopRecipe = src.TopRecipe;
            info.BotName = src.BotName;
            info.BotRecipe = src.BotRecipe;
            info.DfrName = src.DfrName;
            info.JobName = src.JobName;
            info.PairNo = src.PairNo;
            info.PairName = src.PairName;
            info.TopFormat = src.TopFormat;
            info.BotFormat = src.BotFormat;
            info.TopReportName = src.TopReportName;
            info.BotReportName = src.BotReportName;
            info.Barcode = src.Barcode;
            if (src.Bsize != null)
            {
                info.Bsize = new BoardSizeD(src.Bsize);
            }
            else
            {
                info.Bsize = src.Bsize;
            }

            info.CopyFromLongDataInfo(src);
        }

        /// <summary>
        /// プロットキューファイル名
        /// </summary>
        public string FileName
        {
            get { return myName; }
            set { myName = value; }
        }

        /// <summary>
        /// レポートファイルを読み込む
        /// </summary>
        /// <param name="face"></param>
        /// <returns></returns>
        public ReportParameter ReadReport(int face)
        {
            ReadRptResMsg = string.Empty;

            // The default report path is derived from the face's data file name; a report name set
            // in the queue, when it is not none and differs, replaces it.
            string dat = info.MakeReportName(info.GetDataName(face));

            string spec = info.GetReportName(face);
            if (!FileUtil.IsNameNone(spec) && dat != spec) dat = spec;

            // Builds lines of the form "SelectedRpt=<path> exists." and "<folder> not found." so
            // callers can show why a report failed to load.
            ReadRptResMsg += Environment.NewLine + "SelectedRpt=" + dat;

            if (File.Exists(dat))
            {
                ReadRptResMsg += " exists.";
            }
            else
            {
                ReadRptResMsg += " not found.";
            }

            string folderName = Path.GetDirectoryName(dat);

            ReadRptResMsg += Environment.NewLine + folderName;

            if (Directory.Exists(folderName))
            {
                ReadRptResMsg += " exists.";
            }
            else
            {
                ReadRptResMsg += " not found.";
            }

            // Creates a fresh ReportParameter each call; it is discarded when the cache supplies
            // the result.
            ReportParameter param = new ReportParameter();

            // 使用するレポート名と、選ばれているプロットキューに記載されているレポート名が同じだったら、高速化のためにReportParameterも使いまわす。
            if (reportInfo.FileNameCheck(face, dat))
            {
                param = reportInfo.GetParam(face);
                return param;
            }
            else
            {
                if (param.Read(dat))
                {
                    return param;
                }
                else
                {
                    // On a failed read the method returns null, and the reader's error text is
                    // appended to ReadRptResMsg.
                    ReadRptResMsg += Environment.NewLine + param.GetErrorMsg();
                    return null;
                }
            }  
        }

        #region Public
        /// <summary>
        /// ペアファイルからプロットキューファイルを生成する
        /// </summary>
        /// <param name="param">キューファイル生成パラメータ</param>
        public void CreateFromPairFile(CreateQueueFileParams param)
        {
            // A separate instance receives the finished parameters and does the saving, so this
            // instance's FileName is not changed by the save.
            PlottingQueueFile work = new PlottingQueueFile();

            // Clears this instance's parameters first; if a later check throws, they are left
            // partly filled.
            info.Initialize();

            int n = param.PairNo;
            // A negative pair number raises code 32008 before the pairing file is indexed.
            if (n < 0) throw new OblelorException("PairNo=" + n.ToString(), 32008);

            #region  パターンファイルの存在チェック
            string[] name = new string[2];

            PairingFile pf = param.Pinfo;
            name[0] = pf[n].TopName;
            name[1] = pf[n].BotName;

            // Each pattern file named for the top or bottom face must exist, unless its name is
            // none; a missing one raises code 32023 with its path.
            for (int i = 0; i < name.Length; i++)
            {
                if (!FileUtil.IsNameNone(name[i]))
                {
                    if (!File.Exists(name[i]))
                    {
                        throw new OblelorException(name[i], 32023);
                    }
                }
            }
            #endregion

            #region パターンファイル情報を取得
            info.DfrName = param.DfrName;
            // A given DFR name is completed with ".xcf" before it is used as a file name in the
            // common recipe folder.
            if (info.DfrName != string.Empty && !FileUtil.CheckFileExtension(info.DfrName, ".xcf")) info.DfrName += ".xcf";
            info.TopName = pf[n].TopName;
            info.BotName = pf[n].BotName;

            info.TopReportName = pf[n].TopReportName;
            info.BotReportName = pf[n].BotReportName;

            info.JobName = param.JobName;

            // The pair recipe file, read from the common recipe folder, supplies the top and
            // bottom recipe names; with an empty DFR name it is not read and the recipe names keep
            // their reset values.
            PairRecipeFile prf = new PairRecipeFile();

            string filename;
            if (info.DfrName.Length > 0) {
                filename = param.ComRecipeDir + Path.DirectorySeparatorChar + info.DfrName;
                if (prf.Read(filename))
                {
                    info.TopRecipe = prf.TopName;
                    info.BotRecipe = prf.BottomName;
                }
                else
                {
                    throw new OblelorException(filename, 32025);
                }
            }
            #endregion

            #region コンフィグファイルチェック
            // A recipe file missing from its machine's recipe folder raises code 32006; index 0 of
            // MachineDir is the top machine and index 1 the bottom.
            try
            {
                if (!FileUtil.IsNameNone(info.TopRecipe))
                {
                    name[0] = param.MachineDir[0].RecipeDir + Path.DirectorySeparatorChar + info.TopRecipe;
                    FileUtil.Exists(name[0]); // Exceptionを引っ掛けるため
                }

                if (!FileUtil.IsNameNone(info.BotRecipe))
                {
                    name[0] = param.MachineDir[1].RecipeDir + Path.DirectorySeparatorChar + info.BotRecipe;
                    FileUtil.Exists(name[0]); // Exceptionを引っ掛けるため
                }
            }
            catch (Exception e)
            {
                throw new OblelorException(e, 32006);
            }
            #endregion

            #region コンフィグファイルメンバチェック
            try
            {
                // Paths are joined even for a none recipe; CheckRecipeMemberExists compares only
                // the file-name part, so such a face is still skipped.
                name[0] = param.MachineDir[0].RecipeDir + Path.DirectorySeparatorChar + info.TopRecipe;
                name[1] = param.MachineDir[1].RecipeDir + Path.DirectorySeparatorChar + info.BotRecipe;
                CheckRecipeMemberExists(name);
            }
            catch (Exception e)
            {
                throw new OblelorException(e, 32025);
            }
            #endregion

            #region OVFファイルチェック
            // Pattern files must be OVF or OVF2 with a matching band spacing; OvfCheck also
            // records each face's data format in info.
            try
            {
                name = new string[2] { info.TopName, info.BotName };

                OvfCheck(name);    // OVFファイルかどうか読み込むことで判定させる
            }
            catch (Exception e)
            {
                throw new OblelorException(e, 32026);
            }
            #endregion

            // Pair number and pairing file name are set only after all checks pass, and then the
            // whole parameter set is copied into the work instance.
            info.PairNo = n;
            info.PairName = pf.FileName; // pair25002-top-bot.cor か pair25002.par
            work.Info = info;

            // プロットキューファイル生成
            List<string> qfnames = new List<string>();
            // "plotting.par" is written when requested. The named queue is skipped when it is
            // already listed, so the same file is never saved twice.
            if (param.CreatePlottingQueue)
            {
                qfnames.Add("plotting.par");
            }
            // For example, with CreatePlottingQueue set and QueueName "job1.par", two files are
            // saved; with QueueName "plotting.par", only one is saved.
            if (!qfnames.Contains(param.QueueName)) qfnames.Add(param.QueueName);
            try
            {
                // Files are saved in list order; a failure stops the loop and raises code 32003,
                // leaving any files saved earlier in place.
                for (int i = 0; i < qfnames.Count; i++)
                {
                    SaveQueueFile(work, param.QueueDir + Path.DirectorySeparatorChar + qfnames[i]);
                }
            }
            catch (Exception e)
            {
                throw new OblelorException(e, 32003);
            }
        }

        /// <summary>
        /// パラメータをプロットキューファイルに保存する
        /// </summary>
        /// <param name="queueFile"></param>
        /// <param name="qname"></param>
        private void SaveQueueFile(PlottingQueueFile queueFile, string qname)
        {
            try
            {
                // Setting FileName first makes the saved "Name=" line carry the queue path being
                // written.
                queueFile.FileName = qname;
                queueFile.Save(qname, ".par");
            }
            catch (Exception e)
            {
                // The new message combines the queue path with the original message.
                throw new Exception("Name=" + qname + Environment.NewLine
                                            + "Details=" + e.Message);
            }
        }

        /// <summary>
        /// レシピファイルの存在と内容をチェックする
        /// </summary>
        /// <param name="name"></param>
        private void CheckRecipeMemberExists(string[] name)
        {
            // Errors collect across both faces, but the check throws at the end of the first face
            // that produced one, so a failing top recipe stops the bottom from being read.
            string errMsg = string.Empty;
            for (int di = 0; di < 2; di++)
            {
                string fname = name[di];
                // A face whose recipe is none is skipped, as in the existence check.
                if (FileUtil.IsNameNone(Path.GetFileName(fname))) continue;

                RecipeFile.RecipeFile rfile = new RecipeFile.RecipeFile();
                try
                {
                    FileUtil.Exists(fname);

                    // A recipe that exists but fails to parse adds the reader's own error text
                    // instead of an exception message.
                    if (!rfile.ReadRecipe(fname))
                    {
                        errMsg += rfile.errMsg;
                    }
                }
                catch (Exception e)
                {
                    if (errMsg.Length > 0) errMsg += Environment.NewLine;
                    errMsg += e.Message;
                }

                if (errMsg.Length > 0) throw new Exception(errMsg);
            }
        }

        /// <summary>
        /// パターンファイルからテキスト文字列を作成する
        /// </summary>
        /// <param name="di_no"></param>
        /// <param name="info"></param>
        /// <param name="machineDir"></param>
        public void CreateTextStamp(int di_no, PlotQueueParameter info, OblelorMachineDir machineDir)
        {
            string name = string.Empty;

            // The face index is validated by OblelorEnvParamCommon.IsMachineIdxOK; an invalid one
            // raises code 32016.
            if (!OblelorEnvParamCommon.IsMachineIdxOK(di_no))
            {
                throw new OblelorException("di_no=" + di_no.ToString(), 32016);
            }

            // The report name comes from the info argument, not from this instance's parameters.
            name = info.GetReportName(di_no);
           
            string path = machineDir.FsConfig;

            ReportParameter report = new ReportParameter();
            bool flg = false;

            // A cached report for this face and name is used as is; otherwise the report file is
            // read, and a failed read raises code 32003.
            if (reportInfo.FileNameCheck(di_no, name))
            {
                report = reportInfo.GetParam(di_no);
                flg = true;
            }
            else
            {
                flg = report.Read(name);
            }

            if (flg)
            {
                try
                {
                    // The text stamp file goes into the machine's FsConfig folder; any failure
                    // while writing it raises code 32004 with the stamp file's name.
                    report.CreateTextStampFile(path);
                }
                catch
                {
                    throw new OblelorException("Name=" + ReportParameter.GetTextStampFile(path), 32004);
                }                
            }
            else
            {
                throw new OblelorException("Name=" + name, 32003);
            }
        }

        /// <summary>
        /// OVFファイルチェック
        /// </summary>
        /// <param name="name"></param>
        private void OvfCheck(string[] name)
        {
            for (int di = 0; di < 2; di++)
            {
                string fname = name[di];
                if (FileUtil.IsNameNone(fname))
                {
                    // A face with no pattern file is marked "Unknown" and skipped.
                    info.SetDataFormat(di, "Unknown");
                    continue;
                }

                try
                {
                    FileUtil.Exists(fname);
                }
                catch
                {
                    throw new OblelorException(fname, 32006);
                }


                bool isVersion2 = false;
                // The OVF test runs before the OVF2 test, so a file that passes both is treated as
                // OVF; a file that passes neither raises code 32026.
                if (OvfFormatCheck.IsOvfFormat(fname))
                {
                    isVersion2 = false;
                    info.SetDataFormat(di, "OVF");
                }
                else if (OvfFormatCheck.IsOvf2Format(fname))
                {
                    isVersion2 = true;
                    info.SetDataFormat(di, "OVF2");
                }
                else
                {
                    throw new OblelorException(fname, 32026);
                }

                int index = 0;
                OvfFileReader ovfFile = new OvfFileReader();
                try
                {
                    // Opening page index 0 and closing again loads the page parameters without
                    // keeping the file open.
                    ovfFile.Open(fname, index);
                    ovfFile.Close();
                }
                catch (Exception e)
                {
                    throw e;
                }

                OvfPageParam pageParam = ovfFile.Param;
                // The band spacing has to match the format: OVF with zero spacing raises code
                // 32027, and OVF2 with nonzero spacing raises code 32028.
                if ((!isVersion2) && (pageParam.BandSpace == 0))
                {
                    throw new OblelorException(fname, 32027);
                }
                if ((isVersion2) && (pageParam.BandSpace != 0))
                {
                    throw new OblelorException(fname, 32028);
                }
            }
        }

        /// <summary>
        /// ペア選択ファイルからプロットキューファイルを作成する
        /// </summary>
        /// <param name="comQueueDir"></param>
        /// <param name="param"></param>
        public string CreateFromPairParam(string comQueueDir, PairingParameter param)
        {
             // The name joins "plotting-" with a timestamp from the current time and ".par", all
             // in the given queue folder.
             string name = comQueueDir + Path.DirectorySeparatorChar + "plotting-" +
                   StampTools.TimeStampWithoutSeparator(DateTime.Now, true) + ".par";

            try
            {
                // DfrName is set before CopyFrom copies the pairing parameter's other values into
                // this temporary object.
                PlotQueueParameter info = new PlotQueueParameter();
                info.DfrName = param.DfrName;
                info.CopyFrom(param);

                // Replaces this instance's parameters; FileName is not changed, so the saved
                // "Name=" line shows the previous name.
                this.info.CopyFrom(info);
                
                Save(name);
            }
            catch (Exception e)
            {
                throw e;
            }

            return name;
        }


        public ReportFileInfo SetReportInfo
        {
            // Write-only; the new cache is used by later ReadReport(face) and CreateTextStamp
            // calls.
            set { reportInfo = value; }
        }

        public ReportParameter ReadReport(int face, int longDataNo)
        {
            ReadRptResMsg = string.Empty;

            // Switches this instance's face data to the chosen long-data entry, so later calls
            // such as ReadReport(face) and Info see that entry.
            info.ChangeLongDataFile(face, longDataNo);

            string dat = info.MakeReportName(info.GetDataName(face));

            string spec = info.GetReportName(face);
            if (!FileUtil.IsNameNone(spec) && dat != spec) dat = spec;

            ReadRptResMsg += Environment.NewLine + "SelectedRpt=" + dat;

            if (File.Exists(dat))
            {
                ReadRptResMsg += " exists.";
            }
            else
            {
                ReadRptResMsg += " not found.";
            }

            string folderName = Path.GetDirectoryName(dat);

            ReadRptResMsg += Environment.NewLine + folderName;

            if (Directory.Exists(folderName))
            {
                ReadRptResMsg += " exists.";
            }
            else
            {
                ReadRptResMsg += " not found.";
            }


            // This form does not check the report cache and reads the report file on every call.
            ReportParameter param = new ReportParameter();

            if (param.Read(dat))
                return param;
            else
            {
                ReadRptResMsg += Environment.NewLine + param.GetErrorMsg();
                return null;
            }
        }

        #endregion
    }
}
