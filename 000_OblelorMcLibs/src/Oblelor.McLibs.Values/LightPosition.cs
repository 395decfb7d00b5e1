namespace Oblelor.McLibs.Values
{
    /// <summary>
    /// 照明位置（リング照明の高さ）。
    /// レポート/機械設定の NONE/LOW/HIGH と、ディマー・アライメントレシピの High/Low の両方の名前を持つ。
    /// </summary>
    public enum LightPosition
    {
        NONE = 0,
        LOW = 1,
        HIGH = 2,

        Low = LOW,
        High = HIGH,
    }
}
