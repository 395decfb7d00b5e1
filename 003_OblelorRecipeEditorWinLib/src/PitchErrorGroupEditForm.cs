/*
 * Shows the pitch-error-group editing panel full-size in a fixed form. The owner reaches the panel
 * through PitchErrorEdit, passes message tables through ChangeLabel, and opens a file with the
 * ShowDialog overload, which loads the file before showing the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Oblelor.McLibs;

namespace Oblelor.RecipeEditorWinLib
{
    /// <summary>
    /// ピッチエラーグループ編集画面。PitchErrorGroupEditWinLib を載せる。
    /// </summary>
    public class PitchErrorGroupEditForm : Form
    {
        private PitchErrorGroupEditWinLib peEdit;

        public PitchErrorGroupEditForm()
        {
            peEdit = new PitchErrorGroupEditWinLib();
            SuspendLayout();
            peEdit.Dock = DockStyle.Fill;
            Text = "ピッチエラーグループ編集";
            ClientSize = new Size(760, 480);
            ShowInTaskbar = false;
            Controls.Add(peEdit);
            ResumeLayout(false);
        }

        /// <summary>The hosted panel.</summary>
        public PitchErrorGroupEditWinLib PitchErrorEdit
        {
            get { return peEdit; }
        }

        public void ChangeLabel(DimMsg dim, AlarmMsg alarm)
        {
            peEdit.ChangeLabel(dim, alarm);
        }

        /// <summary>
        /// Loads the pitch-error file into the panel and shows the form modally.
        /// </summary>
        public DialogResult ShowDialog(IWin32Window owner, string fname)
        {
            // Loading comes first, so an exception from LoadFile leaves the form unshown; the
            // title then becomes the bare file name, replacing the fixed caption.
            peEdit.LoadFile(fname);
            Text = System.IO.Path.GetFileName(fname);
            return ShowDialog(owner);
        }
    }
}
