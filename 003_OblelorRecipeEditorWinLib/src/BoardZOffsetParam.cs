/*
 * Keeps the board Z-offset settings that live in one text file: a list of offset entries, the
 * selected spindle number for the left and right sides, and a cover count. Load hands the file, a
 * set of separator characters and the encoding to the base class, and setParameter, the base-class
 * hook, turns each token list into state. After parsing, Load pads the list to six entries. Save
 * backs up any existing file and passes the path to the base class, while the Save(string)
 * override writes through storeParameters. SetParamPath must be called before Load or Save if the
 * default folder is not wanted.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using Oblelor.McLibs;

namespace Oblelor.RecipeEditorWinLib
{
    /// <summary>
    /// 基板Z-Offsetパラメータファイル情報管理クラス
    /// </summary>
    public class BoardZOffsetParam : ConfigFile
    {
        /// <summary>
        /// ファイル名定義
        /// </summary>
        private const string BzOffsName = "bzoffset.txt";           // パラメータファイル名

        /// <summary>
        /// パラメータファイル内定義（キーワード群）
        /// </summary>
        private const string ParamBzOffset = "BzOffset";            // Z-offset情報
        private const string ParamSelected = "Selected";            // 選択スピンドル番号情報
        private const string ParamEncoding = "Encoding";            // エンコード情報
        private const string ParamNumOfCovers = "NumOfCovers";      // 対象カバー数情報

        /// <summary>
        /// パラメータファイル名
        /// </summary>
        private string _paramFname = string.Empty;                  // パラメータファイル名（フルパス）

        /// <summary>
        /// 基板Z-Offset管理リスト
        /// </summary>
        private List<BoardZOffset> _bzOffsList = null;              // オフセットリスト

        /// <summary>
        /// パラメータファイル関連
        /// </summary>
        private string _paramPath = "Z:\\DXP3301\\Settings\\Common\\Init";       // 標準パス
        /// <summary>
        /// Lower bound used by Load: a file with four BzOffset lines ends up with those four
        /// entries plus two default ones; a longer list is never trimmed.
        /// </summary>
        private int _maxCounter = 6;               // 最大登録数

        /// <summary>
        /// 選択スピンドル番号
        /// </summary>
        private int[] _selectedNo = new int[2] { -1, -1 };      // 選択No: 0=左スピンドル，1=右スピンドル
        /// <summary>
        /// Only 1 to 6 is taken from the file, and initialize resets it to 6.
        /// </summary>
        private int _numOfCovers = 6;                           // 有効対象スピンドル数: 1〜6

        /// <summary>
        /// The same encoding is used for reading and writing, so a loaded file is saved back
        /// unchanged in encoding.
        /// </summary>
        private Encoding _encoding = Encoding.UTF8;             // エンコード仕様

        /// <summary>
        /// The list starts empty and gets its entries from Load or Add.
        /// </summary>
        public BoardZOffsetParam()
        {
            //　ファイル名生成
            _paramFname = _paramPath + System.IO.Path.DirectorySeparatorChar + BzOffsName;

            // リスト初期化
            _bzOffsList = new List<BoardZOffset>();
        }

        /// <summary>
        /// Z-Offsetパラメータ管理データ初期化処理
        /// </summary>
        public void Init()
        {
            // Clears the list and resets the cover count, but keeps the selected numbers and the
            // file path.
            initialize();
        }

        /// <summary>
        /// Z-Offset要素を１個追加生成追加処理
        /// </summary>
        public void Add()
        {
            _bzOffsList.Add(new BoardZOffset());
        }

        /// <summary>
        /// Z-Offset要素数取得処理
        /// </summary>
        public int Count { get { return _bzOffsList.Count; } }

        /// <summary>
        /// パラメータファイル読み込み先Path 設定処理
        /// </summary>
        /// <param name="path"></param>
        public void SetParamPath(string path)
        {
            _paramPath = path;
            // Load and Save read only _paramFname, so it is rebuilt whenever the folder changes.
            _paramFname = _paramPath + System.IO.Path.DirectorySeparatorChar + BzOffsName;
        }

        /// <summary>
        /// 基板Z-Offset保持クラス単位のgetter/setter処理（プロパティ）提供子
        /// </summary>
        public BoardZOffset this[int idx]
        {
            get
            {
                // An idx outside the list throws from List and is passed on unchanged.
                try { return _bzOffsList[idx]; }
                catch (Exception e) { throw e; }
            }
            set
            {
                // The setter never grows the list, so the slot must already exist through Load or
                // Add, and a null value throws.
                try { 
                        // BoardZOffsetクラスはデータ更新ではないので
                        // _bzOffsList[idx]をそのままにして、確保済みBoardZOffsetオブジェクトの値を更新する
                        _bzOffsList[idx].SetOffset(value.No, value.Enabled, value.Label);
                    }
                catch (Exception e) { throw e; }
            }
        }

        /// <summary>
        /// 指定idxの選択No戻し側返し処理
        /// </summary>
        /// <param name="idx"></param>
        /// <returns></returns>
        public int GetSelected(int idx)
        {
            // Index 0 is the left side and 1 the right; an invalid index gives -1, the same value
            // as an unselected side.
            if (idx < 0 || idx >= _selectedNo.Length)
                return -1;

            return _selectedNo[idx];
        }

        /// <summary>
        /// 指定idx位置への選択No設定処理
        /// </summary>
        /// <param name="idx"></param>
        /// <param name="no"></param>
        public void SetSelected(int idx, int no)
        {
            // An invalid index is ignored without any error.
            if (idx < 0 || idx >= _selectedNo.Length)
                return;

            _selectedNo[idx] = no;
        }

        /// <summary>
        /// ファイル読み込み処理
        /// </summary>
        public void Load()
        {
            // パラメータ読み込み
            try
            {
                // パラメータ設定
                char[] separator = new char[] { '=', ' ', ',', '\n', '\t', '\r' };

                // Splitting on '=', space, comma, tab and line breaks turns "BzOffset = 2, true,
                // X" into the four tokens that setParameter expects.
                base.Load(_paramFname, separator, _encoding);
            }
            catch (Exception e) { throw e; }

            // 最低読み込み前の数分は確保しておく
            if (_bzOffsList.Count < _maxCounter)
            {
                // Default entries fill the gap after parsing, so six slots can always be indexed
                // after Load.
                for (int i = _bzOffsList.Count; i < _maxCounter; i++)
                {
                    Add();
                }
            }
        }

        /// <summary>
        /// ファイルセーブ処理
        /// </summary>
        public void Save()
        {
            try
            {
                //  存在する場合はbackup生成（上位で呼び出されていたが吸収のためここでやっておく．）
                if (System.IO.File.Exists(_paramFname))
                {
                    try
                    { 
                        // A failed backup is swallowed so that the save still goes ahead.
                        FileUtil.Backup(_paramFname); 
                    }
                    catch 
                    {
                        // no-op
                    }
                }

                base.Save(_paramFname);
            }
            catch (Exception e) { throw e; }
        }

        ////////////////////////////////////////////////////////////////
        // 以下ConfigFileのオーバーライド群
        /// <summary>
        /// 初期化処理
        /// </summary>
        protected override void initialize()
        {
            // The selected numbers are not reset here.
            _bzOffsList.Clear();
            _numOfCovers = 6;
        }

        /// <summary>
        /// 設定処理
        /// </summary>
        /// <param name="args"></param>
        protected override void setParameter(List<string> args)
        {
            // Null or empty token lists and unknown keywords leave the state unchanged.
            if (args == null)
                return;

            try
            {
                int size = args.Count;
                if (size <= 0)
                    return;

                if (CompareString.Lower(args[0], ParamBzOffset))
                {
                    //  パラメータ項目数
                    //      パラメータ名： 1個，Noスピンドル番号：1個，enable/disable: 1個，ラベル文字列: 1項目
                    if (size == 4)
                    {
                        int no = base.getInteger(args, 1);
                        bool enable = base.getBoolean(args, 2);
                        string label = base.getString(args, 3);

                        // A BzOffset line with any token count other than four is dropped, for
                        // example a label that splits into two tokens.
                        _bzOffsList.Add(new BoardZOffset(no, enable, label));
                    }
                }
                else if (CompareString.Lower(args[0], ParamSelected))
                {
                    //  パラメータ項目数
                    //      パラメータ名： 1個，左スピンドル No: 1個，右スピンドル No: １個
                    if (size == 3)
                    {
                        // Both sides are updated together; a Selected line with only one number
                        // changes neither side.
                        _selectedNo[0] = base.getInteger(args, 1);
                        _selectedNo[1] = base.getInteger(args, 2);
                    }
                }
                else if (CompareString.Lower(args[0], ParamNumOfCovers))
                {
                    if (size == 2)
                    {
                        int val = base.getInteger(args, 1);
                        // A value of 0 or 7 keeps the previous count.
                        if (val > 0 && val <= 6)
                        {
                            _numOfCovers = val;
                        }
                    }
                }
            }
            catch (Exception e) { throw e; }
        }

        /// <summary>
        /// ファイルセーブ処理
        /// </summary>
        /// <param name="path"></param>
        public override void Save(string path)
        {
            // 存在する場合はbackup生成
            if (System.IO.File.Exists(path))
            {
                // Unlike in Save(), a failed backup here is not caught, so no file is written.
                FileUtil.Backup(path);
            }

            StreamWriter writer = null;
            // The finally block closes the writer even when writing fails; the false argument
            // overwrites any existing file.
            try
            {
                // ファイル設定
                writer = new StreamWriter(path, false, _encoding);

                storeParameters(writer);
            }
            catch (Exception e) { throw e; }
            finally
            {
                if (writer != null) writer.Close();
                writer = null;
            }
        }
        
        /// <summary>
        /// 外部ファイル格納処理
        /// </summary>
        /// <param name="writer"></param>
        protected override void storeParameters(StreamWriter writer)
        {
            if (writer == null)
                return;
            
            // Output order is the cover count, a blank line, one BzOffset line per list entry in
            // list order, and finally Selected, for example "Selected = -1, -1" when no side is
            // selected.
            writer.WriteLine("NumOfCovers = " + _numOfCovers);
            writer.WriteLine();

            for (int i = 0; i < _bzOffsList.Count; i++)
            {
                writer.WriteLine(ParamBzOffset + " = " + _bzOffsList[i].ParamToString());
            }
            writer.WriteLine(ParamSelected + " = " + _selectedNo[0] + ", " + _selectedNo[1]);
        }
    }
}
