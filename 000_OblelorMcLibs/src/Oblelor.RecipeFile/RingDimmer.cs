using System;
using Oblelor.McLibs.Values;

namespace Oblelor.RecipeFile
{
    /// <summary>
    /// リング調光の1行分。Each array holds one level per camera (Ch0..Ch3).
    /// </summary>
    public class RingDimmer
    {
        public const int NumCam = 4;

        public int[] Ring1 = new int[NumCam];
        public int[] Ring2 = new int[NumCam];
        public int[] Ring3 = new int[NumCam];
        /// <summary>同軸照明</summary>
        public int[] CoaxialLight = new int[NumCam];
        /// <summary>透過照明</summary>
        public int[] TransLight = new int[NumCam];
        public LightPosition LightPosition = LightPosition.High;
    }
}
