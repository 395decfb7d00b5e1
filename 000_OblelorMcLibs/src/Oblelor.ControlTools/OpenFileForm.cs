/*
 * Implements a modal file picker for opening or saving. OnLoad splits the "text|pattern" filter
 * pairs into the combo box, picks the start folder from a pre-set FileName or InitialDirectory,
 * fills the shortcut list, then calls setDir. Every folder change goes through setDir into
 * listFiles, which shows subfolders in brackets before the matching files. OK validates the typed
 * name against the current folder and SaveMode. It stores the full path in fileName only on
 * success, and then sets DialogResult to close the form. The optional DimMsg/AlarmMsg tables
 * supply translated captions and messages, falling back to built-in Japanese text.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Oblelor.McLibs;

namespace Oblelor.ControlTools
{
    /// <summary>
    /// ファイル選択ダイアログ (開く / 保存)。
    /// Lists the files of the current folder that match the selected filter ("text|pattern|..."
    /// pairs as in the standard dialogs). The shortcut box holds the initial folder and its parent.
    /// OK returns the full path in FileName (and GetFileName()).
    /// </summary>
    public class OpenFileForm : Form
    {
        private TextBox dirTextBox;
        private ListBox shortcutListBox;
        private ListBox fileListBox;
        private ComboBox filterComboBox;
        private TextBox nameTextBox;
        private Button okButton;
        private Button cancelButton;
        private Button upButton;

        /// <summary>
        /// Pipe-separated display text and pattern pairs; the setter turns null or empty back into
        /// this default.
        /// </summary>
        private string filter = "*.*|*.*";
        private string fileName = string.Empty;
        private string initialDirectory = string.Empty;
        /// <summary>
        /// Folder being listed; empty until OnLoad calls setDir, so listFiles does nothing before
        /// then.
        /// </summary>
        private string currentDir = string.Empty;
        /// <summary>
        /// Message tables set by ChangeLabel; while null, MsgNoToString is handed null and the
        /// fallback texts are passed alongside.
        /// </summary>
        private DimMsg dimMsg = null;
        private AlarmMsg alarmMsg = null;

        /// <summary>保存モード (存在しないファイル名を許す)</summary>
        public bool SaveMode = false;
        /// <summary>保存モードで既存ファイルに上書きする前に確認する</summary>
        public bool OverwritePrompt = false;
        /// <summary>保存モードで拡張子が無い名前に付ける拡張子</summary>
        public string DefaultExt = string.Empty;
        /// <summary>1から始まるフィルタ番号</summary>
        public int FilterIndex = 1;

        public OpenFileForm()
        {
            Text = "ファイル選択";
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            MinimizeBox = false;
            ClientSize = new Size(560, 400);

            dirTextBox = new TextBox();
            dirTextBox.ReadOnly = true;
            dirTextBox.SetBounds(8, 8, 470, 24);
            dirTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            upButton = new Button();
            upButton.Text = "↑";
            upButton.SetBounds(484, 6, 68, 28);
            upButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            // Moves to the parent folder; at a drive root GetParent returns null and nothing
            // happens.
            upButton.Click += (s, e) => {
                DirectoryInfo p = string.IsNullOrEmpty(currentDir) ? null : Directory.GetParent(currentDir);
                if (p != null) setDir(p.FullName);
            };
            shortcutListBox = new ListBox();
            shortcutListBox.SetBounds(8, 40, 140, 280);
            shortcutListBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Bottom;
            shortcutListBox.SelectedIndexChanged += (s, e) => {
                if (shortcutListBox.SelectedItem != null) setDir((string)shortcutListBox.SelectedItem);
            };
            fileListBox = new ListBox();
            fileListBox.SetBounds(156, 40, 396, 280);
            fileListBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Bottom | AnchorStyles.Right;
            fileListBox.SelectedIndexChanged += fileListBox_SelectedIndexChanged;
            fileListBox.DoubleClick += fileListBox_DoubleClick;
            nameTextBox = new TextBox();
            nameTextBox.SetBounds(8, 328, 380, 24);
            nameTextBox.Anchor = AnchorStyles.Left | AnchorStyles.Bottom | AnchorStyles.Right;
            filterComboBox = new ComboBox();
            filterComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            filterComboBox.SetBounds(396, 328, 156, 24);
            filterComboBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            // Keeps the public 1-based FilterIndex in step with the combo and relists the current
            // folder with the new pattern.
            filterComboBox.SelectedIndexChanged += (s, e) => { FilterIndex = filterComboBox.SelectedIndex + 1; listFiles(); };
            okButton = new Button();
            okButton.Text = "OK";
            okButton.SetBounds(340, 362, 100, 32);
            okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            okButton.Click += okButton_Click;
            cancelButton = new Button();
            cancelButton.Text = "キャンセル";
            cancelButton.SetBounds(452, 362, 100, 32);
            cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            cancelButton.DialogResult = DialogResult.Cancel;
            Controls.AddRange(new Control[] { dirTextBox, upButton, shortcutListBox, fileListBox, nameTextBox, filterComboBox, okButton, cancelButton });
            AcceptButton = okButton;
            CancelButton = cancelButton;
        }

        /// <summary>
        /// SaveMode is also settable after construction, but then the caption keeps the open title.
        /// </summary>
        public OpenFileForm(bool saveMode)
            : this()
        {
            SaveMode = saveMode;
            Text = saveMode ? "ファイル保存" : "ファイル選択";
        }

        public string Filter
        {
            get { return filter; }
            set { filter = string.IsNullOrEmpty(value) ? "*.*|*.*" : value; }
        }

        public string InitialDirectory
        {
            get { return initialDirectory; }
            set { initialDirectory = value ?? string.Empty; }
        }

        public string Title
        {
            get { return Text; }
            set { Text = value; }
        }

        /// <summary>
        /// The chosen file (full path after OK). Setting a path pre-selects it: its folder becomes
        /// the shown folder.
        /// </summary>
        public string FileName
        {
            get { return fileName; }
            set { fileName = value ?? string.Empty; }
        }

        /// <summary>
        /// Hiding the shortcut box moves the file list to the left margin and widens it to the
        /// form's right margin.
        /// </summary>
        public bool ShortcutBoxVisible
        {
            get { return shortcutListBox.Visible; }
            set {
                shortcutListBox.Visible = value;
                fileListBox.Left = value ? 156 : 8;
                fileListBox.Width = ClientSize.Width - fileListBox.Left - 8;
            }
        }

        public string GetFileName()
        {
            return fileName;
        }

        /// <summary>
        /// Title text depends on SaveMode at the time of the call, so set SaveMode first; the
        /// current title is the fallback.
        /// </summary>
        public void ChangeLabel(DimMsg dim, AlarmMsg alarm)
        {
            dimMsg = dim;
            alarmMsg = alarm;
            Text = MsgNoToString.ToMsg(dimMsg, SaveMode ? 33320 : 33321, Text);
        }

        /// <summary>
        /// Filter items must exist before SelectedIndex is set; that assignment fires listFiles
        /// while currentDir is still empty, so only the final setDir actually lists.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Filters
            filterComboBox.Items.Clear();
            string[] f = filter.Split('|');
            // Only complete pairs count: "Text|*.txt|All|*.*" gives two items, and an odd trailing
            // piece is ignored.
            for (int i = 0; i + 1 < f.Length; i += 2) filterComboBox.Items.Add(f[i]);
            // Folder: the one of a pre-set file name, else the initial folder.
            string dir = initialDirectory;
            string name = fileName;
            // A FileName carrying a folder moves the start folder there if it exists, and only the
            // bare name goes into the name box.
            if (Path.IsPathRooted(name) || name.IndexOf(Path.DirectorySeparatorChar) >= 0) {
                string d = Path.GetDirectoryName(name);
                if (!string.IsNullOrEmpty(d) && Directory.Exists(d)) dir = d;
                name = Path.GetFileName(name);
            }
            // With no usable folder the process's current directory is shown.
            if (string.IsNullOrEmpty(dir) || !Directory.Exists(dir)) dir = Directory.GetCurrentDirectory();
            shortcutListBox.Items.Clear();
            // Shortcuts are the full initial folder and its parent; a missing initial folder
            // leaves the box empty.
            if (!string.IsNullOrEmpty(initialDirectory) && Directory.Exists(initialDirectory)) {
                shortcutListBox.Items.Add(Path.GetFullPath(initialDirectory));
                DirectoryInfo p = Directory.GetParent(Path.GetFullPath(initialDirectory));
                if (p != null) shortcutListBox.Items.Add(p.FullName);
            }
            nameTextBox.Text = name;
            if (filterComboBox.Items.Count > 0)
                filterComboBox.SelectedIndex = Math.Max(0, Math.Min(FilterIndex - 1, filterComboBox.Items.Count - 1));
            setDir(dir);
        }

        private void setDir(string dir)
        {
            currentDir = dir;
            dirTextBox.Text = dir;
            listFiles();
        }

        /// <summary>
        /// Pattern sits at the odd slot of the pair: selection 1 reads element 3; a missing slot
        /// falls back to "*.*".
        /// </summary>
        private string currentPattern()
        {
            string[] f = filter.Split('|');
            int idx = Math.Max(0, filterComboBox.SelectedIndex) * 2 + 1;
            return idx < f.Length ? f[idx] : "*.*";
        }

        /// <summary>
        /// Subfolders come first in brackets as GetDirectories returns them. Then every
        /// ';'-separated pattern of the filter is queried, duplicates removed, and the names sorted
        /// ignoring case; for example, "*.txt;*.TXT" lists each file once.
        /// </summary>
        private void listFiles()
        {
            fileListBox.Items.Clear();
            if (string.IsNullOrEmpty(currentDir) || !Directory.Exists(currentDir)) return;
            foreach (string d in Directory.GetDirectories(currentDir)) {
                fileListBox.Items.Add("[" + Path.GetFileName(d) + "]");
            }
            List<string> files = new List<string>();
            foreach (string pat in currentPattern().Split(';')) {
                foreach (string f in Directory.GetFiles(currentDir, pat.Trim())) {
                    if (!files.Contains(f)) files.Add(f);
                }
            }
            files.Sort(StringComparer.OrdinalIgnoreCase);
            foreach (string f in files) fileListBox.Items.Add(Path.GetFileName(f));
        }

        private void fileListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Bracketed entries are folders, so only real files are copied into the name box.
            string s = fileListBox.SelectedItem as string;
            if (s != null && !s.StartsWith("[")) nameTextBox.Text = s;
        }

        private void fileListBox_DoubleClick(object sender, EventArgs e)
        {
            string s = fileListBox.SelectedItem as string;
            if (s == null) return;
            // Double-clicking a folder enters it; double-clicking a file acts like OK.
            if (s.StartsWith("[")) setDir(Path.Combine(currentDir, s.Trim('[', ']')));
            else okButton_Click(sender, e);
        }

        /// <summary>
        /// An empty name shows an error and keeps the dialog open. A relative name is joined to the
        /// current folder, and a rooted name is used as typed.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            string name = nameTextBox.Text.Trim();
            if (name.Length <= 0) {
                new OblelorErrorDialog().Show(this, MsgNoToString.ToMsg(alarmMsg, 32068, "ファイル名を指定ください。"));
                return;
            }
            string path = Path.IsPathRooted(name) ? name : Path.Combine(currentDir, name);
            if (SaveMode) {
                // A leading '*' is dropped and a dot added if needed, so "*.txt" and "txt" both
                // append ".txt" to a name without an extension.
                string ext = (DefaultExt ?? string.Empty).TrimStart('*');
                if (Path.GetExtension(path).Length == 0 && ext.Length > 0)
                    path += ext.StartsWith(".") ? ext : "." + ext;
                // Declining the overwrite question leaves the dialog open, and FileName is
                // unchanged.
                if (OverwritePrompt && File.Exists(path)
                    && new OblelorQuestionDialog().Show(this, MsgNoToString.ToMsg(dimMsg, 33253, "ファイルを保存しますか ?")
                        + Environment.NewLine + path) != DialogResult.OK) {
                    return;
                }
            }
            else if (!File.Exists(path)) {
                // In open mode the file must already exist; the message uses the FileNotFound
                // alarm number.
                new OblelorErrorDialog().Show(this, MsgNoToString.ToMsg(alarmMsg, (int)Alarm.DIM.FileNotFound, "ファイルがありません。")
                    + Environment.NewLine + path);
                return;
            }
            fileName = path;
            // Setting DialogResult closes the modal form, so fileName is assigned first and holds
            // the full path.
            DialogResult = DialogResult.OK;
        }
    }
}
