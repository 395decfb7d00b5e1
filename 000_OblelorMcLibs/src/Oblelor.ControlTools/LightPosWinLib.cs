/*
 * A small panel whose two radio buttons choose the light position, with High selected at start;
 * SetPosition and GetPosition map LightPosition values to the buttons and back.
 */
using System;
using Oblelor.McLibs.Values;
using System.Drawing;
using System.Windows.Forms;

namespace Oblelor.ControlTools
{
    /// <summary>
    /// 照明位置 (High / Low) の選択パネル。
    /// </summary>
    public class LightPosWinLib : UserControl
    {
        private RadioButton highRadioButton;
        private RadioButton lowRadioButton;

        public LightPosWinLib()
        {
            highRadioButton = new RadioButton();
            highRadioButton.Text = "High";
            highRadioButton.Location = new Point(4, 4);
            highRadioButton.AutoSize = true;
            highRadioButton.Checked = true;
            lowRadioButton = new RadioButton();
            lowRadioButton.Text = "Low";
            lowRadioButton.Location = new Point(4, 40);
            lowRadioButton.AutoSize = true;
            // Both buttons share this control as their container, so checking one unchecks the
            // other.
            Controls.Add(highRadioButton);
            Controls.Add(lowRadioButton);
            Size = new Size(80, 89);
        }

        public void SetPosition(LightPosition pos)
        {
            // Both buttons are set from pos, so a LightPosition other than High or Low clears
            // both, and GetPosition then reports High.
            highRadioButton.Checked = (pos == LightPosition.High);
            lowRadioButton.Checked = (pos == LightPosition.Low);
        }

        public LightPosition GetPosition()
        {
            return lowRadioButton.Checked ? LightPosition.Low : LightPosition.High;
        }
    }
}
