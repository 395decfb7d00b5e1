using System;
using System.Globalization;
using System.IO;

namespace Oblelor.ReVectors
{
    /// <summary>Parameters of one page of vector data.</summary>
    public class OvfPageParam
    {
        /// <summary>Space between the exposure bands; 0 in OVF2 data, non-zero in OVF data.</summary>
        public double BandSpace = 0;
    }

    /// <summary>
    /// Reads the page parameters of an OVF/OVF2 file. No specification of the format is at hand,
    /// so this is the plainest form that the reader and OvfFormatCheck agree on, a text file:
    /// <code>
    /// OVF2            (format name: OVF or OVF2)
    /// Page = 0        (starts page 0; pages are numbered from 0)
    /// BandSpace = 0
    /// Page = 1
    /// BandSpace = 0
    /// </code>
    /// Lines starting with '#' and unknown keys are skipped.
    /// </summary>
    public class OvfFileReader
    {
        private OvfPageParam param = new OvfPageParam();

        /// <summary>Parameters of the page read by the last Open.</summary>
        public OvfPageParam Param
        {
            get { return param; }
        }

        /// <summary>Reads page `page` of the file; throws when the file is not OVF/OVF2 or has no such page.</summary>
        public void Open(string fname, int page)
        {
            string format = OvfFormatCheck.FormatName(fname);
            if (format != "OVF" && format != "OVF2")
            {
                throw new InvalidDataException("Not OVF data: " + fname);
            }
            OvfPageParam p = null;
            int current = -1;
            foreach (string line in File.ReadLines(fname))
            {
                string[] kv = line.Split(new char[] { '=' }, 2);
                if (line.TrimStart().StartsWith("#") || kv.Length != 2)
                {
                    continue;
                }
                string key = kv[0].Trim();
                string val = kv[1].Trim();
                if (string.Equals(key, "Page", StringComparison.OrdinalIgnoreCase))
                {
                    current = int.Parse(val, CultureInfo.InvariantCulture);
                    if (current == page)
                    {
                        p = new OvfPageParam();
                    }
                }
                else if (current == page && string.Equals(key, "BandSpace", StringComparison.OrdinalIgnoreCase))
                {
                    p.BandSpace = double.Parse(val, CultureInfo.InvariantCulture);
                }
            }
            if (p == null)
            {
                throw new InvalidDataException("Page " + page + " is not found: " + fname);
            }
            param = p;
        }

        /// <summary>Open reads what it needs at once, so no file stays open here.</summary>
        public void Close()
        {
        }
    }
}
