/*
 * Information dialog: the shared message dialog with a "情報" title, honeydew background and only
 * OK.
 */
using System;
using System.Drawing;

namespace Oblelor.ControlTools
{
    /// <summary>
    /// 情報ダイアログ
    /// </summary>
    public class OblelorInformationDialog : OblelorMessageDialog
    {
        public OblelorInformationDialog()
            : base("情報", Color.Honeydew, false)
        { }
    }
}
