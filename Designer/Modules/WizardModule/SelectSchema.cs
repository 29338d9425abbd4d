/*
 * Wizard page that lets the user pick a template set and a color schema and passes both choices to
 * LayoutWizard.Instance. On Load it creates a LayoutModule, fills the template-set combo and
 * selects its first entry. The selection handler stores that set in the wizard and rebuilds the
 * schema combo, tagging the schemas that the selected set lists as preferred. Both combos are
 * owner-drawn, so their NeedBitmap, NeedColor and Format handlers choose an icon, background brush
 * and caption per item, marking the skin's default set or schema. ValidAndSave blocks the step
 * while either combo has no selection, and each event handler logs exceptions through
 * ProtocolSender instead of letting them escape.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using BussinesLayer = Quaretix.InShop.BusinessLayer;
using LayoutModule = Quaretix.InShop.LayoutModule;
using LayoutModuleTemplateSet = Quaretix.InShop.LayoutModule.TemplateSet;
using LayoutModuleTemplateSets = Quaretix.InShop.LayoutModule.TemplateSetCollection;
using LayoutModuleProfiles = Quaretix.InShop.LayoutModule.ProfileCollection;
using LayoutModuleSchemas = Quaretix.InShop.LayoutModule.SchemaCollection;
using LayoutModuleSchema = Quaretix.InShop.LayoutModule.Schema;
using Codebooks = Quaretix.InShop.Designer.Codebooks;
using GUIComponents = Quaretix.InShop.Designer.GUI.Components;
using GUIDialogs = Quaretix.InShop.Designer.GUI.Dialogs;


namespace Quaretix.InShop.Designer.Modules.WizardModule {
  /// <summary>
  /// Stránka průvodce pro výběr sady šablon a barevného schématu
  /// </summary>
  public class SelectSchema : UserControl, IWizardPage {
    #region Fields

    private LayoutModuleProfiles profiles = null;
    private Quaretix.InShop.LayoutModule.LayoutModule layoutModule = null;
    /// <summary>
    /// Filled by ShowTemplateSets in the same order as cbTemplateSets' items, so a combo index can
    /// be used directly as an index into this collection.
    /// </summary>
    private LayoutModuleTemplateSets templateSets = null;
    /// <summary>
    /// Filled by ShowPrefferedSchemata in the same order as cbSchemata's items, so a combo index
    /// can be used directly as an index into this collection.
    /// </summary>
    private LayoutModuleSchemas schemata = null;
    /// <summary>
    /// Latest selections from the two combos; the selection handlers also copy them into
    /// LayoutWizard.Instance.
    /// </summary>
    private LayoutModuleTemplateSet selectedTemplateSet = null;
    private LayoutModuleSchema selectedSchema = null;

    private DefaultWizard _wizard;

    private GUIComponents.UnderlineLabel tpScheme;
    private GUIComponents.ImageComboBox cbTemplateSets;
    private GUIComponents.UnderlineLabel tpTemplatesSet;
    private GUIComponents.ImageComboBox cbSchemata;
    private Label lblSkinHelper;
    private Label label1;

    private System.ComponentModel.IContainer components = null;

    #endregion


    #region Constructor

    public SelectSchema() {
      InitializeComponent();
    }

    #endregion


    #region Private Methods
    /// <summary>
    /// Zobrazí barevná schémata doporučená pro vybranou sadu šablon
    /// </summary>
    private void ShowPrefferedSchemata() {
      
      // Zakázat kreslení seznamu
      cbSchemata.BeginUpdate();

      // Items are cleared before the selected template set is read. If no set is selected, the
      // null SelectedItem makes the Schemata access throw, the exception is logged, and the combo
      // stays empty.
      try {
        //Vymažu položky, pokud nějaké jsou
        cbSchemata.Items.Clear();
        // The full schema list is fetched again on every call and replaces the previous
        // collection, so it stays aligned with the freshly cleared combo.
        schemata = layoutModule.GetSchemata();

        // Projdu všechny barevná schémata
        
        Quaretix.InShop.LayoutModule.SchemaForTemplateSetCollection prefferedSchemas = ((LayoutModuleTemplateSet)cbTemplateSets.SelectedItem).Schemata;

        // Each schema is added and its Tag reset to 0, then set to 1 if its PrimaryKey appears
        // among the selected set's preferred schemas. With schemas A, B and C where only B is
        // preferred, the tags end as 0, 1, 0, and cbSchemata_NeedBitmap reads them to choose the
        // icon.
        for (int i = 0; i <= schemata.Count - 1; i++) {
          cbSchemata.Items.Add(schemata[i]);
          ((LayoutModuleSchema)schemata[i]).Tag = 0;

          for (int j = 0; j <= prefferedSchemas.Count - 1; j++) {
            // Pokud je barevné schéma mezi "preffered" tak ho označím
            if (((LayoutModuleSchema)prefferedSchemas[j]).PrimaryKey == ((LayoutModuleSchema)schemata[i]).PrimaryKey) {
              ((LayoutModuleSchema)schemata[i]).Tag = 1;
              // One match is enough, so the remaining preferred entries are not checked.
              break;
            }
          }
        }
      } catch(Exception exc)  {
        // The error is only logged; the finally block still calls EndUpdate so the combo repaints.
        Codebooks.ProtocolSender.Instance.LogException(exc, InstanceInfo.Infrastructure);
      } finally {
        // Povolit kreslení seznamu
        cbSchemata.EndUpdate();
      }
    }

    /// <summary>
    /// Zobrazí dostupné sady šablon
    /// </summary>
    private void ShowTemplateSets() {
      // Zakázat kreslení seznamu
      cbTemplateSets.BeginUpdate();

      try {
        //Vymažu položky, pokud nějaké jsou
        cbTemplateSets.Items.Clear();
        templateSets = layoutModule.GetTemplateSets();

        // Projdu všechny sady šablon
        for (int i = 0; i <= templateSets.Count - 1; i++) {
          cbTemplateSets.Items.Add(templateSets[i]);
        }

        // Selecting index 0 raises SelectedIndexChanged, whose handler stores the set in the
        // wizard and rebuilds the schema list. With no template sets nothing is selected, and
        // ValidAndSave will later refuse the page.
        if (cbTemplateSets.Items.Count > 0)
          cbTemplateSets.SelectedIndex = 0;

      } catch (Exception exc) {
        Codebooks.ProtocolSender.Instance.LogException(exc, InstanceInfo.Infrastructure);
      } finally {
        // Povolit kreslení seznamu
        cbTemplateSets.EndUpdate();
      }
    }


    #endregion Private Methods




    #region IWizardPage
    /// <summary>
    /// PageKey and MainNextPageKey both return the static Key, and NextPageKey forwards
    /// MainNextPageKey, so this page names itself as the next page.
    /// </summary>
    public string PageKey {
      get {
        return SelectSchema.Key;
      }
    }

    public string MainNextPageKey {
      get {
        return SelectSchema.Key;
      }
    }

    public string NextPageKey {
      get {
        return this.MainNextPageKey;
      }
    }

    public string PageCaption {
      get {
        return string.Empty;
      }
    }

    public DefaultWizard Wizard {
      get {
        return _wizard;
      }
      set {
        _wizard = value;
      }
    }

    /// <summary>
    /// Shows a localized message and returns false when either combo has no selection; any
    /// exception is logged and also yields false.
    /// </summary>
    public bool ValidAndSave() {
      try {
        if (cbTemplateSets.SelectedIndex == -1) {
          GUIDialogs.StandardHTMLDialog.Show(InstanceInfo.Infrastructure.LanguageManager.GetString(LanguageItems.I_ERROR),
              InstanceInfo.Infrastructure.LanguageManager.GetString(LanguageItems.I_SCHEMA_MISSING), MessageBoxButtons.OK,
              MessageBoxIcon.Asterisk);
          return false;
        }

        if (cbSchemata.SelectedIndex == -1) {
          GUIDialogs.StandardHTMLDialog.Show(InstanceInfo.Infrastructure.LanguageManager.GetString(LanguageItems.I_ERROR),
              InstanceInfo.Infrastructure.LanguageManager.GetString(LanguageItems.I_SCHEMA_SCHEMA_MISSING), MessageBoxButtons.OK,
              MessageBoxIcon.Asterisk);
          return false;
        }

        // The selection handlers normally set these wizard fields already. Combo values are copied
        // only where a field is still null, so an existing value is not overwritten here.
        if (LayoutWizard.Instance.templateSet == null)
          LayoutWizard.Instance.templateSet = (LayoutModuleTemplateSet)cbTemplateSets.SelectedItem;

        if (LayoutWizard.Instance.schema == null)
          LayoutWizard.Instance.schema = (LayoutModuleSchema)cbSchemata.SelectedItem;

        return true;

      } catch (Exception exc) {
        Codebooks.ProtocolSender.Instance.LogException(exc, InstanceInfo.Infrastructure);
        return false;
      }
    }

    #endregion


    #region Static

    /// <summary>
    /// Key used to add page to wizard
    /// </summary>
    public static string Key {
      get { return "SelectSchema"; }
    }

    public string HelpKeyword {
      get { return string.Empty; }
    }


    /// <summary>
    /// Shown and WizardClosing do nothing, and CanClose always allows the wizard to close.
    /// </summary>
    public void Shown() {
    }

    public bool CanClose
    {
      get{ return true; }
    }
    public void WizardClosing(object sender, FormClosingEventArgs e) {
    }

    #endregion



    #region Events

    private void SelectSchema_Load(object sender, EventArgs e) {
      try {
        this.Dock = DockStyle.Fill;

        // Localized captions with a leading space replace the designer texts of the two headings.
        tpTemplatesSet.Text = " " + InstanceInfo.Infrastructure.LanguageManager.GetString(LanguageItems.I_TEMPLATESET);
        tpScheme.Text = " " + InstanceInfo.Infrastructure.LanguageManager.GetString(LanguageItems.I_SCHEMA);

        // The LayoutModule must exist before ShowTemplateSets and ShowPrefferedSchemata query it,
        // which fixes the order of these steps.
        layoutModule = new Quaretix.InShop.LayoutModule.LayoutModule(InstanceInfo.Infrastructure.DbEngine, InstanceInfo.Infrastructure.LogObject,
            InstanceInfo.Infrastructure.CacheManager, InstanceInfo.Infrastructure.BusinessCore);

        profiles = layoutModule.GetProfiles();

        ShowTemplateSets();
        // Selecting the first set in ShowTemplateSets already triggered a schema rebuild through
        // the selection handler; this call builds the list again from the same selection.
        ShowPrefferedSchemata();


      } catch (Exception exc) {
        Codebooks.ProtocolSender.Instance.LogException(exc, InstanceInfo.Infrastructure);
      }
    }

    private void cbTemplateSets_SelectedIndexChanged(object sender, EventArgs e) {
      try {
        // The combo index is used directly on templateSets, relying on ShowTemplateSets adding
        // items in collection order.
        selectedTemplateSet = (LayoutModuleTemplateSet)templateSets[cbTemplateSets.SelectedIndex];

        LayoutWizard.Instance.templateSet = selectedTemplateSet;
        // The rebuild clears cbSchemata without selecting anything, so the user must pick a schema
        // again before ValidAndSave accepts the page.
        ShowPrefferedSchemata();
      } catch (Exception exc) {
        Codebooks.ProtocolSender.Instance.LogException(exc, InstanceInfo.Infrastructure);
      }
    }

    private void cbSchemata_SelectedIndexChanged(object sender, EventArgs e) {
      try {
        // Same index alignment with schemata as set up by ShowPrefferedSchemata.
        selectedSchema = (LayoutModuleSchema)schemata[cbSchemata.SelectedIndex];

        LayoutWizard.Instance.schema = selectedSchema;
      } catch (Exception exc) {
        Codebooks.ProtocolSender.Instance.LogException(exc, InstanceInfo.Infrastructure);
      }
    }

    #endregion





    #region Events

    private void cbTemplateSets_NeedBitmap(object sender, int index, object listItem, ref Image image) {
      try {
        
        // The skin's default template set gets image 5 of the wizard's image list, and every other
        // set gets image 1.
        if(((LayoutModuleTemplateSet)listItem).PrimaryKey == LayoutWizard.Instance.skin.DefaultTemplateSet.PrimaryKey)
          image = LayoutWizard.Instance.ilImages.Images[5];
        else
          image = LayoutWizard.Instance.ilImages.Images[1];          
      } catch (Exception exc) {
        Codebooks.ProtocolSender.Instance.LogException(exc, InstanceInfo.Infrastructure);
      }
    }
    
    private void cbTemplateSets_NeedColor(object sender, DrawItemEventArgs e, int index, object listItem, ref Brush foreColorBrush, ref Brush backColorBrush) {
      try {
        // The default set gets a horizontal gradient across the item bounds, from light blue (RGB
        // 192, 237, 255) to the window color. Other items get a plain window background, and the
        // text always uses the control text color.
        if (LayoutWizard.Instance.skin != null && ((LayoutModuleTemplateSet)listItem).PrimaryKey == LayoutWizard.Instance.skin.DefaultTemplateSet.PrimaryKey) {
          foreColorBrush = new SolidBrush(SystemColors.ControlText);
          backColorBrush = new System.Drawing.Drawing2D.LinearGradientBrush(e.Bounds, Color.FromArgb(192, 237, 255), SystemColors.Window, 0f);          
        } else {
          foreColorBrush = new SolidBrush(SystemColors.ControlText);
          backColorBrush = new SolidBrush(SystemColors.Window);
        }
      } catch (Exception exc)  {
        Codebooks.ProtocolSender.Instance.LogException(exc, InstanceInfo.Infrastructure);
      }
    }
    
    private void cbTemplateSets_Format(object sender, ListControlConvertEventArgs e) {      
      try {
        if (LayoutWizard.Instance.skin != null && ((LayoutModuleTemplateSet)e.ListItem).PrimaryKey == LayoutWizard.Instance.skin.DefaultTemplateSet.PrimaryKey) {
          // The default set shows its Name followed by three spaces and the localized I_VYCHOZI
          // text; the others show the Name alone.
          e.Value = ((LayoutModuleTemplateSet)e.ListItem).Name + "   " + InstanceInfo.Infrastructure.LanguageManager.GetString(LanguageItems.I_VYCHOZI);
        } else
          e.Value = ((LayoutModuleTemplateSet)(e.ListItem)).Name;
      } catch (Exception exc) {
        Codebooks.ProtocolSender.Instance.LogException(exc, InstanceInfo.Infrastructure);
      }
    }
    
    private void cbSchemata_NeedBitmap(object sender, int index, object listItem, ref Image image) {
      try {
        // Icon precedence: the skin's default schema gets image 5, schemas tagged 1 as preferred
        // by the selected set get image 1, and the rest get image 0.
        if (LayoutWizard.Instance.skin != null && ((LayoutModuleSchema)listItem).PrimaryKey == LayoutWizard.Instance.skin.DefaultSchema.PrimaryKey) {
          image = LayoutWizard.Instance.ilImages.Images[5];
        } else {
          if ((int)((LayoutModuleSchema)listItem).Tag == 1)
            image = LayoutWizard.Instance.ilImages.Images[1];
          else
            image = LayoutWizard.Instance.ilImages.Images[0];
        }
      } catch (Exception exc) {
        Codebooks.ProtocolSender.Instance.LogException(exc, InstanceInfo.Infrastructure);
      }
    }
    
    private void cbSchemata_NeedColor(object sender, DrawItemEventArgs e, int index, object listItem, ref Brush foreColorBrush, ref Brush backColorBrush) {
      try {        
        // Same coloring rule as cbTemplateSets_NeedColor, keyed on the skin's DefaultSchema.
        if (LayoutWizard.Instance.skin != null && ((LayoutModuleSchema)listItem).PrimaryKey == LayoutWizard.Instance.skin.DefaultSchema.PrimaryKey) {
          foreColorBrush = new SolidBrush(SystemColors.ControlText);
          backColorBrush = new System.Drawing.Drawing2D.LinearGradientBrush(e.Bounds, Color.FromArgb(192, 237, 255), SystemColors.Window, 0f);          
        } else {
          foreColorBrush = new SolidBrush(SystemColors.ControlText);
          backColorBrush = new SolidBrush(SystemColors.Window);
        }
      } catch (Exception exc)  {
        Codebooks.ProtocolSender.Instance.LogException(exc, InstanceInfo.Infrastructure);
      }
    }
    
    private void cbSchemata_Format(object sender, ListControlConvertEventArgs e) {      
      try {
        if (LayoutWizard.Instance.skin != null && ((LayoutModuleSchema)e.ListItem).PrimaryKey == LayoutWizard.Instance.skin.DefaultSchema.PrimaryKey) {
          // Schemas display the TextID of their ISObject, read through the
          // BusinessLayer.ISObjectBase cast. The default schema gets the same three-space
          // localized suffix as template sets.
          e.Value = ((BusinessLayer.ISObjectBase)((LayoutModuleSchema)e.ListItem)).ISObject.TextID + "   " + InstanceInfo.Infrastructure.LanguageManager.GetString(LanguageItems.I_VYCHOZI);
        } else
          e.Value = ((((BusinessLayer.ISObjectBase)((LayoutModuleSchema)e.ListItem)).ISObject.TextID));
      } catch (Exception exc) {
        Codebooks.ProtocolSender.Instance.LogException(exc, InstanceInfo.Infrastructure);
      }
    }


    #endregion


    #region Component Designer generated code

    protected override void Dispose(bool disposing) {
      // Releases designer-created components only on an explicit dispose, then lets the base class
      // dispose the child controls.
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Both combos are owner-drawn, fixed-height drop-down lists whose NeedColor, Format,
    /// SelectedIndexChanged and NeedBitmap events are wired to the handlers above. The Load event
    /// drives the first filling of both lists.
    /// </summary>
    private void InitializeComponent() {
      this.tpScheme = new GUIComponents.UnderlineLabel();
      this.cbTemplateSets = new GUIComponents.ImageComboBox();
      this.tpTemplatesSet = new GUIComponents.UnderlineLabel();
      this.cbSchemata = new GUIComponents.ImageComboBox();
      this.lblSkinHelper = new Label();
      this.label1 = new Label();
      this.SuspendLayout();
      // 
      // tpScheme
      // 
      this.tpScheme.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
      this.tpScheme.GradientEndColor = Color.Transparent;
      this.tpScheme.GradientHeight = 1;
      this.tpScheme.GradientLength = 80;
      this.tpScheme.GradientStartColor = SystemColors.ControlDarkDark;
      this.tpScheme.LineStartLeft = 0;
      this.tpScheme.LineStartTop = 14;
      this.tpScheme.Location = new Point(6, 131);
      this.tpScheme.Name = "tpScheme";
      this.tpScheme.Size = new Size(210, 15);
      this.tpScheme.TabIndex = 117;
      this.tpScheme.Text = "Vybrané barevné schéma";
      // 
      // cbTemplateSets
      // 
      this.cbTemplateSets.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      this.cbTemplateSets.DrawMode = DrawMode.OwnerDrawFixed;
      this.cbTemplateSets.DropDownStyle = ComboBoxStyle.DropDownList;
      this.cbTemplateSets.FormattingEnabled = true;
      this.cbTemplateSets.ItemHeight = 18;
      this.cbTemplateSets.Location = new Point(3, 32);
      this.cbTemplateSets.Name = "cbTemplateSets";
      this.cbTemplateSets.Size = new Size(531, 24);
      this.cbTemplateSets.TabIndex = 116;
      this.cbTemplateSets.NeedColor += new GUIComponents.ImageComboBox.OnNeedColor(this.cbTemplateSets_NeedColor);
      this.cbTemplateSets.Format += new ListControlConvertEventHandler(this.cbTemplateSets_Format);
      this.cbTemplateSets.SelectedIndexChanged += new EventHandler(this.cbTemplateSets_SelectedIndexChanged);
      this.cbTemplateSets.NeedBitmap += new GUIComponents.ImageComboBox.OnNeedBitmap(this.cbTemplateSets_NeedBitmap);
      // 
      // tpTemplatesSet
      // 
      this.tpTemplatesSet.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
      this.tpTemplatesSet.GradientEndColor = Color.Transparent;
      this.tpTemplatesSet.GradientHeight = 1;
      this.tpTemplatesSet.GradientLength = 80;
      this.tpTemplatesSet.GradientStartColor = SystemColors.ControlDarkDark;
      this.tpTemplatesSet.LineStartLeft = 0;
      this.tpTemplatesSet.LineStartTop = 14;
      this.tpTemplatesSet.Location = new Point(6, 10);
      this.tpTemplatesSet.Name = "tpTemplatesSet";
      this.tpTemplatesSet.Size = new Size(210, 19);
      this.tpTemplatesSet.TabIndex = 118;
      this.tpTemplatesSet.Text = "Vybraná sada šablon";
      // 
      // cbSchemata
      // 
      this.cbSchemata.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      this.cbSchemata.DrawMode = DrawMode.OwnerDrawFixed;
      this.cbSchemata.DropDownStyle = ComboBoxStyle.DropDownList;
      this.cbSchemata.FormattingEnabled = true;
      this.cbSchemata.ItemHeight = 18;
      this.cbSchemata.Location = new Point(3, 149);
      this.cbSchemata.Name = "cbSchemata";
      this.cbSchemata.Size = new Size(531, 24);
      this.cbSchemata.TabIndex = 115;
      this.cbSchemata.NeedColor += new GUIComponents.ImageComboBox.OnNeedColor(this.cbSchemata_NeedColor);
      this.cbSchemata.Format += new ListControlConvertEventHandler(this.cbSchemata_Format);
      this.cbSchemata.SelectedIndexChanged += new EventHandler(this.cbSchemata_SelectedIndexChanged);
      this.cbSchemata.NeedBitmap += new GUIComponents.ImageComboBox.OnNeedBitmap(this.cbSchemata_NeedBitmap);
      // 
      // lblSkinHelper
      // 
      this.lblSkinHelper.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      this.lblSkinHelper.BackColor = SystemColors.Info;
      this.lblSkinHelper.Location = new Point(3, 59);
      this.lblSkinHelper.Name = "lblSkinHelper";
      this.lblSkinHelper.Size = new Size(531, 50);
      this.lblSkinHelper.TabIndex = 119;
      this.lblSkinHelper.Text = "Popis pruvodce";
      // 
      // label1
      // 
      this.label1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      this.label1.BackColor = SystemColors.Info;
      this.label1.Location = new Point(3, 176);
      this.label1.Name = "label1";
      this.label1.Size = new Size(531, 50);
      this.label1.TabIndex = 120;
      this.label1.Text = "Popis pruvodce";
      // 
      // SelectSchema
      // 
      this.AutoScaleDimensions = new SizeF(6F, 13F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.Controls.Add(this.label1);
      this.Controls.Add(this.lblSkinHelper);
      this.Controls.Add(this.tpScheme);
      this.Controls.Add(this.cbTemplateSets);
      this.Controls.Add(this.tpTemplatesSet);
      this.Controls.Add(this.cbSchemata);
      this.Name = "SelectSchema";
      this.Size = new Size(537, 268);
      this.Load += new EventHandler(this.SelectSchema_Load);
      this.ResumeLayout(false);
    }

    #endregion

  }
}
