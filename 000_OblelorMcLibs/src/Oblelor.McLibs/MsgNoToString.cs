/*
 * Turns a message number into display text from a message table, or into the caller's fallback
 * when the table is null or has no entry for that number. The DimMsg and AlarmMsg overloads of
 * ToMsg both pass through the shared toMsg helper, which works on their common MessageTable type.
 * The ToAns overloads look up the explanation text in the same way.
 */
namespace Oblelor.McLibs
{
    /// <summary>
    /// メッセージ番号を文字列にする。表が無い・番号が無い場合は呼び出し側の既定文字列を返す。
    /// 拡張メソッドとしても使える（dimMsg.ToMsg(no, text)）。表が null でもよい。
    /// </summary>
    public static class MsgNoToString
    {
        public static string ToMsg(this DimMsg table, int no, string defaultText)
        {
            return toMsg(table, no, defaultText);
        }

        public static string ToMsg(this DimMsg table, int no)
        {
            // The fallback is the number itself in decimal, so a missing entry 12 displays as
            // "12".
            return toMsg(table, no, no.ToString());
        }

        public static string ToMsg(this AlarmMsg table, int no, string defaultText)
        {
            return toMsg(table, no, defaultText);
        }

        public static string ToMsg(this AlarmMsg table, int no)
        {
            return toMsg(table, no, no.ToString());
        }

        /// <summary>説明文（ツールチップ等）</summary>
        public static string ToAns(this DimMsg table, int no, string defaultText)
        {
            string s;
            if (table != null && table.TryGetAns(no, out s)) return s;
            return defaultText;
        }

        public static string ToAns(this AlarmMsg table, int no, string defaultText)
        {
            string s;
            if (table != null && table.TryGetAns(no, out s)) return s;
            return defaultText;
        }

        /// <summary>
        /// Returns the table text only when the table exists and TryGetMsg succeeds; in every other
        /// case it returns defaultText unchanged.
        /// </summary>
        private static string toMsg(MessageTable table, int no, string defaultText)
        {
            string s;
            if (table != null && table.TryGetMsg(no, out s)) return s;
            return defaultText;
        }
    }
}
