/*
 * Loads settings shared by the EDi applications from a text file of "key = value" lines. The
 * public fields start with defaults, and a Read call overwrites only the fields whose keys appear
 * in the file. Read records the file name, skips blank lines, comment lines and lines without a
 * key, splits each value list, and passes it to setParameter, which matches the key and converts
 * the text. A missing file or a parse error makes Read return false. Any fields set before the
 * error keep their new values.
 */
using System;
using System.IO;
using System.Text;

namespace Oblelor.McLibs
{
    /// <summary>
    /// 装置環境パラメータ（EDi 系アプリケーション共通）。
    /// 「キー = 値[, 値]」の行形式。# で始まる行はコメント。ファイルがなければ既定値のまま。
    /// </summary>
    public class OblelorEnvParamEDi
    {
        /// <summary>Read() が読む環境パラメータファイル</summary>
        public static string DefaultFileName = @"Z:\DXP3301\Settings\Common\Init\OblelorEnvParamEDi.txt";

        /// <summary>ジョブ検索ボタン（JobNamePattern.txt）を追加する</summary>
        public bool AddJobSearchBtn = false;

        /// <summary>ユーザオプション1（ロット番号の文字数範囲チェック）</summary>
        public bool UserOption1 = false;

        /// <summary>ロット番号の文字数範囲</summary>
        public OblelorRangeD LotNoLengthRange = new OblelorRangeD(1, 32);

        /// <summary>シングルペアリングファイル選択（Top/Bottom の片面指定を許す）</summary>
        public bool SinglePairFileSelectEnable = false;

        /// <summary>ヘッド（0:TOP, 1:BOT）ごとの照明最大出力</summary>
        public int[] LightMaxPower = new int[] { 255, 255 };

        /// <summary>裏面のナンバリングを裏面開始番号から始める</summary>
        public bool BottomNumberingStartNo = false;

        /// <summary>プリアライメント照明の調光を使う</summary>
        public bool PreAlignDimmerEnabled = false;

        /// <summary>
        /// Set by every Read call, even when the file turns out to be missing.
        /// </summary>
        private string fileName = string.Empty;

        public string FileName
        {
            get { return fileName; }
        }

        /// <summary>
        /// DefaultFileName を読む。
        /// </summary>
        public bool Read()
        {
            return Read(DefaultFileName);
        }

        /// <summary>
        /// 環境パラメータファイルを読む。ファイルがない・読めないときは false で既定値のまま。
        /// </summary>
        public bool Read(string fname)
        {
            fileName = fname;
            if (string.IsNullOrEmpty(fname) || !File.Exists(fname))
            {
                return false;
            }

            try
            {
                // Encoding.Default is the system's ANSI code page, so the file is not read as
                // UTF-8.
                foreach (string line in File.ReadAllLines(fname, Encoding.Default))
                {
                    string text = line.Trim();
                    int pos = text.IndexOf('=');
                    // Skips empty lines, lines starting with "#", lines with no "=", and lines
                    // whose "=" comes first and so leaves no key.
                    if (text.Length == 0 || text.StartsWith("#") || pos <= 0)
                    {
                        continue;
                    }
                    string key = text.Substring(0, pos).Trim();
                    // Values are split on commas, spaces and tabs together. For example,
                    // "LightMaxPower = 200, 180" gives ["200", "180"], and a value holding a space
                    // is split into two.
                    string[] vals = text.Substring(pos + 1).Split(new char[] { ',', ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                    if (vals.Length == 0)
                    {
                        continue;
                    }
                    setParameter(key, vals);
                }
            }
            catch (Exception ex)
            {
                // A bad number throws inside setParameter and ends up here. The remaining lines
                // are not read, but earlier lines stay applied.
                Console.WriteLine(ex.Message + "@OblelorEnvParamEDi.Read()");
                return false;
            }
            return true;
        }

        private void setParameter(string key, string[] vals)
        {
            // Keys are matched without regard to case. Unknown keys are ignored without any
            // message.
            switch (key.ToLower())
            {
                case "addjobsearchbtn":
                    AddJobSearchBtn = toBool(vals[0]);
                    break;
                case "useroption1":
                    UserOption1 = toBool(vals[0]);
                    break;
                case "lotnolengthrange":
                    // A range with fewer than two values is ignored and keeps the previous range.
                    if (vals.Length >= 2)
                    {
                        // double.Parse uses the current culture and throws on bad text, which
                        // stops Read.
                        LotNoLengthRange = new OblelorRangeD(double.Parse(vals[0]), double.Parse(vals[1]));
                    }
                    break;
                case "singlepairfileselectenable":
                    SinglePairFileSelectEnable = toBool(vals[0]);
                    break;
                case "lightmaxpower":
                    // Fills the heads in order. "LightMaxPower = 200" sets only TOP and leaves BOT
                    // unchanged, and values beyond the second are ignored.
                    for (int i = 0; i < vals.Length && i < LightMaxPower.Length; i++)
                    {
                        // Writes into the existing array instead of replacing it, so any code
                        // holding the array sees the change.
                        LightMaxPower[i] = int.Parse(vals[i]);
                    }
                    break;
                case "bottomnumberingstartno":
                    BottomNumberingStartNo = toBool(vals[0]);
                    break;
                case "prealigndimmerenabled":
                    PreAlignDimmerEnabled = toBool(vals[0]);
                    break;
            }
        }

        private static bool toBool(string val)
        {
            string v = val.ToLower();
            // Only "true", "1", "on" and "yes" count as true, ignoring case. Anything else,
            // including "enabled" or "2", is false. This word set is narrower than
            // OblelorBoolConversion.TryParse.
            return v == "true" || v == "1" || v == "on" || v == "yes";
        }
    }
}
