namespace Oblelor.VisionControls
{
    /// <summary>
    /// Judgement of a sharpness check (SharpnessCheckTool.Judgement); anything else is NG.
    /// </summary>
    public enum ResultStatus
    {
        NG,
        Good,
        Marginal
    }
}
