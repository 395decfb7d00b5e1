/*
 * Collects rectangular paint areas read from tokenised lines, each with four bounds and optional
 * extra text. It writes them back as report lines.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace Oblelor.McLibs
{
    /// <summary>
    /// 塗りつぶし領域 ("PaintArea = MinX, MinY, MaxX, MaxY[, 付加情報...]") の一覧
    /// </summary>
    [Serializable]
    public class PaintAreaList
    {
        public class PaintArea
        {
            public OblelorRegionD Region = new OblelorRegionD();
            public List<string> ExtInfo = new List<string>();
        }

        private readonly List<PaintArea> list = new List<PaintArea>();

        public int Count { get { return list.Count; } }

        public PaintArea this[int i] { get { return list[i]; } }

        /// <summary>1行分のトークン（[0] がキー）を追加する。数値でなければ例外。</summary>
        public void Add(List<string> token)
        {
            // token[0] is the key and is not checked here; four numbers must follow it.
            if (token == null || token.Count < 5) throw new InvalidValueException("PaintArea: too few values.");
            double[] v = new double[4];
            for (int i = 0; i < 4; i++)
            {
                // Each bound is parsed with the invariant culture and NumberStyles.Float. A dot is
                // the decimal mark, exponents such as 1e3 are accepted, and thousands separators
                // are not.
                if (!double.TryParse(token[i + 1], NumberStyles.Float, CultureInfo.InvariantCulture, out v[i]))
                {
                    // The throw comes before the area is created, so the list is unchanged when
                    // any bound is bad.
                    throw new InvalidValueException("PaintArea=" + token[i + 1]);
                }
            }
            PaintArea area = new PaintArea();
            area.Region = new OblelorRegionD(v[0], v[1], v[2], v[3]);
            // Tokens after the four bounds are kept in order as text; key, 0, 0, 10, 5, A, B
            // stores A and B.
            for (int i = 5; i < token.Count; i++) area.ExtInfo.Add(token[i]);
            list.Add(area);
        }

        public void Clear()
        {
            list.Clear();
        }

        /// <summary>レポートに書く行（1領域1行、改行付き）</summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            foreach (PaintArea a in list)
            {
                // Each line holds the key and the region's text, followed by the extra tokens. An
                // empty list gives an empty string.
                sb.Append("PaintArea = " + a.Region.ToString());
                foreach (string s in a.ExtInfo) sb.Append(", " + s);
                sb.AppendLine();
            }
            return sb.ToString();
        }
    }
}
