/*
 * Keeps a rotation center and the load-center offsets of two cameras in millimetres, read from and
 * written to a text configuration through the ConfigFile overrides. initialize puts a fresh point
 * in each camera slot. setParameter then writes X and Y into that slot in place when it meets a
 * CAMERA_ORG line or a bare three-token camera line, and writes into the center point for a
 * ROTATE_CENTER line. storeParameters writes the center and every camera back as keyword lines
 * with two decimals.
 */
using Oblelor.McLibs;
using System;
using System.Collections.Generic;
using System.IO;

namespace Oblelor.VisionControls
{
    /// <summary>
    /// 複数台のカメラを持つ装置においてカメラのロードセンター位置のオフセットを記録するデータファイルのクラス
    /// </summary>
    public class CameraOrigin : ConfigFile
    {
        /// <summary>
        /// カメラの台数
        /// </summary>
        private const int CAMERA_NUM = 2;

        /// <summary>
        /// 各カメラのオフセット位置の配列
        /// </summary>
        private OblelorPointD[] position = new OblelorPointD[CAMERA_NUM];

        /// <summary>
        /// 装置の座標原点に対して、ビジョンコントロール上のカメラロードセンター位置の座標の配列
        /// （ビジョンコントロールの座標系は、右上原点の[mm]座標系を使うことに注意）
        /// </summary>
        public OblelorPointD this[int i]
        {
            get
            {
                // i must be 0 or 1. Any other index throws IndexOutOfRangeException from the
                // array, not the configuration exception that setParameter raises.
                return position[i];
            }
            set
            {
                // The setter stores a new OblelorPointD built from the value, so later changes to the
                // caller's point do not move the stored offset.
                position[i] = new OblelorPointD(value);
            }
        }

        /// <summary>
        /// ファイルに記録された回転中心位置の座標。
        /// （ビジョンコントロールの座標系は、右上原点の[mm]座標系を使うことに注意）
        /// </summary>
        private OblelorPointD center = new OblelorPointD(212.5, 72.5);
        /// <summary>
        /// 回転中心位置
        /// （ビジョンコントロールの座標系は、右上原点の[mm]座標系を使うことに注意）
        /// </summary>
        public OblelorPointD RotateCenter
        {
            get
            {
                // Only a ROTATE_CENTER line changes this point. initialize does not reset it, so
                // it keeps 212.5, 72.5 or the last loaded value when a file has no such line.
                return center;
            }
        }

        /// <summary>
        /// インスタンス初期化用メソッド
        /// ※以下が仮想メソッドの実装
        /// </summary>
        protected override void initialize()
        {
            for (int i = 0; i < CAMERA_NUM; i++)
            {
                // setParameter assigns X and Y on these existing elements rather than replacing
                // them, so every slot gets a point here.
                position[i] = new OblelorPointD();
            }
        }

        /// <summary>
        /// ファイルから読み込んだ文字列を解釈して各パラメーターに値を設定するためのメソッド
        /// ※以下が仮想メソッドの実装
        /// </summary>
        /// <param name="args">１行分の文字列データ</param>
        protected override void setParameter(List<string> args)
        {
            // The branches are tried in order. A line that matches none of them, such as an
            // unknown keyword with a token count other than three, is ignored without error.
            if (args[0] == "#")
            {
                //コメント行に対する処理
            }
            else if (args[0] == "ROTATE_CENTER")
            {
                //回転中心位置の座標に対する処理
                center.X = getDouble(args, 1);
                center.Y = getDouble(args, 2);
            }
            else if (args[0] == "CAMERA_ORG")
            {
                //カメラ位置の座標に対する処理（CAMERA_ORG = 0,...に対する対応）
                int i = getInteger(args, 1);
                // For "CAMERA_ORG = 1, 10.5, -3.2", token 1 gives i = 1, then X = 10.5 and Y =
                // -3.2. A camera number of 2 or more, or below 0, throws.
                if (i < 0 || CAMERA_NUM <= i)
                    throw new Exception("Bad Camera Number of Camera Origin Configuration");
                position[i].X = getDouble(args, 2);
                position[i].Y = getDouble(args, 3);
            }
            else if (args.Count == 3)
            {
                //カメラ位置の座標に対する処理（0,...に対する対応）
                int i = getInteger(args, 0);
                // Only three-token lines that are not comments or ROTATE_CENTER lines reach this
                // branch. The camera number is in token 0, so "0, 5.0, 7.0" sets camera 0 to (5.0,
                // 7.0).
                if (i < 0 || CAMERA_NUM <= i)
                    throw new Exception("Bad Camera Number of Camera Origin Configuration");
                position[i].X = getDouble(args, 1);
                position[i].Y = getDouble(args, 2);
            }
        }

        /// <summary>
        /// 設定値の文字列化を行うメソッド
        /// ※以下が仮想メソッドの実装
        /// </summary>
        /// <param name="writer"></param>
        protected override void storeParameters(StreamWriter writer)
        {
            writer.WriteLine("# Camera Position Coordinates");
            // F2 rounds to two decimal places, so 212.456 is saved as 212.46 and the finer digits
            // are lost on the next load.
            writer.WriteLine("ROTATE_CENTER = " + center.X.ToString("F2") + ", " + center.Y.ToString("F2"));
            for (int i = 0; i < CAMERA_NUM; i++)
            {
                writer.WriteLine("CAMERA_ORG = " + i + ", " + position[i].X.ToString("F2") + ", " + position[i].Y.ToString("F2"));
            }
        }
    }
}
