/*
 * Stores a data dot pitch in millimetres and also shows it in micrometres. The micrometre property
 * is computed from the stored millimetre value, so the two can never disagree.
 */
using System;

namespace Oblelor.McLibs
{
    /// <summary>
    /// データのドットピッチ（mm 単位で保持）
    /// </summary>
    [Serializable]
    public class OblelorDotPitch
    {
        /// <summary>ピッチ [mm]</summary>
        public double Mm { get; set; }

        /// <summary>ピッチ [um]</summary>
        public double Um
        {
            // Converts by a factor of 1000. For example, Mm 0.0254 reads as Um 25.4, and setting
            // Um to 10 stores Mm 0.01.
            get { return Mm * 1000.0; }
            set { Mm = value / 1000.0; }
        }

        /// <summary>
        /// The pitch starts at 0 mm.
        /// </summary>
        public OblelorDotPitch()
        {
        }

        public OblelorDotPitch(double mm)
        {
            Mm = mm;
        }

        public OblelorDotPitch(OblelorDotPitch src)
        {
            CopyFrom(src);
        }

        public void CopyFrom(OblelorDotPitch src)
        {
            if (src == null) throw new ArgumentNullException("OblelorDotPitch.CopyFrom: src is null.");
            Mm = src.Mm;
        }

        public override string ToString()
        {
            // Prints the millimetre value in the current culture.
            return Mm.ToString();
        }
    }
}
