/*
 * Keeps numbered display texts and explanation texts in two dictionaries, filled from a
 * tab-separated file or by Set. A text counts as found only if it is present and not empty.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Oblelor.McLibs
{
    /// <summary>
    /// メッセージ番号 → 文字列（表示文 Msg と説明文 Ans）の表。DimMsg / AlarmMsg の基底。
    /// ファイル形式: 1行 "番号 &lt;TAB&gt; 表示文 [&lt;TAB&gt; 説明文]"、'#' で始まる行はコメント。
    /// </summary>
    public abstract class MessageTable
    {
        private readonly Dictionary<int, string> msg = new Dictionary<int, string>();
        private readonly Dictionary<int, string> ans = new Dictionary<int, string>();

        public int Count { get { return msg.Count; } }

        public void Clear()
        {
            msg.Clear();
            ans.Clear();
        }

        public void Set(int no, string message, string answer = null)
        {
            msg[no] = message;
            // A null answer keeps any explanation already stored for that number, but a new
            // message always replaces the old one.
            if (answer != null) ans[no] = answer;
        }

        public bool TryGetMsg(int no, out string text)
        {
            return msg.TryGetValue(no, out text) && !string.IsNullOrEmpty(text);
        }

        public bool TryGetAns(int no, out string text)
        {
            return ans.TryGetValue(no, out text) && !string.IsNullOrEmpty(text);
        }

        public void Load(string path)
        {
            Load(path, Encoding.UTF8);
        }

        public void Load(string path, Encoding encoding)
        {
            // Both tables are cleared first, so the file replaces all earlier entries, and a
            // repeated number takes its last line.
            Clear();
            foreach (string line in File.ReadAllLines(path, encoding))
            {
                // Only a '#' in the first column marks a comment. Lines with no tab or a
                // non-numeric first field are skipped silently, and text fields are not trimmed.
                if (line.Length == 0 || line[0] == '#') continue;
                string[] f = line.Split('\t');
                int no;
                if (f.Length < 2 || !int.TryParse(f[0].Trim(), out no)) continue;
                Set(no, f[1], f.Length > 2 ? f[2] : null);
            }
        }
    }
}
