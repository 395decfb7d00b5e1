using System;
using System.Collections.Generic;
using System.Globalization;

namespace Oblelor.McLibs
{
    /// <summary>
    /// レポート等の 1行分のトークン（[0] がキー）から値を取り出す。解釈できなければ InvalidValueException。
    /// </summary>
    public static class OblelorParameterParser
    {
        #region 基本
        /// <summary>
        /// Gives the token at index, or throws "key: too few values" when the list is null, the
        /// index is negative, or the list is too short.
        /// </summary>
        private static string at(List<string> token, int index)
        {
            if (token == null || index < 0 || token.Count <= index)
            {
                // On a null or empty list the key is empty, so the message is just ": too few
                // values."
                string key = (token != null && token.Count > 0) ? token[0] : string.Empty;
                throw new InvalidValueException(key + ": too few values.");
            }
            return token[index];
        }

        private static double toDouble(string key, string val)
        {
            double d;
            // White space is removed before quotes, so " \"1.5\" " reads as 1.5.
            string s = (val ?? string.Empty).Trim().Trim('"');
            // The current culture is tried first. Text it cannot read, such as "1.5" under a
            // culture that uses a decimal comma, is tried again in the invariant culture.
            if (double.TryParse(s, NumberStyles.Float, CultureInfo.CurrentCulture, out d)
                || double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out d))
            {
                return d;
            }
            throw new InvalidValueException(key + "=" + val);
        }

        private static int toInt(string key, string val)
        {
            int i;
            string s = (val ?? string.Empty).Trim().Trim('"');
            // Integers use the invariant culture only, and text with a fraction such as "1.0"
            // throws.
            if (int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out i))
            {
                return i;
            }
            throw new InvalidValueException(key + "=" + val);
        }

        public static int GetInteger(List<string> token, int index)
        {
            // The key passed for the error message is token[0], or empty when there are no tokens.
            return toInt(token != null && token.Count > 0 ? token[0] : string.Empty, at(token, index));
        }

        public static double GetDouble(List<string> token, int index)
        {
            return toDouble(token != null && token.Count > 0 ? token[0] : string.Empty, at(token, index));
        }

        /// <summary>文字列（前後の空白・引用符を除く）</summary>
        public static void ParseValue(string key, string val, out string value)
        {
            // Null throws with an empty value, such as "Name=". An empty string is accepted and
            // returns empty.
            if (val == null) throw new InvalidValueException(key + "=");
            value = val.Trim().Trim('"');
        }

        public static void ParseValue(string key, string val, out double value)
        {
            value = toDouble(key, val);
        }

        public static void ParseValue(string key, string val, out int value)
        {
            value = toInt(key, val);
        }
        #endregion

        #region 値オブジェクト
        /// <summary>"BoardSize = X, Y[, T]"</summary>
        public static void ParseValue(List<string> token, out BoardSizeD value)
        {
            // The thickness at index 3 is optional and is 0 when the line stops after Y.
            double t = token.Count > 3 ? GetDouble(token, 3) : 0.0;
            value = new BoardSizeD(GetDouble(token, 1), GetDouble(token, 2), t);
        }

        /// <summary>末尾の 4 値 (MinX, MinY, MaxX, MaxY)。"PlotArea = ..."、"AlignRegion = row, col, ..." のどちらも可。</summary>
        public static void ParseValue(List<string> token, out OblelorRegionD value)
        {
            // Reads the last four tokens. "PlotArea = a, b, c, d" has 5 tokens, so s is 1.
            // "AlignRegion = 2, 3, a, b, c, d" has 7 tokens, so s is 3.
            int s = token.Count - 4;
            // Fewer than 5 tokens would put s on the key or before it. at(token, 4) then throws
            // the usual "too few values" error.
            if (s < 1) at(token, 4);
            value = new OblelorRegionD(GetDouble(token, s), GetDouble(token, s + 1), GetDouble(token, s + 2), GetDouble(token, s + 3));
        }

        /// <summary>"key = X, Y"</summary>
        public static void ParseValue(List<string> token, out OblelorPointD value)
        {
            value = new OblelorPointD(GetDouble(token, 1), GetDouble(token, 2));
        }

        /// <summary>"key = X, Y"</summary>
        public static void ParseValue(List<string> token, out OblelorXYD value)
        {
            value = new OblelorXYD(GetDouble(token, 1), GetDouble(token, 2));
        }

        /// <summary>"Scale = X, Y, CenterX, CenterY"</summary>
        public static void ParseValue(List<string> token, out OblelorScaleD value)
        {
            value = new OblelorScaleD(GetDouble(token, 1), GetDouble(token, 2), GetDouble(token, 3), GetDouble(token, 4));
        }

        /// <summary>"Polarity = positive|negative"</summary>
        public static void ParseValue(List<string> token, out PlotPolarity value)
        {
            value = PlotPolarity.Parse(at(token, 1));
        }

        /// <summary>"Mirror = off|x|y|xy"</summary>
        public static void ParseValue(List<string> token, out Mirror value)
        {
            value = Mirror.Parse(at(token, 1));
        }

        /// <summary>"StepRepeat = NumX, NumY, PitchX, PitchY"</summary>
        public static void ParseValue(List<string> token, out StepRepeat value)
        {
            // The repeat counts at indexes 1 and 2 must be whole numbers, and the pitches at 3 and
            // 4 may have fractions.
            value = new StepRepeat(GetInteger(token, 1), GetInteger(token, 2), GetDouble(token, 3), GetDouble(token, 4));
        }

        /// <summary>ピッチ [mm]</summary>
        public static void ParseValue(string val, out OblelorDotPitch value)
        {
            // The text is read in millimetres, and the error message names the key DataPitch
            // because the caller passes only the value.
            value = new OblelorDotPitch(toDouble("DataPitch", val));
        }

        public static void ParseValue(string val, out BoardType value)
        {
            value = new BoardType(val);
        }

        public static void ParseValue(string val, out BoardFace value)
        {
            value = BoardFace.Parse(val);
        }
        #endregion
    }
}
