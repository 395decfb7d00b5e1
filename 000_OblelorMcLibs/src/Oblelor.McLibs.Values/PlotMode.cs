namespace Oblelor.McLibs.Values
{
    /// <summary>
    /// 描画面 (D-Maker 項目)
    /// </summary>
    public enum PlotMode
    {
        None,
        Top,
        Bottom,
        Both,
    }
}
