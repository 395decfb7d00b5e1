/*
 * Edits a fixed-scale file in a form that hosts a FixScaleEdit panel above a bottom button strip.
 * OnLoad gives the panel a fresh FixScale, fills it from RecipePath plus FileName when that file
 * exists, and refreshes the view. saveButton_Click writes that same FixScale object back, first
 * asking for a file through OpenFileForm when FileName holds no name. RecipePath and FileName must
 * be set before the form loads, and failures in loading or saving are shown in an error dialog
 * instead of being thrown.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using Oblelor.McLibs;
using Oblelor.ControlTools;
using Oblelor.Alignment;

namespace Oblelor.RecipeEditorWinLib
{
    /// <summary>
    /// 固定スケールファイル編集画面。Oblelor.Alignment.FixScaleEdit を載せ、RecipePath\FileName の
    /// 固定スケールを読み、保存ボタンで書く。An empty or missing file starts from FixScale's defaults.
    /// </summary>
    public class FixScaleEditForm : Form
    {
        private FixScaleEdit fixScaleEdit;
        private Button saveButton;
        private Button closeButton;
        private Panel buttonPanel;
        private DimMsg dimMsg = null;
        private AlarmMsg alarmMsg = null;

        public string RecipePath = string.Empty;
        public string FileName = string.Empty;

        public FixScaleEditForm()
        {
            fixScaleEdit = new FixScaleEdit();
            saveButton = new Button();
            closeButton = new Button();
            buttonPanel = new Panel();
            SuspendLayout();
            fixScaleEdit.Dock = DockStyle.Fill;
            saveButton.Text = "Save";
            saveButton.SetBounds(4, 4, 100, 32);
            saveButton.Click += new EventHandler(saveButton_Click);
            closeButton.Text = "Close";
            closeButton.SetBounds(110, 4, 100, 32);
            // Close has a DialogResult, so it ends a modal showing with Cancel; Save has none, so
            // the form stays open after saving.
            closeButton.DialogResult = DialogResult.Cancel;
            buttonPanel.Dock = DockStyle.Bottom;
            buttonPanel.Height = 40;
            buttonPanel.Controls.Add(saveButton);
            buttonPanel.Controls.Add(closeButton);
            Text = "固定スケール編集";
            ClientSize = new Size(600, 400);
            ShowInTaskbar = false;
            // The bottom panel is added after the fill panel, so it is docked first and the editor
            // fills only the space above the 40-pixel strip.
            Controls.Add(fixScaleEdit);
            Controls.Add(buttonPanel);
            ResumeLayout(false);
        }

        private string path
        {
            // Plain concatenation: RecipePath C:\Rcp and FileName fs.txt give C:\Rcp\fs.txt.
            get { return RecipePath + Path.DirectorySeparatorChar + FileName; }
        }

        public void ChangeLabel(DimMsg dim, AlarmMsg alarm)
        {
            dimMsg = dim;
            alarmMsg = alarm;
            saveButton.Text = MsgNoToString.ToMsg(dimMsg, 33542, saveButton.Text);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The FixScale is attached before loading, so the panel holds an object even when Load
            // throws or no file exists.
            FixScale fs = new FixScale();
            fixScaleEdit.FixScale = fs;
            try {
                if (!FileUtil.IsNameNone(FileName) && File.Exists(path)) fs.Load(path);
                fixScaleEdit.UpdateView();
            }
            catch (Exception ex) {
                new OblelorErrorDialog().Show(this, ex.Message);
            }
        }

        private void saveButton_Click(object sender, EventArgs e)
        {
            if (FileUtil.IsNameNone(FileName)) {
                OpenFileForm dlg = new OpenFileForm(true);
                dlg.ChangeLabel(dimMsg, alarmMsg);
                dlg.InitialDirectory = RecipePath;
                dlg.Filter = "*.txt|*.txt|*.*|*.*";
                dlg.DefaultExt = ".txt";
                dlg.OverwritePrompt = true;
                if (dlg.ShowDialog(this) != DialogResult.OK) return;
                // Keeping the chosen directory and name sends later saves to the same file without
                // asking again; Cancel returns before anything is written.
                RecipePath = Path.GetDirectoryName(dlg.FileName);
                FileName = Path.GetFileName(dlg.FileName);
            }
            try {
                // An existing file is backed up through FileUtil.Backup before it is overwritten.
                if (File.Exists(path)) FileUtil.Backup(path);
                fixScaleEdit.FixScale.Save(path);
                new OblelorInformationDialog().Show(this, MsgNoToString.ToMsg(dimMsg, 33419, "ファイルを保存しました。")
                    + Environment.NewLine + path);
            }
            catch (Exception ex) {
                new OblelorErrorDialog().Show(this, ex.Message);
            }
        }
    }
}
