/*
 * Data holder for a lot inquiry answer; its strings start empty and its flag starts false.
 */
namespace Oblelor.McLibs
{
    /// <summary>
    /// ロットスキャン（上位からのロット情報問合せ）の結果
    /// </summary>
    public class LotScanResult
    {
        /// <summary>問合せ成功</summary>
        public bool Result = false;
        /// <summary>ジョブID</summary>
        public string JobID = string.Empty;
        /// <summary>レイヤ番号</summary>
        public string LayerNo = string.Empty;
        /// <summary>工程記号</summary>
        public string ProcCode = string.Empty;
        /// <summary>インク記号</summary>
        public string InkType = string.Empty;
        /// <summary>ロットID</summary>
        public string LotID = string.Empty;

        public void CopyFrom(LotScanResult src)
        {
            // A null source leaves every field unchanged instead of throwing, unlike the board
            // classes' CopyFrom.
            if (src == null) return;
            Result = src.Result;
            JobID = src.JobID;
            LayerNo = src.LayerNo;
            ProcCode = src.ProcCode;
            InkType = src.InkType;
            LotID = src.LotID;
        }
    }
}
