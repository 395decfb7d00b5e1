namespace Oblelor.McLibs
{
    /// <summary>
    /// アラーム（エラー）メッセージ表
    /// </summary>
    public class AlarmMsg : MessageTable
    {
    }
}
