/*
 * Edits a CSS font-family value through three font drop-downs: a primary font and two fallbacks.
 * Value joins the chosen fonts into a comma list and parses such a list back into the boxes.
 * Infrastructure and ParentWindow must be assigned before UpdateGUI or the Value setter run, since
 * both use them. The disableEvents flag stops changes made from code from saving or previewing;
 * user changes save through the parent window, and the primary box also refreshes the preview.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Quaretix.InShop.Designer.GUI.Components;
using Quaretix.InShop.Designer.Modules.LayoutModule;

namespace Quaretix.InShop.Designer.Modules.CssSettingsClientComponents
{
    [CssElementIdentifier("-font-family")]
    public partial class FontFamily : UserControl, ICssSettingsClientComponent
    {
        /// <summary>
        /// Supplies the LanguageManager for labels and preview text; UpdateGUI and ShowPreview read
        /// it without a null check.
        /// </summary>
        private DesignerInfrastructure infrastructure = null;
        /// <summary>
        /// Receives SaveCssValue and ShowPreview calls; SaveData tolerates null here, ShowPreview
        /// does not.
        /// </summary>
        private ModuleControl parentWindow = null;
        private string styleName = null;
        private string defaultValue = null;
        private string elementName = null;

        /// <summary>
        /// While true, the SelectedIndexChanged handlers and ShowPreview return early, so setting
        /// boxes from code neither saves nor previews.
        /// </summary>
        private bool disableEvents = false;

        public FontFamily()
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

        /// <summary>
        /// Hands persistence to the parent window and does nothing when none is attached.
        /// </summary>
        public void SaveData()
        {
            if (this.parentWindow != null)
                this.parentWindow.SaveCssValue();
        }

        public string Value
        {
            get 
            {
                List<string> values = new List<string>();
                // An index above 0 is required, so both no selection (-1) and the first entry are
                // left out.
                if (cbPrimaryFont.SelectedIndex > 0)
                    values.Add(cbPrimaryFont.SelectedItem.ToString());

                if (cbSecondaryFont.SelectedIndex > 0)
                    values.Add(cbSecondaryFont.SelectedItem.ToString());

                if (cbThirdFont.SelectedIndex > 0)
                    values.Add(cbThirdFont.SelectedItem.ToString());

                StringBuilder result = new StringBuilder();
                // A comma and space go only between entries; e.g. Arial, nothing, Verdana gives
                // "Arial, Verdana", and no selections give an empty string.
                for (int i = 0; i <= values.Count - 1; i++)
                {
                    result.Append(values[i]);

                    if (i < values.Count - 1)
                        result.Append(", ");
                }

                return result.ToString();
            }
            set 
            {
                this.disableEvents = true;
                // Both quote kinds are stripped, so "'Times New Roman', serif" becomes "Times New
                // Roman, serif"; after splitting and trimming, the primary box gets Times New
                // Roman, the secondary gets serif and the third is cleared.
                string unquotedValue = value.Replace("\"", "").Replace("'","");

                // Empty pieces are dropped, so "Arial,,Verdana" fills only two boxes. Boxes beyond
                // the number of parts are cleared.
                string[] values = unquotedValue.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                if (values.Length >= 1)
                    this.cbPrimaryFont.SelectedItem = values[0].Trim();
                else
                    this.cbPrimaryFont.SelectedIndex = -1;
                
                if (values.Length >= 2)
                    this.cbSecondaryFont.SelectedItem = values[1].Trim();
                else
                    this.cbSecondaryFont.SelectedIndex = -1;

                if (values.Length >= 3)
                    this.cbThirdFont.SelectedItem = values[2].Trim();
                else
                    this.cbThirdFont.SelectedIndex = -1;

                // The guard drops only after all three boxes are set, so the preview runs once for
                // the combined value and the setter never saves.
                this.disableEvents = false;
                this.ShowPreview();
            }
        }

        public void UpdateGUI()
        {
            // Raised so rebuilding labels and font lists fires no saves or previews.
            this.disableEvents = true;
            this.lblPrimaryFont.Text = this.infrastructure.LanguageManager.GetString(1486);
            this.lblSecondaryFont.Text = this.infrastructure.LanguageManager.GetString(1487);
            this.lblThirdFont.Text = this.infrastructure.LanguageManager.GetString(1488);

            string notSelected = this.infrastructure.LanguageManager.GetString(1489);
            this.cbPrimaryFont.NothingString = notSelected;
            this.cbSecondaryFont.NothingString = notSelected;
            this.cbThirdFont.NothingString = notSelected;

            this.cbPrimaryFont.InsertFontList();
            this.cbSecondaryFont.InsertFontList();
            this.cbThirdFont.InsertFontList();
        }

        public void BeforeControlShow()
        {

        }

        #endregion

        public void SetDefaultValue()
        {
            // Goes through the Value setter, so the default is parsed and previewed like a loaded
            // value.
            this.Value = this.defaultValue;
        }

        private void ShowPreview()
        {
            if (this.disableEvents)
                return;

            // Builds a declaration such as "font-family: Arial, Verdana" from the current Value
            // for the preview generator.
            this.parentWindow.ShowPreview( HTMLPreviewCodeGenerator.GenerateCode("font-family: " + this.Value, this.infrastructure.LanguageManager.GetString(1495)));
        }

        private void cbPrimaryFont_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.disableEvents)
                return;

            this.ShowPreview();
            this.SaveData();
        }

        private void cbSecondaryFont_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.disableEvents)
                return;

            // Saves without refreshing the preview.
            this.SaveData();
        }
    }
}
