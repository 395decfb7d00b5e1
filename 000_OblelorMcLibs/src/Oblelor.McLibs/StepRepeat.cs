/*
 * Holds how many copies to place along X and Y and the pitch between them. The default is a single
 * copy with zero pitch.
 */
using System;

namespace Oblelor.McLibs
{
    /// <summary>
    /// ステップ＆リピート（X/Y の数とピッチ）。文字列は "NumX, NumY, PitchX, PitchY"。
    /// </summary>
    [Serializable]
    public class StepRepeat
    {
        public int NumX { get; set; }
        public int NumY { get; set; }
        public double PitchX { get; set; }
        public double PitchY { get; set; }

        public StepRepeat()
        {
            NumX = 1;
            NumY = 1;
        }

        public StepRepeat(int numX, int numY, double pitchX, double pitchY)
        {
            NumX = numX;
            NumY = numY;
            PitchX = pitchX;
            PitchY = pitchY;
        }

        public void CopyFrom(StepRepeat src)
        {
            // A null src throws; otherwise all four values are copied.
            if (src == null) throw new ArgumentNullException("StepRepeat.CopyFrom: src is null.");
            NumX = src.NumX;
            NumY = src.NumY;
            PitchX = src.PitchX;
            PitchY = src.PitchY;
        }

        public override string ToString()
        {
            // Numbers use default formatting in the order NumX, NumY, PitchX, PitchY, giving for
            // example 3, 2, 10.5, 20.
            return NumX + ", " + NumY + ", " + PitchX.ToString() + ", " + PitchY.ToString();
        }
    }
}
