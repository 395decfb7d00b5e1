/*
 * Shows the ring-dimmer editing panel full-size in a fixed form and forwards message tables,
 * environment parameters, percent mode, recipe directory and edit mode straight to it. The
 * ShowDialog overload loads the named file into the panel, titles the form with the bare file
 * name, and only then shows it, so a load exception leaves the form unshown.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Oblelor.McLibs;

namespace Oblelor.RecipeEditorWinLib
{
    /// <summary>
    /// リング調光ファイル編集画面。RingDimmerEditWinLib を載せる。
    /// </summary>
    public class RingDimmerEditForm : Form
    {
        private RingDimmerEditWinLib dimmerEdit;

        public RingDimmerEditForm()
        {
            dimmerEdit = new RingDimmerEditWinLib();
            SuspendLayout();
            dimmerEdit.Dock = DockStyle.Fill;
            Text = "リング調光編集";
            ClientSize = new Size(1000, 480);
            ShowInTaskbar = false;
            Controls.Add(dimmerEdit);
            ResumeLayout(false);
        }

        /// <summary>The hosted panel.</summary>
        public RingDimmerEditWinLib DimmerEdit
        {
            get { return dimmerEdit; }
        }

        /// <summary>
        /// Every setter here only forwards to the panel and the form keeps no copy, so DimmerEdit
        /// reflects the state the panel holds.
        /// </summary>
        public void ChangeLabel(DimMsg dim, AlarmMsg alarm, OblelorEnvParamEDi envParam, bool percentMode)
        {
            dimmerEdit.ChangeLabel(dim, alarm, envParam, percentMode);
        }

        public void SetRecipeDir(string path)
        {
            dimmerEdit.SetRecipeDir(path);
        }

        public void SetEditMode(bool editable)
        {
            dimmerEdit.SetEditMode(editable);
        }

        /// <summary>
        /// Loads the dimmer file into the panel and shows the form modally.
        /// </summary>
        public DialogResult ShowDialog(IWin32Window owner, string fname)
        {
            dimmerEdit.LoadFile(fname);
            Text = System.IO.Path.GetFileName(fname);
            return ShowDialog(owner);
        }
    }
}
