/*
 * Reads a pairing file listing top and bottom data names into an ordered list of PairingParameter
 * items, and can write the list back as Top= and Bottom= lines. Read resets state, derives the
 * product directory from the file path and then calls Load. setParameter turns each Top line into
 * a new item and fills the bottom side of the current item from each Bottom line. GetPathName
 * makes names into full paths, resolving relative ones against the product directory, and
 * longDataCheck switches a line naming three or more existing files to list form. setTempItem and
 * setIndex carry the current item between calls and are also used by MeasPairingFile.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Windows.Forms;

namespace Oblelor.JobInfoLib
{
    using Oblelor.McLibs;
    using Oblelor.McLibs.Values;

    public class PairingFile : ConfigFile
    {
        private List<PairingParameter> pairList;
        private string baseDir = string.Empty;
        private string myName = string.Empty;
        // 最後に発生したエラー or 成功した処理
        private string errMsg = string.Empty;

        // local use
        protected int setIndex = -1;
        /// <summary>
        /// The item the next Bottom line fills; initialize clears it so each read starts without
        /// one.
        /// </summary>
        protected PairingParameter setTempItem = null;
        private string productDir = string.Empty;

        public bool IsLongDataMode = false;
        /// <summary>
        /// Filled by longDataCheck for the line being parsed and cleared at the start of each
        /// check.
        /// </summary>
        private List<string> longDataList = new List<string>();

        // コンストラクタ

        public PairingFile()
        {
            this.pairList = new List<PairingParameter>();
        }

        protected override void initialize()
        {
            this.pairList.Clear();
            this.setTempItem = null;
            this.setIndex = -1;
        }

        public PairingParameter this[int idx]
        {
            get
            {
                if ((idx < 0) || (idx >= this.pairList.Count))
                {
                    // Returns null for an out-of-range index instead of throwing.
                    return null;
                }

                return this.pairList[idx];
            }
        }

        public bool Read(string name)
        {
            char[] delimiters = { '=', '\n', '\r', '\t', ' ', ',' };
            this.errMsg = String.Empty;
            this.initialize();

            this.myName = name;
            // When GetProductDir returns null, the exception below is caught at once and Read
            // returns false with errMsg left empty.
            this.productDir = OblelorDirUtil.GetProductDir(name);

            try
            {
                if (this.productDir == null)
                {
                    throw new OblelorException("パスに品番が存在しません。" + Environment.NewLine + name, 32059);
                }
            }
            catch
            {
                return false;
            }

            try
            {
                Load(name, delimiters);
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                return false;
            }

            return true;
        }

        protected override void setParameter(List<string> args)
        {
            int num_params = args.Count;

            if (num_params == 0)
            {
                return;
            }

            // The environment settings are read again for every token list processed.
            OblelorEnvParamEDi env = new OblelorEnvParamEDi();
            env.Read();

            // シングルペアリングファイルの場合には片面の指定はできない
            if (env.SinglePairFileSelectEnable == false
                && (args[0] == "Top" || args[0] == "Bottom"))
            {
                // When the switch is on, a bare Top line goes on and adds an item with no names,
                // because one token matches neither the two- nor the three-token case.
                if (num_params <= 1)
                {
                    return;
                }
            }


            if (args[0] == "DfrName")
            {
                return;
            }
            else if (args[0] == "Top")
            {
                this.NewTempItem();
                // One name goes in through the indexer, two names through SetDataName, and three
                // or more existing files through the list form; if the list check fails with four
                // or more tokens, no name is set.
                if (this.longDataCheck(args) == true)
                {
                    this.setTempItem.SetDataName(0, this.longDataList);
                }
                else
                {
                    if (num_params == 2)
                    {
                        this.setTempItem[0] = GetPathName(args[1]);
                    }
                    else if (num_params == 3)
                    {
                        this.setTempItem.SetDataName(0, GetPathName(args[1]), GetPathName(args[2]));
                    }
                }
            }
            else if (args[0] == "Bottom")
            {
                // A Bottom line fills the item created by the latest Top; it creates one only when
                // no item exists yet, and a second Bottom overwrites the same item's bottom.
                if (this.setTempItem == null)
                {
                    this.NewTempItem();
                }
                if (this.longDataCheck(args) == true)
                {
                    this.setTempItem.SetDataName(1, this.longDataList);
                }
                else
                {
                    if (num_params == 2)
                    {
                        this.setTempItem[1] = this.GetPathName(args[1]);
                    }
                    else if (num_params == 3)
                    {
                        this.setTempItem.SetDataName(1, this.GetPathName(args[1]), this.GetPathName(args[2]));
                    }
                }
            }
        }

        protected void NewTempItem()
        {
            // The item is added to the list before it is filled, so later writes through
            // setTempItem land in the stored entry.
            this.setTempItem = new PairingParameter();
            this.pairList.Add(this.setTempItem);
            this.setTempItem.DfrName = "";
            this.setIndex = this.pairList.Count - 1;
        }

        protected string GetPathName(string str)
        {
            // Invalid names and names meaning none both become the literal "none".
            if (FileUtil.IsNameOK(str) == false || FileUtil.IsNameNone(str))
                return "none";

            string filepath = FileUtil.UrlFilePathToLocalPath(str);
            char[] trimChArray = { ',' };
            string wpath1 = filepath.TrimEnd(trimChArray);
            // uxの環境ではフルパスになっているかを判定できないと思われる
            string wpath2 = wpath1.Replace('/', Path.DirectorySeparatorChar);
            
            try
            {
                //フルパスかの判定コード
                // エラーが出ず Null か 0文字以下の場合は相対パスと判断する
                // エクセプションの場合は playbackinfo ユーティリティを使って移行した場合
                filepath = Path.GetPathRoot(wpath2);
                if (filepath == null || filepath.Length <= 0)
                {
                    return productDir + Path.DirectorySeparatorChar + wpath2;  // 相対パスの場合
                }
                return wpath2;
            }
            catch
            {
                return productDir + Path.DirectorySeparatorChar + wpath2;  // 相対パスの場合
            }
        }

        protected override void storeParameters(StreamWriter writer)
        {
            // The Name line gets an extra newline, leaving a blank line; setParameter has no Name
            // branch, so Read ignores it, and each pair is written after a "#" line.
            writer.WriteLine("# Created : " + StampTools.TimeNowStamp());
            writer.WriteLine("Name=" + this.myName + Environment.NewLine);

            for (int n = 0; n < this.pairList.Count; n++)
            {                
                writer.WriteLine("#");
                writer.WriteLine("Top=" + pairList[n].TopName);
                writer.WriteLine("Bottom=" + pairList[n].BotName);
            }
        }


        #region プロパティ

        public int Count
        {
            get { return this.pairList.Count; }
        }
        #endregion


        public override string ToString()
        {
            StringBuilder strBuilder = new StringBuilder();
            strBuilder.AppendLine("Name = " + this.myName);
            
            for (int i = 0; i < this.pairList.Count; i++)
            {
                // The index is printed with two digits, for example [03].
                strBuilder.AppendFormat("[{0:d2}] Top = {1}", i, this.pairList[i].TopName);
                strBuilder.AppendLine();
                strBuilder.AppendFormat("     Bot = {0}", this.pairList[i].BotName);
                strBuilder.AppendLine();
            }

            return strBuilder.ToString();
        }

        //  フルパス
        public string FileName { get { return this.myName; } }



        #region // エッジ測定時は、名前が"none"である場合があるので、確認する

        public static FaceType DataToFace(string top, string bot)
        {
            // Two real names give Double, one gives that face, and none gives Unknown.
            if (FileUtil.IsNameNone(top) == false && FileUtil.IsNameNone(bot) == false)
            {
                return FaceType.Double;
            }
            else if (FileUtil.IsNameNone(top) == false && FileUtil.IsNameNone(bot) == true)
            {
                return FaceType.Top;
            }
            else if (FileUtil.IsNameNone(top) == true && FileUtil.IsNameNone(bot) == false)
            {
                return FaceType.Bot;
            }
            else
            {
                return FaceType.Unknown;
            }
        }
        public static FaceType DatanameToFace(string[] name)
        {
            // name needs at least two elements: index 0 is the top name and index 1 the bottom
            // name.
            return PairingFile.DataToFace(name[0], name[1]);
        }
        #endregion

        private bool longDataCheck(List<string> args)
        {
            bool result = true;

            this.longDataList.Clear();
            this.IsLongDataMode = false;

            // Three or fewer tokens never use list form; with more, every name after the keyword
            // must resolve to an existing file, or the check fails.
            if (args.Count <= 3)
            {
                result = false;
                return result;
            }

            for (int i = 1; i < args.Count; i++)
            {
                string workStr = this.GetPathName(args[i]);
                if (!System.IO.File.Exists(workStr))
                {
                    result = false;
                    return result;
                }
                else
                {
                    this.longDataList.Add(workStr);
                }
            }

            // IsLongDataMode reflects only the most recently checked Top or Bottom line.
            this.IsLongDataMode = true;
            return result;
        }
    }
}
