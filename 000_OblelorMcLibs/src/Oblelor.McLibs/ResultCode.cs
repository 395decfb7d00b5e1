namespace Oblelor.McLibs
{
    /// <summary>
    /// 処理結果コード
    /// </summary>
    public enum ResultCode
    {
        STC_OK = 0,
        /// <summary>転送・複写のパラメータ不正</summary>
        STC_CMPXFER_EPARAM = -1001,
    }
}
