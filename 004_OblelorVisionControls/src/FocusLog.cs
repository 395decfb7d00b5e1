/*
 * Loads a grid of focus depth values for camera rail positions from a text file, and saving is not
 * supported. initialize fills a 1000×1000 depth table with -5000 and resets the pitches, counts
 * and row offsets. setParameter reads PitchX and PitchY lines, and RowOffset lines that turn a
 * distance into a column shift. Row, column, depth lines are stored at the shifted column, and
 * RowCount and ColumnCount grow to cover them. The shift divides by the PitchX value current at
 * that point, so a PitchX line read later does not change offsets already computed.
 */
using Oblelor.McLibs;
using System;
using System.Collections.Generic;
using System.IO;

namespace Oblelor.VisionControls
{
    /// <summary>
    /// カメラレールの各位置における最高焦点位置の上下情報を記録するデータファイルを扱うクラス
    /// </summary>
    public class FocusLog : ConfigFile
    {
        /// <summary>
        /// Depth is indexed [row, column + RowOffset[row]], not by the raw column from the file.
        /// </summary>
        public double[,] Depth = new double[MAX_ROWS, MAX_COLUMNS];
        public double PitchX = 10.0;
        public double PitchY = 1.0;
        public int RowCount = 0;
        public int ColumnCount = 0;
        public int[] RowOffset = new int[MAX_ROWS];

        /// <summary>
        /// 記録可能な行の最大要素数
        /// </summary>
        public const int MAX_ROWS = 1000;

        /// <summary>
        /// 記録可能な列の最大要素数
        /// </summary>
        public const int MAX_COLUMNS = 1000;

        /// <summary>
        /// インスタンス初期化用メソッド
        /// ※以下が仮想メソッドの実装
        /// </summary>
        protected override void initialize()
        {
            Depth = new double[MAX_ROWS, MAX_COLUMNS];
            for (int r = 0; r < MAX_ROWS; r++)
            {
                for (int c = 0; c < MAX_COLUMNS; c++)
                {
                    // Any cell that no data line fills reads -5000.
                    Depth[r, c] = -5000;
                }
            }
            PitchX = 10;
            PitchY = 1;
            RowCount = 0;
            ColumnCount = 0;
            for (int r = 0; r < MAX_ROWS; r++)
            {
                RowOffset[r] = 0;
            }
        }

        /// <summary>
        /// ファイルから読み込んだ文字列を解釈して各パラメーターに値を設定するためのメソッド
        /// ※以下が仮想メソッドの実装
        /// </summary>
        /// <param name="args">１行分の文字列データ</param>
        protected override void setParameter(List<string> args)
        {
            if (args.Count == 2 && args[0] == "PitchX")
            {
                PitchX = getDouble(args, 1);
            }
            else if (args.Count == 2 && args[0] == "PitchY")
            {
                PitchY = getDouble(args, 1);
            }
            else if (args.Count == 3 && args[0] == "RowOffset")
            {
                int row = getInteger(args, 1);
                if (row < 0 || MAX_ROWS <= row)
                    throw new Exception("Bad Row Offset, Row = " + row);
                // The distance becomes a column count by dividing by PitchX. Math.Round rounds
                // halves to even, so with PitchX 10 a distance of 25 gives 2 and 35 gives 4.
                RowOffset[row] = (int)(Math.Round(getDouble(args, 2) / PitchX));
            }
            else if (args.Count == 3)
            {
                try
                {
                    int row = getInteger(args, 0);
                    int col = getInteger(args, 1);
                    // The depth is read with getInteger, so only whole numbers are stored.
                    double depth = getInteger(args, 2);
                    // A row outside 0–999 makes this index throw, and the empty catch below drops
                    // the line silently, as it does any line whose tokens fail to parse.
                    int off = RowOffset[row];
                    // For row 3, col 5 and offset 2, the value goes to Depth[3,7] and RowCount and
                    // ColumnCount grow to at least 4 and 8. A shifted column outside 0–999 is
                    // skipped.
                    if (0 <= (col + off) && (col + off) < MAX_COLUMNS)
                    {
                        Depth[row, col + off] = depth;

                        if (RowCount <= row)
                            RowCount = row + 1;

                        // 開始位置は設定されていないが、ColumnCountは記録にある最大位置+1とする
                        if (ColumnCount <= col + off)
                            ColumnCount = col + off + 1;
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// 設定値の文字列化を行うメソッド
        /// ※以下が仮想メソッドの実装
        /// </summary>
        /// <param name="writer"></param>
        protected override void storeParameters(StreamWriter writer)
        {
            // Any attempt to save this data throws.
            throw new NotSupportedException();
        }
    }
}
