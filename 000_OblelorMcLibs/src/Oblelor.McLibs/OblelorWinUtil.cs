/*
 * Small Windows Forms helpers. They place a control to the left of another, read DataGridView
 * cells as strings or numbers, and read Tag values as text.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

namespace Oblelor.McLibs
{
    /// <summary>
    /// 画面部品の小物ユーティリティ。
    /// </summary>
    public static class OblelorWinUtil
    {
        /// <summary>
        /// Left position that puts ctl so that it ends margin pixels before right's left edge,
        /// e.g. a label placed in front of its input box.
        /// </summary>
        public static int CalcControlLeftFromRight(Control ctl, Control right, int margin)
        {
            // With right.Left 200, ctl.Width 50 and margin 5, the result is 200 - 50 - 5 = 145,
            // which puts ctl's right edge at 195.
            return CalcControlLeftFromRight(ctl, right.Left, margin);
        }

        public static int CalcControlLeftFromRight(Control ctl, int rightPos, int margin)
        {
            return rightPos - ctl.Width - margin;
        }

        /// <summary>セルの値の文字列 (null は "")</summary>
        public static string CellToString(DataGridView grid, int row, int col)
        {
            object v = grid.Rows[row].Cells[col].Value;
            // Both null and DBNull become an empty string, so the numeric readers below need no
            // separate check.
            return (v == null || v == DBNull.Value) ? string.Empty : v.ToString();
        }

        public static int CellToInt(DataGridView grid, int row, int col)
        {
            object v = grid.Rows[row].Cells[col].Value;
            // A cell that already holds a boxed int is returned as is. Anything else is turned
            // into text and parsed in the current culture, so an empty cell or non-numeric text
            // throws FormatException.
            if (v is int) return (int)v;
            return int.Parse(CellToString(grid, row, col).Trim(), CultureInfo.CurrentCulture);
        }

        public static double CellToDouble(DataGridView grid, int row, int col)
        {
            object v = grid.Rows[row].Cells[col].Value;
            // This takes the same path as CellToInt: a boxed double skips parsing. Text is parsed
            // with the current culture's decimal mark, so "1,5" and "1.5" read differently by
            // locale.
            if (v is double) return (double)v;
            return double.Parse(CellToString(grid, row, col).Trim(), CultureInfo.CurrentCulture);
        }

        /// <summary>列の全行の値</summary>
        public static double[] CellToDoubleArray(DataGridView grid, int col)
        {
            double[] a = new double[grid.RowCount];
            // Reads rows 0 to RowCount-1 through CellToDouble, so a single empty or non-numeric
            // cell ends the whole call with an exception.
            for (int i = 0; i < a.Length; i++) a[i] = CellToDouble(grid, i, col);
            return a;
        }

        public static string[] CellToStringArray(DataGridView grid, int col)
        {
            string[] a = new string[grid.RowCount];
            for (int i = 0; i < a.Length; i++) a[i] = CellToString(grid, i, col);
            return a;
        }

        public static void CellDeselectAll(DataGridView grid)
        {
            grid.ClearSelection();
        }

        /// <summary>コントロール (またはツールストリップ項目) の Tag の文字列</summary>
        public static string GetControlTag(object obj)
        {
            object tag = null;
            // Only Control and ToolStripItem are looked at; any other object, including null,
            // gives an empty string.
            if (obj is Control) tag = ((Control)obj).Tag;
            else if (obj is ToolStripItem) tag = ((ToolStripItem)obj).Tag;
            return tag == null ? string.Empty : tag.ToString();
        }
    }
}
