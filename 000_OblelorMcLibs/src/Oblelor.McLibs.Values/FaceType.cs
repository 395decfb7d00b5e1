namespace Oblelor.McLibs.Values
{
    /// <summary>
    /// データの面 (両面 / 表 / 裏 / 不明)
    /// </summary>
    public enum FaceType
    {
        Double,
        Top,
        Bot,
        Unknown,
    }
}
