/*
 * Loads and saves an X/Y position in millimetres for each of up to six line-scan cameras, plus one
 * pair of limit values. initialize puts a zero point in every slot. setParameter accepts comment
 * lines, a three-token Limit line or a three-token camera line, and throws on anything else.
 * storeParameters writes the limit and all six cameras back in those same forms.
 */
using Oblelor.McLibs;
using System;
using System.Collections.Generic;
using System.IO;

namespace Oblelor.VisionControls
{
    /// <summary>
    /// Line Scan Camera Position Configファイルに対応するクラス
    /// </summary>
    public class CameraPositionCheckLS : ConfigFile
    {
        private const int MAX_CAMERA = 6;   // UIでの最大カメラ台数
        public OblelorPointD[] CamPosition = new OblelorPointD[MAX_CAMERA]; // 各カメラのX,Y位置情報
        public OblelorXYD CamPositionLimit = new OblelorXYD();              // Limit値

        /// <summary>
        /// インスタンス初期化用メソッド
        /// ※以下が仮想メソッドの実装
        /// </summary>
        protected override void initialize()
        {
            for (int i = 0; i < MAX_CAMERA; i++)
            {
                CamPosition[i] = new OblelorPointD();
                CamPosition[i].X = 0;
                CamPosition[i].Y = 0;
            }
            // Camera Position[mm]は指定位置と実際の位置との差異
        }

        /// <summary>
        /// ファイルから読み込んだ文字列を解釈して各パラメータに値を設定するためのメソッド
        /// ※以下が仮想メソッドの実装
        /// </summary>
        /// <param name="args">１行分の文字列データ</param>
        protected override void setParameter(List<string> args)
        {
            // Empty token lists are skipped, and so is any line whose first token begins with '#',
            // such as "#Camera".
            if (args.Count == 0 || args[0][0] == '#')
            {
                //何もしない
            }
            else if ((args.Count == 3) && (args[0] == "Limit"))
            {
                CamPositionLimit.X = getDouble(args, 1);
                CamPositionLimit.Y = getDouble(args, 2);
            }
            else if (args.Count == 3)
            {
                // "3, 1.25, -0.5" sets camera 3 to X = 1.25 and Y = -0.5. A camera number outside
                // 0–5 throws.
                int i = getInteger(args, 0);
                if (i < 0 || MAX_CAMERA <= i)
                    throw new Exception("Bad Camera No(" + i + ")  Cannot Load Camera Position with Line Scan Camera");
                CamPosition[i].X = getDouble(args, 1);
                CamPosition[i].Y = getDouble(args, 2);
            }
            else
                throw new Exception("Bad Description, Cannot Load Camera Position with Line Scan Camera");
        }

        /// <summary>
        /// 設定値の文字列化を行うメソッド
        /// ※以下が仮想メソッドの実装
        /// </summary>
        /// <param name="writer"></param>
        protected override void storeParameters(StreamWriter writer)
        {
            // The header carries DateTime.Now, so each save changes this line even when no value
            // changed. Because it begins with '#', loading skips it.
            writer.WriteLine("# Camera Position with Line Scan Camera : " + System.DateTime.Now.ToString());
            writer.WriteLine("# CameraNo(0 - " + (MAX_CAMERA - 1) + "), CamPositionX[mm], CamPositionY[mm]");
            // Values use the default double formatting with no fixed number of decimals, so they
            // are not rounded the way CameraOrigin rounds its values.
            writer.WriteLine("Limit = " + CamPositionLimit.X + ", " + CamPositionLimit.Y);
            for (int i = 0; i < MAX_CAMERA; i++)
                writer.WriteLine("" + i + ", " + CamPosition[i].X + ", " + CamPosition[i].Y);
        }
    }
}
