namespace Oblelor.McLibs.Values
{
    /// <summary>
    /// 調整キューの動作 (アライメント / 描画 / 計測 / 複合 / なし)
    /// </summary>
    public enum AdjustActionMode
    {
        None,
        Align,
        Plot,
        Meas,
        Complex,
    }
}
