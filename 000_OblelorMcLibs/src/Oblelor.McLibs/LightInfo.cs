/*
 * Holds four channel light powers in a fixed array, each -1 until set, and prints them joined by
 * ", ".
 */
using System;

namespace Oblelor.McLibs
{
    /// <summary>
    /// 照明 (ch1～4) の明るさ。未設定は -1。
    /// </summary>
    [Serializable]
    public class LightInfo
    {
        public const int NumOfLights = 4;

        private readonly int[] power = new int[NumOfLights];

        public LightInfo()
        {
            for (int i = 0; i < power.Length; i++) power[i] = -1;
        }

        public int Length { get { return power.Length; } }

        public int this[int i]
        {
            // The index is 0-based, so channel 1 is [0]; any index outside 0..3 throws.
            get { return power[i]; }
            set { power[i] = value; }
        }

        public override string ToString()
        {
            return string.Join(", ", Array.ConvertAll(power, p => p.ToString()));
        }
    }
}
