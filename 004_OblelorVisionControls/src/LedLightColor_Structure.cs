namespace Oblelor.VisionControls
{
    /// <summary>
    /// LED light colours of the line-scan cameras; the names key the distortion files
    /// (ImageCaptureLS.LedLightColor).
    /// </summary>
    public enum LedLightColor_Structure
    {
        YELLOW,
        IR
    }
}
