/*
 * Writes settings text to files, either to one file or to a numbered set of copies next to it.
 * TimeStampEnable is a shared switch that stays unset until it is assigned.
 */
using System.IO;

namespace Oblelor.McLibs
{
    /// <summary>
    /// 装置設定ファイルの出力窓口。TimeStampEnable が true のとき、設定ファイルはこのクラスを通して出力する。
    /// </summary>
    public class SettingsFileManager
    {
        /// <summary>タイムスタンプ付き出力を使う（null は未設定）</summary>
        public static bool? TimeStampEnable = null;

        /// <summary>フラグ（cfg）ファイルの出力</summary>
        public FileInterface FileIF_Flag = new FileInterface(5);

        /// <summary>
        /// 設定ファイル1種類分の出力
        /// </summary>
        public class FileInterface
        {
            private int numOfCopies;

            /// <param name="numOfCopies">OutputManyCfgs が作る連番ファイルの数</param>
            public FileInterface(int numOfCopies)
            {
                this.numOfCopies = numOfCopies;
            }

            /// <summary>
            /// text を fname に書く。append が false なら上書き。
            /// </summary>
            public void OutputCfg(string fname, string text, bool append)
            {
                // StreamWriter creates the file when it is missing, and append decides whether it
                // adds or overwrites. WriteLine adds a newline after the text, and using closes
                // the file even when writing fails.
                using (StreamWriter sw = new StreamWriter(fname, append))
                {
                    sw.WriteLine(text);
                }
            }

            /// <summary>
            /// text を fname と同じフォルダの連番ファイル（例 text-stamp0.cfg～text-stamp4.cfg）に書く。
            /// </summary>
            public void OutputManyCfgs(string fname, string text, bool append)
            {
                string dir = Path.GetDirectoryName(fname);
                string name = Path.GetFileNameWithoutExtension(fname);
                string ext = Path.GetExtension(fname);
                // For fname cfg\flag.cfg with 5 copies, this writes flag0.cfg to flag4.cfg in cfg.
                // Zero or fewer copies writes nothing, and fname itself is never written.
                for (int i = 0; i < numOfCopies; i++)
                {
                    OutputCfg(Path.Combine(dir, name + i.ToString() + ext), text, append);
                }
            }
        }
    }
}
