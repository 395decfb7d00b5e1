/*
 * Holds where each field sits in a type-A barcode and the length rules, read from a "key = start,
 * length" text file. Load strips '#' comments, lower-cases the key and sends the five field keys
 * to setDigit, which turns the 1-based start into a 0-based Digit. MaxLength, LessEqual and
 * IgnoreCase are stored as they are read. Each Digit's Cut then slices a scanned barcode. The copy
 * constructor makes independent Digit objects so a copy can be changed without touching the
 * source.
 */
using System;
using System.IO;
using System.Text;

namespace Oblelor.McLibs
{
    /// <summary>
    /// 2次元バーコード（タイプA）の桁定義（DigitDef.txt）。
    /// <code>
    /// JobName   = 1, 8     # 項目 = 開始桁(1～), 桁数
    /// PartNo    = 9, 4
    /// Bsize     = 13, 2
    /// Thick     = 15, 3
    /// Recipe    = 18, 2
    /// MaxLength = 19       # バーコード桁数
    /// LessEqual = false    # true: MaxLength 以下なら可, false: MaxLength と一致が必要
    /// IgnoreCase = true    # レシピテーブルのキーの大文字小文字を区別しない
    /// </code>
    /// </summary>
    public class BarcodeDigitInfo
    {
        /// <summary>項目の開始位置（0～）と桁数</summary>
        public class Digit
        {
            /// <summary>
            /// Start -1 means undefined; Cut then returns an empty string.
            /// </summary>
            public int Start = -1;
            public int Length = 0;

            public Digit() { }

            public Digit(Digit src)
            {
                Start = src.Start;
                Length = src.Length;
            }

            /// <summary>バーコードから項目を切り出す（範囲外は切り詰め、未定義は空文字）</summary>
            public string Cut(string barcode)
            {
                // Parts past the end are cut short: Start 8, Length 4 on "ABCDEFGHIJ" gives
                // Substring(8, 2) = "IJ", and Start 10 gives an empty string.
                if (Start < 0 || Length <= 0 || barcode == null || Start >= barcode.Length)
                {
                    return string.Empty;
                }
                return barcode.Substring(Start, Math.Min(Length, barcode.Length - Start));
            }
        }

        public Digit JobName = new Digit();
        public Digit PartNo = new Digit();
        public Digit Bsize = new Digit();
        public Digit Thick = new Digit();
        public Digit Recipe = new Digit();

        public int MaxBarcodeLength = 0;
        public bool LessEqual = false;
        public bool IgnoreCase = false;

        public BarcodeDigitInfo() { }

        public BarcodeDigitInfo(BarcodeDigitInfo src)
        {
            JobName = new Digit(src.JobName);
            PartNo = new Digit(src.PartNo);
            Bsize = new Digit(src.Bsize);
            Thick = new Digit(src.Thick);
            Recipe = new Digit(src.Recipe);
            MaxBarcodeLength = src.MaxBarcodeLength;
            LessEqual = src.LessEqual;
            IgnoreCase = src.IgnoreCase;
        }

        /// <summary>
        /// 桁定義ファイルを読む。ファイルがないとき・値が不正なときは例外。
        /// </summary>
        public void Load(string fname)
        {
            if (!File.Exists(fname))
            {
                throw new FileNotFoundException("File not found : " + fname);
            }

            foreach (string line in File.ReadAllLines(fname, Encoding.Default))
            {
                string text = line;
                int comment = text.IndexOf('#');
                if (comment >= 0) text = text.Substring(0, comment);
                int pos = text.IndexOf('=');
                // Lines without '=' or with nothing before it are skipped.
                if (pos <= 0) continue;

                string key = text.Substring(0, pos).Trim().ToLower();
                // Values are split on commas, spaces or tabs, so "1, 8" and "1 8" are read the
                // same.
                string[] vals = text.Substring(pos + 1).Split(new char[] { ',', ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (vals.Length == 0) continue;

                // Unknown keys are ignored, and a key repeated later overwrites the earlier value.
                switch (key)
                {
                    case "jobname": setDigit(JobName, vals); break;
                    case "partno": setDigit(PartNo, vals); break;
                    case "bsize": setDigit(Bsize, vals); break;
                    case "thick": setDigit(Thick, vals); break;
                    case "recipe": setDigit(Recipe, vals); break;
                    // A non-numeric value makes int.Parse throw, ending Load part way through.
                    case "maxlength": MaxBarcodeLength = int.Parse(vals[0]); break;
                    // Any value other than "true", in any case, reads as false.
                    case "lessequal": LessEqual = vals[0].ToLower() == "true"; break;
                    case "ignorecase": IgnoreCase = vals[0].ToLower() == "true"; break;
                }
            }
        }

        private static void setDigit(Digit digit, string[] vals)
        {
            if (vals.Length < 2)
            {
                throw new InvalidDataException("Digit definition needs start and length : " + string.Join(",", vals));
            }
            // Converts the file's 1-based start: "JobName = 1, 8" gives Start 0, Length 8.
            digit.Start = int.Parse(vals[0]) - 1;
            digit.Length = int.Parse(vals[1]);
        }
    }
}
