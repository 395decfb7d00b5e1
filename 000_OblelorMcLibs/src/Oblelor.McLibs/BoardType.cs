/*
 * Keeps the layer name as plain text, with "none" when no value is given.
 */
using System;

namespace Oblelor.McLibs
{
    /// <summary>
    /// 層指定（レポートの Layer）。文字列のまま保持する。既定は "none"。
    /// </summary>
    [Serializable]
    public class BoardType
    {
        public string Value { get; set; }

        public BoardType()
        {
            Value = "none";
        }

        public BoardType(string value)
        {
            // Only null or "" become "none"; a value of spaces is trimmed to an empty string, not
            // "none".
            Value = string.IsNullOrEmpty(value) ? "none" : value.Trim();
        }

        public void CopyFrom(BoardType src)
        {
            if (src == null) throw new ArgumentNullException("BoardType.CopyFrom: src is null.");
            Value = src.Value;
        }

        public override string ToString()
        {
            return Value;
        }
    }
}
