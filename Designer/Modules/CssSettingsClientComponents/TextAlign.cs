/*
 * Edits the CSS text-align property through a drop-down whose selected index maps into a fixed
 * list of four keywords. The host sets Infrastructure and ParentWindow, and UpdateGUI loads the
 * localized captions. Setting Value selects the matching keyword and refreshes the preview. A user
 * change in the list refreshes the preview and then saves through the parent window. The
 * disableEvents flag stops selection changes made by code from starting a preview or a save.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using Quaretix.InShop.Designer.Modules.LayoutModule;

namespace Quaretix.InShop.Designer.Modules.CssSettingsClientComponents
{
    [CssElementIdentifier("text-align")]
    public partial class TextAlign : UserControl, ICssSettingsClientComponent
    {
        public TextAlign()
        {
            InitializeComponent();
        }

        #region ICssSettingsClientComponent Members

        public UserControl Control
        {
            get { return this; }
        }

        private DesignerInfrastructure infrastructure;
        public DesignerInfrastructure Infrastructure
        {
            get
            {
                return infrastructure;
            }
            set
            {
                infrastructure = value;
            }
        }

        private Quaretix.InShop.Designer.Modules.LayoutModule.ModuleControl parentWindow;
        public Quaretix.InShop.Designer.Modules.LayoutModule.ModuleControl ParentWindow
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

        private string styleName;
        public string StyleName
        {
            get
            {
                return styleName;
            }
            set
            {
                styleName = value;
            }
        }

        private string defaultValue;
        public string DefaultValue
        {
            get
            {
                return defaultValue;
            }
            set
            {
                defaultValue = value;
            }
        }

        private string elementName;
        public string ElementName
        {
            get
            {
                return elementName;
            }
            set
            {
                elementName = value;
            }
        }

        public void SaveData()
        {
            if (parentWindow != null) parentWindow.SaveCssValue();
        }

        bool disableEvents = false;
        /// <summary>
        /// The SelectedIndex of cbAlign indexes this array, so the four captions loaded in
        /// UpdateGUI must come in the same order as these keywords.
        /// </summary>
        string[] values = new string[] { "left", "right", "center", "justify" };

        public string Value
        {
            get
            {
                return values[cbAlign.SelectedIndex];
            }
            set
            {
                disableEvents = true;
                // The text is lowercased and trimmed before the case-sensitive compare, so "
                // Center " selects index 2; any text not in the list, including an empty one,
                // selects index 0, which is left.
                string val = value.ToLower().Trim();
                bool found = false;
                for (int i = 0; i <= values.Length - 1; i++)
                {
                    if (string.Compare(values[i], val, false) == 0)
                    {
                        found = true;
                        cbAlign.SelectedIndex = i;
                        break;
                    }
                }
                if (!found) cbAlign.SelectedIndex = 0;
                // The flag is cleared before ShowPreview, which would otherwise return at once;
                // setting a value previews it but does not save.
                disableEvents = false;
                ShowPreview();
            }
        }

        public void UpdateGUI()
        {
            // The flag is held while the items are reloaded and the selection restored. Clearing
            // the items would otherwise raise SelectedIndexChanged.
            disableEvents = true;
            int selected = cbAlign.SelectedIndex;
            lblInfo.Text = infrastructure.LanguageManager.GetString(1496);
            cbAlign.Items.Clear();
            // Resource ids 1497 to 1500 give exactly four items, one per entry in values.
            for (int i = 1497; i <= 1500; i++) cbAlign.Items.Add(infrastructure.LanguageManager.GetString(i));
            // The old index is restored only when one was selected; -1 leaves the list with no
            // selection.
            if (selected >= 0) cbAlign.SelectedIndex = selected;
            disableEvents = false;
        }

        public void BeforeControlShow()
        {
        }

        public void SetDefaultValue()
        {
            Value = defaultValue;
        }

        private void ShowPreview()
        {
            if (disableEvents) return;
            // The CSS text comes from the current keyword, for example "text-align: justify" when
            // index 3 is selected.
            parentWindow.ShowPreview(HTMLPreviewCodeGenerator.GenerateCode("text-align: " + this.Value, infrastructure.LanguageManager.GetString(1495)));
        }

        private void cbAlign_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (disableEvents) return;
            // The preview comes before the save, and SaveData does nothing while no parent window
            // is set.
            ShowPreview();
            SaveData();
        }
        #endregion
    }
}
