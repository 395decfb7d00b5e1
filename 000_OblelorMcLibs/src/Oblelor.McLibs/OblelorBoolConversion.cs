/*
 * Converts between bool and int, and reads on/off words or numbers as bool. ToInt and ToBool are
 * exact inverses only for 0 and 1.
 */
namespace Oblelor.McLibs
{
    /// <summary>
    /// bool の変換
    /// </summary>
    public static class OblelorBoolConversion
    {
        public static int ToInt(bool b)
        {
            return b ? 1 : 0;
        }

        public static bool ToBool(int i)
        {
            // Any value other than zero is true, for example -1 or 2.
            return i != 0;
        }

        /// <summary>true/on/yes/enable(d)/数値≠0 → true、false/off/no/disable(d)/0 → false</summary>
        public static bool TryParse(string s, out bool value)
        {
            // value is false on every path that returns false, including null input.
            value = false;
            if (s == null) return false;
            // The keyword match ignores case and surrounding white space. It is tried before the
            // number parse, so "on" never reaches that parse.
            switch (s.Trim().ToLower())
            {
                case "true":
                case "on":
                case "yes":
                case "enable":
                case "enabled":
                    value = true;
                    return true;
                case "false":
                case "off":
                case "no":
                case "disable":
                case "disabled":
                    value = false;
                    return true;
            }
            double d;
            // Numbers are read in the invariant culture, so "0.0" gives false and "2" or "1e3"
            // give true. A word such as "maybe" returns false.
            if (double.TryParse(s, System.Globalization.NumberStyles.Float,
                System.Globalization.CultureInfo.InvariantCulture, out d))
            {
                value = d != 0;
                return true;
            }
            return false;
        }
    }
}
