/*
 * Error dialog: the shared message dialog with an "エラー" title, misty-rose background and only OK.
 */
using System;
using System.Drawing;

namespace Oblelor.ControlTools
{
    /// <summary>
    /// エラーダイアログ
    /// </summary>
    public class OblelorErrorDialog : OblelorMessageDialog
    {
        public OblelorErrorDialog()
            : base("エラー", Color.MistyRose, false)
        { }
    }
}
