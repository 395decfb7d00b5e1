/*
 * Event argument types that carry a channel, a type string and a new value for exposure,
 * brightness and light power changes; each constructor only copies its arguments into public
 * fields.
 */
using Cognex.VisionPro.CalibFix;
using System;

namespace Oblelor.VisionControls
{
    public class ExposureChangeEvent : EventArgs
    {
        public int ch;
        public decimal val;
        public ExposureChangeEvent(int ch, decimal val)
        {
            this.ch = ch;
            this.val = val;
        }
    }
    public class BrightnessChangeEvent : EventArgs
    {
        public string Type;
        public int Channel;
        public int Brightness;
        public BrightnessChangeEvent(int channel, string type, int val)
        {
            this.Channel = channel;
            this.Type = type;
            this.Brightness = val;
        }
    }
    /// <summary>
    /// Unlike `BrightnessChangeEvent`, this carries no channel, only a type string and an integer
    /// value.
    /// </summary>
    public class BrightnessChangeEventLS : EventArgs
    {
        public string Type;
        public int BrightnessLS;
        public BrightnessChangeEventLS(string type, int val)
        {
            this.Type = type;
            this.BrightnessLS = val;
        }
    }
    public class LightPowerChangeEventLS : EventArgs
    {
        public string Type;
        public string Power;
        public LightPowerChangeEventLS(string type, string val)
        {
            this.Type = type;
            this.Power = val;
        }
    }
}
