/*
 * Opens AlignCfgEditorForm on an align recipe in a RecipeTree and drives it through UiDriver.
 * Keypad answers are queued in order with Keypad and used up by the cell clicks made inside Run,
 * and the messages shown are gathered in ui.Messages. After Run, the file is read back with
 * OblelorAlignCfgFile to see which values were saved and which were refused. Tests in the
 * RecipeEditorUi collection are not run in parallel with each other.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Oblelor.RecipeEditorWinLib;
using Oblelor.RecipeFile;
using Xunit;

namespace Oblelor.Tests.RecipeEditor
{
    [Collection("RecipeEditorUi")]
    public class AlignCfgEditorTests
    {
        [Fact]
        public void EditMarkLimitSaveAndReadBack_OutOfRangeShowsError()
        {
            using (RecipeTree tree = new RecipeTree()) {
                string file = Path.Combine(tree.Mdir[0].AlignDir, "ALIGN0.cfg");
                UiDriver ui = new UiDriver();
                ui.Keypad("0.75")            // score limit of channel 2: in range
                  .Keypad("1.5")             // score limit of channel 1: above 1.0
                  .Keypad("0.25")            // Y pitch-error Max of channel 0
                  .Keypad("0.5");            // Y pitch-error Min of channel 1 above its Max (0.1)
                ui.Run(() => {
                    AlignCfgEditorForm form = new AlignCfgEditorForm();
                    form.SetInfo(file);
                    form.Show();
                    UiDriver.Find<TabControl>(form, "tabControl1").SelectedTab = UiDriver.Find<TabPage>(form, "tabPage4");
                    DataGridView grid = UiDriver.Find<DataGridView>(form, "markLimitGridView");
                    // Keypad entries are taken in queue order, so this double-click on row 1 gets
                    // 0.75 and the next one, on row 0, gets 1.5.
                    UiDriver.DoubleClickCell(grid, 1, 1);
                    UiDriver.DoubleClickCell(grid, 0, 1);
                    DataGridView pe2 = UiDriver.Find<DataGridView>(form, "peGridView2");
                    // The third entry, 0.25, goes through this ClickCell, and the fourth, 0.5,
                    // through the double-click that follows.
                    UiDriver.ClickCell(pe2, 0, 3, 2);
                    UiDriver.DoubleClickCell(pe2, 1, 2);
                    UiDriver.ClickTool(form, "saveStripButton");
                    form.Dispose();
                });
                Assert.Contains(ui.Messages, m => m.Contains("1.5"));
                // 1.5 is refused with a message that names it, and 0.5 fails the Min < Max check.
                Assert.Contains(ui.Messages, m => m.Contains("Min < Max"));

                OblelorAlignCfgFile cfg = new OblelorAlignCfgFile();
                cfg.Read(file);
                Assert.Equal(0.75, cfg.Limit.MarkScoreLimit[1].Min);
                // The refused 1.5 leaves channel 0 at the value a new file has, and the refused
                // 0.5 leaves the Min at -0.1.
                Assert.Equal(new OblelorAlignCfgFile().Limit.MarkScoreLimit[0].Min, cfg.Limit.MarkScoreLimit[0].Min);
                Assert.Equal(0.25, cfg.Limit.PitchErrorLimit[1, 0].Max);
                Assert.Equal(-0.1, cfg.Limit.PitchErrorLimit[1, 1].Min);
            }
        }

        [Fact]
        public void StaticOffsetFromKeypad_IsSaved()
        {
            using (RecipeTree tree = new RecipeTree()) {
                string file = Path.Combine(tree.Mdir[0].AlignDir, "ALIGN0.cfg");
                UiDriver ui = new UiDriver().Keypad("0.35");   // no limits: any value is taken
                ui.Run(() => {
                    AlignCfgEditorForm form = new AlignCfgEditorForm();
                    form.SetInfo(file);
                    // Row 2, column 1 of mechaCorrectGridView takes the keypad value 0.35, which
                    // is saved as StaticOffset.X.
                    UiDriver.DoubleClickCell(UiDriver.Find<DataGridView>(form, "mechaCorrectGridView"), 2, 1);
                    UiDriver.ClickTool(form, "saveStripButton");
                    form.Dispose();
                });
                OblelorAlignCfgFile cfg = new OblelorAlignCfgFile();
                cfg.Read(file);
                Assert.Equal(0.35, cfg.Mecha.StaticOffset.X);
            }
        }

        [Fact]
        public void WholePanelIsReachedByScrolling()
        {
            // No file is loaded; the form is shown only so it lays out. Each named group's bounds
            // are moved into the scroller's coordinates by adding the location of every parent up
            // to the scroller, and must then fit inside its DisplayRectangle.
            new UiDriver().Run(() => {
                using (AlignCfgEditorForm form = new AlignCfgEditorForm()) {
                    form.Show();
                    Control scroller = form.Editor.Parent;
                    // The lower right light group, the pitch-error grids and the thickness box.
                    foreach (string name in new[] { "groupBox12", "pitchErrorGroupBox", "groupBox14" }) {
                        Control c = UiDriver.Find<Control>(scroller, name);
                        Rectangle r = c.Bounds;
                        for (Control p = c.Parent; p != scroller; p = p.Parent) r.Offset(p.Location);
                        Assert.True(scroller.DisplayRectangle.Contains(r), name + " " + r);
                    }
                }
            });
        }
    }
}
