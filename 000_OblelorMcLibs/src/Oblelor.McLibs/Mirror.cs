/*
 * Holds one of four mirror settings (Off, X, Y, XY) and converts between that setting and text.
 * Parse reads report or setting values into a new Mirror, CopyFrom moves the setting between
 * existing instances, and ToString writes it back as lower-case text. A new Mirror starts as Off.
 */
using System;
using Oblelor.McLibs.Values;

namespace Oblelor.McLibs
{
    /// <summary>
    /// ミラー指定（off / x / y / xy）
    /// </summary>
    [Serializable]
    public class Mirror
    {
        public MirrorType Value { get; set; }

        public Mirror()
        {
            Value = MirrorType.Off;
        }

        public Mirror(MirrorType value)
        {
            Value = value;
        }

        /// <summary>"off"/"none"/"0" → Off, "x" → X, "y" → Y, "xy"/"both" → XY</summary>
        public static Mirror Parse(string s)
        {
            // Null, blank and surrounding white space are read as Off, and letter case is ignored.
            // For example, " XY " and "yx" both give XY.
            switch ((s ?? string.Empty).Trim().ToLower())
            {
                case "off":
                case "none":
                case "0":
                case "":
                    return new Mirror(MirrorType.Off);
                case "x":
                    return new Mirror(MirrorType.X);
                case "y":
                    return new Mirror(MirrorType.Y);
                case "xy":
                case "yx":
                case "both":
                    return new Mirror(MirrorType.XY);
                default:
                    // Any other word throws, and the exception text carries the input as it was
                    // given, for example "Mirror=z".
                    throw new InvalidValueException("Mirror=" + s);
            }
        }

        public void CopyFrom(Mirror src)
        {
            if (src == null) throw new ArgumentNullException("Mirror.CopyFrom: src is null.");
            Value = src.Value;
        }

        public override string ToString()
        {
            // Gives the lower-case name of the enum value, such as "off" or "xy", which Parse
            // reads back as the same setting.
            return Value.ToString().ToLower();
        }
    }
}
