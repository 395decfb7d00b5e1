namespace Oblelor.McLibs.Values
{
    /// <summary>
    /// レポートのアライメント種別 (D-Maker 項目 AlignType)
    /// </summary>
    public enum AlignTypeID
    {
        Unknown,
        None,
        Rectangle,
        Parallelogram,
        Trapezoid,
        Led,
        TwoPoint,
        DieByDie,
        Edge,
    }
}
