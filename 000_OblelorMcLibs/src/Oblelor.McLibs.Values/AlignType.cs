namespace Oblelor.McLibs.Values
{
    /// <summary>
    /// アライメント種別。
    /// 機械設定の種別 (NONE ～ DIE_BY_DIE) と、アライメントレシピ編集画面のボタン順 (None=0, Camera=1, FrontBackMark=2)
    /// の両方の名前を持つ（同じ値の別名あり）。
    /// </summary>
    public enum AlignType
    {
        NONE = 0,
        RECTTANGLE = 1,
        PARALLELOGRAM = 2,
        TRAPEZOID = 3,
        LED = 4,
        TWO_POINT = 5,
        EDGE = 6,
        DIE_BY_DIE = 7,

        // アライメントレシピ (OblelorAlignCfgMode) の種別
        None = NONE,
        Camera = 1,
        FrontBackMark = 2,
    }
}
