namespace Oblelor.McLibs
{
    /// <summary>
    /// 画面表示用メッセージ表（ラベル・ツールチップ）
    /// </summary>
    public class DimMsg : MessageTable
    {
    }
}
