using System;
using System.IO;
using System.Windows.Forms;

using Oblelor.McLibs;
using Oblelor.RecipeEditorWinLib;

namespace Oblelor.Example
{
    /// <summary>
    /// 003 RecipeEditorWinLib: PairRecipeSelectForm on the sample pair recipe SAMPLE01.xcf under
    /// SampleData/003/Settings/Common/Recipe, with the front (left) and back (right) machine
    /// settings beside it. Choose "Edit" (編集) and double-click a category cell to open its editor;
    /// the editor's 決定 (Apply) writes the chosen file back into the cell. "Change" (変更) picks
    /// another file for a cell; 上書き保存 saves the pair and both side recipes.
    /// </summary>
    public class RecipeEditorPage : UserControl
    {
        private PairRecipeSelectForm pairForm;

        public RecipeEditorPage()
        {
            string settings = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SampleData", "003", "Settings");
            OblelorMachineDir front = new OblelorMachineDir(Path.Combine(settings, "left"));
            OblelorMachineDir back = new OblelorMachineDir(Path.Combine(settings, "right"));

            pairForm = new PairRecipeSelectForm();
            pairForm.SetMachineDir(0, front);
            pairForm.SetMachineDir(1, back);
            pairForm.SetCommonRecipeDir(front.CommonRecipeDir);
            pairForm.SetBootName(0, "boot.txt");
            pairForm.SetBootName(1, "boot.txt");
            pairForm.EnvParam = new OblelorEnvParamEDi();
            pairForm.PercentageMode = false;
            pairForm.ChangeLabel();
            pairForm.OpenPairRecipe("SAMPLE01");

            // Shown inside the page instead of as its own window.
            pairForm.TopLevel = false;
            pairForm.FormBorderStyle = FormBorderStyle.None;
            pairForm.Dock = DockStyle.Fill;
            Controls.Add(pairForm);
            pairForm.Show(false);
            Text = "003 RecipeEditor";
        }
    }
}
