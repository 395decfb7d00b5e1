using System;
using System.Drawing;
using System.Windows.Forms;
using Oblelor.McLibs;

namespace Oblelor.ControlTools
{
    /// <summary>
    /// テンキー入力ダイアログ。ShowDialog returns OK or Cancel; the number is read from numKeyPad
    /// (or Value) afterwards.
    /// </summary>
    public class NumKeyPadForm : Form
    {
        public NumKeyPad numKeyPad;
        private Button okButton;
        private Button cancelButton;

        public DimMsg DimMsg = null;
        public AlarmMsg AlarmMsg = null;

        public NumKeyPadForm()
        {
            Text = "数値入力";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            numKeyPad = new NumKeyPad();
            numKeyPad.Location = new Point(0, 0);
            okButton = new Button();
            okButton.Text = "OK";
            okButton.DialogResult = DialogResult.OK;
            okButton.SetBounds(4, 254, 114, 44);
            cancelButton = new Button();
            cancelButton.Text = "キャンセル";
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.SetBounds(122, 254, 114, 44);
            Controls.Add(numKeyPad);
            Controls.Add(okButton);
            Controls.Add(cancelButton);
            AcceptButton = okButton;
            CancelButton = cancelButton;
            ClientSize = new Size(240, 302);
        }

        public NumKeyPadForm(DimMsg dim, AlarmMsg alarm)
            : this()
        {
            DimMsg = dim;
            AlarmMsg = alarm;
            ChangeLabel();
        }

        /// <summary>入力値 (set: 表示する初期値)</summary>
        public double Value
        {
            get { return numKeyPad.Value; }
            set { numKeyPad.SetNumber(value); }
        }

        /// <summary>
        /// The keypad's captions are symbols and fixed texts; only the message tables are kept
        /// (set through DimMsg/AlarmMsg) for the owner's use.
        /// </summary>
        public void ChangeLabel()
        {
        }
    }
}
