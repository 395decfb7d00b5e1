/*
 * Loads and saves integer pixel offsets for line-scan captures, indexed by camera (0–5) and scan
 * (0–4). initialize zeroes both tables. setParameter fills one cell pair for each four-token line
 * and throws on any other line that is not a comment. storeParameters writes all 30 cells in
 * camera-then-scan order.
 */
using Oblelor.McLibs;
using System;
using System.Collections.Generic;
using System.IO;

namespace Oblelor.VisionControls
{
    /// <summary>
    /// Line Scan Camera CaptureOffsetファイルに対応するクラス
    /// </summary>
    public class CaptureOffsetLS : ConfigFile
    {
        private const int MAX_CAMERA = 6;   // UIでの最大カメラ台数
        private const int MAX_SCAN = 5;     // UIでの最大スキャン数
        /// <summary>
        /// Both tables are indexed [camera, scan], and OffsetX and OffsetY always share the same
        /// indices.
        /// </summary>
        public int[,] OffsetX = new int[MAX_CAMERA, MAX_SCAN];  // 各カメラキャプチャのXオフセット
        public int[,] OffsetY = new int[MAX_CAMERA, MAX_SCAN];  // 各カメラキャプチャのYオフセット

        /// <summary>
        /// インスタンス初期化用メソッド
        /// ※以下が仮想メソッドの実装
        /// </summary>
        protected override void initialize()
        {
            for (int i = 0; i < MAX_CAMERA; i++)
            {
                for (int j = 0; j < MAX_SCAN; j++)
                {
                    OffsetX[i, j] = 0;
                    OffsetY[i, j] = 0;
                }
            }
        }

        /// <summary>
        /// ファイルから読み込んだ文字列を解釈して各パラメータに値を設定するためのメソッド
        /// ※以下が仮想メソッドの実装
        /// </summary>
        /// <param name="args">１行分の文字列データ</param>
        protected override void setParameter(List<string> args)
        {
            // Empty token lists and lines whose first token starts with '#' are skipped.
            if (args.Count == 0 || args[0][0] == '#')
            {
                //何もしない
            }
            else if (args.Count == 4)
            {
                int i = getInteger(args, 0);
                int j = getInteger(args, 1);
                // "2, 4, 15, -3" sets OffsetX[2,4] = 15 and OffsetY[2,4] = -3. Camera 6 or scan 5
                // is out of range and throws.
                if (i < 0 || MAX_CAMERA <= i || j < 0 || MAX_SCAN <= j)
                    throw new Exception("Bad Camera No(" + i + ") or Scan No(" + j + "), Cannot Load Capture Offset with Line Scan Camera");
                // Cells that the file does not name keep whatever value they already hold.
                OffsetX[i, j] = getInteger(args, 2);
                OffsetY[i, j] = getInteger(args, 3);
            }
            else
                throw new Exception("Bad Description, Cannot Load Capture Offset with Line Scan Camera");
        }

        /// <summary>
        /// 設定値の文字列化を行うメソッド
        /// ※以下が仮想メソッドの実装
        /// </summary>
        /// <param name="writer"></param>
        protected override void storeParameters(StreamWriter writer)
        {
            writer.WriteLine("# Capture Offset with Line Scan Camera");
            writer.WriteLine("# CameraNo(0 - " + (MAX_CAMERA - 1) + "), ScanNo(0 - " + (MAX_SCAN - 1) + "), XOffset[pixel], YOffset[pixel]");
            for (int i = 0; i < MAX_CAMERA; i++)
            {
                for (int j = 0; j < MAX_SCAN; j++)
                {
                    // Every cell is written, zeros included, so loading a saved file sets every
                    // cell again.
                    writer.WriteLine("" + i + ", " + j + ", " + OffsetX[i, j] + ", " + OffsetY[i, j]);
                }
            }
        }
    }
}
