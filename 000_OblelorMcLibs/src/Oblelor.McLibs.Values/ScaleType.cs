namespace Oblelor.McLibs.Values
{
    /// <summary>
    /// スケール種別 (D-Maker 項目)
    /// </summary>
    public enum ScaleType
    {
        None,
        Auto,
        Fixed,
        Step,
        AreaFixed,
    }
}
