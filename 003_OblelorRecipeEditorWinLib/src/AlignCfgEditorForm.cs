using System;
using System.IO;
using System.Windows.Forms;

using Oblelor.RecipeFile;

namespace Oblelor.RecipeEditorWinLib
{
    /// <summary>
    /// アライメントレシピ編集画面。AlignCfgEditor を載せ、レシピ (*.cfg) を読み・保存する。
    /// The flow follows PlotCfgEditorForm: ShowDialog(name, row, col) reads the file, the toolbar
    /// saves the panel values, Apply reports the file to the pair-recipe grid.
    /// </summary>
    public class AlignCfgEditorForm : EditorBaseForm
    {
        private AlignCfgEditor cfgEditor;
        private OblelorAlignCfgFile cfg = null;

        public AlignCfgEditorForm()
        {
            InitializeComponent();
            Text = "アライメントレシピ編集";
            cfg = new OblelorAlignCfgFile();
            UseCfgFile(NewFile, SetInfo, save);
        }

        private void InitializeComponent()
        {
            cfgEditor = new AlignCfgEditor();
            Panel scrollPanel = new Panel();
            SuspendLayout();
            // The panel keeps its own font (the form's would scale it up) and size. A plain Panel
            // scrolls it where the window is smaller: Mono scrolls a scrolling UserControl when a
            // grid in it takes the focus, and the second press of a double-click then lands on
            // another point of the grid and is no double-click.
            cfgEditor.Font = DefaultFont;
            cfgEditor.Name = "cfgEditor";
            scrollPanel.AutoScroll = true;
            scrollPanel.Dock = DockStyle.Fill;
            scrollPanel.Controls.Add(cfgEditor);
            ClientSize = new System.Drawing.Size(900, 700);
            Controls.Add(scrollPanel);
            Name = "AlignCfgEditorForm";
            StartPosition = FormStartPosition.CenterParent;
            Controls.SetChildIndex(scrollPanel, 0);
            ResumeLayout(false);
        }

        /// <summary>The hosted panel.</summary>
        public AlignCfgEditor Editor
        {
            get { return cfgEditor; }
        }

        /// <summary>
        /// Reads the recipe into the panel; on failure the panel shows a new, unnamed recipe.
        /// </summary>
        public void SetInfo(string fname)
        {
            try {
                rcpPath = Path.GetDirectoryName(fname);
                cfg.Read(fname);
                FileName = fname;
                cfgEditor.RecipePath = rcpPath;
                cfgEditor.Config = cfg;
                cfgEditor.RefreshPanel();
            }
            catch (Exception exc) {
                ShowError(exc.Message);
                NewFile();
            }
        }

        private void NewFile()
        {
            cfg = new OblelorAlignCfgFile();
            cfgEditor.Config = cfg;
            cfgEditor.RefreshPanel();
            FileName = " ";
        }

        private void save(string fname)
        {
            cfgEditor.GetPanelValue();
            cfg = cfgEditor.Config;
            cfg.Save(fname);
        }

        /// <summary>
        /// Passes the environment and unit mode given by the pair-recipe form on to the panel.
        /// </summary>
        public override void UpdateHeadAndBand()
        {
            cfgEditor.EnvParam = EnvParam;
            cfgEditor.PercentageMode = PercentageMode;
        }

        public override void ChangeLabel()
        {
            base.ChangeLabel();
            cfgEditor.AlarmMessage = alarmMsg;
            cfgEditor.Message = dimMsg;
            cfgEditor.EnvParam = EnvParam;
            cfgEditor.PercentageMode = PercentageMode;
            cfgEditor.ChangeLabel();
        }
    }
}
