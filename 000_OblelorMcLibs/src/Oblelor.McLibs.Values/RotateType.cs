namespace Oblelor.McLibs.Values
{
    /// <summary>
    /// 回転 (Off / 90 / 180 / 270 度)
    /// </summary>
    public enum RotateType
    {
        Off,
        R90,
        R180,
        R270,
    }
}
