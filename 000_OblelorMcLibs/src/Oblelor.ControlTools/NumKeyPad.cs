/*
 * A touch keypad: key_Click edits the display text per button, and Value parses that text when
 * read, using the current culture and optionally checking it against Range. Setting Range or
 * Digits refreshes the hint label through showRange, and SetNumber fills the display from code.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Oblelor.McLibs;

namespace Oblelor.ControlTools
{
    /// <summary>
    /// テンキーパッド。Keys 0-9, '.', '-', BS and CLR edit the number in the display.
    /// With EnableRangeCheck set, reading Value or RoundValue throws InvalidValueException when
    /// the number is outside Range.
    /// </summary>
    public class NumKeyPad : UserControl
    {
        private TextBox display;
        private Label rangeLabel;
        /// <summary>
        /// The default range covers all doubles, so showRange leaves the hint label blank until a
        /// narrower Range is set.
        /// </summary>
        private OblelorRangeD range = new OblelorRangeD(double.MinValue, double.MaxValue);
        private int digits = 3;

        /// <summary>入力範囲チェックの有効/無効</summary>
        public bool EnableRangeCheck = false;

        public NumKeyPad()
        {
            Font = new Font("MS UI Gothic", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            display = new TextBox();
            display.TextAlign = HorizontalAlignment.Right;
            display.SetBounds(4, 4, 232, 28);
            rangeLabel = new Label();
            rangeLabel.SetBounds(4, 36, 232, 20);
            Controls.Add(display);
            Controls.Add(rangeLabel);

            string[] keys = { "7", "8", "9", "BS", "4", "5", "6", "CLR", "1", "2", "3", "-", "0", "." };
            for (int i = 0; i < keys.Length; i++) {
                Button b = new Button();
                b.Text = keys[i];
                b.Tag = keys[i];
                // Four keys per row: index i sits in column i % 4 and row i / 4, so CLR (i = 7)
                // lands at (178, 106) and the last row holds only 0 and the point.
                b.SetBounds(4 + (i % 4) * 58, 60 + (i / 4) * 46, 56, 44);
                b.Click += key_Click;
                Controls.Add(b);
            }
            Size = new Size(240, 250);
        }

        public OblelorRangeD Range
        {
            get { return range; }
            set { range = new OblelorRangeD(value); showRange(); }
        }

        /// <summary>小数点以下の桁数</summary>
        public int Digits
        {
            get { return digits; }
            // A negative digit count becomes 0; with 0 the point key adds nothing and
            // SetNumber(double) shows whole numbers.
            set { digits = Math.Max(0, value); showRange(); }
        }

        public void SetNumber(double val)
        {
            // With Digits 3, 1.5 is shown as 1.500, using the current culture's decimal separator.
            display.Text = val.ToString("F" + digits, CultureInfo.CurrentCulture);
        }

        public void SetNumber(string val)
        {
            // null is shown as empty text, which Value then rejects as not a number.
            display.Text = (val ?? string.Empty).Trim();
        }

        /// <summary>
        /// The entered number. Throws InvalidValueException when it is not a number, or lies
        /// outside Range while the range check is on.
        /// </summary>
        public double Value
        {
            get
            {
                double v;
                string s = display.Text.Trim();
                if (!double.TryParse(s, NumberStyles.Float, CultureInfo.CurrentCulture, out v))
                    throw new InvalidValueException(Alarm.DIM.InvalidInputValue + " : " + s);
                // The bounds are inclusive: with Range 0..10, 10 passes and 10.001 throws.
                if (EnableRangeCheck && (v < range.Min || v > range.Max))
                    throw new InvalidValueException(Alarm.DIM.InvalidInputValue + " : " + s
                        + Environment.NewLine + "(" + range.Min + " - " + range.Max + ")");
                return v;
            }
        }

        /// <summary>Value rounded to Digits.</summary>
        public double RoundValue
        {
            // Math.Round sends a midpoint to the even digit: Digits 2 turns 0.125 into 0.12.
            get { return Math.Round(Value, digits); }
        }

        private void showRange()
        {
            // A bound within half of the double extremes counts as unbounded and blanks the label;
            // Range 0..10 shows "0 - 10".
            rangeLabel.Text = (range.Min <= double.MinValue / 2 || range.Max >= double.MaxValue / 2)
                ? string.Empty : range.Min + " - " + range.Max;
        }

        private void key_Click(object sender, EventArgs e)
        {
            string k = (string)((Button)sender).Tag;
            string s = display.Text;
            switch (k) {
            case "BS":
                if (s.Length > 0) s = s.Substring(0, s.Length - 1);
                break;
            case "CLR":
                s = string.Empty;
                break;
            case "-":
                // The minus key toggles a leading minus, so pressing it twice restores the text.
                s = s.StartsWith("-") ? s.Substring(1) : "-" + s;
                break;
            case ".":
                if (digits > 0 && s.IndexOf('.') < 0) s += ".";
                break;
            default:
                s += k;
                break;
            }
            display.Text = s;
        }
    }
}
