using System.IO;
using System.Text;

namespace Oblelor.ReVectors
{
    /// <summary>
    /// Tells the vector data format of a file by its first line: "OVF" (version 1) or "OVF2".
    /// No specification of the format is at hand, so this is the plainest form that this check
    /// and OvfFileReader agree on: a text file whose first line is the format name, then
    /// "Page = n" sections of "Key = value" lines (see OvfFileReader).
    /// </summary>
    public static class OvfFormatCheck
    {
        public static bool IsOvfFormat(string fname)
        {
            return FormatName(fname) == "OVF";
        }

        public static bool IsOvf2Format(string fname)
        {
            return FormatName(fname) == "OVF2";
        }

        /// <summary>The first line of the file (read from its first 64 bytes only), trimmed.</summary>
        internal static string FormatName(string fname)
        {
            byte[] head = new byte[64];
            int n;
            using (FileStream fs = new FileStream(fname, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                n = fs.Read(head, 0, head.Length);
            }
            string text = Encoding.ASCII.GetString(head, 0, n);
            int end = text.IndexOfAny(new char[] { '\r', '\n' });
            return (end < 0 ? text : text.Substring(0, end)).Trim();
        }
    }
}
