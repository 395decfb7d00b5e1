/*
 * Colours a check box or radio button by its Checked state using two adjustable colours; any other
 * control is left unchanged.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Oblelor.McLibs
{
    /// <summary>
    /// チェックボックス・ラジオボタンの選択状態を背景色で示す
    /// </summary>
    public class CheckBoxColor
    {
        /// <summary>選択時の背景色</summary>
        public Color CheckedColor = Color.GreenYellow;

        /// <summary>非選択時の背景色</summary>
        public Color UncheckedColor = Color.FromKnownColor(KnownColor.Control);

        /// <summary>
        /// CheckBox / RadioButton の Checked に合わせて背景色を変える。その他のコントロールは変えない。
        /// </summary>
        public void ChangeColor(Control ctrl)
        {
            bool check;
            // RadioButton does not derive from CheckBox, so each type is tested separately to read
            // Checked.
            if (ctrl is CheckBox)
            {
                check = ((CheckBox)ctrl).Checked;
            }
            else if (ctrl is RadioButton)
            {
                check = ((RadioButton)ctrl).Checked;
            }
            else
            {
                return;
            }
            // The colour fields are read on each call, so changing CheckedColor takes effect on
            // the next ChangeColor.
            ctrl.BackColor = check ? CheckedColor : UncheckedColor;
        }
    }
}
