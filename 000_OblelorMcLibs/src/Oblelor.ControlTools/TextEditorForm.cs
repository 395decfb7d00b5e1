/*
 * Hosts one TextEditWinControl in a non-modal window that Show(fname) fills and raises to the
 * front. A user close only hides it, so the same instance and its text survive to be shown again.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Oblelor.McLibs;

namespace Oblelor.ControlTools
{
    /// <summary>
    /// テキストエディタ画面 (非モーダル)。Closing only hides it, so the owner can show it again.
    /// </summary>
    public class TextEditorForm : Form
    {
        public TextEditWinControl editWinControl;

        public TextEditorForm()
        {
            Text = "テキストエディタ";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(700, 560);
            editWinControl = new TextEditWinControl();
            editWinControl.Dock = DockStyle.Fill;
            Controls.Add(editWinControl);
        }

        public void ChangeLabel(DimMsg dim, AlarmMsg alarm)
        {
            editWinControl.ChangeLabel(dim, alarm);
        }

        /// <summary>
        /// Opens the file in the editor and shows the window.
        /// </summary>
        public void Show(string fname)
        {
            // The caption becomes the bare file name, replacing the default title.
            editWinControl.OpenFile(fname);
            Text = System.IO.Path.GetFileName(fname);
            Show();
        }

        /// <summary>
        /// Hides the inherited Show; a call through a Form reference reaches base Show without
        /// Activate.
        /// </summary>
        public new void Show()
        {
            base.Show();
            Activate();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Only user closes are cancelled; other reasons, such as application exit, still close
            // the form.
            if (e.CloseReason == CloseReason.UserClosing) {
                e.Cancel = true;
                Hide();
            }
            base.OnFormClosing(e);
        }
    }
}
