/*
 * Edits CSS padding either as a single side or as the four-side shorthand, using a numeric edit
 * and a unit drop-down for each side. Whether the element name contains a hyphen decides the mode:
 * UpdateGUI hides the three extra sides, and the Value getter emits only the first pair. The Value
 * setter parses CSS text into the controls, and the getter rebuilds text from them in top, right,
 * bottom, left order. A nesting counter suppresses the event handlers while the code itself writes
 * to the controls, so only user edits trigger a preview and a save through the parent window.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using Quaretix.InShop.Designer.Modules.LayoutModule;
using Quaretix.InShop.Designer.GUI.Components;

namespace Quaretix.InShop.Designer.Modules.CssSettingsClientComponents
{
    /// <summary>
    /// Komponenta pro ovladani css properties "padding"
    /// </summary>
    [CssElementIdentifier("Padding, Padding-Left, Padding-Bottom, Padding-Top, Padding-Right")]
    public partial class Padding : UserControl, ICssSettingsClientComponent
    {
        #region private fields

        private DesignerInfrastructure infrastructure;
        private ModuleControl parentWindow;
        private string styleName;
        private string defaultValue;
        private string elementName;
        /// <summary>
        /// Lock events
        /// </summary>
        private int eventsLock = 0;

        public Padding()
        {
            InitializeComponent();
        }

        #endregion

        #region private methods

        private void lockEvents()
        {
            eventsLock++;
        }

        private void unlockEvents()
        {
            // Stops at zero, so an extra unlock cannot push the count negative, which would let a
            // later lock leave events enabled.
            if (eventsLock > 0) eventsLock--;
        }

        private bool eventsLocked()
        {
            return eventsLock > 0;
        }

        #endregion

        #region Public properties

        public UserControl Control
        {
            get { return this; }
        }

        /// <summary>
        /// Globalni nastaveni designeru
        /// </summary>
        public DesignerInfrastructure Infrastructure
        {
            get
            {
                return this.infrastructure;
            }
            set
            {
                this.infrastructure = value;
            }
        }

        /// <summary>
        /// Rodicovske okno s tile seznamem.
        /// </summary>
        public ModuleControl ParentWindow
        {
            get
            {
                return parentWindow;
            }
            set
            {
                parentWindow = value;
            }
        }

        /// <summary>
        /// Jmeno pojmenovaneho stylu
        /// </summary>
        public string StyleName
        {
            get { return styleName; }
            set { styleName = value; }
        }

        /// <summary>
        /// Vychozi (defaultni) hodnota.
        /// </summary>
        public string DefaultValue
        {
            get { return defaultValue; }
            set { defaultValue = value; }
        }

        /// <summary>
        /// Nazev elementu, udava, ktery property formdatasource ma zpracovavat
        /// </summary>
        public string ElementName
        {
            get { return elementName; }
            set { elementName = value; }
        }

        /// <summary>
        /// Ulozi data v gui
        /// </summary>
        public void SaveData()
        {
            if (parentWindow != null) parentWindow.SaveCssValue();
        }

        /// <summary>
        /// Odtrani cislo a vstupu, vstup je string s cislem a jednotkama
        /// napr. 1pt, -12px nebo 30em
        /// </summary>
        /// <param name="input"></param>
        /// <param name="number"></param>
        /// <param name="unit"></param>
        private void GetNumberAndUnit(string input, out double number, out string unit)
        {
            // Every digit or dot goes into the number and every other character into the unit,
            // wherever it appears; "1.5em" gives 1.5 and "em".
            string numberString = string.Empty;
            unit = string.Empty;
            for (int i = 0; i <= input.Length - 1; i++)
            {
                if (".0123456789".IndexOf(input[i]) > -1)
                    numberString += input[i];
                else
                    unit += input[i];
            }
            numberString = numberString.Trim();
            unit = unit.Trim().ToLower();
            double n;
            // TryParse uses the invariant culture here, so "1.5" parses as 1.5 whatever the
            // user's decimal separator is.
            if (!double.TryParse(numberString, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out n)) n = 0;
            number = n;
            // A bare number gets px, so "30" yields 30 and "px"; text with no digits, such as
            // "auto", yields 0 and "auto" because the empty number string fails to parse.
            if (unit == string.Empty) unit = "px";
        }

        public string Value
        {
            get
            {
                // en-US formatting writes a dot as the decimal separator, matching the invariant
                // parsing in GetNumberAndUnit, so 1.5 round-trips as "1.5".
                System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.GetCultureInfo("en-US");
                // A hyphenated element name means a single side, held in the first edit and unit
                // box; otherwise all four sides are joined, e.g. "5px 0px 5px 0px".
                if (elementName.IndexOf('-') > -1)
                    return ceValue.Value.ToString(culture) + cbUnits.SelectedItem.ToString();
                else
                    return string.Format(
                        "{0}{1} {2}{3} {4}{5} {6}{7}",
                            ceValue.Value.ToString(culture), cbUnits.SelectedItem.ToString(),
                            ceRightValue.Value.ToString(culture), cbRightUnits.SelectedItem.ToString(),
                            ceBottomValue.Value.ToString(culture), cbBottomUnits.SelectedItem.ToString(),
                            ceLeftValue.Value.ToString(culture), cbLeftUnits.SelectedItem.ToString());
            }
            set
            {
                lockEvents();
                try
                {
                    // Runs of spaces produce no empty entries, so "5px  10px" counts as two
                    // values.
                    string[] values = value.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    // Three values, or more than four, match none of the branches and leave every
                    // control as it was.
                    if (values.Length == 1)//jedna hodnota
                    {
                        //ctverec
                        double n; string unit = string.Empty;
                        GetNumberAndUnit(values[0], out n, out unit);
                        ceValue.Value = ceRightValue.Value = ceBottomValue.Value = ceLeftValue.Value = n;
                        cbUnits.SelectedItem = cbBottomUnits.SelectedItem = cbLeftUnits.SelectedItem = cbRightUnits.SelectedItem = unit;
                    }
                    else if (values.Length == 2)
                    {
                        double n; string unit = string.Empty;
                        GetNumberAndUnit(values[0], out n, out unit);
                        // Two values follow the CSS shorthand: the first is used for top and
                        // bottom, the second for right and left.
                        ceValue.Value = ceBottomValue.Value = n;
                        cbUnits.SelectedItem = cbBottomUnits.SelectedItem = unit;
                        GetNumberAndUnit(values[1], out n, out unit);
                        ceLeftValue.Value = ceRightValue.Value = n;
                        cbLeftUnits.SelectedItem = cbRightUnits.SelectedItem = unit;
                    }
                    else if (values.Length == 4)
                    {
                        //ctyri daty v poradi: 
                        //top, right, bottom, left
                        double n; string unit = string.Empty;
                        GetNumberAndUnit(values[0], out n, out unit);
                        ceValue.Value = n;
                        cbUnits.SelectedItem = unit;

                        GetNumberAndUnit(values[1], out n, out unit);
                        ceRightValue.Value = n;
                        cbRightUnits.SelectedItem = unit;

                        GetNumberAndUnit(values[2], out n, out unit);
                        ceBottomValue.Value = n;
                        cbBottomUnits.SelectedItem = unit;

                        GetNumberAndUnit(values[3], out n, out unit);
                        ceLeftValue.Value = n;
                        cbLeftUnits.SelectedItem = unit;
                    }
                }
                finally
                {
                    // Unlocking in finally keeps the counter balanced even if parsing or a control
                    // assignment throws.
                    unlockEvents();
                }
                // Called after the unlock so the preview reflects the new value, unless an outer
                // lock is still held; the setter itself never saves.
                ShowPreview();
            }
        }

        /// <summary>
        /// Aktualizuje gui podle aktualni nastavene hodnoty (property Value)
        /// </summary>
        public void UpdateGUI()
        {
            lockEvents();
            try
            {
                // A null element name falls into the four-side layout; this test must agree with
                // the hyphen check in the Value getter.
                if (elementName != null && elementName.IndexOf('-') > -1)
                {
                    lblInfo.Text = infrastructure.LanguageManager.GetString(1560);
                    pnlDesktop.Visible = false;
                }
                else
                {
                    lblInfo.Text = infrastructure.LanguageManager.GetString(2049);
                    lblRightInfo.Text = infrastructure.LanguageManager.GetString(2050);
                    lblBottomInfo.Text = infrastructure.LanguageManager.GetString(2051);
                    lblLeftInfo.Text = infrastructure.LanguageManager.GetString(2052);
                    pnlDesktop.Visible = true;
                }
            }
            finally
            {
                unlockEvents();
            }
        }

        /// <summary>
        /// Operace, ktera se provede tesne pred tim, nez je komponenta zobrazena.
        /// </summary>
        public void BeforeControlShow()
        {
            //pro tuto komponentu nepotrebujeme -> prazdna metoda
        }

        /// <summary>
        /// Nastavi defaultni hodnotu
        /// </summary>
        public void SetDefaultValue()
        {
            // Saving here is needed because the Value setter only previews.
            Value = defaultValue;
            SaveData();
        }

        //private
        private void ShowPreview()
        {
            // Skipped while locked, so writes to the controls from the Value setter or UpdateGUI
            // do not refresh the preview partway through.
            if (eventsLocked()) return;
            parentWindow.ShowPreview(HTMLPreviewCodeGenerator.GenerateCodeForPadding(elementName, this.Value));
        }
        #endregion

        private void ceValue_OnValueChanged(object sender, EventArgs e)
        {
            // Wired to both OnValueChanged and TextChanged of all four edits, so it also runs when
            // the text changes.
            if (eventsLocked()) return;
            CurrencyEdit ce = sender as CurrencyEdit;
            // Locking first stops the assignment below from re-entering this handler through
            // OnValueChanged.
            lockEvents();
            try
            {
                try
                {
                    // Copies the edit's CurrentValue into Value when they differ, unless
                    // CurrentValue equals Int32.MinValue; any exception here is ignored, and the
                    // preview and save below still run.
                    if ((ce.Value != ce.CurrentValue) && (ce.CurrentValue != Int32.MinValue)) ce.Value = ce.CurrentValue;
                }
                catch
                {
                }
            }
            finally
            {
                unlockEvents();
            }
            ShowPreview();
            SaveData();
        }

        private void cbUnits_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Shared by all four unit drop-downs; a unit change by the user previews and saves the
            // whole value.
            if (eventsLocked()) return;
            ShowPreview();
            SaveData();
        }
    }
}
