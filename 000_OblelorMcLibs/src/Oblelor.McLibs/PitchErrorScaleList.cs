/*
 * Loads and stores the pitch-error scale table through the ConfigFile hooks. initialize empties
 * the list, and setParameter turns each matching line into a numbered entry. storeParameters
 * writes a header comment and then one line per entry.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Oblelor.McLibs
{
    /// <summary>
    /// ピッチエラーグループのスケール表（*.pes）。
    /// 1行 "PitchErrorScale = グループ名, PE下限, PE上限, スケールX, スケールY"。
    /// PeScaleList の要素は Name = グループ名、Value = PitchErrorScale、No = 行番号 (1～)。
    /// </summary>
    public class PitchErrorScaleList : ConfigFile
    {
        public const string Key = "PitchErrorScale";

        public List<NameValueParam> PeScaleList = new List<NameValueParam>();

        protected override void initialize()
        {
            PeScaleList.Clear();
        }

        protected override void setParameter(List<string> args)
        {
            // Lines whose first token does not match Key through CompareString.Lower are ignored,
            // not reported.
            if (!CompareString.Lower(args[0], Key)) return;
            // Exactly six tokens are needed: the key, the group name, the two range bounds and the
            // two scale factors. The whole line goes into the exception text.
            if (args.Count != 6)
            {
                throw new InvalidValueException(string.Join(", ", args.ToArray()));
            }
            NameValueParam val = new NameValueParam();
            // Numbers follow the order in which entries are added and start at 1 for an empty
            // list, so the third matching line gets No 3.
            val.No = PeScaleList.Count + 1;
            val.Name = getString(args, 1);
            val.Value = new PitchErrorScale(new OblelorRangeD(getDouble(args, 2), getDouble(args, 3)),
                                            new OblelorXYD(getDouble(args, 4), getDouble(args, 5)));
            PeScaleList.Add(val);
        }

        protected override void storeParameters(StreamWriter writer)
        {
            writer.WriteLine("# " + Key + " = group, pe_min, pe_max, scale_x, scale_y");
            foreach (NameValueParam val in PeScaleList)
            {
                // The cast relies on every Value being a PitchErrorScale, as setParameter creates
                // them.
                PitchErrorScale pe = (PitchErrorScale)val.Value;
                writer.WriteLine(Key + " = " + val.Name + ", " + pe.PeRange.Min + ", " + pe.PeRange.Max
                    + ", " + pe.ScaleXY.X + ", " + pe.ScaleXY.Y);
            }
        }
    }
}
