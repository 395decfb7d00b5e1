/*
 * Holds an X/Y offset for each of up to six cameras, loaded from and saved to a text configuration
 * through the ConfigFile base class overrides. initialize creates every entry at default values.
 * setParameter fills one camera per parsed line, and storeParameters writes a header and one line
 * per camera.
 */
using System;
using System.Collections.Generic;
using Oblelor.McLibs;
using System.IO;

namespace Oblelor.VisionControls
{
    /// <summary>HPMダイアログカメラオフセットクラス</summary>
    public class HpmOffsetLS : ConfigFile
    {
        /// <summary>HPMダイアログカメラ最大数</summary>
        private const int MAX_CAMERA = 6;

        /// <summary>HPMダイアログカメラオフセット</summary>
        public OblelorXYD[] HpmOffset = new OblelorXYD[MAX_CAMERA];

        /// <summary>ダイアログカメラオフセット：初期化処理</summary>
        protected override void initialize()
        {
            for (int i = 0; i < MAX_CAMERA; i++)
            {
                HpmOffset[i] = new OblelorXYD();
            }
        }

        /// <summary>パラメータ設定</summary>
        protected override void setParameter(List<string> args)
        {
            // Empty lines and lines whose first field starts with '#' are skipped.
            if (args.Count == 0 || args[0][0] == '#')
            {
                // コメント行なので何もしない
            }

            else if (args.Count == 3)
            {
                // A valid line has exactly three fields: camera number, X offset, Y offset; any
                // other count throws.
                int camid = getInteger(args, 0);
                // Camera numbers must be 0 to 5; anything else aborts the load with an exception.
                if (camid < 0 || MAX_CAMERA <= camid)
                {
                    throw new Exception("Bad Camera No(" + camid + ") , Cannot Load HPM Capture Offset with Line Scan Camera");
                }

                // ダイアログカメラオフセット
                HpmOffset[camid].X = getDouble(args, 1);
                HpmOffset[camid].Y = getDouble(args, 2);
            }

            else
            {
                throw new Exception("Bad Description, Cannot Load HPM Capture Offset with Line Scan Camera");
            }
        }

        /// <summary>パラメータ保存</summary>
        protected override void storeParameters(StreamWriter writer)
        {
            writer.WriteLine("# HPM Capture Offset with Line Scan Camera");
            writer.WriteLine("# CameraNo(0 - " + (MAX_CAMERA - 1) + "), XOffset[mm], YOffset[mm]");
            for (int i = 0; i < MAX_CAMERA; i++)
            {
                writer.WriteLine(i + ", " + ", " + HpmOffset[i].X + ", " + HpmOffset[i].Y);
            }
        }
    }
}
