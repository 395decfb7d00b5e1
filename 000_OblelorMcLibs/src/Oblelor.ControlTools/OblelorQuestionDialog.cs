/*
 * A confirmation dialog: an OblelorMessageDialog whose fixed base arguments are the title 確認 and a
 * light yellow colour.
 */
using System;
using System.Drawing;

namespace Oblelor.ControlTools
{
    /// <summary>
    /// 確認ダイアログ
    /// </summary>
    public class OblelorQuestionDialog : OblelorMessageDialog
    {
        public OblelorQuestionDialog()
            : base("確認", Color.LightYellow, true)
        { }
    }
}
