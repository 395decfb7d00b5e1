/*
 * Implements an embeddable plain-text editor: a button bar (Load, Save, file name) above a
 * monospace, non-wrapping text box. Load goes through OpenFileForm and OpenFile; Save confirms,
 * backs up an existing file through FileUtil.Backup and writes with SaveFile. The fileName field
 * links the two: OpenFile or SaveFile sets it, and Save always writes back to it. Errors from file
 * access during the button actions are shown in an OblelorErrorDialog rather than thrown.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Oblelor.McLibs;

namespace Oblelor.ControlTools
{
    /// <summary>
    /// テキスト編集パネル。Open / Save buttons over a text box. In browse mode the text is
    /// read-only and Save is hidden.
    /// </summary>
    public class TextEditWinControl : UserControl
    {
        private TextBox textBox;
        private Button openButton;
        private Button saveButton;
        private Label nameLabel;
        /// <summary>
        /// BrowseMode is kept alongside ReadOnly so Save refuses even if the button is shown again.
        /// </summary>
        private bool browseMode = false;
        private string fileName = string.Empty;
        private DimMsg dimMsg = null;
        private AlarmMsg alarmMsg = null;

        public TextEditWinControl()
        {
            Font = new Font("MS UI Gothic", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            Panel top = new Panel();
            top.Dock = DockStyle.Top;
            top.Height = 40;
            openButton = new Button();
            openButton.Text = "Load";
            openButton.SetBounds(4, 4, 90, 32);
            openButton.Click += openButton_Click;
            saveButton = new Button();
            saveButton.Text = "Save";
            saveButton.SetBounds(98, 4, 90, 32);
            saveButton.Click += saveButton_Click;
            nameLabel = new Label();
            nameLabel.SetBounds(196, 10, 600, 24);
            nameLabel.AutoEllipsis = true;
            top.Controls.AddRange(new Control[] { openButton, saveButton, nameLabel });
            textBox = new TextBox();
            textBox.Multiline = true;
            textBox.ScrollBars = ScrollBars.Both;
            textBox.WordWrap = false;
            textBox.AcceptsTab = true;
            textBox.Dock = DockStyle.Fill;
            textBox.Font = new Font(FontFamily.GenericMonospace, 11F);
            Controls.Add(textBox);
            // The fill text box is added before the top panel so the panel docks first and the
            // text box takes only the remaining area.
            Controls.Add(top);
            Size = new Size(640, 480);
        }

        /// <summary>閲覧モード (編集・保存不可)</summary>
        public bool BrowseMode
        {
            get { return browseMode; }
            set { browseMode = value; textBox.ReadOnly = value; saveButton.Visible = !value; }
        }

        public bool OpenButtonVisible
        {
            get { return openButton.Visible; }
            set { openButton.Visible = value; }
        }

        public string FileName
        {
            get { return fileName; }
        }

        /// <summary>
        /// textBox is null while the base constructor runs, so Text falls back to the control's own
        /// Text until the box exists.
        /// </summary>
        public override string Text
        {
            get { return textBox == null ? base.Text : textBox.Text; }
            set { if (textBox == null) base.Text = value; else textBox.Text = value; }
        }

        /// <summary>
        /// Current button captions are the fallbacks when a table lacks the message.
        /// </summary>
        public void ChangeLabel(DimMsg dim, AlarmMsg alarm)
        {
            dimMsg = dim;
            alarmMsg = alarm;
            saveButton.Text = MsgNoToString.ToMsg(dimMsg, 33542, saveButton.Text);
            openButton.Text = MsgNoToString.ToMsg(dimMsg, 33543, openButton.Text);
        }

        /// <summary>
        /// Shows the file; a missing file gives an empty text under that name (saved on Save).
        /// </summary>
        public void OpenFile(string fname)
        {
            fileName = fname ?? string.Empty;
            nameLabel.Text = fileName;
            textBox.Text = File.Exists(fileName) ? File.ReadAllText(fileName, Encoding.Default) : string.Empty;
            textBox.SelectionStart = 0;
        }

        /// <summary>
        /// The name is updated only after the write succeeds, so a failed write keeps the previous
        /// name.
        /// </summary>
        public void SaveFile(string fname)
        {
            File.WriteAllText(fname, textBox.Text, Encoding.Default);
            fileName = fname;
            nameLabel.Text = fname;
        }

        /// <summary>
        /// An existing name pre-selects that file's folder in the dialog, which is disposed after
        /// either result.
        /// </summary>
        private void openButton_Click(object sender, EventArgs e)
        {
            OpenFileForm dlg = new OpenFileForm();
            dlg.ChangeLabel(dimMsg, alarmMsg);
            if (fileName.Length > 0) dlg.FileName = fileName;
            if (dlg.ShowDialog(this) == DialogResult.OK) {
                try { OpenFile(dlg.FileName); }
                catch (Exception ex) { new OblelorErrorDialog().Show(this, ex.Message); }
            }
            dlg.Dispose();
        }

        /// <summary>
        /// The order is browse-mode guard, name check, user confirmation, then backup and write;
        /// any exception from the last two is reported, not thrown.
        /// </summary>
        private void saveButton_Click(object sender, EventArgs e)
        {
            if (browseMode) return;
            if (fileName.Length <= 0) {
                new OblelorErrorDialog().Show(this, MsgNoToString.ToMsg(alarmMsg, 32068, "ファイル名を指定ください。"));
                return;
            }
            if (new OblelorQuestionDialog().Show(this, MsgNoToString.ToMsg(dimMsg, 33253, "ファイルを保存しますか ?")
                    + Environment.NewLine + fileName) != DialogResult.OK) return;
            try {
                // Backup is called only when the target already exists and before it is
                // overwritten.
                if (File.Exists(fileName)) FileUtil.Backup(fileName);
                SaveFile(fileName);
            }
            catch (Exception ex) {
                new OblelorErrorDialog().Show(this, ex.Message);
            }
        }
    }
}
