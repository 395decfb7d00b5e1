/*
 * Drives a JobWinControl against a job tree written into a temporary JobInfoTestDir. Each test
 * writes pairing (.par) and report files, builds the control with NewControl, then works its
 * filter box and grids and checks the grid rows and the events the control raises. ClickRow and
 * PressEnter call protected WinForms handlers by reflection, because the control is never shown
 * and gets no real input. The only state that reaches across tests is the static
 * OblelorEnvParamEDi.DefaultFileName, which NewControl sets again each time.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Oblelor.JobInfoLib;
using Oblelor.McLibs;
using Xunit;

namespace Oblelor.Tests.JobInfoLib
{
    public class JobWinControlTests
    {
        /// <summary>
        /// Builds a control rooted in dir. The environment file name is pointed at
        /// Settings/none.txt before the constructor runs, and the common, init and recipe paths are
        /// set before BaseDir and InitializeLayout run. The test fails right here if BaseDir
        /// returns false for the Jobs folder. ovfMode turns on the OVF-selection layout that the
        /// OVF grid test uses.
        /// </summary>
        private static JobWinControl NewControl(JobInfoTestDir dir, bool ovfMode = false)
        {
            OblelorEnvParamEDi.DefaultFileName = dir["Settings/none.txt"];
            JobWinControl ctl = new JobWinControl();
            ctl.CommonPath = dir["Settings"];
            ctl.CommonInitPath = dir["Settings/Init"];
            ctl.CommonRcpPath = dir["Settings/Recipe"];
            Assert.True(ctl.BaseDir(dir["Jobs"]));
            ctl.OvfSelectionMode = ovfMode;
            ctl.InitializeLayout();
            return ctl;
        }

        /// <summary>
        /// Searches every nested child, because searchAll is true, and takes the first match. An
        /// unknown name throws IndexOutOfRangeException from the [0] on the empty array rather than
        /// returning null, and a wrong T throws InvalidCastException.
        /// </summary>
        private static T Find<T>(Control ctl, string name) where T : Control
        {
            return (T)ctl.Controls.Find(name, true)[0];
        }

        /// <summary>What a mouse click on a grid row does: select the row, then CellClick.</summary>
        private static void ClickRow(DataGridView grid, int row)
        {
            // Clearing first leaves exactly one selected row, so handlers that read the grid's
            // selection see this row and not an earlier pick.
            grid.ClearSelection();
            grid.Rows[row].Selected = true;
            // OnCellClick is protected, so it is reached by reflection. The event arguments name
            // column 0 of the given row.
            typeof(DataGridView).GetMethod("OnCellClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(grid, new object[] { new DataGridViewCellEventArgs(0, row) });
        }

        private static void PressEnter(TextBox box)
        {
            // OnKeyPress is protected on Control. A KeyChar of '\r' is what a pressed Enter key
            // produces, so this raises KeyPress as if Enter were typed into the box.
            typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(box, new object[] { new KeyPressEventArgs('\r') });
        }

        [Fact]
        public void FilterListsProducts_ProductFillsPairs_PairClickRaisesOnPairSelected()
        {
            using (JobInfoTestDir dir = new JobInfoTestDir())
            {
                // ABC-1 has one pair. ABC-2 has two pairs split by the bare '#' line; its first
                // Top carries a report path after the comma, and its first Bottom is none.
                dir.Write("Jobs/ABC-1/Info/ABC-1.par", "Top=Data/a.ovf", "Bottom=Data/b.ovf");
                dir.Write("Jobs/ABC-2/Info/ABC-2.par",
                    "Top=Data/c.ovf,Info/c.rpt", "Bottom=none", "#", "Top=Data/d.ovf", "Bottom=Data/e.ovf");
                dir.WriteReport("Jobs/ABC-2/Info/c.rpt", "BKC77", "RCP-T");
                dir.Write("Jobs/ABC-3/readme.txt", "no Info folder: not a product");
                dir.Write("Jobs/XYZ-1/Info/XYZ-1.par", "Top=Data/x.ovf");

                JobWinControl ctl = NewControl(dir);
                List<string> selected = new List<string>();
                ctl.OnPairSelected += (name, no) => selected.Add(name + "|" + no);

                // The filter ABC keeps ABC-1 and ABC-2 and leaves out ABC-3, which has no Info
                // folder, and XYZ-1, which does not match. That gives 2 rows, with ABC-2 in row 1.
                Find<TextBox>(ctl, "filterTextBox").Text = "ABC";
                Assert.True(ctl.CreateProductList());
                DataGridView products = Find<DataGridView>(ctl, "productGridView");
                Assert.Equal(2, products.RowCount);
                Assert.Equal("ABC-2", products.Rows[1].Cells[0].Value);
                Assert.Equal("1", products.Rows[1].Cells[1].Value);

                // Clicking ABC-2 fills pairGridView with its two pairs. Row 0 takes BKC77 and
                // RCP-T from c.rpt, and none from its Bottom line; row 1 shows d.ovf by file name
                // only and its number as "2".
                ClickRow(products, 1);
                DataGridView pairs = Find<DataGridView>(ctl, "pairGridView");
                Assert.Equal(2, pairs.RowCount);
                // pair file, BKC, pair no, top data, bottom data, top recipe (from the report) ...
                Assert.Equal("ABC-2", pairs.Rows[0].Cells[0].Value);
                Assert.Equal("BKC77", pairs.Rows[0].Cells["bkcNo"].Value);
                Assert.Equal("2", pairs.Rows[1].Cells["Column11"].Value);
                Assert.Equal("d.ovf", pairs.Rows[1].Cells["Column5"].Value);
                Assert.Equal("RCP-T", pairs.Rows[0].Cells["Column7"].Value);
                Assert.Equal("none", pairs.Rows[0].Cells["Column6"].Value);

                // A click on pair row 1 raises OnPairSelected exactly once, with the full path of
                // ABC-2.par and the zero-based index 1, although the grid shows that pair as "2".
                ClickRow(pairs, 1);
                string pairFile = dir["Jobs/ABC-2/Info/ABC-2.par"];
                Assert.Equal(new[] { pairFile + "|1" }, selected);

                // The pair file it reported reads back the selected pair.
                PairingFile pf = new PairingFile();
                // Reading the reported file resolves Data/d.ovf against the product folder
                // Jobs/ABC-2, so pf[1] is the pair the clicked row showed.
                Assert.True(pf.Read(pairFile));
                Assert.Equal(dir["Jobs/ABC-2/Data/d.ovf"], pf[1].TopName);
            }
        }

        [Fact]
        public void OvfMode_ProductFillsOvfGrid_TopAndBottomClicksRaiseOnOvfSelected()
        {
            using (JobInfoTestDir dir = new JobInfoTestDir())
            {
                dir.Write("Jobs/ABC-1/Info/ABC-1.par", "Top=Data/a.ovf", "Bottom=Data/b.ovf");
                dir.Write("Jobs/ABC-2/Info/ABC-2.par", "Top=Data/c.ovf", "Bottom=none", "#", "Top=Data/d.ovf", "Bottom=Data/e.ovf");
                // With OVF mode on, a product click fills ovfGridView with data files instead of
                // pairs.
                JobWinControl ctl = NewControl(dir, true);
                PairingParameter selected = null;
                ctl.OnOvfSelected += param => selected = param;

                Find<TextBox>(ctl, "filterTextBox").Text = "ABC";
                Assert.True(ctl.CreateProductList());
                ClickRow(Find<DataGridView>(ctl, "productGridView"), 1);
                DataGridView ovfs = Find<DataGridView>(ctl, "ovfGridView");
                // ABC-2 names c.ovf, d.ovf and e.ovf; its none bottom adds no row, which gives
                // three rows with e.ovf in row 2.
                Assert.Equal(3, ovfs.RowCount);
                Assert.Equal("e.ovf", ovfs.Rows[2].Cells["ovfNameColumn"].Value);

                ClickRow(ovfs, 1);  // Top; the face then moves on to Bottom
                // After both clicks, the last parameter reported holds d.ovf as top and e.ovf as
                // bottom, as full paths under Jobs/ABC-2/Data.
                ClickRow(ovfs, 2);
                Assert.Equal(dir["Jobs/ABC-2/Data/d.ovf"], selected.TopName);
                Assert.Equal(dir["Jobs/ABC-2/Data/e.ovf"], selected.BotName);
            }
        }

        [Fact]
        public void EnterOnUnknownJob_RaisesErrorAndClearsPair()
        {
            using (JobInfoTestDir dir = new JobInfoTestDir())
            {
                dir.Write("Jobs/ABC-1/Info/ABC-1.par", "Top=Data/a.ovf");
                JobWinControl ctl = NewControl(dir);
                // Turned on before Enter so that a failed name search is expected to reach
                // OnErrorEvent.
                ctl.ShowProductNameSearchError = true;
                List<string> errors = new List<string>();
                int cleared = 0;
                ctl.OnErrorEvent += msg => errors.Add(msg);
                ctl.OnPairSelClearEvent += (name, no) => cleared++;

                TextBox filter = Find<TextBox>(ctl, "filterTextBox");
                filter.Text = "QQQ";
                // Enter with QQQ searches for a job that does not exist. The product grid must end
                // empty, an error naming QQQ must be raised, and the pair selection must be
                // cleared at least once.
                PressEnter(filter);

                Assert.Equal(0, Find<DataGridView>(ctl, "productGridView").RowCount);
                Assert.Contains(errors, e => e.Contains("QQQ"));
                Assert.True(cleared > 0);
            }
        }

        [Fact]
        public void JobButtonPatternWithBlankFirstName_BuildsTheSecondJobButton()
        {
            using (JobInfoTestDir dir = new JobInfoTestDir())
            {
                dir.Write("Settings/none.txt", "AddJobSearchBtn = true");   // the environment file NewControl reads
                // The pattern file's first line is blank and its second is SR$. SR$ is expected as
                // the text of indexButton41, the second job button.
                dir.Write("Settings/Init/JobNamePattern.txt", "", "SR$");
                JobWinControl ctl = NewControl(dir);
                Assert.Equal("SR$", Find<CheckBox>(ctl, "indexButton41").Text);
            }
        }

        [Fact]
        public void SelectJobName_KeyboardInterlockOn_PicksThePair_ARefreshKeepsIt()
        {
            using (JobInfoTestDir dir = new JobInfoTestDir())
            {
                dir.Write("Jobs/ABC-1/Info/ABC-1.par", "Top=Data/a.ovf");
                // ABC-1 is a prefix of ABC-12, so the pick must land on ABC-1.par itself and not
                // on the longer name.
                dir.Write("Jobs/ABC-12/Info/ABC-12.par", "Top=Data/b.ovf");
                JobWinControl ctl = NewControl(dir);
                // SelectJobName is tested with one product filter, the barcode box hidden and
                // keyboard interlock on; the numeric arguments are passed as they stand.
                ctl.NumOfProductFilters = 1;
                ctl.BarcodeTextBoxVisible = false;
                ctl.SetKbdInterLockMode(true, 5, 100);
                List<string> picked = new List<string>();
                int cleared = 0;
                ctl.OnPairSelectedNext += (name, no, next) => picked.Add(name + "|" + no);
                ctl.OnPairSelClearEvent += (name, no) => cleared++;
                // The job box has had the focus, as on the shown screen.
                typeof(Control).GetMethod("OnEnter", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(Find<TextBox>(ctl, "filterTextBox"), new object[] { System.EventArgs.Empty });

                // Raises OnPairSelectedNext once, with ABC-1's pair file and pair number 0, its
                // only pair.
                ctl.SelectJobName("ABC-1");
                Assert.Equal(new[] { dir["Jobs/ABC-1/Info/ABC-1.par"] + "|0" }, picked);

                // The refresh that the job box's timer runs after the call keeps the pick.
                cleared = 0;
                // cleared was reset just before, so only clears from this refresh count. The
                // refresh must raise no OnPairSelClearEvent and must leave product row 0 selected.
                ctl.CreateProductListByWildCard();
                Assert.Equal(0, cleared);
                Assert.True(Find<DataGridView>(ctl, "productGridView").Rows[0].Selected);
            }
        }
    }
}
