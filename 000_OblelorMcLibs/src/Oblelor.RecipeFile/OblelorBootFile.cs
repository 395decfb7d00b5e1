/*
 * Holds the machine start-up settings: the color of each camera light slot, the camera count, the
 * head count and the head pitch. initialize sets the defaults, setParameter takes one line per
 * key, and storeParameters writes all four keys back in the same form.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Oblelor.McLibs;

namespace Oblelor.RecipeFile
{
    /// <summary>
    /// 装置起動設定ファイル。カメラ照明の構成とヘッド構成を持つ。
    /// Lines: CamLightColor = yellow, green, ir[, coaxial|transmitted|none ...], NumCam = n,
    /// HeadCount = n, HeadPitch = n.
    /// </summary>
    public class OblelorBootFile : ConfigFile
    {
        /// <summary>照明スロット毎の色 (yellow, green, ir, coaxial, transmitted, none)</summary>
        public string[] CamLightColor;
        public int NumCam;
        public int HeadCount;
        public int HeadPitch;

        public OblelorBootFile()
        {
            initialize();
        }

        protected override void initialize()
        {
            // The defaults are three slots (yellow, green and ir), three cameras, and four heads
            // with pitch 2.
            CamLightColor = new string[] { "yellow", "green", "ir" };
            NumCam = 3;
            HeadCount = 4;
            HeadPitch = 2;
        }

        protected override void setParameter(List<string> a)
        {
            if (a == null || a.Count < 2) return;
            // Every value after the key replaces the whole list, so "CamLightColor = yellow,
            // green, ir, coaxial" gives four slots. The count is not checked against NumCam.
            if (CompareString.Lower(a[0], "CamLightColor")) {
                List<string> colors = new List<string>();
                for (int i = 1; i < a.Count; i++) colors.Add(getString(a, i));
                CamLightColor = colors.ToArray();
            }
            else if (CompareString.Lower(a[0], "NumCam")) NumCam = getInteger(a, 1);
            else if (CompareString.Lower(a[0], "HeadCount")) HeadCount = getInteger(a, 1);
            else if (CompareString.Lower(a[0], "HeadPitch")) HeadPitch = getInteger(a, 1);
        }

        protected override void storeParameters(StreamWriter w)
        {
            w.WriteLine("CamLightColor = " + string.Join(", ", CamLightColor));
            w.WriteLine("NumCam = " + NumCam);
            w.WriteLine("HeadCount = " + HeadCount);
            w.WriteLine("HeadPitch = " + HeadPitch);
        }
    }
}
