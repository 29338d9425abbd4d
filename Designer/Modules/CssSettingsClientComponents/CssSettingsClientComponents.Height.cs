using System.Windows.Forms;
using System;

namespace Quaretix.InShop.Designer.Modules.CssSettingsClientComponents
{
    /// <summary>
    /// CSS element height, position top a left.
    /// </summary>
    [CssElementIdentifier("Height, top, left")]
    public partial class Height : UserControl, ICssSettingsClientComponent
    {
        private DesignerInfrastructure infrastructure;
        private Quaretix.InShop.Designer.Modules.LayoutModule.ModuleControl parentWindow;
        private string styleName;
        private string defaultValue;
        private string elementName;

        /// <summary>
        /// Hodnota se zobrazuje s opačným znaménkem.
        /// </summary>
        private bool invertValue = false;

        /// <summary>
        /// Je povoleno zadání záporného čísla.
        /// </summary>
        private bool negativeEnabled = false;

        /// <summary>
        /// Sestavitel.
        /// </summary>
        public Height()
        {
            InitializeComponent();
        }

        // ICssSettingsClientComponent implementation

        /// <see cref="Quaretix.InShop.Designer.Modules.CssSettingsClientComponents.ICssSettingsClientComponent.Control" />
        public System.Windows.Forms.UserControl Control
        {
            get
            {
                return this;
            }
        }

        /// <see cref="Quaretix.InShop.Designer.Modules.CssSettingsClientComponents.ICssSettingsClientComponent.Infrastructure" />
        public DesignerInfrastructure Infrastructure
        {
            get { return infrastructure; }
            set { infrastructure = value; }
        }

        /// <see cref="Quaretix.InShop.Designer.Modules.CssSettingsClientComponents.ICssSettingsClientComponent.ParentWindow" />
        public Quaretix.InShop.Designer.Modules.LayoutModule.ModuleControl ParentWindow
        {
            get { return parentWindow; }
            set { parentWindow = value; }
        }

        /// <see cref="Quaretix.InShop.Designer.Modules.CssSettingsClientComponents.ICssSettingsClientComponent.StyleName" />
        public string StyleName
        {
            get { return styleName; }
            set { styleName = value; }
        }

        /// <see cref="Quaretix.InShop.Designer.Modules.CssSettingsClientComponents.ICssSettingsClientComponent.DefaultValue" />
        public string DefaultValue
        {
            get { return defaultValue; }
            set { defaultValue = value; }
        }

        /// <see cref="Quaretix.InShop.Designer.Modules.CssSettingsClientComponents.ICssSettingsClientComponent.ElementName" />
        public string ElementName
        {
            get { return elementName; }
            set 
            { 
                elementName = value;

                // Top and left are shown to the user with the opposite sign of the CSS value. For
                // example, the CSS value "-10px" appears in the editor as 10.
                invertValue = elementName == "top" || elementName == "left";
            }
        }

        #region zámky událostí

        /// <summary>
        /// Inkrement zámku události.
        /// </summary>
        private int eventsLock = 0;

        /// <summary>
        /// Zámek událostí. 
        /// </summary>
        private void lockEvents()
        {
            // The lock is a counter, so nested lock/unlock pairs work. Events are blocked until
            // every lock has been released.
            eventsLock++;
        }

        /// <summary>
        /// Odemknutí události.
        /// </summary>
        private void unlockEvents()
        {
            // The counter never goes below zero, even after an extra unlock.
            if (eventsLock > 0)
                eventsLock--;
        }

        /// <summary>
        /// Vrací true, pokud je zámek uzamčen.
        /// </summary>
        private bool eventsLocked()
        {
            return eventsLock > 0;
        }

        #endregion

        /// <see cref="Quaretix.InShop.Designer.Modules.CssSettingsClientComponents.ICssSettingsClientComponent.SaveData" />
        public void SaveData()
        {
            if (parentWindow != null)
                parentWindow.SaveCssValue();
        }


        

        /// <see cref="Quaretix.InShop.Designer.Modules.CssSettingsClientComponents.ICssSettingsClientComponent.Value" />
        public string Value
        {
            // Always formatted with en-US, so the decimal separator is "." whatever the UI
            // culture. With no unit selected, only the number is returned.
            get
            {
                string result = String.Empty;

                if (cbUnits.SelectedItem != null)
                    result = cbUnits.SelectedItem.ToString();

                double number = ceValue.Value;
                if (number == Int32.MinValue)
                    return String.Empty;
                if (invertValue)
                    number = -number;
                
                return number.ToString( System.Globalization.CultureInfo.GetCultureInfo("en-US")) + result;
            }
            set
            {
                lockEvents();
                try
                {
                    string valueNumber = String.Empty;
                    string valueUnit = String.Empty;
                    // Digits and "." go to the number. A leading sign goes there too, but only
                    // when negative values are enabled. Every other character goes to the unit.
                    // For example, "12.5PX" gives the number "12.5" and the unit "px". Because
                    // letters in the middle also count as unit, "1e2px" gives "12" and "epx".
                    for (int i = 0; i < value.Length; i++)
                    {
                        if (".0123456789".IndexOf(value[i]) > -1 || (negativeEnabled && i == 0 && (value[i] == '-' || value[i] == '+') ) )
                            valueNumber += value[i];
                        else
                            valueUnit += value[i];
                    }
                    valueNumber = valueNumber.Trim();
                    valueUnit = valueUnit.Trim().ToLower();

                    if (String.IsNullOrEmpty(valueNumber))
                    {
                        // Int32.MinValue marks "no value entered"; ceValue_OnValueChanged also
                        // treats it as that marker.
                        ceValue.Value = Int32.MinValue;
                    }
                    else
                    {
                        double num;
                        // Unparsable text becomes 0 rather than an error.
                        if (!Double.TryParse(valueNumber, System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands, System.Globalization.CultureInfo.GetCultureInfo("en-US"), out num))
                            num = 0;

                        if (invertValue)
                            num = -num;

                        ceValue.Value = num;
                    }
                    // The unit is matched against the combo items by string. An unknown unit, or
                    // an empty one, leaves nothing matching the dropdown list.
                    cbUnits.SelectedItem = valueUnit;
                }
                finally
                {
                    unlockEvents();
                }

                // The preview is refreshed only after the lock is released, because ShowPreview
                // does nothing while events are locked.
                ShowPreview();
            }
        }

        /// <see cref="Quaretix.InShop.Designer.Modules.CssSettingsClientComponents.ICssSettingsClientComponent.UpdateGUI" />
        public void UpdateGUI()
        {
            lockEvents();
            try
            {
                lblInfo.Text = infrastructure.LanguageManager.GetString(1504); //"Rozměr:";
            }
            finally
            {
                unlockEvents();
            }
        }

        public void BeforeControlShow()
        {
            string name = infrastructure.LanguageManager.GetString("Normal", "CssHeightSettingComponent." + elementName);
            if (!String.IsNullOrEmpty(name))
                this.lblInfo.Text = name;

            // Only top and left allow negative input; height stays non-negative in the editor.
            bool negHeight = this.ElementName == "top" || this.ElementName == "left";
            setNegativeEnabled(negHeight);

        }

        private void setNegativeEnabled(bool value)
        {
            this.negativeEnabled = value;
            this.ceValue.MinusValueEnabled = negativeEnabled;
        }

        /// <summary>
        /// Nastavení výchozí hodnoty.
        /// </summary>
        public void SetDefaultValue()
        {
            this.Value = this.defaultValue;
        }

        /// <summary>
        /// Zobrazí náhled.
        /// </summary>
        private void ShowPreview()
        {
            if (eventsLocked())
                return;

            // Value is read once, so both arguments of the generator get the same "."-separated
            // string.
            string currentValue = this.Value; // pouze kvůli kontrole oddělovače "." ~ oddělovač desetinných míst
            if (elementName == "top")
                parentWindow.ShowPreview( HTMLPreviewCodeGenerator.GenerateCodeForTop(currentValue, currentValue) );
            else if (elementName == "left")
                parentWindow.ShowPreview(HTMLPreviewCodeGenerator.GenerateCodeForLeft(currentValue, currentValue) );
            else
                parentWindow.ShowPreview( HTMLPreviewCodeGenerator.GenerateCodeForHeight(currentValue, currentValue) );
        }

        private void ceValue_OnValueChanged(object sender, EventArgs e)
        {
            if (eventsLocked())
                return;

            var control = sender as GUI.Components.CurrencyEdit;

            lockEvents();
            try
            {
                // The control's edited CurrentValue is copied into Value unless it is the "no
                // value" marker. The lock keeps this assignment from re-entering the handler,
                // which is bound to both OnValueChanged and TextChanged.
                if (control.Value != control.CurrentValue && control.CurrentValue != Int32.MinValue )
                        control.Value = control.CurrentValue;
            }
            catch { }
            finally
            {
                unlockEvents();
            }

            // Every user change both refreshes the preview and saves right away through the parent
            // window.
            ShowPreview();
            SaveData();
        }

        private void cbUnits_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (eventsLocked())
                return;

            ShowPreview();
            SaveData();
        }
    }
}
