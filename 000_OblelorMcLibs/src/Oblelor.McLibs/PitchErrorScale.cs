/*
 * Pairs a pitch-error range with the X/Y scale used in that range. The defaults are a 0 to 0 range
 * and a scale of 1.0, 1.0.
 */
using System;

namespace Oblelor.McLibs
{
    /// <summary>
    /// ピッチエラーの範囲と、その範囲で使う X/Y スケール
    /// </summary>
    [Serializable]
    public class PitchErrorScale
    {
        /// <summary>ピッチエラー範囲 [mm]</summary>
        public OblelorRangeD PeRange = new OblelorRangeD(0.0, 0.0);
        /// <summary>X/Y スケール（倍率）</summary>
        public OblelorXYD ScaleXY = new OblelorXYD(1.0, 1.0);

        public PitchErrorScale()
        {
        }

        /// <summary>
        /// New objects are built from both arguments, so the caller's range and scale are not held
        /// directly.
        /// </summary>
        public PitchErrorScale(OblelorRangeD peRange, OblelorXYD scaleXY)
        {
            PeRange = new OblelorRangeD(peRange);
            ScaleXY = new OblelorXYD(scaleXY);
        }

        public PitchErrorScale(PitchErrorScale src)
            : this(src.PeRange, src.ScaleXY)
        {
        }

        public override string ToString()
        {
            // Range text comes first, then scale text, joined by a comma.
            return PeRange.ToString() + ", " + ScaleXY.ToString();
        }
    }
}
