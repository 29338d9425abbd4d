/*
 * Wizard form that creates or edits a web font family list across two pages, which share their
 * input through the Data dictionary keyed by each page's key. Setting WebFontFamily seeds Data
 * from an existing list for editing. The Load event adds both pages and starts the wizard, and
 * reading WebFontFamily afterwards builds a new list from Data. AlternativeFamilies,
 * AllFontFamilies and Editing are read by the second page, so callers set them before showing the
 * form.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Quaretix.InShop.Designer.Modules.WizardModule;
using Quaretix.InShop.Designer.Modules.CssSettingsClientComponents;
using Quaretix.InShop.Designer.Modules.CssSettingsClientComponents.WebFonts;
namespace Quaretix.InShop.Designer.Modules
{
    public class NewWebfontFamilyForm : DefaultWizard
    {
        private NewWebFontPage1 clientControl;
        private DesignerInfrastructure infrastructure;
        private Dictionary<string, object> _Data;
        private List<WebFontFamilyList> _AlternativeFamilies;
        private bool _EditingExistingFont;
        private Dictionary<string, WebFontFamily> _AllFontFamilies;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this.pbHeadLineIco)).BeginInit();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // NewWebfontFamilyForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(627, 439);
            this.Name = "NewWebfontFamilyForm";
            this.Text = "NewWebfontFamilyForm";
            this.Load += new System.EventHandler(this.NewWebfontFamilyForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pbHeadLineIco)).EndInit();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        public WebFontFamilyList WebFontFamily
        {
            get
            {
                return getNewFontFamily();
            }
            set
            {
                parseFontData(value);
            }
        }

        public bool Editing
        {
            get { return _EditingExistingFont; }
            set { _EditingExistingFont = value; }
        }
        private System.ComponentModel.IContainer components = null;
        #region konstruktor a další podpůrné metody a fce
        public NewWebfontFamilyForm(DesignerInfrastructure infrastructure)
        {
            this.InitializeComponent();
            this.infrastructure = infrastructure;
            this._Data = new Dictionary<string, object>();
            this.clientControl = new NewWebFontPage1(infrastructure);
            this.ConfirmClose = false;
        }
        public Dictionary<string,object> Data
        {
            get
            {
                return this._Data;
            }
        }
        private string getText(string key)
        {
            return this.getText(key, string.Empty);
        }
        /// <summary>
        /// Falls back to defValue when the "NewWebFontFamilyForm."-prefixed key has no text, so
        /// getText("Title") yields an empty string if that key is not localized.
        /// </summary>
        private string getText(string key, string defValue)
        {

            string ret = this.infrastructure.LanguageManager.GetString("Normal", "NewWebFontFamilyForm."+key);
            if (string.IsNullOrEmpty(ret)) return defValue;
            return ret;
        }
        private void NewWebfontFamilyForm_Load(object sender, EventArgs e)
        {
            
            this.Text = this.getText("Title");
            this.btnNext.Text = this.infrastructure.LanguageManager.GetString(1668);
            this.btnBack.Text = this.infrastructure.LanguageManager.GetString(1667);
            this.btnCancel.Text = this.infrastructure.LanguageManager.GetString(3628);

            this.DefaultCaption = this.getText("Caption");
            this.AddWizardPage(new NewWebFontPage1(this.infrastructure));
            this.AddWizardPage(new NewWebFontPage2(this.infrastructure));
            this.StartWizard();
        }

        /// <summary>
        /// Only a non-empty list is stored. Its first family becomes the main font, typed as web
        /// when it has a URL and as system otherwise, and AlternativeNames goes under the
        /// "SelectAlternatives" key that NewWebFontPage2 uses. Dictionary.Add throws on an existing
        /// key, so this setter can seed a given form only once.
        /// </summary>
        private void parseFontData(WebFontFamilyList family)
        {
            NewWebfontFamilyForm.FontSelectionTypeData data = new FontSelectionTypeData();
            if (family.Families.Count > 0)
            {

                if (!string.IsNullOrEmpty(family.Families[0].Url))
                    data.FontType = FontSelectionTypeData.FontTypeEnum.web;
                else
                    data.FontType = FontSelectionTypeData.FontTypeEnum.system;
                data.FamilyName = family.Families[0].Name;
                data.Url = family.Families[0].Url;
                _Data.Add("SelectFontType", data);
                _Data.Add("SelectAlternatives", family.AlternativeNames);
            }
        }
        /// <summary>
        /// Both keys must be in Data, since the indexer throws KeyNotFoundException otherwise; null
        /// is returned when the type data is missing or the alternatives text is empty. The main
        /// font comes first, carrying its URL if it is a web font or localized system-font
        /// descriptions with built-in fallback text otherwise. Each trimmed comma-separated name
        /// follows, so main "Lato" with "Arial, serif" gives Lato, Arial, serif.
        /// </summary>
        private WebFontFamilyList getNewFontFamily()
        {
            FontSelectionTypeData type = this._Data["SelectFontType"] as FontSelectionTypeData;
            string alternativeNames = this._Data["SelectAlternatives"] as string;
            if (type != null && !string.IsNullOrEmpty(alternativeNames))
            {
                WebFontFamilyList family = new WebFontFamilyList();
                family.Title = type.FamilyName;
                WebFontFamily mainFont = new WebFontFamily(type.FamilyName);
                if (type.FontType == FontSelectionTypeData.FontTypeEnum.web)
                {
                    mainFont.Url = type.Url;
                }
                else
                {
                    if (string.IsNullOrEmpty(mainFont.ShortDescription)) mainFont.ShortDescription = this.getText("SystemFont.Short", "Systémový font");
                    if (string.IsNullOrEmpty(family.Description)) mainFont.Description = this.getText("SystemFont.Description", "Systémový font, nemusí být dostupný na jiných PC.");
                }
                family.Families.Add(mainFont);
                string[] items = alternativeNames.Split(new char[] { ',' });
                foreach (string s in items)
                {
                    WebFontFamily item = new WebFontFamily(s.Trim());
                    // Entries whose Name comes out empty are not added.
                    if (!string.IsNullOrEmpty(item.Name)) family.Families.Add(item);
                }
                return family;
            }
            else return null;
        }

        public List<WebFontFamilyList> AlternativeFamilies
        {
            get { return _AlternativeFamilies; }
            set { _AlternativeFamilies = value; }
        }

        public Dictionary<string, WebFontFamily> AllFontFamilies
        {
            get { return _AllFontFamilies; }
            set { _AllFontFamilies = value; }
        }
        #endregion
        /// <summary>
        /// Main-font choice stored in Data under "SelectFontType": system or web type, family name
        /// and, for web fonts, the URL.
        /// </summary>
        public class FontSelectionTypeData
        {
            public enum FontTypeEnum { system, web };
            private FontTypeEnum _FontType;
            private string _FamilyName;
            private string _Url;

            public FontTypeEnum FontType
            {
                get { return _FontType; }
                set { _FontType = value; }
            }

            public string FamilyName
            {
                get { return _FamilyName; }
                set { _FamilyName = value; }
            }

            public string Url
            {
                get { return _Url; }
                set { _Url = value; }
            }
        }
    }
}
