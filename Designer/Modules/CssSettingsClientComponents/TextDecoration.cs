    /*
     * Edits the CSS text-decoration value through a combo box whose six localized items sit in the
     * same order as the values array, so a combo index and a values index mean the same thing. The
     * Value setter turns text into an index and the getter turns the index back into text. When
     * the disableEvents flag is clear, a selection change redraws the preview and then asks the
     * parent window to save. Code that changes the selection itself raises the flag first so that
     * no save is triggered. UpdateGUI has to fill the items before Value is set.
     */
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Text;
    using System.Windows.Forms;
    using Quaretix.InShop.Designer.Modules.LayoutModule;
    using Quaretix.InShop.Designer.Modules.CssSettingsClientComponents;

    namespace Quaretix.InShop.Designer.Modules.CssSettingsClientComponents
    {
        [CssElementIdentifier("text-decoration")]
        public partial class TextDecoration : UserControl, ICssSettingsClientComponent
        {
            /// <summary>
            /// While true, selection changes neither preview nor save.
            /// </summary>
            private bool disableEvents = false;
            // Values: 
            string[] values = { "none", "underline", "overline", "line-through", "blink", "inherit" };

            public TextDecoration()
            {
                InitializeComponent();
            }

            #region ICssSettingsClientComponent Members

            public UserControl Control
            {
                get { return this; }
            }
            /// <summary>
            /// Supplies the language manager that UpdateGUI and ShowPreview read, so it must be set
            /// before either of them runs or they throw NullReferenceException.
            /// </summary>
            DesignerInfrastructure infrastructure;
            public DesignerInfrastructure Infrastructure
            {
                get { return infrastructure; }
                set { infrastructure = value; }
            }
            /// <summary>
            /// SaveData skips a null parent window, but ShowPreview calls it without a check.
            /// </summary>
            ModuleControl parentWindow;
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

            string styleName;
            public string StyleName
            {
                get { return styleName; }
                set { styleName = value; }
            }

            /// <summary>
            /// Applied through SetDefaultValue, which runs the Value setter, so a null default
            /// throws in ToLower.
            /// </summary>
            string defaultValue;
            public string DefaultValue
            {
                get { return defaultValue; }
                set { defaultValue = value; }
            }

            string elementName;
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
                    // The index works only if the combo items follow the order of values. A
                    // SelectedIndex of -1 would throw.
                    return values[cbTextDec.SelectedIndex];
                }
                set
                {
                    disableEvents = true;
                    // The input is lowercased first, so the case-sensitive compare below still
                    // matches mixed-case input. A value not in the list selects the first entry,
                    // "none".
                    string treatedValue = value.ToLower().Trim();
                    // For example, " Underline " is trimmed and lowercased to "underline", which
                    // matches index 1 and selects the second item.
                    bool found = false; 
                    for (int i = 0; i <= values.Length - 1; i++)
                    {
                        if (string.Compare(values[i], treatedValue, false) == 0)
                        {
                            found = true;
                            cbTextDec.SelectedIndex = i;
                            break;
                        }
                    }
                    if (!found)
                        cbTextDec.SelectedIndex = 0;
                    disableEvents = false;
                    // Runs after events are re-enabled, so the preview is drawn once.
                    ShowPreview();
                }
            }

            /// <summary>
            /// Clearing the items leaves the combo with no selection, so Value cannot be read until
            /// it is set again. Setting SelectedIndex on an empty combo throws
            /// ArgumentOutOfRangeException, which is why this method must run first.
            /// </summary>
            public void UpdateGUI()
            {
                disableEvents = true;
                lblInfo.Text = infrastructure.LanguageManager.GetString(1576);
                cbTextDec.Items.Clear();
                // Six consecutive string ids fill the six items, in the same order as values.
                for (int i = 1577; i <= 1582; i++)
                    cbTextDec.Items.Add(infrastructure.LanguageManager.GetString(i));
            }

            public void BeforeControlShow() { }

            public void SetDefaultValue()
            {
                Value = defaultValue;
            }

            private void ShowPreview()
            {
                if (disableEvents) return;
                // The sample text comes from a numeric string id, and Value needs a current
                // selection.
                parentWindow.ShowPreview(HTMLPreviewCodeGenerator.GenerateCodeForTextDecoration(Value, infrastructure.LanguageManager.GetString(1495)));
            }
            #endregion

            #region Eventy kontrol

            /// <summary>
            /// Selections made by code while disableEvents is true return here without a preview or
            /// a save.
            /// </summary>
            private void cbAlign_SelectedIndexChanged(object sender, EventArgs e)
            {
                if (disableEvents) return;
                // The preview is refreshed before the value is saved.
                ShowPreview();
                SaveData();
            }

            #endregion
        }
    }
