using Cognex.VisionPro;
using Oblelor.McLibs;

namespace Oblelor.VisionControls
{
    // The event handler types of this part, written from the places that raise and handle them.

    // area camera capture (ImageCapture) and MeasureTool2D
    public delegate void CaptureCompletedHandler(object sender, int trig);
    public delegate void CaptureErrorHandler(object sender, string msg);
    public delegate void FreeRunHandler(object sender, ICogImage image);
    public delegate void ImageCapturedHandler(object sender, ImageCapturedEvent e);

    // light and exposure requests of the edit screens
    public delegate void BrightnessChangeHandler(object sender, BrightnessChangeEvent e);
    public delegate void ExposureChangeHandler(object sender, ExposureChangeEvent e);
    public delegate void BrightnessChangeHandlerLS(object sender, LightChangeEventLS e);
    public delegate void ExposureChangeHandlerLS(object sender, ExposureChangeEvent e);
    public delegate void LightPowerChangeHandlerLS(object sender, LightPowerChangeEventLS e);

    // line-scan measuring (MeasureToolLS)
    public delegate void LineScanImageCapturedHandler(object sender, ImageCapturedEvent e);
    public delegate void LineScanCameraScaleCapturedHandler(object sender, bool succeeded);
    public delegate void SearchImageCapturedHandler(object sender, SearchCapturedEvent e, MarkResults results);
    public delegate void SearchBarcodeCapturedHandler(object sender, string barcode);
    public delegate void BandCompletedHandler(object sender, bool completed);
    public delegate void CameraScaleOffsetLogHandler(object sender, int ch, OblelorXYD offset);
    public delegate void MeasureCaptureErrorHandler(object sender, string msg);
    public delegate void MoveStageStartBitOffHandler(object sender);

    // LED light controller
    public delegate void PortParamSendHandler(object sender, PortParamSendEvent e);
}
