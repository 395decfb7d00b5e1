/*
 * Wraps the exposure polarity. Parse maps several spellings to Positive or Negative, and ToString
 * writes a word that Parse accepts again.
 */
using System;

namespace Oblelor.McLibs
{
    /// <summary>
    /// 露光極性（positive / negative）
    /// </summary>
    [Serializable]
    public class PlotPolarity
    {
        public enum PolarityID
        {
            Positive,
            Negative,
        }

        public PolarityID Value { get; set; }

        public PlotPolarity()
        {
            Value = PolarityID.Positive;
        }

        public PlotPolarity(PolarityID value)
        {
            Value = value;
        }

        /// <summary>"positive"/"pos"/"p"/"+"/"0" → Positive, "negative"/"neg"/"n"/"-"/"1" → Negative</summary>
        public static PlotPolarity Parse(string s)
        {
            // The input is trimmed and lower-cased first, so " NEG " gives Negative. Null is
            // treated as empty and, like any unlisted text, throws InvalidValueException with the
            // original string.
            switch ((s ?? string.Empty).Trim().ToLower())
            {
                case "positive":
                case "pos":
                case "p":
                case "+":
                case "0":
                    return new PlotPolarity(PolarityID.Positive);
                case "negative":
                case "neg":
                case "n":
                case "-":
                case "1":
                    return new PlotPolarity(PolarityID.Negative);
                default:
                    throw new InvalidValueException("Polarity=" + s);
            }
        }

        public void CopyFrom(PlotPolarity src)
        {
            if (src == null) throw new ArgumentNullException("PlotPolarity.CopyFrom: src is null.");
            Value = src.Value;
        }

        public override string ToString()
        {
            // Any value other than Negative, including an out-of-range enum value, is written as
            // positive.
            return Value == PolarityID.Negative ? "negative" : "positive";
        }
    }
}
