namespace Oblelor.McLibs
{
    /// <summary>
    /// RMS（レシピ管理システム）連動モード
    /// </summary>
    public enum RmsInterLockTypeID
    {
        /// <summary>連動なし</summary>
        NotActive = 0,
        /// <summary>連動中（ワイルドカード入力禁止）</summary>
        Active,
        /// <summary>ジョブ名入力禁止</summary>
        InputDisabled,
    }
}
