/*
 * Reads and writes the alignment recipe as Key = values lines, with the settings split into five
 * parts: light, mecha, correct, mode and limit. Read resets every part to its defaults through
 * initialize and then calls the base Load; each line reaches setParameter as a token list, and
 * setParameter matches the key in a[0] and parses the values into the matching part. Saving goes
 * through storeParameters, which writes the ToString text, and every key written there is one that
 * setParameter accepts.
 */
using System;
using Oblelor.McLibs.Values;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Oblelor.McLibs;

namespace Oblelor.RecipeFile
{
    /// <summary>
    /// アライメントレシピファイル (*.cfg)。
    /// Lines are "Key = values": arrays per channel ("AlignRingLight = 1, 2, 3, 4"), XY pairs
    /// ("StaticScale = 1.0, 1.0"), per-channel ranges ("MarkScaleLimit = ch, min, max"), pitch
    /// error ranges ("PitchErrorLimit = axis, ch, min, max").
    /// </summary>
    public class OblelorAlignCfgFile : ConfigFile
    {
        /// <summary>
        /// initialize replaces these five parts rather than clearing them, so code that keeps a
        /// reference to one of them across a Read keeps the old object with the old values.
        /// </summary>
        public OblelorAlignCfgLight Light;
        public OblelorAlignCfgMecha Mecha;
        public OblelorAlignCfgCorrect Correct;
        public OblelorAlignCfgMode Mode;
        public OblelorAlignCfgLimit Limit;

        public OblelorAlignCfgFile()
        {
            initialize();
        }

        /// <summary>
        /// Reads the file; throws when it cannot be read. Keys the file lacks keep their defaults.
        /// </summary>
        public void Read(string fname)
        {
            // Resetting first stops values from an earlier Read from surviving under keys that
            // this file omits.
            initialize();
            Load(fname);
        }

        protected override void initialize()
        {
            Light = new OblelorAlignCfgLight();
            Mecha = new OblelorAlignCfgMecha();
            Correct = new OblelorAlignCfgCorrect();
            Mode = new OblelorAlignCfgMode();
            Limit = new OblelorAlignCfgLimit();
        }

        /// <summary>
        /// Checks whether a token list carries the given key; a[0] is the key token.
        /// </summary>
        private static bool Is(List<string> a, string key)
        {
            return CompareString.Lower(a[0], key);
        }

        private void getInts(List<string> a, int[] dst)
        {
            // Fills dst from the values after the key and stops when either runs out. With dst of
            // length 4, "AlignRingLight = 5, 6" sets dst[0]=5 and dst[1]=6 and leaves dst[2] and
            // dst[3] as they are, and a fifth value is ignored.
            for (int i = 0; i < dst.Length && i + 1 < a.Count; i++) dst[i] = getInteger(a, i + 1);
        }

        private void getXY(List<string> a, OblelorXYD dst)
        {
            // Needs the key plus two values; a line with a single value throws rather than setting
            // only X.
            if (a.Count < 3) throw new InvalidValueException(a[0]);
            dst.X = getDouble(a, 1);
            dst.Y = getDouble(a, 2);
        }

        private void getRange(List<string> a, int start, OblelorRangeD dst)
        {
            // Min and Max come from tokens start and start+1, so start+2 tokens are required. For
            // "ScaleXLimit = 0.999, 1.001", start is 1 and three tokens are enough.
            if (a.Count < start + 2) throw new InvalidValueException(a[0]);
            dst.Min = getDouble(a, start);
            dst.Max = getDouble(a, start + 1);
        }

        private void getChRange(List<string> a, OblelorRangeD[] dst)
        {
            // Token 1 picks the channel and tokens 2 and 3 hold the range. "MarkScaleLimit = 1,
            // 0.9, 1.1" writes 0.9..1.1 into dst[1], and a channel outside 0..dst.Length-1 throws.
            int ch = getInteger(a, 1);
            if (ch < 0 || ch >= dst.Length) throw new InvalidValueException(a[0] + " " + ch);
            getRange(a, 2, dst[ch]);
        }

        protected override void setParameter(List<string> a)
        {
            // Lines with no value are skipped. A key that matches none of the branches below falls
            // through the chain and is ignored.
            if (a == null || a.Count < 2) return;
            // Light
            if (Is(a, "AlignRingLight")) getInts(a, Light.AlignRingLight);
            else if (Is(a, "AlignVertLight")) getInts(a, Light.AlignVertLight);
            else if (Is(a, "ScaleRingLight")) getInts(a, Light.ScaleRingLight);
            else if (Is(a, "ScaleVertLight")) getInts(a, Light.ScaleVertLight);
            else if (Is(a, "AlignRingLight2")) getInts(a, Light.AlignRingLight2);
            else if (Is(a, "ScaleRingLight2")) getInts(a, Light.ScaleRingLight2);
            else if (Is(a, "RingDimmerFile")) Light.RingDimmerFile = getString(a, 1);
            else if (Is(a, "LightPosition"))
                Light.LightPosition = CompareString.Lower(a[1], "Low") ? LightPosition.Low : LightPosition.High;
            // Mecha
            else if (Is(a, "StaticScale")) getXY(a, Mecha.StaticScale);
            else if (Is(a, "StaticRotate")) getXY(a, Mecha.StaticRotate);
            else if (Is(a, "StaticOffset")) getXY(a, Mecha.StaticOffset);
            else if (Is(a, "CamScaleFile")) Mecha.CamScaleFile = getString(a, 1);
            else if (Is(a, "LedMarkFile")) Mecha.LedMarkFile = getString(a, 1);
            else if (Is(a, "PosLedPower")) Mecha.PosLedPower = getInteger(a, 1);
            else if (Is(a, "PosLedOnTime")) Mecha.PosLedOnTime = getInteger(a, 1);
            // Correct
            else if (Is(a, "AlignScale")) getXY(a, Correct.AlignScale);
            else if (Is(a, "AlignRotate")) getXY(a, Correct.AlignRotate);
            else if (Is(a, "AlignOffset")) getXY(a, Correct.AlignOffset);
            else if (Is(a, "AlignShrink")) getXY(a, Correct.AlignShrink);
            else if (Is(a, "PosAlignOffset")) getXY(a, Correct.PosAlignOffset);
            else if (Is(a, "FixScaleFile")) Correct.FixScaleFile = getString(a, 1);
            // Mode
            else if (Is(a, "AlignType")) {
                // The recipe knows None, Camera and FrontBackMark (0..2) only.
                AlignType t = (AlignType)Enum.Parse(typeof(AlignType), a[1], true);
                // Enum.Parse also accepts a number such as "7" that names no member, so this range
                // check is what rejects out-of-range numbers; names are matched ignoring case.
                if (t < AlignType.None || t > AlignType.FrontBackMark) throw new InvalidValueException(a[0] + "=" + a[1]);
                Mode.AlignType.Value = t;
            }
            else if (Is(a, "AlignEnable")) Mode.AlignEnable = getBoolean(a, 1);
            else if (Is(a, "ManualAlign")) Mode.ManualAlign = getBoolean(a, 1);
            else if (Is(a, "AutoScale")) Mode.AutoScale = getBoolean(a, 1);
            else if (Is(a, "ReverseCheck")) Mode.ReverseCheck = getBoolean(a, 1);
            else if (Is(a, "SaveHoleImage")) Mode.SaveHoleImage = getBoolean(a, 1);
            else if (Is(a, "P3AlignEnable")) Mode.P3AlignEnable = getBoolean(a, 1);
            // Limit
            else if (Is(a, "MarkScoreLimit")) getChRange(a, Limit.MarkScoreLimit);
            else if (Is(a, "MarkScaleLimit")) getChRange(a, Limit.MarkScaleLimit);
            else if (Is(a, "MarkPositionLimit")) getChRange(a, Limit.MarkPositionLimit);
            else if (Is(a, "PitchErrorLimit")) {
                // Token 1 is the axis (0..1, X then Y) and token 2 the channel (0..3). Both are
                // checked against the array bounds before the range in tokens 3 and 4 is read.
                int axis = getInteger(a, 1);
                int ch = getInteger(a, 2);
                if (axis < 0 || axis >= Limit.PitchErrorLimit.GetLength(0)
                    || ch < 0 || ch >= Limit.PitchErrorLimit.GetLength(1))
                    throw new InvalidValueException(a[0] + " " + axis + "," + ch);
                getRange(a, 3, Limit.PitchErrorLimit[axis, ch]);
            }
            else if (Is(a, "ScaleXLimit")) getRange(a, 1, Limit.ScaleXLimit);
            else if (Is(a, "ScaleYLimit")) getRange(a, 1, Limit.ScaleYLimit);
            else if (Is(a, "ThickMeasLimit")) Limit.ThickMeasLimit = getDouble(a, 1);
        }

        private static string D(double d)
        {
            // The R format writes enough digits for the double to read back unchanged, and the
            // invariant culture keeps the decimal point a period on any machine.
            return d.ToString("R", System.Globalization.CultureInfo.InvariantCulture);
        }

        private static string Ints(int[] v)
        {
            return string.Join(", ", Array.ConvertAll(v, x => x.ToString()));
        }

        private static string XY(OblelorXYD v)
        {
            return D(v.X) + ", " + D(v.Y);
        }

        private static string B(bool b)
        {
            return b ? "1" : "0";
        }

        protected override void storeParameters(StreamWriter w)
        {
            // Saving writes exactly the ToString text, so both give the same contents.
            w.Write(ToString());
        }

        /// <summary>
        /// The file contents as written by Save.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            // "# Light" and the other "#" lines only group the keys; they match no key in
            // setParameter.
            sb.AppendLine("# Light");
            sb.AppendLine("AlignRingLight = " + Ints(Light.AlignRingLight));
            sb.AppendLine("AlignVertLight = " + Ints(Light.AlignVertLight));
            sb.AppendLine("ScaleRingLight = " + Ints(Light.ScaleRingLight));
            sb.AppendLine("ScaleVertLight = " + Ints(Light.ScaleVertLight));
            sb.AppendLine("AlignRingLight2 = " + Ints(Light.AlignRingLight2));
            sb.AppendLine("ScaleRingLight2 = " + Ints(Light.ScaleRingLight2));
            sb.AppendLine("RingDimmerFile = " + Light.RingDimmerFile);
            // Only Low and High are written, which matches the reader: it maps any value other
            // than Low to High.
            sb.AppendLine("LightPosition = " + (Light.LightPosition == LightPosition.Low ? "Low" : "High"));
            sb.AppendLine("# Mecha");
            sb.AppendLine("StaticScale = " + XY(Mecha.StaticScale));
            sb.AppendLine("StaticRotate = " + XY(Mecha.StaticRotate));
            sb.AppendLine("StaticOffset = " + XY(Mecha.StaticOffset));
            sb.AppendLine("CamScaleFile = " + Mecha.CamScaleFile);
            sb.AppendLine("LedMarkFile = " + Mecha.LedMarkFile);
            sb.AppendLine("PosLedPower = " + Mecha.PosLedPower);
            sb.AppendLine("PosLedOnTime = " + Mecha.PosLedOnTime);
            sb.AppendLine("# Correct");
            sb.AppendLine("AlignScale = " + XY(Correct.AlignScale));
            sb.AppendLine("AlignRotate = " + XY(Correct.AlignRotate));
            sb.AppendLine("AlignOffset = " + XY(Correct.AlignOffset));
            sb.AppendLine("AlignShrink = " + XY(Correct.AlignShrink));
            sb.AppendLine("PosAlignOffset = " + XY(Correct.PosAlignOffset));
            sb.AppendLine("FixScaleFile = " + Correct.FixScaleFile);
            sb.AppendLine("# Mode");
            // The align type is written as its number; Enum.Parse in setParameter reads the number
            // back and the range check accepts 0..2.
            sb.AppendLine("AlignType = " + (int)Mode.AlignType.Value);
            sb.AppendLine("AlignEnable = " + B(Mode.AlignEnable));
            sb.AppendLine("ManualAlign = " + B(Mode.ManualAlign));
            sb.AppendLine("AutoScale = " + B(Mode.AutoScale));
            sb.AppendLine("ReverseCheck = " + B(Mode.ReverseCheck));
            sb.AppendLine("SaveHoleImage = " + B(Mode.SaveHoleImage));
            sb.AppendLine("P3AlignEnable = " + B(Mode.P3AlignEnable));
            sb.AppendLine("# Limit");
            string[] chKeys = { "MarkScoreLimit", "MarkScaleLimit", "MarkPositionLimit" };
            OblelorRangeD[][] chLimits = { Limit.MarkScoreLimit, Limit.MarkScaleLimit, Limit.MarkPositionLimit };
            // Each channel gets its own line with the channel first, the form getChRange reads.
            // The default for channel 0 comes out as "MarkScoreLimit = 0, 0.5, 1".
            for (int n = 0; n < chKeys.Length; n++)
                for (int i = 0; i < chLimits[n].Length; i++)
                    sb.AppendLine(chKeys[n] + " = " + i + ", " + D(chLimits[n][i].Min) + ", " + D(chLimits[n][i].Max));
            // Axis-major order gives 2 x 4 = 8 lines of "PitchErrorLimit = axis, channel, min,
            // max". The last default is "1, 3, -0.1, 0.1".
            for (int a = 0; a < Limit.PitchErrorLimit.GetLength(0); a++)
                for (int c = 0; c < Limit.PitchErrorLimit.GetLength(1); c++)
                    sb.AppendLine("PitchErrorLimit = " + a + ", " + c + ", " + D(Limit.PitchErrorLimit[a, c].Min) + ", " + D(Limit.PitchErrorLimit[a, c].Max));
            sb.AppendLine("ScaleXLimit = " + D(Limit.ScaleXLimit.Min) + ", " + D(Limit.ScaleXLimit.Max));
            sb.AppendLine("ScaleYLimit = " + D(Limit.ScaleYLimit.Min) + ", " + D(Limit.ScaleYLimit.Max));
            sb.AppendLine("ThickMeasLimit = " + D(Limit.ThickMeasLimit));
            return sb.ToString();
        }
    }
}
