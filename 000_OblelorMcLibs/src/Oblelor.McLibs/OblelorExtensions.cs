/*
 * Extension methods for splitting strings into tokens, reading rotation words, reversing exposure
 * text for mirroring, and stamping times. Tokenising and time formatting are passed to
 * OblelorStringToken and StampTools. ReverseTextByMirror combines a Mirror with a RotateType to
 * decide whether the order of the characters flips.
 */
using System;
using System.Collections.Generic;
using Oblelor.McLibs.Values;

namespace Oblelor.McLibs
{
    /// <summary>
    /// 拡張メソッド（StrToDateTime / AddLastStr は StrTools、DoubleToString は DataToString にある）
    /// </summary>
    public static class OblelorExtensions
    {
        /// <summary>既定の区切り文字 ('=', ',', 空白, タブ, CR, LF) でトークンに分ける</summary>
        public static List<string> StrToken(this string s)
        {
            // Uses OblelorStringToken.DefaultSeparators, so "A = 1, 2" and "A 1 2" split into the
            // same tokens.
            return OblelorStringToken.StrToken(s, OblelorStringToken.DefaultSeparators);
        }

        public static List<string> StrToken(this string s, params char[] separators)
        {
            return OblelorStringToken.StrToken(s, separators);
        }

        /// <summary>"0"/"off" → Off, "90"/"r90" → R90, "180" → R180, "270"/"-90" → R270。それ以外は Off。</summary>
        public static RotateType StrToRotate(this string s)
        {
            if (s == null) return RotateType.Off;
            // Trims white space and then double quotes, and ignores case, so "\"R90\"" gives R90.
            switch (s.Trim().Trim('"').ToLower())
            {
                case "90":
                case "r90":
                    return RotateType.R90;
                case "180":
                case "r180":
                    return RotateType.R180;
                case "270":
                case "-90":
                case "r270":
                    return RotateType.R270;
                default:
                    // "0", "off", and any unknown text such as "45" fall through to Off. A bad
                    // value is never reported.
                    return RotateType.Off;
            }
        }

        /// <summary>
        /// ミラーで文字の並び方向が反転する場合に文字列を逆順にする（露光テキストのミラー対応）。
        /// 文字の並びは回転 Off/180 で X 方向、90/270 で Y 方向なので、その方向の反転 (XY はどちらも) で逆順。
        /// </summary>
        public static string ReverseTextByMirror(this string text, Mirror mirror, RotateType rotate)
        {
            if (string.IsNullOrEmpty(text) || mirror == null) return text;
            // Characters run along X at 0° and 180° and along Y at 90° and 270°, so a mirror
            // reverses them only across that axis.
            bool alongX = (rotate == RotateType.Off || rotate == RotateType.R180);
            bool reverse;
            // For example, mirror X at R90 leaves the text alone, and mirror Y at R90 turns "AB12"
            // into "21BA". XY always reverses.
            switch (mirror.Value)
            {
                case MirrorType.X: reverse = alongX; break;
                case MirrorType.Y: reverse = !alongX; break;
                case MirrorType.XY: reverse = true; break;
                default: reverse = false; break;
            }
            if (!reverse) return text;
            char[] c = text.ToCharArray();
            // Reverses UTF-16 code units one by one.
            Array.Reverse(c);
            return new string(c);
        }

        /// <summary>"yyyy/MM/dd HH:mm:ss"</summary>
        public static string BasicTimeStampYYYY(this DateTime t)
        {
            // Passed to StampTools.TimeStamp, which sets the format.
            return StampTools.TimeStamp(t);
        }
    }
}
