namespace Oblelor.McLibs.Values
{
    /// <summary>
    /// クランプ動作 (D-Maker 項目)
    /// </summary>
    public enum ClampOperationMode
    {
        None,
        UNUSED,
        X_ON,
        XY_OFF,
        XY_ON,
        Y_ON,
    }
}
