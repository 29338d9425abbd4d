    /*
     * A Windows Forms setting control that lets the user pick a CSS position keyword from a
     * drop-down, previews it and saves it through the parent ModuleControl. The combo is filled
     * with localized captions in the order of AllowedValues, so a selected index maps straight
     * back to a keyword. A counter lock stops preview and save while code changes the combo. An
     * unlocked selection change both previews and calls SaveCssValue, while assigning Value only
     * previews. Infrastructure must be set before UpdateGUI runs or AllowedValues is assigned, and
     * ParentWindow must be set before an unlocked preview.
     */
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Text;
    using System.Windows.Forms;
    using Quaretix.InShop.Designer.Modules.LayoutModule;
    using System.IO;
    using Quaretix.InShop.Designer.Modules.Properties;
    using Quaretix.InShop.Designer.Modules.CssSettingsClientComponents;
    using Quaretix.InShop.Designer.Modules;

    namespace Quaretix.InShop.Designer.Modules.CssSettingsClientComponents
    {
        [CssElementIdentifier("position")]
        public partial class Position : UserControl, ICssSettingsClientComponent, ICssEnumerationSettingComponent
        {
            private DesignerInfrastructure infrastructure;
            private ModuleControl parentWindow;
            private string styleName;
            private string defaultValue;
            private string elementName;
            private string imageFullName;

            /// <summary>
            /// Blokovaci promenna pro eventy v kontrolach
            /// Pokud je kladna -> eventy z kontrol jsou blokovany volani metod updating -> updated
            /// </summary>
            int eventsLock = 0;

            /// <summary>
            /// The values offered when AllowedValues is empty. The combo lists AllowedValues in their
            /// order, so its index maps to AllowedValues.
            /// </summary>
            string[] values = { "static", "relative", "fixed", "absolute", "inherit" };
            /// <summary>
            /// The keyword last applied through Value. fillComboValues reselects it after
            /// rebuilding the items. While it is empty, IndexOf returns -1 and the combo shows no
            /// selection.
            /// </summary>
            string selectedValue = string.Empty;

            /// <summary>
            /// Null or empty means the default values list is offered.
            /// </summary>
            string[] allowedValues = null;

            public Position()
            {
                InitializeComponent();
            }

            private void lockEvents()
            { eventsLock++; }

            /// <summary>
            /// Nested pairs, such as UpdateGUI calling fillComboValues, take the count to 2 and
            /// back to 0. The count stops at zero, so an extra unlock cannot drive it negative.
            /// </summary>
            private void unlockEvents()
            { if (eventsLock > 0) eventsLock--; }

            #region ICssSettingsClientComponent Members

            public System.Windows.Forms.UserControl Control
            {
                get { return this; }
            }

            public DesignerInfrastructure Infrastructure
            {
                get { return infrastructure; }
                set { infrastructure = value; }
            }

            public ModuleControl ParentWindow
            {
                get { return parentWindow; }
                set { parentWindow = value; }
            }

            public string StyleName
            {
                get { return styleName; }
                set { styleName = value; }
            }

            public string DefaultValue
            {
                get { return defaultValue; }
                set { defaultValue = value; }
            }

            public string ElementName
            {
                get { return elementName; }
                set { elementName = value; }
            }

            public void SaveData()
            {
                if (parentWindow != null)
                    parentWindow.SaveCssValue();
            }

            public string Value
            {
                get
                {
                    // Combo items mirror AllowedValues one to one, so the selected index reads the
                    // keyword directly.
                    return AllowedValues[cbValues.SelectedIndex];
                }
                set
                {
                    // Vše v lockEvents, jinak se spustí tisíce updatingů!!!
                    lockEvents();
                    try
                    {
                        // value must not be null. For example, " Fixed " becomes "fixed", which is
                        // index 2 in the default list.
                        string treatedValue = value.ToLower().Trim();
                        cbValues.SelectedIndex = Array.IndexOf(AllowedValues, treatedValue);
                        // An unknown keyword such as "sticky" falls back to the first allowed
                        // value, "static" by default.
                        if (cbValues.SelectedIndex == -1)
                            cbValues.SelectedIndex = 0;
                        selectedValue = AllowedValues[cbValues.SelectedIndex];
                    }
                    finally
                    {
                        unlockEvents();
                    }
                    // This runs after the finally block, so the lock is released and ShowPreview
                    // is not skipped. The setter never calls SaveData.
                    ShowPreview();
                }
            }

            /// <summary>
            /// For example, key "cbValues.Items:fixed" is looked up as
            /// "CssPositionSettingComponent.cbValues.Items:fixed" in the "Normal" set.
            /// </summary>
            private string getText(string key)
            {
                string locKey = "CssPositionSettingComponent." + key;
                return infrastructure.LanguageManager.GetString("Normal", locKey);
            }

            public void UpdateGUI()
            {
                lockEvents();
                try
                {
                    lblInfo.Text = getText("Label");
                    fillComboValues();

                    // Each call writes the float_box resource to the designer temp folder and
                    // keeps that path in imageFullName.
                    imageFullName = Path.Combine(infrastructure.DesignerPaths.Temp, "float_box.png");
                    Resources.float_box.Save(imageFullName);
                }
                finally
                {
                    unlockEvents();
                }
            }

            private void fillComboValues()
            {
                lockEvents();
                try
                {
                    cbValues.Items.Clear();

                    foreach (string val in AllowedValues)
                    {
                        // Is value allowed?
                        bool isAllowed = getIsValueAllowed(val);
                        if (isAllowed)
                            cbValues.Items.Add(getText("cbValues.Items:" + val));
                    }

                    // Only before the ShowPreview 
                    int currentIndex = Array.IndexOf(AllowedValues, selectedValue);
                    // Reselects the stored keyword after the items are rebuilt. -1 leaves the
                    // combo with no selection.
                    cbValues.SelectedIndex = currentIndex;
                }
                finally
                {
                    unlockEvents();
                }
            }

            private bool getIsValueAllowed(string value)
            {
                if (allowedValues == null || allowedValues.Length == 0)
                    return true;
                else
                {
                    int index = Array.IndexOf(allowedValues, value);
                    return (index != -1);
                }
            }

            public void BeforeControlShow() { }

            public void SetDefaultValue()
            {
                Value = defaultValue;
            }

            private void ShowPreview()
            {
                if (eventsLock != 0)
                    return;

                // Needs ParentWindow set. With label "Position" and value "absolute", the preview
                // text is "Position: absolute".
                parentWindow.ShowPreview(HTMLPreviewCodeGenerator.GenerateCodeForPosition(Value, lblInfo.Text + ": " + Value));
            }

            #endregion

            #region Eventy kontrol

            private void cbAlign_SelectedIndexChanged(object sender, EventArgs e)
            {
                // Locks
                if (eventsLock != 0)
                    return;

                ShowPreview();

                // The preview is refreshed before the value is saved to the parent window.
                SaveData();
            }

            public string[] AllowedValues
            {
                get
                {
                    if (allowedValues == null || allowedValues.Length == 0)
                        return values;
                    else
                        return allowedValues;
                }
                set
                {
                    allowedValues = value;
                    // Assigning AllowedValues rebuilds the combo at once through UpdateGUI.
                    UpdateGUI();
                }
            }

            #endregion
        }
    }
