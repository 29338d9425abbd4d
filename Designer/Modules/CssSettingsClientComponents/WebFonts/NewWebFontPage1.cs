/*
 * Runs the first page of a font-family wizard, where the user picks either an installed system
 * font from a combo box or a web font given by a name and URL. The choice is stored as a
 * FontSelectionTypeData in the owning wizard's Data dictionary under this page's key. Each radio,
 * combo and text change reruns ValidAndSave, so the stored data and the warning label follow the
 * inputs as they change. Shown reloads the saved data when the wizard is editing and locks the
 * font type and name. The web-font checks, the save step and Shown all use _wizard, so Wizard must
 * be assigned before they run.
 */
using System;
using System.Windows.Forms;
using Quaretix.InShop.Designer.Modules.WizardModule;

namespace Quaretix.InShop.Designer.Modules.CssSettingsClientComponents.WebFonts
{
	
  public class NewWebFontPage1 : UserControl, IWizardPage
  {
    /// <summary>
    /// Holds the assigned wizard cast to NewWebfontFamilyForm; the as-cast leaves it null for any
    /// other DefaultWizard.
    /// </summary>
    private NewWebfontFamilyForm _wizard;
    private DesignerInfrastructure infrastructure;

    private System.Windows.Forms.RadioButton rbSystemFont;
    private System.Windows.Forms.RadioButton rbWebFont;
    private Quaretix.InShop.Designer.GUI.Components.FontComboBox cbSystemFont;
    private System.Windows.Forms.Panel pnlWebFont;
    private System.Windows.Forms.TextBox eWebFontUrl;
    private System.Windows.Forms.TextBox eWebFontName;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label lblWebFontName;
    private System.Windows.Forms.Panel panel2;
    private System.Windows.Forms.Label lblWarning;
    private System.ComponentModel.IContainer components = null;

    public NewWebFontPage1(DesignerInfrastructure infrastructure) 
    {
      InitializeComponent();

      this.infrastructure = infrastructure;

      // Insert System fonts
      cbSystemFont.InsertFontList();
    }

    /// <summary>
    /// Looks up localized text in the "Normal" group with the key prefixed, so "PageCaption"
    /// becomes "NewWebFontPage1.PageCaption".
    /// </summary>
    private String getText(string key)
    {
      return infrastructure.LanguageManager.GetString("Normal", "NewWebFontPage1." + key);
    }



    #region IWizardPage Members

    public string PageKey
    {
      get { return "SelectFontType"; }
    }

    public string MainNextPageKey
    {
      get { return "SelectAlternatives"; }
    }

    public string NextPageKey
    {
      // Always the same as MainNextPageKey, so page flow never branches from here.
      get { return MainNextPageKey; }
    }

    public Quaretix.InShop.Designer.Modules.WizardModule.DefaultWizard Wizard
    {
      get { return _wizard; }
      set { _wizard = value as NewWebfontFamilyForm; }
    }

    public string PageCaption
    {
      get { return getText("PageCaption"); }
    }

    public bool CanClose
    {
      get { return true; }
    }

    public string HelpKeyword
    {
      get { return String.Empty; }
    }

    /// <summary>
    /// Returns false and shows a localized warning when input is incomplete. On success it adds or
    /// replaces the entry under PageKey, so repeated calls from the change handlers overwrite one
    /// entry instead of adding more.
    /// </summary>
    public bool ValidAndSave()
    {
      NewWebfontFamilyForm.FontSelectionTypeData data = new NewWebfontFamilyForm.FontSelectionTypeData();

      // Font typ - typ písma
      if (rbSystemFont.Checked)
      {
        // Systémové
        if ((cbSystemFont.SelectedItem == null) || (cbSystemFont.SelectedItem.ToString() == string.Empty))
        {
          showWarning("systemFamilyMustBeSelected");
          return false;
        }
        data.FontType = NewWebfontFamilyForm.FontSelectionTypeData.FontTypeEnum.system;
        if ((cbSystemFont.SelectedItem != null) && (cbSystemFont.SelectedItem.ToString() != string.Empty))
        {
          data.FamilyName = cbSystemFont.SelectedItem.ToString();
          hideWarning();
        }
        else
        {
          showWarning("systemFamilyMustBeSelected");
          return false;
        }
      }
      else if (rbWebFont.Checked)
      {
        // Web font
        data.FontType = NewWebfontFamilyForm.FontSelectionTypeData.FontTypeEnum.web;
        data.FamilyName = eWebFontName.Text;
        data.Url = eWebFontUrl.Text;

        if ( (string.IsNullOrEmpty(data.FamilyName)) ||
             (string.IsNullOrEmpty(data.Url)) )
        {
          showWarning("familyAndUrlCannotBeEmpty");
          return false;
        }

        // Validuj zda nejsou fonty se stejnym jmenem v obou seznamech
        if (_wizard.AllFontFamilies.ContainsKey(data.FamilyName.ToLower()))
        {
          showWarning("familyWithSameNameAlreadyExists");
          return false;
        }
      }
      else
      {
        // With neither radio checked it returns false without a warning and leaves stored data
        // unchanged.
        return false;
      }
      
      // Save data into wizard
      if (!_wizard.Data.ContainsKey(PageKey))
        _wizard.Data.Add(PageKey, data);
      else
        _wizard.Data[PageKey] = data;

      return true;
    }

    private void showWarning(string key)
    {
      this.lblWarning.Text = getText("warning." + key);
      this.lblWarning.Visible = true;
    }

    private void hideWarning()
    {
      this.lblWarning.Visible = false;
    }
    
    /// <summary>
    /// Both radios are re-enabled each time the page appears. In editing mode the saved values are
    /// restored, then both type radios and the web name box are disabled so the existing family
    /// keeps its type and name; the URL stays editable only for web fonts.
    /// </summary>
    public void Shown()
    {
      rbSystemFont.Enabled = true;
      rbWebFont.Enabled = true;

      if (_wizard.Editing)
      {
        NewWebfontFamilyForm.FontSelectionTypeData data = _wizard.Data[PageKey] as NewWebfontFamilyForm.FontSelectionTypeData;
        if (data != null)
        {
          if (data.FontType == NewWebfontFamilyForm.FontSelectionTypeData.FontTypeEnum.system)
          {
            rbSystemFont.Checked = true;
            cbSystemFont.SelectedItem = data.FamilyName;
            eWebFontUrl.Enabled = false;
          }
          else
          {
            rbWebFont.Checked = true;
            eWebFontUrl.Text = data.Url;
            eWebFontName.Text = data.FamilyName;
            eWebFontUrl.Enabled = true;
          }

          eWebFontName.Enabled = false;
          rbSystemFont.Enabled = false;
          rbWebFont.Enabled = false;
        }
      }
    }

    public void WizardClosing(object sender, FormClosingEventArgs e)
    {

    }

    #endregion

    /// <summary>
    /// Switching between the two radios raises CheckedChanged on both, so this handler updates
    /// which inputs are enabled in either direction, while rbWebFont's handler only validates.
    /// </summary>
    private void rbSystemFont_CheckedChanged(object sender, EventArgs e)
    {
      pnlWebFont.Enabled = rbWebFont.Checked;
      cbSystemFont.Enabled = rbSystemFont.Checked;

      // Validate anyway
      ValidAndSave();
    }

    private void cbSystemFont_SelectedIndexChanged(object sender, EventArgs e)
    {
      ValidAndSave();
    }

    private void rbWebFont_CheckedChanged(object sender, EventArgs e)
    {
      ValidAndSave();
    }

    private void eWebFontName_TextChanged(object sender, EventArgs e)
    {
      ValidAndSave();
    }

    private void eWebFontUrl_TextChanged(object sender, EventArgs e)
    {
      ValidAndSave();
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// panel2 docks to the top and holds the warning label, which starts hidden until showWarning
    /// sets its text.
    /// </summary>
    private void InitializeComponent()
    {
      this.rbSystemFont = new System.Windows.Forms.RadioButton();
      this.rbWebFont = new System.Windows.Forms.RadioButton();
      this.pnlWebFont = new System.Windows.Forms.Panel();
      this.eWebFontUrl = new System.Windows.Forms.TextBox();
      this.eWebFontName = new System.Windows.Forms.TextBox();
      this.label1 = new System.Windows.Forms.Label();
      this.lblWebFontName = new System.Windows.Forms.Label();
      this.panel2 = new System.Windows.Forms.Panel();
      this.lblWarning = new System.Windows.Forms.Label();
      this.cbSystemFont = new Quaretix.InShop.Designer.GUI.Components.FontComboBox();
      this.pnlWebFont.SuspendLayout();
      this.panel2.SuspendLayout();
      this.SuspendLayout();
      // 
      // rbSystemFont
      // 
      this.rbSystemFont.AutoSize = true;
      this.rbSystemFont.Checked = true;
      this.rbSystemFont.Location = new System.Drawing.Point(41, 60);
      this.rbSystemFont.Name = "rbSystemFont";
      this.rbSystemFont.Size = new System.Drawing.Size(213, 17);
      this.rbSystemFont.TabIndex = 0;
      this.rbSystemFont.TabStop = true;
      this.rbSystemFont.Text = "Zvolit písmo nainstalované na tomto PC";
      this.rbSystemFont.UseVisualStyleBackColor = true;
      this.rbSystemFont.CheckedChanged += new System.EventHandler(this.rbSystemFont_CheckedChanged);
      // 
      // rbWebFont
      // 
      this.rbWebFont.AutoSize = true;
      this.rbWebFont.Location = new System.Drawing.Point(41, 128);
      this.rbWebFont.Name = "rbWebFont";
      this.rbWebFont.Size = new System.Drawing.Size(135, 17);
      this.rbWebFont.TabIndex = 0;
      this.rbWebFont.TabStop = true;
      this.rbWebFont.Text = "Zvolit písmo z internetu";
      this.rbWebFont.UseVisualStyleBackColor = true;
      this.rbWebFont.CheckedChanged += new System.EventHandler(this.rbWebFont_CheckedChanged);
      // 
      // pnlWebFont
      // 
      this.pnlWebFont.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      this.pnlWebFont.Controls.Add(this.eWebFontUrl);
      this.pnlWebFont.Controls.Add(this.eWebFontName);
      this.pnlWebFont.Controls.Add(this.label1);
      this.pnlWebFont.Controls.Add(this.lblWebFontName);
      this.pnlWebFont.Location = new System.Drawing.Point(61, 151);
      this.pnlWebFont.Margin = new System.Windows.Forms.Padding(0);
      this.pnlWebFont.Name = "pnlWebFont";
      this.pnlWebFont.Size = new System.Drawing.Size(445, 113);
      this.pnlWebFont.TabIndex = 2;
      // 
      // eWebFontUrl
      // 
      this.eWebFontUrl.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      this.eWebFontUrl.Location = new System.Drawing.Point(1, 87);
      this.eWebFontUrl.Name = "eWebFontUrl";
      this.eWebFontUrl.Size = new System.Drawing.Size(421, 20);
      this.eWebFontUrl.TabIndex = 1;
      this.eWebFontUrl.TextChanged += new System.EventHandler(this.eWebFontUrl_TextChanged);
      // 
      // eWebFontName
      // 
      this.eWebFontName.Location = new System.Drawing.Point(1, 44);
      this.eWebFontName.Name = "eWebFontName";
      this.eWebFontName.Size = new System.Drawing.Size(192, 20);
      this.eWebFontName.TabIndex = 1;
      this.eWebFontName.TextChanged += new System.EventHandler(this.eWebFontName_TextChanged);
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Location = new System.Drawing.Point(1, 71);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(20, 13);
      this.label1.TabIndex = 0;
      this.label1.Text = "Url";
      // 
      // lblWebFontName
      // 
      this.lblWebFontName.AutoSize = true;
      this.lblWebFontName.Location = new System.Drawing.Point(1, 28);
      this.lblWebFontName.Name = "lblWebFontName";
      this.lblWebFontName.Size = new System.Drawing.Size(38, 13);
      this.lblWebFontName.TabIndex = 0;
      this.lblWebFontName.Text = "Název";
      // 
      // panel2
      // 
      this.panel2.Controls.Add(this.lblWarning);
      this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
      this.panel2.Location = new System.Drawing.Point(0, 0);
      this.panel2.Name = "panel2";
      this.panel2.Padding = new System.Windows.Forms.Padding(5);
      this.panel2.Size = new System.Drawing.Size(529, 45);
      this.panel2.TabIndex = 3;
      // 
      // lblWarning
      // 
      this.lblWarning.Dock = System.Windows.Forms.DockStyle.Fill;
      this.lblWarning.ForeColor = System.Drawing.Color.FromArgb(255, 128, 128);
      this.lblWarning.Location = new System.Drawing.Point(5, 5);
      this.lblWarning.Name = "lblWarning";
      this.lblWarning.Size = new System.Drawing.Size(519, 35);
      this.lblWarning.TabIndex = 0;
      this.lblWarning.Text = "label2";
      this.lblWarning.Visible = false;
      // 
      // cbSystemFont
      // 
      this.cbSystemFont.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      this.cbSystemFont.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
      this.cbSystemFont.DropDownHeight = 300;
      this.cbSystemFont.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbSystemFont.FormattingEnabled = true;
      this.cbSystemFont.IntegralHeight = false;
      this.cbSystemFont.Location = new System.Drawing.Point(61, 83);
      this.cbSystemFont.Name = "cbSystemFont";
      this.cbSystemFont.NothingString = "(Není vybráno)";
      this.cbSystemFont.Size = new System.Drawing.Size(422, 21);
      this.cbSystemFont.TabIndex = 1;
      this.cbSystemFont.SelectedIndexChanged += new System.EventHandler(this.cbSystemFont_SelectedIndexChanged);
      // 
      // NewWebFontPage1
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.panel2);
      this.Controls.Add(this.pnlWebFont);
      this.Controls.Add(this.cbSystemFont);
      this.Controls.Add(this.rbWebFont);
      this.Controls.Add(this.rbSystemFont);
      this.Name = "NewWebFontPage1";
      this.Size = new System.Drawing.Size(529, 327);
      this.pnlWebFont.ResumeLayout(false);
      this.pnlWebFont.PerformLayout();
      this.panel2.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();
    }

  }
}
