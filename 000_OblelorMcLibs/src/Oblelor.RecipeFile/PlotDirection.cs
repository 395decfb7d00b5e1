namespace Oblelor.RecipeFile
{
    /// <summary>
    /// 描画方向 (往復, 往路, 復路, 螺旋)。The values are the editor's combo indexes.
    /// </summary>
    public enum PlotDirection
    {
        RoundTrip,
        Forward,
        Backward,
        Spiral
    }

    /// <summary>
    /// Holder of the plot direction in OblelorPlotCfgFile.
    /// </summary>
    public class PlotDirectionParam
    {
        public PlotDirection Value = PlotDirection.RoundTrip;
    }
}
