/*
 * Extends the pairing parameter with queue details: an id, its own job name, a second per-face
 * recipe array, a pairing name and number, and long-data mode with a segment count. The base
 * constructor already calls the overridden Initialize, and this constructor calls it again, so
 * construction resets everything twice. JobName, GetRecipeName and SetRecipeName hide the base
 * members of the same name, so which storage is read depends on the reference's static type. The
 * PlotQueueParameter overload of CopyFrom copies everything, sharing the long-data tables, while
 * the PairingParameter overload maps base recipe names into this class's recipe array.
 */
using System;

using Oblelor.McLibs;

namespace Oblelor.JobInfoLib
{
    /// <summary>
    /// プロットキューデータファイルパラメータクラス
    /// </summary>
    public class PlotQueueParameter : PairingParameter
    {
        /// <summary>
        /// Set to -1 by Initialize and changed in this class only by CopyFrom.
        /// </summary>
        private int id;                                 //ID

        private string jobName;                         //ジョブ名

        /// <summary>
        /// This is separate from the base rcpName, which TopRecipeName/BotRecipeName still read and
        /// write.
        /// </summary>
        private string[] recipeName = new string[2];    //レシピ名

        private string pairName;                        //ペアリング名

        private int pairNo;                             //ペアリング番号

        private bool isLongDataMode = false;            //ロングデータファイルかどうか
        private int longDataCount = 0;                  //ロングデータのデータ数

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public PlotQueueParameter()
        {
            //クラス初期化
            Initialize();
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="src">PlotQueueDataParameterコピー元</param>
        public PlotQueueParameter(PlotQueueParameter src)
            : this()
        {
            try
            {
                // The more specific CopyFrom(PlotQueueParameter) overload is chosen, so the
                // long-data state is copied too.
                CopyFrom(src);
            }
            catch (OblelorException x)
            {
                // OblelorException here comes from a null source.
                throw x;
            }
        }

        /// <summary>
        /// 初期化ルーチン
        /// </summary>
        public override void Initialize()
        {
            // This runs before base.Initialize; the array initializer has already run, so it works
            // when called from the base constructor.
            id = -1;
            jobName = string.Empty;

            recipeName[0] = "none";
            recipeName[1] = "none";

            pairName = "none";
            pairNo = 0;

            isLongDataMode = false;
            longDataCount = 0;

            //親クラス
            base.Initialize();
        }

        /// <summary>
        /// ジョブ名アクセッサ
        /// </summary>
        public string JobName
        {
            get
            {
                return jobName;
            }
            set
            {
                jobName = value;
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

            return recipeName[idx];
        }

        /// <summary>
        /// TOPレシピ名アクセッサ
        /// </summary>
        public string TopRecipe
        {
            get
            {
                return GetRecipeName(0);
            }
            set
            {
                SetRecipeName(0, value);
            }
        }

        /// <summary>
        /// BOTレシピ名アクセッサ
        /// </summary>
        public string BotRecipe
        {
            get
            {
                return GetRecipeName(1);
            }
            set
            {
                SetRecipeName(1, value);
            }
        }

        /// <summary>
        /// 指定面レシピ名設定
        /// </summary>
        /// <param name="idx">インデックス（0：TOP、1：BOT）</param>
        /// <param name="name">レシピ名</param>
        public void SetRecipeName(int idx, string name)
        {
            if (!CheckIndex(idx)) throw new IndexOutOfRangeException("Index=" + idx.ToString());

            // Stored as given with no "none" normalization; the base SetRecipeName, which writes
            // rcpName, is hidden.
            recipeName[idx] = name;
        }

        /// <summary>
        /// 代入
        /// </summary>
        /// <param name="src">コピー元</param>
        public void CopyFrom(PlotQueueParameter src)
        {
            if (src == null) throw new OblelorException(ResultCode.STC_CMPXFER_EPARAM);
            if (object.ReferenceEquals(this, src)) return;

            // After the base fields come the queue fields; dataNames and rptNames are shared by
            // reference, so editing a cell affects both objects.
            base.CopyFrom(src);

            id = src.id;
            jobName = src.jobName;
            recipeName[0] = src.recipeName[0];
            recipeName[1] = src.recipeName[1];
            pairNo = src.pairNo;
            pairName = src.pairName;
            isLongDataMode = src.isLongDataMode;
            dataNames = src.dataNames;
            rptNames = src.rptNames;
            longDataCount = src.longDataCount;
        }

        /// <summary>
        /// 代入
        /// </summary>
        /// <param name="src">コピー元</param>
        public void CopyFrom(PairingParameter src)
        {
            if (src == null) throw new OblelorException(ResultCode.STC_CMPXFER_EPARAM);

            // Only the base fields and recipes change here; id, job name, pairing and long-data
            // state keep their values, and there is no self check.
            base.CopyFrom(src);

            DfrName = src.DfrName;

            // The base recipe names from src's rcpName fill this class's separate recipe array.
            recipeName[0] = src.TopRecipeName;
            recipeName[1] = src.BotRecipeName;
        }

        /// <summary>
        /// ペアリング名
        /// </summary>
        public string PairName
        {
            get
            {
                return pairName;
            }
            set
            {
                pairName = value;
            }
        }

        /// <summary>
        /// ペアリング番号
        /// </summary>
        public int PairNo
        {
            get
            {
                return pairNo;
            }
            set
            {
                pairNo = value;
            }
        }

        public bool IsLongDataMode
        {
            get { return isLongDataMode; }
            set { isLongDataMode = value; }
        }

        public int LongDataCount
        {
            get { return longDataCount; }
            set { longDataCount = value; }
        }

        /// <summary>
        /// ロングデータ情報のコピー
        /// </summary>
        public void CopyFromLongDataInfo(PlotQueueParameter src)
        {
            // A null source is ignored here, whereas CopyFrom throws; only the long-data state is
            // taken, with the tables shared by reference.
            if (src == null) return;
            if (object.ReferenceEquals(this, src)) return;

            isLongDataMode = src.isLongDataMode;
            dataNames = src.dataNames;
            rptNames = src.rptNames;
            longDataCount = src.longDataCount;
        }
    }
}
