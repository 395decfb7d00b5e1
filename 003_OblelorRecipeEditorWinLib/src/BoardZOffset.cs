using System;

namespace Oblelor.RecipeEditorWinLib
{
    /// <summary>
    /// 基板Z-Offset (スピンドル) 1件: 番号・有効/無効・ラベル。
    /// One line of bzoffset.txt: "BzOffset = no, enable, label".
    /// </summary>
    public class BoardZOffset
    {
        public int No = 0;
        public bool Enabled = false;
        public string Label = string.Empty;

        public BoardZOffset()
        { }

        public BoardZOffset(int no, bool enabled, string label)
        {
            SetOffset(no, enabled, label);
        }

        public void SetOffset(int no, bool enabled, string label)
        {
            No = no;
            Enabled = enabled;
            Label = label ?? string.Empty;
        }

        /// <summary>値部分 "no, enable, label"</summary>
        public string ParamToString()
        {
            return No + ", " + (Enabled ? "true" : "false") + ", " + Label;
        }
    }
}
