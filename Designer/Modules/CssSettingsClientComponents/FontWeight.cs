/*
 * Edits the CSS font-weight keyword through one drop-down whose positions map onto the values
 * array. UpdateGUI replaces the items with localized labels in the same order, and Value
 * translates between selected index and keyword. User changes preview and then save through the
 * parent window, while disableEvents silences both during changes made from code.
 */
using System;
using System.Text;
using System.Windows.Forms;
using Quaretix.InShop.Designer.GUI.Components;
using Quaretix.InShop.Designer.Modules.LayoutModule;

namespace Quaretix.InShop.Designer.Modules.CssSettingsClientComponents
{
    [CssElementIdentifier("font-weight")]
    public partial class FontWeight : UserControl, ICssSettingsClientComponent
    {
        private DesignerInfrastructure infrastructure = null;
        private ModuleControl parentWindow = null;
        private string styleName = null;
        private string defaultValue = null;
        private string elementName = null;

        private bool disableEvents = false;
        /// <summary>
        /// Order must match the five localized strings UpdateGUI adds (1584 to 1588), since the
        /// getter reads values[SelectedIndex].
        /// </summary>
        private string[] values = { "normal", "bold", "bolder", "lighter", "inherit" };

        public FontWeight()
        {
            InitializeComponent();
        }

        #region ICssSettingsClientComponent Members

        public UserControl Control
        {
            get { return this; }
        }

        public DesignerInfrastructure Infrastructure
        {
            get { return this.infrastructure; }
            set { this.infrastructure = value; }
        }

        public Quaretix.InShop.Designer.Modules.LayoutModule.ModuleControl ParentWindow
        {
            get { return this.parentWindow; }
            set { this.parentWindow = value; }
        }

        public string StyleName
        {
            get { return this.styleName; }
            set { this.styleName = value; }
        }

        public string DefaultValue
        {
            get { return this.defaultValue; }
            set { this.defaultValue = value; }
        }

        public string ElementName
        {
            get { return this.elementName; }
            set { this.elementName = value; }
        }

        public void SaveData()
        {
            if (this.parentWindow != null)
                this.parentWindow.SaveCssValue();
        }

        public string Value
        {
            get { return this.values[this.cbFontWeight.SelectedIndex];
            }
            set 
            {
                this.disableEvents = true;
                // Lowercased and trimmed so " Bold " matches "bold" at index 1.
                string valueToSelect = value.ToLower().Trim();
                bool isChecked = false;
                for (int i = 0; i <= this.values.Length - 1; i++)
                {
                    if (string.Compare(this.values[i], valueToSelect, false) == 0)
                    {
                        isChecked = true;
                        this.cbFontWeight.SelectedIndex = i;
                        break;
                    }
                }

                // Anything not in the list, such as "600", falls back to index 0, which is normal.
                if (!isChecked)
                    this.cbFontWeight.SelectedIndex = 0;                

                // Cleared before the single preview call so that call is not suppressed; the
                // setter itself never saves.
                this.disableEvents = false;
                this.ShowPreview();
            }
        }

        public void UpdateGUI()
        {
            this.disableEvents = true;
            this.lblInfo.Text = this.infrastructure.LanguageManager.GetString(1583);
            this.cbFontWeight.Items.Clear();
            // Inclusive bounds give five items, one per keyword in values.
            for (int i = 1584; i <= 1588; i++)
                this.cbFontWeight.Items.Add(this.infrastructure.LanguageManager.GetString(i));
        }

        public void BeforeControlShow()
        {

        }

        #endregion

        public void SetDefaultValue()
        {
            // Goes through the Value setter, so an unknown default also ends up as normal.
            this.Value = this.defaultValue;
        }

        private void ShowPreview()
        {
            if (this.disableEvents)
                return;

            // Sends the keyword itself, not the localized label, to the preview generator.
            this.parentWindow.ShowPreview(HTMLPreviewCodeGenerator.GenerateCodeForFontWeight(this.Value, this.infrastructure.LanguageManager.GetString(1495)));
        }

        private void cbAlign_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.disableEvents)
                return;

            // A user change refreshes the preview first, then saves.
            this.ShowPreview();
            this.SaveData();
        }
    }
}
