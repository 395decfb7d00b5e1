/*
 * Builds a fixed-size modal message box that error, information and question dialogs derive from
 * by passing a title, a background colour and whether Cancel shows. The constructor lays out a
 * filling message label over a bottom button strip. Show puts the text in the label, widens or
 * heightens the form to fit it within the screen, then runs it modally and returns the
 * DialogResult of the button pressed. Button captions and the title can be changed through
 * properties before Show.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Oblelor.ControlTools
{
    /// <summary>
    /// Common body of the error, question and information dialogs: a message, an OK button and,
    /// for questions, a Cancel button. Show(msg) shows it modally and returns the button pressed.
    /// </summary>
    public class OblelorMessageDialog : Form
    {
        private Label msgLabel;
        private Button okButton;
        private Button cancelButton;
        private FlowLayoutPanel buttonPanel;

        /// <summary>
        /// Protected, so only the derived dialogs choose the title, colour and Cancel visibility.
        /// </summary>
        protected OblelorMessageDialog(string title, Color backColor, bool withCancel)
        {
            Text = title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Font = new Font("MS UI Gothic", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            ClientSize = new Size(420, 170);

            msgLabel = new Label();
            msgLabel.Dock = DockStyle.Fill;
            msgLabel.BackColor = backColor;
            msgLabel.Padding = new Padding(10);
            msgLabel.TextAlign = ContentAlignment.MiddleLeft;

            okButton = new Button();
            okButton.Text = "OK";
            okButton.Size = new Size(100, 36);
            okButton.DialogResult = DialogResult.OK;

            cancelButton = new Button();
            cancelButton.Text = "キャンセル";
            cancelButton.Size = new Size(100, 36);
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.Visible = withCancel;

            buttonPanel = new FlowLayoutPanel();
            buttonPanel.Dock = DockStyle.Bottom;
            buttonPanel.FlowDirection = FlowDirection.RightToLeft;
            buttonPanel.Height = 46;
            // The strip flows right to left, so the first control added sits rightmost: Cancel
            // ends up to the right of OK.
            buttonPanel.Controls.Add(cancelButton);
            buttonPanel.Controls.Add(okButton);

            Controls.Add(msgLabel);
            Controls.Add(buttonPanel);
            AcceptButton = okButton;
            // Without a visible Cancel, Escape is routed to OK so the dialog still closes with a
            // result.
            CancelButton = withCancel ? cancelButton : okButton;
        }

        /// <summary>ダイアログのタイトル</summary>
        public string DialogTitle
        {
            get { return Text; }
            set { Text = value; }
        }

        public string OkTitle
        {
            get { return okButton.Text; }
            set { okButton.Text = value; }
        }

        public string CancelTitle
        {
            get { return cancelButton.Text; }
            set { cancelButton.Text = value; }
        }

        /// <summary>The message shown by the last Show.</summary>
        public string Message
        {
            get { return msgLabel.Text; }
        }

        public DialogResult Show(string msg)
        {
            return Show(null, msg);
        }

        /// <summary>
        /// Size follows the measured text plus margins, never below the 420x170 default and never
        /// above 90% of the primary working area; for example, a 600x40 text gives 640x170, and on
        /// a 1920x1040 area the caps are 1728x936.
        /// </summary>
        public DialogResult Show(IWin32Window owner, string msg)
        {
            msgLabel.Text = msg;
            // Grow with long messages, up to most of the screen.
            Size need = TextRenderer.MeasureText(msg ?? string.Empty, Font);
            Rectangle wa = Screen.PrimaryScreen.WorkingArea;
            ClientSize = new Size(Math.Min(Math.Max(420, need.Width + 40), wa.Width * 9 / 10),
                Math.Min(Math.Max(170, need.Height + 80), wa.Height * 9 / 10));
            // A null owner uses the parameterless ShowDialog, so Show(msg) behaves like Show(null,
            // msg).
            return owner == null ? ShowDialog() : ShowDialog(owner);
        }

    }
}
