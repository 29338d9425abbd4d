/*
 * Lets the user pick a CSS font-style keyword from a drop-down and passes the choice to the owning
 * ModuleControl. After the host sets Infrastructure and ParentWindow, UpdateGUI fills the
 * drop-down with localized item texts, and Value or SetDefaultValue selects an entry. A user
 * change then redraws the preview through HTMLPreviewCodeGenerator and asks the parent to save.
 * The disableEvents flag keeps selection changes made by code from triggering that save.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;

namespace Quaretix.InShop.Designer.Modules.CssSettingsClientComponents
{
    [CssElementIdentifier("font-style")]
    public partial class Font_Style : UserControl, ICssSettingsClientComponent
    {
        private DesignerInfrastructure infrastructure;
        private Quaretix.InShop.Designer.Modules.LayoutModule.ModuleControl parentWindow;
        private string styleName;
        private string defaultValue;
        private string elementName;

        /// <summary>
        /// Set while code changes the selection, so that cbAlign_SelectedIndexChanged neither
        /// previews nor saves; ShowPreview also returns early while it is set.
        /// </summary>
        private bool disableEvents = false;
        /// <summary>
        /// CSS keywords indexed by drop-down position, so the localized items added in UpdateGUI
        /// must appear in this same order.
        /// </summary>
        private string[] values = new string[] { "normal", "italic", "oblique", "inherit" };
        

        public Font_Style()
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
            get
            {
                return infrastructure;
            }
            set
            {
                infrastructure = value;
            }
        }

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

        public string Value
        {
            get
            {
                // Maps the selected position back to its keyword; for example, index 1 returns
                // "italic".
                return values[cbFontStyle.SelectedIndex];
            }
            set
            {
                this.disableEvents = true;
                // Input is lowered and trimmed before a case-sensitive match, so " Italic "
                // becomes "italic" and selects index 1.
                string v = value.ToLower().Trim();
                bool ok = false;
                for (int i = 0; i <= values.Length - 1; i++)
                {
                    if (string.Compare(values[i], v, false) == 0)
                    {
                        ok = true;
                        this.cbFontStyle.SelectedIndex = i;
                        break;
                    }

                }
                // Any unrecognised text falls back to the first entry, "normal".
                if (!ok) this.cbFontStyle.SelectedIndex = 0;
                this.disableEvents = false;
                // Runs after the flag is cleared, so the new value is previewed once; no save is
                // requested here.
                ShowPreview();
            }
        }

        public void UpdateGUI()
        {
            // The flag is still set when this method returns, and only the Value setter clears it,
            // so a value is assigned after UpdateGUI before user changes are acted on.
            this.disableEvents = true;
            
            this.lblInfo.Text = infrastructure.LanguageManager.GetString((int)Quaretix.InShop.Designer.Modules.LayoutModule.LanguageHelper.LocalizationStringsEnum.FontStyle);
            // Replaces the designer's items with localized texts for the range NormalFontStyle to
            // InheritFontStyle; the positions in this list are what Value maps through values.
            this.cbFontStyle.Items.Clear();
            for (int i = (int)Quaretix.InShop.Designer.Modules.LayoutModule.LanguageHelper.LocalizationStringsEnum.NormalFontStyle; i <= (int)Quaretix.InShop.Designer.Modules.LayoutModule.LanguageHelper.LocalizationStringsEnum.InheritFontStyle; i++)this.cbFontStyle.Items.Add(infrastructure.LanguageManager.GetString(i));
            
        }

        public void BeforeControlShow()
        {
        }

        public void SetDefaultValue()
        {
            this.Value = this.defaultValue;
        }
        #endregion

        private void ShowPreview()
        {
            if (this.disableEvents) return;
            this.parentWindow.ShowPreview(HTMLPreviewCodeGenerator.GenerateCodeForFontStyle(Value,infrastructure.LanguageManager.GetString((int)Quaretix.InShop.Designer.Modules.LayoutModule.LanguageHelper.LocalizationStringsEnum.ExampleText)));
        }

        private void cbAlign_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (disableEvents) return;
            ShowPreview();
            SaveData();
        }
    }
}
