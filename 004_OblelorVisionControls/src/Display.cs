namespace Oblelor.VisionControls
{
    /// <summary>
    /// Kind of camera whose results MarkDisplay.DisplayResults draws.
    /// </summary>
    public enum Display
    {
        Area,
        Linescan
    }
}
