/*
 * Tests three recipe grid editors on a UI thread run by UiDriver. Each test writes a source file
 * into a new temp location and hosts the editor in a shown form. It then loads the file, changes
 * cells as a user would and saves to a second file. Finally it reads that file back with the
 * matching recipe file class and checks the kept and changed values. A rejected entry adds one
 * entry to ui.Messages, and the editor still saves.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Oblelor.McLibs;
using Oblelor.RecipeEditorWinLib;
using Oblelor.RecipeFile;
using Xunit;

namespace Oblelor.Tests.RecipeEditor
{
    /// <summary>
    /// The ring-dimmer, pre-alignment and pitch-error grids: load a file, edit a row, save, read back.
    /// </summary>
    [Collection("RecipeEditorUi")]
    public class GridEditorTests
    {
        /// <summary>Types text into a cell as the user does (begin edit, type, end edit).</summary>
        private static void editCell(DataGridView grid, int row, string col, string text)
        {
            // Setting the current cell first makes BeginEdit open that cell. EndEdit commits the
            // typed text through the grid's normal end-of-edit path, so the editor handles the
            // value as it would a user's entry.
            grid.CurrentCell = grid.Rows[row].Cells[col];
            grid.BeginEdit(true);
            grid.EditingControl.Text = text;
            grid.EndEdit();
        }

        private static Form host(Control c)
        {
            // Docking to fill and showing the form give the editor a real, visible form, so the
            // tests search and edit the grid inside a displayed window.
            Form f = new Form();
            c.Dock = DockStyle.Fill;
            f.Controls.Add(c);
            f.Show();
            return f;
        }

        [Fact]
        public void RingDimmer_EditLevelSaveReadBack_OutOfRangeReverted()
        {
            // A Guid in the folder name keeps every run's files apart; the finally block removes
            // the folder even when an assertion fails.
            string dir = Path.Combine(Path.GetTempPath(), "p003_rd_" + System.Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try {
                string src = Path.Combine(dir, "a.rdf"), dst = Path.Combine(dir, "b.rdf");
                // The Dimmer line holds the light position Low, then five groups of four levels.
                // The third group, 9 to 12, is Ring2 in the read-back file, as the 3 read from
                // Ring1[2] below shows.
                File.WriteAllText(src, "RetryCount = 3\nDimmer = Low, 1,2,3,4, 5,6,7,8, 9,10,11,12, 0,0,0,0, 0,0,0,0\n");
                // Four lights, the fourth transmitted: it is shown in the R5 (transmitted) column.
                string boot = Path.Combine(dir, "boot.txt");
                File.WriteAllText(boot, "CamLightColor = yellow, green, green, transmitted\n");
                string r5Header = null;
                UiDriver ui = new UiDriver();
                ui.Run(() => {
                    RingDimmerEditWinLib edit = new RingDimmerEditWinLib();
                    Form f = host(edit);
                    edit.bootCfgpPath = boot;
                    // The boot file path is set before ChangeLabel runs, and the column headers
                    // are checked after it.
                    edit.ChangeLabel(null, null, null, false);
                    edit.LoadFile(src);
                    DataGridView grid = UiDriver.Find<DataGridView>(edit, "gridView");
                    r5Header = grid.Columns["Ch0_R5"].HeaderText;
                    // The two edits split: 14 stays in Ch1_R2 and is saved, while 20 in Ch0_R1 is
                    // rejected. The asserts below still read 1 there.
                    editCell(grid, 0, "Ch1_R2", "14");
                    editCell(grid, 0, "Ch0_R1", "20");
                    edit.SaveFile(dst);
                    f.Dispose();
                });
                // Exactly one message is expected, from the rejected 20; the accepted 14 adds
                // none.
                Assert.Single(ui.Messages);
                RingDimmerFile file = new RingDimmerFile();
                file.Load(dst);
                Assert.Equal(3, file.RetryCount);
                RingDimmer d = file.GetList()[0];
                // The indexes mix rings on purpose: Ring2[1] is the edited cell, and the other
                // three are unedited Ring1 levels from the source file.
                Assert.Equal(new[] { 1, 14, 3, 4 }, new[] { d.Ring1[0], d.Ring2[1], d.Ring1[2], d.Ring1[3] });
                Assert.Equal(Oblelor.McLibs.Values.LightPosition.Low, d.LightPosition);
                Assert.EndsWith("-Transmitted", r5Header);
                // The transmitted label is kept in slot 3, as with five entries green, none, transmitted.
                Assert.Contains("ColorLabel = Y, G, G, Transmitted, -, -", File.ReadAllText(dst));
            }
            finally { Directory.Delete(dir, true); }
        }

        [Fact]
        public void RingDimmer_ThreeLightsFourCameras_ShowsFourthCamera()
        {
            string boot = Path.Combine(Path.GetTempPath(), "p003_rd4_" + System.Guid.NewGuid().ToString("N") + ".txt");
            // With three light colours and NumCam 4, the fourth camera (Ch3) shows R1 to R3 and
            // hides R4 and R5, as the expected array states.
            File.WriteAllText(boot, "CamLightColor = yellow, green, ir\nNumCam = 4\n");
            bool[] shown = null;
            try {
                new UiDriver().Run(() => {
                    RingDimmerEditWinLib edit = new RingDimmerEditWinLib();
                    Form f = host(edit);
                    edit.bootCfgpPath = boot;
                    edit.ChangeLabel(null, null, null, false);
                    DataGridView grid = UiDriver.Find<DataGridView>(edit, "gridView");
                    shown = new[] { "Ch3_R1", "Ch3_R2", "Ch3_R3", "Ch3_R4", "Ch3_R5" }.Select(c => grid.Columns[c].Visible).ToArray();
                    f.Dispose();
                });
                Assert.Equal(new[] { true, true, true, false, false }, shown);
            }
            finally { File.Delete(boot); }
        }

        [Fact]
        public void PreAlignment_EditRowSaveReadBack_RejectedLightStillSaves()
        {
            string dir = Path.Combine(Path.GetTempPath(), "p003_pa_" + System.Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try {
                string src = Path.Combine(dir, "pre.txt"), dst = Path.Combine(dir, "pre2.txt");
                File.WriteAllText(src, "PreAlign = SetA, 1.5, 10, 20, 30, 40, 0.1, 0.2, 0.3, 0.4, 1, 2, 3, 4, 5, 6, 7, 8\n");
                UiDriver ui = new UiDriver();
                ui.Run(() => {
                    PreAlignmentEditWinLib edit = new PreAlignmentEditWinLib();
                    Form f = host(edit);
                    edit.LoadFile(src);
                    DataGridView grid = UiDriver.Find<DataGridView>(edit, "gridView");
                    // This is the one rejected edit, so ui.Messages gets a single entry, yet
                    // SaveFile still writes the file.
                    editCell(grid, 0, "cam2Ring", "150");      // 0..100: reverted to 40
                    editCell(grid, 0, "cam1Spot", "55");
                    edit.SaveFile(dst);
                    f.Dispose();
                });
                Assert.Single(ui.Messages);
                PreAlignSettingFiles file = new PreAlignSettingFiles();
                file.Load(dst);
                PreAlignSettings p = file.GetList()[0];
                Assert.Equal("SetA", p.PreSetName);
                // The 55 typed into cam1Spot replaced the first light level, 10. The other levels
                // are 20, 30 and 40.
                Assert.Equal(new[] { 55, 20, 30, 40 }, p.PreLight);
                Assert.Equal(8.0, p.PreAlignSetting[11]);
            }
            finally { Directory.Delete(dir, true); }
        }

        [Fact]
        public void PitchErrorGroup_KeypadEditSaveReadBack()
        {
            string dir = Path.Combine(Path.GetTempPath(), "p003_pe_" + System.Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try {
                string src = Path.Combine(dir, "a.pes"), dst = Path.Combine(dir, "b.pes");
                // Two scale groups are given. Row 1 is the second group, with range 0.5 to 1 and
                // scales 1.002 and 0.998.
                File.WriteAllText(src, "PitchErrorScale = 1, 0, 0.5, 1.001, 0.999\nPitchErrorScale = 2, 0.5, 1, 1.002, 0.998\n");
                UiDriver ui = new UiDriver();
                // The keypad answer is queued before Run, so clicking the scaleX cell of row 1
                // enters 1.004 through the keypad instead of typed text.
                ui.Keypad("1.004");
                ui.Run(() => {
                    PitchErrorGroupEditWinLib edit = new PitchErrorGroupEditWinLib();
                    Form f = UiDriver.Host(edit, 800, 400);
                    edit.LoadFile(src);
                    DataGridView grid = UiDriver.Find<DataGridView>(edit, "gridView");
                    UiDriver.ClickCell(grid, 1, grid.Columns["scaleX"].Index, 2);
                    edit.SaveFile(dst);
                    f.Dispose();
                });
                PitchErrorScaleList list = new PitchErrorScaleList();
                list.Load(dst);
                Assert.Equal(2, list.PeScaleList.Count);
                PitchErrorScale pe = (PitchErrorScale)list.PeScaleList[1].Value;
                // Only the clicked X scale changes, from 1.002 to 1.004. Y stays 0.998 and the
                // range minimum stays 0.5.
                Assert.Equal(1.004, pe.ScaleXY.X);
                Assert.Equal(0.998, pe.ScaleXY.Y);
                Assert.Equal(0.5, pe.PeRange.Min);
            }
            finally { Directory.Delete(dir, true); }
        }
    }
}
