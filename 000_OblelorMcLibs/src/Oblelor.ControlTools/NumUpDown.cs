/*
 * A numeric box with step buttons. Typed text goes through commitText, which parses it with the
 * current culture, checks it against Minimum..Maximum and rounds it to Digits before storing it,
 * or restores the old text and raises OnError. The buttons go through step, which rounds and
 * clamps. Both paths end in the Value setter, which redraws the text through showValue.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Oblelor.McLibs;

namespace Oblelor.ControlTools
{
    /// <summary>
    /// 数値入力ボックス (▲▼ボタン付き)。
    /// The text box takes typed input, committed on Enter or on leaving the box; the buttons step
    /// by Steps within Minimum..Maximum. Typed text that is not a number or lies outside the range
    /// raises OnError and the previous value is shown again. Value set from code is not checked.
    /// </summary>
    public class NumUpDown : UserControl
    {
        public delegate void NumUpDownValueErrorEvent(object sender, Exception e);

        /// <summary>入力エラー</summary>
        public event NumUpDownValueErrorEvent OnError;
        /// <summary>テキストボックス・ボタンのクリック</summary>
        public new event EventHandler OnClick;
        /// <summary>テキストボックスからフォーカスが外れた</summary>
        public new event EventHandler OnLeave;

        private TextBox textBox;
        private Button upButton;
        private Button downButton;

        private double value = 0.0;
        private double minimum = 0.0;
        private double maximum = 100.0;
        private double steps = 1.0;
        private int digits = 0;

        public NumUpDown()
        {
            textBox = new TextBox();
            textBox.TextAlign = HorizontalAlignment.Right;
            upButton = new Button();
            upButton.Text = "▲";
            upButton.TabStop = false;
            downButton = new Button();
            downButton.Text = "▼";
            downButton.TabStop = false;
            Controls.Add(textBox);
            Controls.Add(upButton);
            Controls.Add(downButton);

            textBox.KeyDown += textBox_KeyDown;
            textBox.Leave += textBox_Leave;
            // The inner controls' clicks are passed on with this control as sender, and the
            // buttons step before raising OnClick, so a handler already sees the new Value.
            textBox.Click += (s, e) => { if (OnClick != null) OnClick(this, e); };
            upButton.Click += (s, e) => { step(steps); if (OnClick != null) OnClick(this, e); };
            downButton.Click += (s, e) => { step(-steps); if (OnClick != null) OnClick(this, e); };

            Size = new Size(120, 24);
            showValue();
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            // The buttons are square at the control's height, at least 16 wide, and the text box
            // takes the rest: at 120 x 24 the box is 72 wide and the buttons sit at x 72 and 96.
            int bw = Math.Max(16, Height);
            textBox.SetBounds(0, 0, Math.Max(10, Width - 2 * bw), Height);
            upButton.SetBounds(Width - 2 * bw, 0, bw, Height);
            downButton.SetBounds(Width - bw, 0, bw, Height);
        }

        public double Value
        {
            get { return value; }
            // Set from code, the value is neither clamped nor rounded; only the shown text follows
            // Digits.
            set { this.value = value; showValue(); }
        }

        public double Minimum
        {
            get { return minimum; }
            // Changing a bound does not recheck the current Value.
            set { minimum = value; }
        }

        public double Maximum
        {
            get { return maximum; }
            set { maximum = value; }
        }

        /// <summary>▲▼ボタンの増減値</summary>
        public double Steps
        {
            get { return steps; }
            set { steps = value; }
        }

        /// <summary>小数点以下の表示桁数</summary>
        public int Digits
        {
            get { return digits; }
            set { digits = Math.Max(0, value); showValue(); }
        }

        /// <summary>
        /// The shown text. Setting it enters the text as typed input (checked like a typed entry).
        /// </summary>
        public override string Text
        {
            // textBox is null until the constructor has created it, so until then Text falls back
            // to the base property.
            get { return textBox == null ? base.Text : textBox.Text; }
            set {
                if (textBox == null) { base.Text = value; return; }
                textBox.Text = value;
                commitText();
            }
        }

        private void showValue()
        {
            textBox.Text = value.ToString("F" + digits, CultureInfo.CurrentCulture);
        }

        private void step(double d)
        {
            // Rounding comes before clamping: value 9.6, step 1, Digits 1 and Maximum 10 give
            // 10.6, clamped to 10.
            double v = Math.Round(value + d, digits);
            if (v > maximum) v = maximum;
            if (v < minimum) v = minimum;
            Value = v;
        }

        private void commitText()
        {
            double v;
            string s = textBox.Text.Trim();
            if (!double.TryParse(s, NumberStyles.Float, CultureInfo.CurrentCulture, out v)) {
                // The last good value is put back before OnError is raised, so the handler sees
                // the old text.
                showValue();
                raiseError(new InvalidValueException(s));
                return;
            }
            if (v < minimum || v > maximum) {
                showValue();
                raiseError(new InvalidValueException(s + " : " + minimum + " - " + maximum));
                return;
            }
            // With Digits 1, typed 2.46 passes the range check unrounded and is stored as 2.5.
            Value = Math.Round(v, digits);
        }

        private void raiseError(Exception e)
        {
            // With no handler attached, a rejected entry is reverted without notice.
            if (OnError != null) OnError(this, e);
        }

        private void textBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter) {
                commitText();
                e.Handled = true;
            }
        }

        private void textBox_Leave(object sender, EventArgs e)
        {
            // The commit runs before OnLeave, so a leave handler reads the committed Value.
            commitText();
            if (OnLeave != null) OnLeave(this, e);
        }
    }
}
