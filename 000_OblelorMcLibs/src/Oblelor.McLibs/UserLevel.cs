namespace Oblelor.McLibs
{
    /// <summary>
    /// ログインユーザのレベル（No はログインなし＝一般オペレータ）
    /// </summary>
    public enum UserLevel
    {
        /// <summary>ログインなし</summary>
        No = 0,
        /// <summary>オペレータ</summary>
        Operator,
        /// <summary>保守者</summary>
        Engineer,
    }
}
