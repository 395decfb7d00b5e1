/*
 * Carries a light change to event handlers: a type string and an integer brightness, both set once
 * by the constructor.
 */
using System;

namespace Oblelor.VisionControls
{
    public class LightChangeEventLS : EventArgs
    {
        public string Type;
        public int Brightness;

        public LightChangeEventLS(string type, int val)
        {
            Type = type;
            Brightness = val;
        }
    }
}
