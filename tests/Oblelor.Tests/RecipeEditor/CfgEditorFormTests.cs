/*
 * Drives the plot, position and beam editor forms inside UiDriver.Run against files in a
 * RecipeTree. Each test first enters a value the editor should refuse and records the
 * ErrorProvider text or the message shown. It then enters a valid value, saves with the tool strip
 * button and reads the file back with the matching recipe file class.
 */
using System.IO;
using System.Windows.Forms;
using Oblelor.ControlTools;
using Oblelor.RecipeEditorWinLib;
using Oblelor.RecipeFile;
using Xunit;

namespace Oblelor.Tests.RecipeEditor
{
    /// <summary>
    /// The plot, position and beam recipe dialogs: read, change a value, save, read back; an
    /// out-of-range entry is refused by the editor's own check.
    /// </summary>
    [Collection("RecipeEditorUi")]
    public class CfgEditorFormTests
    {
        /// <summary>
        /// Reads the editor's private errorProvider and the control named by label through
        /// UiDriver.Field, and returns the error text set on that control. An empty string means no
        /// error is shown.
        /// </summary>
        private static string errorOn(Control editor, string label)
        {
            return ((ErrorProvider)UiDriver.Field(editor, "errorProvider")).GetError((Control)UiDriver.Field(editor, label));
        }

        [Fact]
        public void PlotCfgEditorForm_EditSaveReadBack_PitchOutOfRangeMarked()
        {
            using (RecipeTree tree = new RecipeTree()) {
                string file = Path.Combine(tree.Mdir[0].PlotDir, "PLOT0.cfg");
                string error = null;
                UiDriver ui = new UiDriver();
                ui.Run(() => {
                    PlotCfgEditorForm form = new PlotCfgEditorForm();
                    form.SetInfo(file);
                    PlotConfigEditor editor = UiDriver.Find<PlotConfigEditor>(form, "cfgEditor");
                    NumUpDown pitch = UiDriver.Find<NumUpDown>(form, "plotPitchUpDown");
                    // 150 is out of range, so the pitch label gets an error, which is recorded
                    // before 12.5 is typed; 12.5 is the value saved.
                    pitch.Text = "150";
                    error = errorOn(editor, "plotPitchLabel");
                    pitch.Text = "12.5";
                    UiDriver.ClickTool(form, "saveStripButton");
                    form.Dispose();
                });
                Assert.False(string.IsNullOrEmpty(error));
                OblelorPlotCfgFile cfg = new OblelorPlotCfgFile();
                cfg.Read(file);
                Assert.Equal(12.5, cfg.PlotPitch);
                Assert.True(File.Exists(file));
            }
        }

        [Fact]
        public void PlotCfgEditorForm_ChangeLabelAfterOpen_SaveKeepsDirection()
        {
            using (RecipeTree tree = new RecipeTree()) {
                string file = Path.Combine(tree.Mdir[0].PlotDir, "PLOT0.cfg");
                UiDriver ui = new UiDriver();
                ui.Run(() => {
                    PlotCfgEditorForm form = new PlotCfgEditorForm();
                    form.SetInfo(file);
                    // ChangeLabel is called after SetInfo, and the direction saved afterwards is
                    // expected to read back as RoundTrip.
                    form.ChangeLabel();
                    UiDriver.ClickTool(form, "saveStripButton");
                    form.Dispose();
                });
                OblelorPlotCfgFile cfg = new OblelorPlotCfgFile();
                cfg.Read(file);
                Assert.Equal(PlotDirection.RoundTrip, cfg.PlotDirection.Value);
            }
        }

        [Fact]
        public void PositionCfgEditorForm_HeadsFromBootFile_EditSaveReadBack()
        {
            using (RecipeTree tree = new RecipeTree()) {
                string file = Path.Combine(tree.Mdir[0].PositionDir, "POS0.cfg");
                string error = null;
                UiDriver ui = new UiDriver();
                ui.Run(() => {
                    PositionCfgEditorForm form = new PositionCfgEditorForm();
                    form.ConfigPath = tree.Mdir[0].FsConfig;
                    form.SetBootFile("boot.txt");          // 4 heads
                    // The head count from the boot file is applied before the recipe is loaded.
                    // Against it, 5 heads are marked as an error and 3 are saved.
                    form.UpdateHeadAndBand();
                    form.SetInfo(file);
                    PositionCfgEditor editor = UiDriver.Find<PositionCfgEditor>(form, "cfgEditor");
                    NumUpDown heads = UiDriver.Find<NumUpDown>(form, "useHeadUpDown");
                    heads.Text = "5";
                    error = errorOn(editor, "useHeadLabel");
                    heads.Text = "3";
                    UiDriver.ClickTool(form, "saveStripButton");
                    form.Dispose();
                });
                Assert.False(string.IsNullOrEmpty(error));
                OblelorPositionCfgFile cfg = new OblelorPositionCfgFile();
                cfg.Read(file);
                Assert.Equal(3, cfg.UseHead);
            }
        }

        [Fact]
        public void BeamCfgEditorForm_KeypadEditSaveReadBack_OutOfRangeShowsError()
        {
            using (RecipeTree tree = new RecipeTree()) {
                string file = Path.Combine(tree.Mdir[1].BeamDir, "BEAM1.cfg");
                UiDriver ui = new UiDriver();
                // The entries go out in double-click order: 1.25 to row 2 and 150 to row 3. 150 is
                // refused with a message, so HeadCorrect[3] reads back as 0.0.
                ui.Keypad("1.25").Keypad("150");
                ui.Run(() => {
                    BeamCfgEditorForm form = new BeamCfgEditorForm();
                    form.SetInfo(file);
                    DataGridView grid = UiDriver.Find<DataGridView>(form, "gridView");
                    UiDriver.DoubleClickCell(grid, 2, 1);
                    UiDriver.DoubleClickCell(grid, 3, 1);
                    UiDriver.ClickTool(form, "saveStripButton");
                    form.Dispose();
                });
                Assert.Contains(ui.Messages, m => m.Contains("150"));
                OblelorBeamCfgFile cfg = new OblelorBeamCfgFile();
                cfg.Read(file);
                Assert.Equal(1.25, cfg.HeadCorrect[2]);
                Assert.Equal(0.0, cfg.HeadCorrect[3]);
            }
        }
    }
}
