/*
 * Formats DateTime values as text for stamps, for file names, and as separate date and time
 * strings.
 */
using System;

namespace Oblelor.McLibs
{
    /// <summary>
    /// 日時の文字列化
    /// </summary>
    public static class StampTools
    {
        /// <summary>"yyyy/MM/dd HH:mm:ss" 形式</summary>
        public const string StampFormat = "yyyy/MM/dd HH:mm:ss";

        public static string TimeNowStamp()
        {
            return TimeStamp(DateTime.Now);
        }

        /// <summary>"yyyy/MM/dd HH:mm:ss"</summary>
        public static string TimeStamp(DateTime t)
        {
            // The invariant culture keeps '/' and ':' as written; under another culture, the
            // custom format would replace them with that culture's separators.
            return t.ToString(StampFormat, System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>"yyyyMMddHHmmss"、withMillisecond なら "yyyyMMddHHmmssfff"</summary>
        public static string TimeStampWithoutSeparator(DateTime t, bool withMillisecond)
        {
            // The result holds digits only, so it sorts in time order and fits in file names: 14
            // digits, or 17 with milliseconds.
            return t.ToString(withMillisecond ? "yyyyMMddHHmmssfff" : "yyyyMMddHHmmss",
                System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>時刻 "HH{sep}mm{sep}ss"、withMillisecond なら ".fff" を付ける</summary>
        public static string TimeString(DateTime t, string sep, bool withMillisecond)
        {
            // Each part is two digits on a 24-hour clock; with sep ":" and withMillisecond the
            // result looks like 09:05:03.007.
            string s = t.ToString("HH") + sep + t.ToString("mm") + sep + t.ToString("ss");
            if (withMillisecond) s += "." + t.ToString("fff");
            return s;
        }

        /// <summary>日付 "yyyy{sep}MM{sep}dd"</summary>
        public static string DateString(DateTime t, string sep)
        {
            // The caller chooses the separator; an empty string gives eight digits.
            return t.ToString("yyyy") + sep + t.ToString("MM") + sep + t.ToString("dd");
        }
    }
}
