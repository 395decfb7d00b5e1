/*
 * Shows, for one side recipe of machine index 0 or 1, its four category file names and the pair
 * recipes in CommonRecipeDir that name it. The owner first fills the per-machine recipe
 * directories and names through SetMachineRecipeDir and SetMachineName, sets CommonRecipeDir, and
 * then calls ShowDialog or ShowRecipe. ShowRecipe reads the recipe and fills the title, grid and
 * pair list. It relies on FindPairRecipes, which reads every *.xcf pair file and compares the name
 * stored for the chosen side.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using Oblelor.McLibs;
using Oblelor.ControlTools;
using Oblelor.RecipeFile;

namespace Oblelor.RecipeEditorWinLib
{
    /// <summary>
    /// レシピビューワ。片面レシピのカテゴリファイル名と、そのレシピを使うペアレシピ
    /// (CommonRecipeDir の *.xcf) の一覧を表示する。
    /// </summary>
    public class RecipeViewerForm : Form
    {
        private const int NumMachine = 2;

        private Label titleLabel;
        private DataGridView categoryGridView;
        private Label pairLabel;
        private ListBox pairListBox;
        /// <summary>
        /// Indexed by machine. Both start empty, so an unset directory gives a path made of the
        /// separator and the recipe name only.
        /// </summary>
        private string[] recipeDir = { string.Empty, string.Empty };
        private string[] machineName = { string.Empty, string.Empty };
        private DimMsg dimMsg = null;
        private AlarmMsg alarmMsg = null;

        /// <summary>ペアレシピのディレクトリ</summary>
        public string CommonRecipeDir = string.Empty;

        public RecipeViewerForm()
        {
            titleLabel = new Label();
            categoryGridView = new DataGridView();
            pairLabel = new Label();
            pairListBox = new ListBox();
            SuspendLayout();
            categoryGridView.Name = "categoryGridView";
            pairListBox.Name = "pairListBox";
            titleLabel.Dock = DockStyle.Top;
            titleLabel.Height = 32;
            titleLabel.TextAlign = ContentAlignment.MiddleLeft;
            categoryGridView.Dock = DockStyle.Top;
            categoryGridView.Height = 190;
            categoryGridView.ReadOnly = true;
            categoryGridView.AllowUserToAddRows = false;
            categoryGridView.RowHeadersVisible = false;
            categoryGridView.Columns.Add("Category", "カテゴリ");
            categoryGridView.Columns.Add("FileName", "ファイル名");
            categoryGridView.Columns[0].Width = 160;
            categoryGridView.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            pairLabel.Dock = DockStyle.Top;
            pairLabel.Height = 28;
            pairLabel.Text = "ペアレシピファイル :";
            pairLabel.TextAlign = ContentAlignment.BottomLeft;
            pairListBox.Dock = DockStyle.Fill;
            // Docking follows the reverse order of addition: titleLabel, added last, sits on top,
            // then the grid and pairLabel, and the list box fills the rest. Reordering these calls
            // changes the stacking.
            Controls.Add(pairListBox);
            Controls.Add(pairLabel);
            Controls.Add(categoryGridView);
            Controls.Add(titleLabel);
            Font = new Font("MS UI Gothic", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            Text = "レシピビューワ";
            ClientSize = new Size(560, 460);
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
        }

        public DimMsg Message { set { dimMsg = value; } }
        public AlarmMsg AlarmMessage { set { alarmMsg = value; } }

        public void SetMachineRecipeDir(int idx, string dir)
        {
            // An index that IsMachineIdxOK rejects is ignored without error, and null is stored as
            // an empty string.
            if (OblelorEnvParamCommon.IsMachineIdxOK(idx)) recipeDir[idx] = dir ?? string.Empty;
        }

        public void SetMachineName(int idx, string name)
        {
            if (OblelorEnvParamCommon.IsMachineIdxOK(idx)) machineName[idx] = name ?? string.Empty;
        }

        /// <summary>
        /// Reads recipe (a side recipe of machine 0 = front or 1 = back) and shows it modally.
        /// Throws when the recipe cannot be read.
        /// </summary>
        public DialogResult ShowDialog(IWin32Window owner, int machine, string recipe)
        {
            // An exception from ShowRecipe propagates before the form is shown.
            ShowRecipe(machine, recipe);
            return ShowDialog(owner);
        }

        /// <summary>
        /// Fills the viewer with the recipe's categories and the pair recipes that use it.
        /// </summary>
        public void ShowRecipe(int machine, string recipe)
        {
            // Checking before indexing turns a bad machine index into InvalidValueException
            // instead of an index error.
            if (!OblelorEnvParamCommon.IsMachineIdxOK(machine)) throw new InvalidValueException("machine=" + machine);
            string path = recipeDir[machine] + Path.DirectorySeparatorChar + recipe;
            RecipeFile.RecipeFile rcp = new RecipeFile.RecipeFile();
            // The read happens before any control is touched, so a failed read leaves the previous
            // content on screen.
            if (!rcp.ReadRecipe(path)) throw new OblelorException(path, rcp.errMsg);

            titleLabel.Text = machineName[machine] + " : " + recipe;
            // Rows are cleared so that repeated calls on the same form do not stack categories.
            categoryGridView.Rows.Clear();
            categoryGridView.Rows.Add(MsgNoToString.ToMsg(dimMsg, 33303, "位置決め"), rcp.PosName);
            categoryGridView.Rows.Add(MsgNoToString.ToMsg(dimMsg, 33304, "ビーム制御"), rcp.BeamName);
            categoryGridView.Rows.Add(MsgNoToString.ToMsg(dimMsg, 33044, "アライメント"), rcp.AlignName);
            categoryGridView.Rows.Add(MsgNoToString.ToMsg(dimMsg, 33305, "描画補正"), rcp.PlotName);
            pairLabel.Text = MsgNoToString.ToMsg(dimMsg, 33314, "ペアレシピファイル").AddLastStr(" :");

            pairListBox.Items.Clear();
            foreach (string pair in FindPairRecipes(machine, recipe)) pairListBox.Items.Add(pair);
        }

        /// <summary>
        /// ペアレシピのうち、指定面にこのレシピを使うもののファイル名。
        /// </summary>
        public List<string> FindPairRecipes(int machine, string recipe)
        {
            List<string> list = new List<string>();
            // An unset or missing directory gives an empty list, not an error.
            if (string.IsNullOrEmpty(CommonRecipeDir) || !Directory.Exists(CommonRecipeDir)) return list;
            string[] files = Directory.GetFiles(CommonRecipeDir, "*.xcf");
            // Sorting ignores case and culture, so the list order does not depend on how the file
            // system enumerates the files.
            Array.Sort(files, StringComparer.OrdinalIgnoreCase);
            foreach (string f in files) {
                PairRecipeFile pr = new PairRecipeFile();
                // Pair files that fail to read are skipped without notice.
                if (!pr.Read(f)) continue;
                // Machine 0 matches the top recipe name; any other index matches the bottom one.
                string name = machine == 0 ? pr.TopName : pr.BottomName;
                if (CompareString.Lower(name, recipe)) list.Add(Path.GetFileName(f));
            }
            return list;
        }
    }
}
