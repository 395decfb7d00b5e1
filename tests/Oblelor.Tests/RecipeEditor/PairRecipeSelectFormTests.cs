using System;
using System.IO;
using System.Windows.Forms;
using Oblelor.ControlTools;
using Oblelor.RecipeEditorWinLib;
using Xunit;

namespace Oblelor.Tests.RecipeEditor
{
    [Collection("RecipeEditorUi")]
    public class PairRecipeSelectFormTests
    {
        [Fact]
        public void OpenPair_ChangeAndEditCells_SaveWritesSideRecipes()
        {
            using (RecipeTree tree = new RecipeTree()) {
                string[] shown = new string[4];
                string[] edited = new string[2];
                UiDriver ui = new UiDriver();
                // Change mode: pick another position file for the front side.
                ui.On<OpenFileForm>(f => { f.FileName = Path.Combine(tree.Mdir[0].PositionDir, "POSX.cfg"); f.DialogResult = DialogResult.OK; });
                // Edit mode: the plot editor opens on the back plot file; another file is opened and applied.
                ui.On<PlotCfgEditorForm>(f => {
                    edited[0] = f.FileName;
                    f.SetInfo(Path.Combine(tree.Mdir[1].PlotDir, "PLOTB1.cfg"));
                    f.Apply();
                });
                // The front recipe viewer lists the recipe's plot file and the pair recipes using it.
                string[] viewed = new string[2];
                ui.On<RecipeViewerForm>(f => {
                    viewed[0] = (string)UiDriver.Find<DataGridView>(f, "categoryGridView").Rows[3].Cells[1].Value;
                    viewed[1] = (string)UiDriver.Find<ListBox>(f, "pairListBox").Items[0];
                    f.DialogResult = DialogResult.OK;
                });
                ui.Run(() => {
                    PairRecipeSelectForm form = new PairRecipeSelectForm();
                    form.SetMachineDir(0, tree.Mdir[0]);
                    form.SetMachineDir(1, tree.Mdir[1]);
                    form.SetCommonRecipeDir(tree.PairDir);
                    form.SetBootName(0, "boot.txt");
                    form.SetBootName(1, "boot.txt");
                    form.ChangeLabel();
                    form.OpenPairRecipe("PAIR");
                    form.ReadOnly = false;
                    form.Show();

                    DataGridView grid = UiDriver.Find<DataGridView>(form, "dataGridView");
                    shown[0] = (string)grid.Rows[0].Cells[1].Value;
                    shown[1] = (string)grid.Rows[0].Cells[2].Value;
                    shown[2] = (string)grid.Rows[1].Cells[1].Value;
                    shown[3] = (string)grid.Rows[4].Cells[2].Value;

                    UiDriver.Find<RadioButton>(form, "modeRadioButton2").Checked = true;
                    UiDriver.ClickCell(grid, 1, 1, 2);
                    UiDriver.Find<RadioButton>(form, "modeRadioButton3").Checked = true;
                    UiDriver.ClickCell(grid, 4, 2, 2);
                    edited[1] = (string)grid.Rows[4].Cells[2].Value;
                    UiDriver.ClickCell(grid, 0, 0, 1); // (a click that would end a text edit of the cell)

                    UiDriver.ClickTool(form, "saveStripButton");
                    UiDriver.ClickTool(form, "topRecipeViewButton");
                    form.Dispose();
                });
                Assert.Equal(new[] { "FRONT.xcf", "BACK.xcf", "POS0.cfg", "PLOT1.cfg" }, shown);
                Assert.Equal(Path.Combine(tree.Mdir[1].PlotDir, "PLOT1.cfg"), edited[0]);
                Assert.Equal("PLOTB1.cfg", edited[1]);
                Assert.Equal(new[] { "PLOT0.cfg", "PAIR.xcf" }, viewed);

                Oblelor.RecipeFile.PairRecipeFile pair = new Oblelor.RecipeFile.PairRecipeFile();
                Assert.True(pair.Read(Path.Combine(tree.PairDir, "PAIR.xcf")));
                Assert.Equal("FRONT.xcf", pair.TopName);
                Oblelor.RecipeFile.RecipeFile front = new Oblelor.RecipeFile.RecipeFile();
                Oblelor.RecipeFile.RecipeFile back = new Oblelor.RecipeFile.RecipeFile();
                Assert.True(front.ReadRecipe(Path.Combine(tree.Mdir[0].RecipeDir, "FRONT.xcf")));
                Assert.True(back.ReadRecipe(Path.Combine(tree.Mdir[1].RecipeDir, "BACK.xcf")));
                Assert.Equal("POSX.cfg", front.PosName);
                Assert.Equal("PLOTB1.cfg", back.PlotName);
                Assert.Equal("PLOT0.cfg", front.PlotName);
            }
        }
            [Fact]
        public void Save_WithEmptyCategory_ShowsErrorAndWritesNothing()
        {
            using (RecipeTree tree = new RecipeTree()) {
                string back = Path.Combine(tree.Mdir[1].RecipeDir, "BACK.xcf");
                string before = File.ReadAllText(back);
                File.WriteAllText(back, before.Replace("Beam = BEAM1.cfg", "Beam = "));
                string pair = Path.Combine(tree.PairDir, "PAIR.xcf");
                DateTime stamp = File.GetLastWriteTimeUtc(pair);
                UiDriver ui = new UiDriver();
                ui.Run(() => {
                    PairRecipeSelectForm form = new PairRecipeSelectForm();
                    form.SetMachineDir(0, tree.Mdir[0]);
                    form.SetMachineDir(1, tree.Mdir[1]);
                    form.SetCommonRecipeDir(tree.PairDir);
                    form.ChangeLabel();
                    form.OpenPairRecipe(pair);
                    form.ReadOnly = false;
                    UiDriver.ClickTool(form, "saveStripButton");
                    form.Dispose();
                });
                // The save question is answered OK; then the missing beam recipe is reported.
                Assert.Contains(ui.Messages, m => m.Contains("ビーム制御レシピを指定してください。"));
                Assert.Equal(stamp, File.GetLastWriteTimeUtc(pair));
            }
        }
    }
}
