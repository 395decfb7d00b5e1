/*
 * Creates button-style check boxes of a set size, places them in order on an optional panel, and
 * keeps them in a list for indexed access. While ChangeColorEnabled is true, each button's
 * CheckedChanged event recolours it through one shared CheckBoxColor. RefreshButton applies the
 * colours to all buttons at once, for example after colouring is switched back on.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Oblelor.McLibs
{
    /// <summary>
    /// パネルに並べるボタン形式チェックボックスの一覧
    /// </summary>
    public class CheckBoxList
    {
        private Panel panel;
        private List<CheckBox> buttons = new List<CheckBox>();
        private Size buttonSize = new Size(32, 32);
        private CheckBoxColor checkBoxColor = new CheckBoxColor();

        /// <summary>チェック時にボタン色を変える</summary>
        public bool ChangeColorEnabled = true;

        public CheckBoxList(Panel panel)
        {
            this.panel = panel;
        }

        /// <summary>以後に追加するボタンの大きさ</summary>
        public void ButtonSize(int width, int height)
        {
            // Buttons that already exist keep their size; only later AddPanelNewButton calls use
            // the new one.
            buttonSize = new Size(width, height);
        }

        /// <summary>
        /// ボタンを追加してパネルに置く。tag はボタンの Tag（インデックス文字）になる。
        /// </summary>
        public CheckBox AddPanelNewButton(string text, string tag)
        {
            CheckBox button = new CheckBox();
            button.Appearance = Appearance.Button;
            button.TextAlign = ContentAlignment.MiddleCenter;
            button.Size = buttonSize;
            button.Margin = new Padding(3);
            // Font size follows button height: a 32-pixel button gets 32 / 3 ≈ 10.7, and any
            // button under 24 pixels is held at the 8-point minimum.
            button.Font = new Font("MS UI Gothic", Math.Max(8f, buttonSize.Height / 3f), FontStyle.Bold);
            button.Text = text;
            button.Tag = tag;
            // The count before adding gives the number, so buttons are named indexButton0,
            // indexButton1 and so on.
            button.Name = "indexButton" + buttons.Count;
            button.CheckedChanged += new EventHandler(button_CheckedChanged);
            buttons.Add(button);
            // With a null panel the button is still listed and returned, but it is not shown.
            if (panel != null)
            {
                panel.Controls.Add(button);
            }
            return button;
        }

        private void button_CheckedChanged(object sender, EventArgs e)
        {
            if (ChangeColorEnabled)
            {
                checkBoxColor.ChangeColor((CheckBox)sender);
            }
        }

        public CheckBox this[int idx]
        {
            get { return buttons[idx]; }
        }

        public int Count
        {
            get { return buttons.Count; }
        }

        /// <summary>チェックされているボタン（なければ null）</summary>
        public List<CheckBox> GetCheckedButton()
        {
            List<CheckBox> list = new List<CheckBox>();
            foreach (CheckBox button in buttons)
            {
                if (button.Checked) list.Add(button);
            }
            // Returns null rather than an empty list when nothing is checked, so callers must test
            // for null.
            return list.Count > 0 ? list : null;
        }

        /// <summary>ボタンの色を現在のチェック状態に合わせ、パネルを再描画する</summary>
        public void RefreshButton()
        {
            foreach (CheckBox button in buttons)
            {
                if (ChangeColorEnabled)
                {
                    checkBoxColor.ChangeColor(button);
                }
            }
            if (panel != null)
            {
                panel.Refresh();
            }
        }
    }
}
