/*
 * Pairs a name with a value of any type, an optional number and optional extra data, mainly for
 * display. Only ToString adds any behaviour.
 */
using System;

namespace Oblelor.McLibs
{
    /// <summary>
    /// 名前と値（と付加情報）の組
    /// </summary>
    [Serializable]
    public class NameValueParam
    {
        public int No { get; set; }
        public string Name { get; set; }
        public object Value { get; set; }
        public object ExtInfo { get; set; }

        public NameValueParam()
        {
            // Name starts out empty rather than null. Value and ExtInfo stay null and No stays 0.
            Name = string.Empty;
        }

        public NameValueParam(string name, object value)
        {
            Name = name;
            Value = value;
        }

        public NameValueParam(string name, object value, object extInfo)
        {
            Name = name;
            Value = value;
            ExtInfo = extInfo;
        }

        public override string ToString()
        {
            // A null Value prints as nothing, giving "name = ". A null Name, which the other
            // constructors accept, prints as nothing before the " = ".
            return Name + " = " + (Value != null ? Value.ToString() : string.Empty);
        }
    }
}
