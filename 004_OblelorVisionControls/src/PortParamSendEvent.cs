/*
 * Event arguments carrying one string, DiName, which the constructor stores unchanged.
 */
using System;

namespace Oblelor.VisionControls
{
    public class PortParamSendEvent : EventArgs
    {
        public string DiName;
        public PortParamSendEvent(string diName)
        {
            DiName = diName;
        }
    }
}
