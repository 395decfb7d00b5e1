using System;

namespace Oblelor.RecipeEditorWinLib
{
    /// <summary>
    /// Apply of a recipe editor: the chosen file name (" " when none) and the grid cell it belongs to.
    /// </summary>
    public class RecipeEditorApplyEventArgs : EventArgs
    {
        public string name;
        public int rowIndex;
        public int colIndex;

        public RecipeEditorApplyEventArgs(string name, int rowIndex, int colIndex)
        {
            this.name = name;
            this.rowIndex = rowIndex;
            this.colIndex = colIndex;
        }
    }
}
