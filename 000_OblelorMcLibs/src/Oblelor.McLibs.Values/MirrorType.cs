namespace Oblelor.McLibs.Values
{
    /// <summary>
    /// ミラー (Off / X 反転 / Y 反転 / XY 反転)
    /// </summary>
    public enum MirrorType
    {
        Off,
        X,
        Y,
        XY,
    }
}
