/*
 * Wraps a Top/Bottom/Unknown face value that Parse builds from loosely written text, with copy and
 * string forms. Parse and each constructor return a new instance.
 */
using System;

namespace Oblelor.McLibs
{
    /// <summary>
    /// 面指定（レポートの Surface）。Top / Bottom / Unknown。
    /// </summary>
    [Serializable]
    public class BoardFace
    {
        public enum FaceID
        {
            Unknown,
            Top,
            Bottom,
        }

        public FaceID Value { get; set; }

        public BoardFace()
        {
            Value = FaceID.Unknown;
        }

        public BoardFace(FaceID value)
        {
            Value = value;
        }

        /// <summary>"top"/"front"/"0" → Top, "bottom"/"bot"/"back"/"1" → Bottom, それ以外 Unknown</summary>
        public static BoardFace Parse(string s)
        {
            // Null becomes empty, then the text is trimmed and lowered, so " TOP " and "Top" both
            // give Top; anything unmatched, empty included, gives Unknown.
            switch ((s ?? string.Empty).Trim().ToLower())
            {
                case "top":
                case "front":
                case "0":
                    return new BoardFace(FaceID.Top);
                case "bottom":
                case "bot":
                case "back":
                case "1":
                    return new BoardFace(FaceID.Bottom);
                default:
                    return new BoardFace(FaceID.Unknown);
            }
        }

        public void CopyFrom(BoardFace src)
        {
            if (src == null) throw new ArgumentNullException("BoardFace.CopyFrom: src is null.");
            Value = src.Value;
        }

        public override string ToString()
        {
            // Gives the enum name ("Top", "Bottom" or "Unknown"), not the text that was parsed.
            return Value.ToString();
        }
    }
}
