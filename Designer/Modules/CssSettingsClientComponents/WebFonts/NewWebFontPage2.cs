/*
 * Second page of the web font family wizard. The user either picks a ready-made alternatives list
 * from a combo box or types a comma-separated list of family names. The text is written into the
 * wizard's shared Data dictionary under this page's key. Both inputs lead to ValidAndSave, whose
 * result enables or disables the wizard's Next step. Shown loads the combo from the wizard,
 * restores saved text when editing and validates once, and the Wizard property must hold a
 * NewWebfontFamilyForm before Shown or any user edit because these paths dereference it.
 */
using System;
using System.Text;
using Quaretix.InShop.Designer.Modules.WizardModule;
using Quaretix.InShop.Designer.Modules.CssSettingsClientComponents;

namespace Quaretix.InShop.Designer.Modules.CssSettingsClientComponents.WebFonts
{
    public class NewWebFontPage2 : System.Windows.Forms.UserControl, IWizardPage
    {
        private NewWebfontFamilyForm _wizard;
        private DesignerInfrastructure infrastructure;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the warning label starts hidden in a top-docked panel and only
        /// showWarning reveals it, and both input controls are wired to handlers that revalidate.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblSelectAlternative = new System.Windows.Forms.Label();
            this.eFamilies = new System.Windows.Forms.TextBox();
            this.lblEditAlternatives = new System.Windows.Forms.Label();
            this.cbAlternativeFamilies = new Quaretix.InShop.Designer.Modules.CssSettingsClientComponents.WebFonts.WebFontFamilyListCombo();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lblWarning = new System.Windows.Forms.Label();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblSelectAlternative
            // 
            this.lblSelectAlternative.AutoSize = true;
            this.lblSelectAlternative.Location = new System.Drawing.Point(49, 61);
            this.lblSelectAlternative.Name = "lblSelectAlternative";
            this.lblSelectAlternative.Size = new System.Drawing.Size(128, 13);
            this.lblSelectAlternative.TabIndex = 1;
            this.lblSelectAlternative.Text = "Zvolte alternativní písmo:";
            // 
            // eFamilies
            // 
            this.eFamilies.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.eFamilies.Location = new System.Drawing.Point(51, 137);
            this.eFamilies.Name = "eFamilies";
            this.eFamilies.Size = new System.Drawing.Size(353, 20);
            this.eFamilies.TabIndex = 2;
            this.eFamilies.TextChanged += new System.EventHandler(this.eFamilies_TextChanged);
            // 
            // lblEditAlternatives
            // 
            this.lblEditAlternatives.AutoSize = true;
            this.lblEditAlternatives.Location = new System.Drawing.Point(48, 121);
            this.lblEditAlternatives.Name = "lblEditAlternatives";
            this.lblEditAlternatives.Size = new System.Drawing.Size(102, 13);
            this.lblEditAlternatives.TabIndex = 1;
            this.lblEditAlternatives.Text = "Všechny alternativy:";
            // 
            // cbAlternativeFamilies
            // 
            this.cbAlternativeFamilies.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbAlternativeFamilies.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbAlternativeFamilies.DropDownHeight = 300;
            this.cbAlternativeFamilies.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAlternativeFamilies.EmptyEnabled = false;
            this.cbAlternativeFamilies.FontNotSelectedText = " nevybráno ";
            this.cbAlternativeFamilies.FormattingEnabled = true;
            this.cbAlternativeFamilies.IntegralHeight = false;
            this.cbAlternativeFamilies.Items = null;
            this.cbAlternativeFamilies.Location = new System.Drawing.Point(51, 79);
            this.cbAlternativeFamilies.Name = "cbAlternativeFamilies";
            this.cbAlternativeFamilies.SelectedItem = null;
            this.cbAlternativeFamilies.Size = new System.Drawing.Size(353, 21);
            this.cbAlternativeFamilies.TabIndex = 0;
            this.cbAlternativeFamilies.SelectedIndexChanged += new System.EventHandler(this.cbAlternativeFamilies_SelectedIndexChanged);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.lblWarning);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Padding = new System.Windows.Forms.Padding(5);
            this.panel2.Size = new System.Drawing.Size(491, 45);
            this.panel2.TabIndex = 4;
            // 
            // lblWarning
            // 
            this.lblWarning.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblWarning.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.lblWarning.Location = new System.Drawing.Point(5, 5);
            this.lblWarning.Name = "lblWarning";
            this.lblWarning.Size = new System.Drawing.Size(481, 35);
            this.lblWarning.TabIndex = 0;
            this.lblWarning.Text = "label2";
            this.lblWarning.Visible = false;
            // 
            // NewWebFontPage2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.eFamilies);
            this.Controls.Add(this.lblEditAlternatives);
            this.Controls.Add(this.lblSelectAlternative);
            this.Controls.Add(this.cbAlternativeFamilies);
            this.Name = "NewWebFontPage2";
            this.Size = new System.Drawing.Size(491, 237);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        /// <summary>
        /// Looks up a localized string in the "Normal" group under a key prefixed with
        /// "NewWebFontPage2.", so "PageCaption" becomes "NewWebFontPage2.PageCaption"; it needs
        /// infrastructure, which only the parameterized constructor sets.
        /// </summary>
        private string getText(string key)
        {
            return this.infrastructure.LanguageManager.GetString("Normal", "NewWebFontPage2." + key);
        }
        private System.ComponentModel.IContainer components = null;
        private WebFontFamilyListCombo cbAlternativeFamilies;
        private System.Windows.Forms.Label lblSelectAlternative;
        private System.Windows.Forms.TextBox eFamilies;
        private System.Windows.Forms.Label lblEditAlternatives;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label lblWarning;
        #region konstruktor a podpůrné metody a fce
        public NewWebFontPage2()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Unlike the parameterless constructor, this one sets infrastructure, which getText and
        /// therefore UpdateGUI, PageCaption and showWarning need.
        /// </summary>
        public NewWebFontPage2(DesignerInfrastructure infrastructure)
        {
            InitializeComponent();
            this.infrastructure = infrastructure;
            this.cbAlternativeFamilies.EmptyEnabled = false;
            this.UpdateGUI();
        }
        /// <summary>
        /// Warning keys get a "warning." prefix, so "AlternativesListIsEmpty" is looked up as
        /// "NewWebFontPage2.warning.AlternativesListIsEmpty".
        /// </summary>
        private void showWarning(string key)
        {
            this.lblWarning.Text = this.getText("warning." + key);
            this.lblWarning.Visible = true;
        }
        private void hideWarning()
        {
            this.lblWarning.Visible = false;
        }
        #endregion
        #region IWizardPage Members
        public void UpdateGUI()
        {
            this.lblSelectAlternative.Text = this.getText("lblSelectAlternative");
            this.lblEditAlternatives.Text = this.getText("lblEditAlternatives");
        }
        public string PageKey
        {
            get { return "SelectAlternatives"; }
        }

        public string MainNextPageKey
        {
            get { return PageKey; }
        }

        public string NextPageKey
        {
            get { return PageKey; }
        }

        public DefaultWizard Wizard
        {
            get
            {
                return this._wizard;
            }
            set
            {
                // The "as" cast leaves _wizard null for any wizard that is not a
                // NewWebfontFamilyForm.
                this._wizard = value as NewWebfontFamilyForm;
            }
        }

        public string PageCaption
        {
            get { return this.getText("PageCaption"); }
        }

        public bool CanClose
        {
            get { return true; }
        }
        public string HelpKeyword
        {
            get { return string.Empty; }
        }
        /// <summary>
        /// Saves the current text into Data before checking it, so Data holds the latest text even
        /// when validation fails and the method returns false. Empty text, text with leftover
        /// quotes, or a list without entries each show their own warning and return false;
        /// otherwise the warning is hidden.
        /// </summary>
        public bool ValidAndSave()
        {


            if (this._wizard.Data.ContainsKey(PageKey))
                this._wizard.Data[PageKey] = eFamilies.Text;
            else
            {
                this._wizard.Data.Add(PageKey, eFamilies.Text);
            }
            if (!string.IsNullOrEmpty(eFamilies.Text))
            {
                WebFontFamilyList familyList = createFamilyList(eFamilies.Text);
                if (familyList == null)
                {
                    this.showWarning("InvalidSyntaxInAlternativesList");
                    return false;
                }
                if (familyList.Families.Count > 0)
                {
                    this.hideWarning();
                    return true;
                }
                else
                {
                    this.showWarning("NoAlternativesFound");
                    return false;
                }
            }
            else
            {
                this.showWarning("AlternativesListIsEmpty");
                return false;
            }
        }

        /// <summary>
        /// Splits on commas, trims each part and strips quotes with WebFontFamily.removeQuotes; a
        /// part that still starts or ends with a quote makes the whole list invalid and returns
        /// null. Names found in the wizard's AllFontFamilies reuse that object and others become
        /// new families, so "Arial, MyFont" gives the stored entry for "arial" (if present) plus a
        /// new MyFont entry.
        /// </summary>
        private WebFontFamilyList createFamilyList(string text)
        {
            WebFontFamilyList ret = new WebFontFamilyList();

            string[] items = text.Split(new char[] { ',' });
            foreach (string s in items)
            {
                string item = s.Trim();
                item = WebFontFamily.removeQuotes(item);
				//uvozovky v názvech fontů
                if ((item.StartsWith("\"") || item.StartsWith("'")) ||
                   (item.EndsWith("\"") || item.EndsWith("'")))
                {
                    return null;
                }
                else
                {
                    WebFontFamily font = getFont(item);
                    if (font != null)
                        ret.Families.Add(font);
                    else
                    {
                        font = new WebFontFamily(item);
                        ret.Families.Add(font);
                    }
                }

            }
            return ret;
        }

        /// <summary>
        /// In design mode it returns at once. The combo items are replaced only when missing or
        /// when their count differs from the wizard's list. When editing, Data must already hold
        /// this page's key, as NewWebfontFamilyForm.parseFontData writes it, since the Data indexer
        /// throws KeyNotFoundException otherwise.
        /// </summary>
        public void Shown()
        {
            if (this.DesignMode) return;
            if (this._wizard.AlternativeFamilies != null)
            {
                if (this.cbAlternativeFamilies.Items == null || this.cbAlternativeFamilies.Items.Count != this._wizard.AlternativeFamilies.Count)
                    this.cbAlternativeFamilies.Items = this._wizard.AlternativeFamilies;
            }
            if (this._wizard.Editing)
            {
                string alternative = this._wizard.Data[this.PageKey] as string;
                WebFontFamilyList fam = createFamilyList(alternative);
                if (fam != null)
                {
                    this.cbAlternativeFamilies.SelectedItem = fam;
                    this.eFamilies.Text = fam.Names;
                }
            }
            if (this.ValidAndSave())
            {
                this._wizard.EnableMoveToNextStep();
            }
            else
                this._wizard.DisableMoveToNextStep();
        }

        public void WizardClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {

        }

        /// <summary>
        /// The lookup uses the lower-cased name, so "Arial" and "ARIAL" both match only if
        /// AllFontFamilies holds the key "arial"; it returns null when there is no wizard or no
        /// family table.
        /// </summary>
        private WebFontFamily getFont(string familyName)
        {
            if (this._wizard == null || this._wizard.AllFontFamilies == null) return null;
            if (this._wizard.AllFontFamilies.ContainsKey(familyName.ToLower()))
                return this._wizard.AllFontFamilies[familyName.ToLower()];
            return null;
        }
        #endregion

        /// <summary>
        /// Copies the chosen list's names into the text box, or clears it when nothing is selected;
        /// when the text actually changes, eFamilies_TextChanged also revalidates and toggles Next.
        /// </summary>
        private void cbAlternativeFamilies_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.cbAlternativeFamilies.SelectedItem != null)
                this.eFamilies.Text = this.cbAlternativeFamilies.SelectedItem.Names;
            else
                this.eFamilies.Text = string.Empty;
            this.ValidAndSave();
        }

        /// <summary>
        /// Every keystroke revalidates and saves, so the Next button follows the text's validity as
        /// it is typed.
        /// </summary>
        private void eFamilies_TextChanged(object sender, EventArgs e)
        {
            if (this.ValidAndSave())
            {
                this._wizard.EnableMoveToNextStep();
            }
            else
                this._wizard.DisableMoveToNextStep();
        }
    }
}
