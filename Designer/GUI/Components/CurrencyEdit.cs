using System;
using System.Globalization;
using System.Windows.Forms;

namespace Quaretix.InShop.Designer.GUI.Components
{
    /// <summary>
    /// A text box for a number. Value is the number; int.MinValue stands for "no value" (IsNull),
    /// shown as NullString. A value is shown with NumberFormat, or with TruncateNumberFormat when
    /// it is whole, put into CurrencyFormat ("{0} Kč"). What the user types is taken into Value as
    /// soon as it reads as a number (CurrentValue), and shown formatted when the box is left.
    /// OnValueChanged is raised whenever Value changes.
    /// </summary>
    public class CurrencyEdit : TextBox
    {
        private const double NullValue = int.MinValue;

        private double value;
        private bool showingValue;
        private string currencyFormat = "{0}";
        private string numberFormat = "#,##0.00";
        private string truncateNumberFormat = "#,##0.";
        private string nullString = string.Empty;

        public event EventHandler OnValueChanged;

        public CurrencyEdit()
        {
            TextAlign = HorizontalAlignment.Right;
        }

        public string CurrencyFormat
        {
            get { return currencyFormat; }
            set { currencyFormat = value; ShowValue(); }
        }

        public string NumberFormat
        {
            get { return numberFormat; }
            set { numberFormat = value; ShowValue(); }
        }

        public string TruncateNumberFormat
        {
            get { return truncateNumberFormat; }
            set { truncateNumberFormat = value; ShowValue(); }
        }

        public string NullString
        {
            get { return nullString; }
            set { nullString = value; ShowValue(); }
        }

        /// <summary>
        /// Whether a minus sign may be typed.
        /// </summary>
        public bool MinusValueEnabled { get; set; }

        /// <summary>
        /// When on, the decimal separator cannot be typed, so only whole numbers are entered.
        /// </summary>
        public bool IgnoreDecimalSeparator { get; set; }

        public double Value
        {
            get { return value; }
            set
            {
                bool changed = this.value != value;
                this.value = value;
                // While the user types, a text that already reads as this value is left alone.
                if (!Focused || CurrentValue != value) ShowValue();
                if (changed && OnValueChanged != null) OnValueChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The number that the text now reads as, or int.MinValue when it reads as none.
        /// </summary>
        public double CurrentValue
        {
            get { return Parse(Text); }
        }

        public bool IsNull()
        {
            return value == NullValue;
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (showingValue) return;
            double current = CurrentValue;
            if (current != NullValue) Value = current;
        }

        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            ShowValue();
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            char c = e.KeyChar;
            if (c == '.' || c == ',' || NumberFormatInfo.CurrentInfo.NumberDecimalSeparator.IndexOf(c) >= 0)
            {
                e.Handled = IgnoreDecimalSeparator;
            }
            else if (c == '-')
            {
                e.Handled = !MinusValueEnabled;
            }
            else if (!char.IsDigit(c) && !char.IsControl(c))
            {
                e.Handled = true;
            }
            base.OnKeyPress(e);
        }

        private void ShowValue()
        {
            string text;
            if (IsNull())
            {
                text = nullString;
            }
            else
            {
                string format = value == Math.Truncate(value) ? truncateNumberFormat : numberFormat;
                text = string.Format(currencyFormat, value.ToString(format));
            }
            showingValue = true;
            try
            {
                Text = text;
            }
            finally
            {
                showingValue = false;
            }
        }

        private double Parse(string text)
        {
            string number = (text ?? string.Empty).Trim();
            if (number.Length == 0 || number == nullString) return NullValue;
            int place = currencyFormat.IndexOf("{0}", StringComparison.Ordinal);
            if (place >= 0)
            {
                string prefix = currencyFormat.Substring(0, place).Trim();
                string suffix = currencyFormat.Substring(place + 3).Trim();
                if (prefix.Length > 0 && number.StartsWith(prefix)) number = number.Substring(prefix.Length);
                if (suffix.Length > 0 && number.EndsWith(suffix)) number = number.Substring(0, number.Length - suffix.Length);
            }
            double result;
            if (double.TryParse(number, NumberStyles.Number, CultureInfo.CurrentCulture, out result)
                || double.TryParse(number, NumberStyles.Number, CultureInfo.InvariantCulture, out result))
            {
                return result;
            }
            return NullValue;
        }
    }
}
