/*
 * An inclusive integer range with copying and a membership test.
 */
using System;

namespace Oblelor.McLibs
{
    /// <summary>
    /// 範囲（下限・上限, int）
    /// </summary>
    [Serializable]
    public class OblelorRange
    {
        public int Min { get; set; }
        public int Max { get; set; }

        /// <summary>
        /// Starts as 0..0, which contains only 0.
        /// </summary>
        public OblelorRange()
        {
        }

        public OblelorRange(int min, int max)
        {
            Min = min;
            Max = max;
        }

        public OblelorRange(OblelorRange src)
        {
            CopyFrom(src);
        }

        public void Set(int min, int max)
        {
            Min = min;
            Max = max;
        }

        public void CopyFrom(OblelorRange src)
        {
            if (src == null) throw new ArgumentNullException("OblelorRange.CopyFrom: src is null.");
            Min = src.Min;
            Max = src.Max;
        }

        public bool IsInside(int v)
        {
            // Both ends are included, so 1..3 contains 1, 2 and 3. When Min is greater than Max,
            // nothing is inside.
            return Min <= v && v <= Max;
        }

        public override string ToString()
        {
            // Prints as "Min, Max".
            return Min.ToString() + ", " + Max.ToString();
        }
    }
}
