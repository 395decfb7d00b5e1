/*
 * Alarm numbers for screen and file handling, used as message numbers in AlarmMsg, e.g.
 * FileNotFound in OpenFileForm.
 */
namespace Oblelor.McLibs
{
    /// <summary>
    /// アラーム番号
    /// </summary>
    public static class Alarm
    {
        /// <summary>
        /// 画面・ファイル処理のアラーム番号（AlarmMsg の番号）
        /// </summary>
        public enum DIM
        {
            FileNotFound = 32001,
            FileReadError = 32002,
            InvalidInputValue = 32056,
            RecipeDirNameEmpty = 32069,
            InvalidConfigValue = 32070,
        }
    }
}
