/*
 * Event arguments that identify which camera channel captured an image, and under which trigger
 * number it was captured.
 */
using System;

namespace Oblelor.VisionControls
{
    public class ImageCapturedEvent : EventArgs
    {
        public ImageCapturedEvent(int cam, int trig)
        {
            CameraNo = cam;
            TriggerNo = trig;
        }

        public int CameraNo;
        public int TriggerNo;
    }
}
