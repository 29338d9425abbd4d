/*
 * Edits one Product inside a MasterEditForm. The form hands in Infrastructure, EditorMode,
 * MasterEditForm and ActualItem, then calls IndexChanged, which fills the fields through
 * UpdateGUIData while disableEvents is set. Each field handler then writes the user's edit
 * straight into the product and calls DataChanged, which marks the editor dirty and tells the
 * form. UpdateObject checks the required fields and saves, settling version conflicts with the
 * user. MasterEditForm must be set before UpdateGUI, DataChanged or a named CurrentWindowText are
 * used, because they all reach through masterEditForm.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using Quaretix.InShop.BusinessLayer;
using Quaretix.InShop.Designer.Codebooks;
using Quaretix.InShop.Designer.GUI.Dialogs;
using Quaretix.InShop.Misc.Exceptions;

namespace Quaretix.InShop.Designer.Modules
{
    /// <summary>
    /// The editor of a product in the products codebook's MasterEditForm: catalogue number, name,
    /// price, VAT rate, category and the two descriptions, whose warnings descWarningPanel shows,
    /// and the product's properties. The fields write into the product as the user changes them.
    /// While its form is open the editor listens to the saves of VAT rates, properties and their
    /// text values (ChangesDispatcher).
    /// </summary>
    public partial class ProductsCodebookEdit
    {
        private DesignerInfrastructure infrastructure;
        private InterModuleMethodInvoker invoker;
        private EditorModes editorMode;
        private MasterEditForm masterEditForm;
        private BaseBusinessObject actualItem;
        /// <summary>
        /// True after a user edit until the product is shown anew by IndexChanged or saved by
        /// UpdateObject.
        /// </summary>
        private bool dataChanged;
        /// <summary>
        /// While true, the field handlers and DataChanged ignore change events, so filling the
        /// controls from code never counts as a user edit.
        /// </summary>
        private bool disableEvents;

        public ProductsCodebookEdit()
        {
            InitializeComponent();
            // Disposal also unsubscribes, so the dispatcher does not keep a disposed editor even
            // when MasterFormClosing was never called.
            Disposed += delegate(object sender, EventArgs e) { ChangesDispatcher.RemoveListener(this); };
        }

        /// <summary>
        /// The product edited.
        /// </summary>
        public Product ActualItemObject
        {
            // Returns null when no item is set; the cast fails if the item is not a Product.
            get { return (Product)actualItem; }
        }

        #region IMasterEditControl Members
        public DesignerInfrastructure Infrastructure
        {
            get { return infrastructure; }
            set { infrastructure = value; }
        }

        public InterModuleMethodInvoker Invoker
        {
            get { return invoker; }
            set { invoker = value; }
        }

        public EditorModes EditorMode
        {
            get { return editorMode; }
            set { editorMode = value; }
        }

        /// <summary>
        /// From now on until the form closes the editor listens to saves made elsewhere.
        /// </summary>
        public MasterEditForm MasterEditForm
        {
            set
            {
                masterEditForm = value;
                // Registration happens here, so the editor listens only once it belongs to a form.
                ChangesDispatcher.AddListener(this);
            }
        }

        public BaseBusinessObject ActualItem
        {
            get { return actualItem; }
            set { actualItem = value; }
        }

        public UserControl ClientUserControl
        {
            get { return this; }
        }

        public bool IsDataChanged
        {
            get { return dataChanged; }
        }

        public string CurrentWindowText
        {
            get
            {
                string prefix = getText(editorMode == EditorModes.New ? "NewProduct" : "EditProduct");
                // Catalogue number "A12" with a null name gives "A12"; when both are empty or null
                // the name is "" and only the prefix is returned.
                string name = actualItem == null ? string.Empty : ((ActualItemObject.CatalogueNumber ?? string.Empty) + " " + (ActualItemObject.Name ?? string.Empty)).Trim();
                // TaskBarTextFormat receives the name as {0} and the prefix as {1}.
                return name.Length == 0 ? prefix : string.Format(masterEditForm.TaskBarTextFormat, name, prefix);
            }
        }

        public void UpdateGUI()
        {
            masterEditForm.HeaderText = getText(editorMode == EditorModes.New ? "NewProduct" : "EditProduct");
            lblCatalogueNumber.Text = getText("CatalogueNumber");
            lblName.Text = getText("Name");
            lblVATRate.Text = getText("VATRate");
            lblLevel.Text = getText("Level");
            tpDescription.Text = getText("Description");
            tpEnhancedDescription.Text = getText("EnhancedDescription");
            lblProperties.Text = getText("Properties");
            chKind.Text = getText("PropertyKind");
            chProperty.Text = getText("Property");
            chValues.Text = getText("PropertyValues");
            // The price label is built separately because it also carries the root currency's
            // name.
            ShowPriceLabel();
        }

        /// <summary>
        /// A product in the profile's default category at the first VAT rate, not saved yet.
        /// </summary>
        public BaseBusinessObject CreateNewItem()
        {
            Product product = new Product(infrastructure.BusinessCore);
            product.CatalogueNumber = string.Empty;
            product.Name = string.Empty;
            product.Price = 0m;
            // Takes the first VAT rate the collection yields, or null when none exist.
            product.VATRate = new BasicCollection(infrastructure.BusinessCore, "VATRate").Cast<VATRate>().FirstOrDefault();
            global::Quaretix.InShop.LayoutModule.Profile profile = infrastructure.BusinessCore.ActiveProfile as global::Quaretix.InShop.LayoutModule.Profile;
            // If the active profile is no LayoutModule.Profile, Level stays unset, and
            // UpdateObject refuses to save until the user picks a category.
            if (profile != null) product.Level = profile.DefaultLevel;
            return product;
        }

        public BaseBusinessObject OnActualItemChanging(BaseBusinessObject item)
        {
            return item;
        }

        public void IndexChanged()
        {
            if (actualItem == null) return;
            // The controls are refilled before the flag is cleared, because the fill itself must
            // not leave the editor dirty.
            UpdateGUIData();
            dataChanged = false;
        }

        public void FocusDefaultControl()
        {
            tbName.Focus();
        }

        /// <summary>
        /// Asks first when showMessage (No: true, unsaved); false when the product is not complete
        /// or the user keeps somebody else's newer save (the product is then shown as saved).
        /// </summary>
        public bool UpdateObject(bool showMessage, bool checkVersion)
        {
            if (showMessage && dataChanged)
            {
                // Answering No returns true without saving, so the caller carries on as if the
                // save succeeded.
                if (StandardHTMLDialog.Show(infrastructure.LanguageManager.GetString(69), infrastructure.LanguageManager.GetString(68),
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, infrastructure.LanguageManager) == DialogResult.No)
                    return true;
            }
            // Only catalogue number, name and category are required; price and VAT rate are not
            // checked. The handlers trim text, so a name of blanks ends up empty and fails here.
            if (String.IsNullOrEmpty(ActualItemObject.CatalogueNumber) || String.IsNullOrEmpty(ActualItemObject.Name) || ActualItemObject.Level == null)
            {
                StandardHTMLDialog.Show(getText("Incomplete"), getText("IncompleteText"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            try
            {
                ActualItemObject.Save(checkVersion);
                dataChanged = false;
                return true;
            }
            catch (EObjectOldVersion)
            {
                // Yes saves again with the version check turned off; No reloads the stored item
                // through RefreshActualItem and returns false.
                if (StandardHTMLDialog.Show(infrastructure.LanguageManager.GetString(204), infrastructure.LanguageManager.GetString(205),
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    return UpdateObject(showMessage, false);
                masterEditForm.RefreshActualItem();
                return false;
            }
        }

        public bool RefreshItemInCollection(int index, SortedCollection dataCollection)
        {
            return false;
        }

        /// <summary>
        /// The category's name is shown in the active language.
        /// </summary>
        public void ActiveLanguageChanged()
        {
            // Only the category box depends on the language, and only once an item is shown.
            if (actualItem != null) tbLevel.Text = LevelName;
        }

        /// <summary>
        /// The price is in the root currency, whose name the price's label shows.
        /// </summary>
        public void DefaultCurrencyChanged()
        {
            ShowPriceLabel();
        }

        /// <summary>
        /// The form is closing: the editor stops listening.
        /// </summary>
        public void MasterFormClosing()
        {
            ChangesDispatcher.RemoveListener(this);
        }
        #endregion

        /// <summary>
        /// The user changed the product: it may be saved.
        /// </summary>
        public void DataChanged()
        {
            if (disableEvents) return;
            dataChanged = true;
            masterEditForm.DataChanged();
        }

        /// <summary>
        /// Shows the product; that is no change of the user's.
        /// </summary>
        private void UpdateGUIData()
        {
            // The previous flag is kept and restored in finally, so a nested call does not
            // re-enable events early and an exception cannot leave them switched off.
            bool events = disableEvents;
            disableEvents = true;
            try
            {
                Product product = ActualItemObject;
                tbCatalogueNumber.Text = product.CatalogueNumber;
                tbName.Text = product.Name;
                // Clamped because NumericUpDown.Value throws outside its range: a price of
                // 120000000 shows as 99999999. The clamped value is not written back, since events
                // are off.
                nudPrice.Value = Math.Min(nudPrice.Maximum, Math.Max(nudPrice.Minimum, product.Price));
                tbLevel.Text = LevelName;

                // The product's own VAT rate object is listed, so that its refresh shows.
                cbVATRate.Items.Clear();
                foreach (VATRate rate in new BasicCollection(infrastructure.BusinessCore, "VATRate"))
                    cbVATRate.Items.Add(product.VATRate != null && rate.PrimaryKey == product.VATRate.PrimaryKey ? product.VATRate : rate);
                // Selecting the very instance that was added makes the match work; a null VAT rate
                // leaves nothing selected.
                cbVATRate.SelectedItem = product.VATRate;

                lvProperties.Items.Clear();
                foreach (ProductParameter parameter in product.ProductParameters)
                {
                    // A parameter's text values are joined, for example "red, blue"; refinements
                    // without a text value are skipped.
                    string values = string.Join(", ", parameter.ProductPropertyTextValueRefinements.Cast<ProductPropertyTextValueRefinement>()
                        .Where(r => r.PropertyTextValue != null).Select(r => r.PropertyTextValue.Value).ToArray());
                    AddProperty(getText("Parameter"), parameter, values);
                }
                // Refinements and selectable properties are listed after the parameters, and with
                // an empty values column.
                foreach (ProductPropertyRefinement refinement in product.ProductPropertyRefinements)
                    AddProperty(getText("Refinement"), refinement, string.Empty);
                foreach (SelectableProp selectable in product.SelectableProps)
                    AddProperty(getText("SelectableProp"), selectable, string.Empty);

                // The shared warning panel is cleared before the new descriptions are loaded.
                descWarningPanel.ClearAll();
                weDescription.Html = product.Description;
                weEnhancedDescription.Html = product.EnhancedDescription;
            }
            finally
            {
                disableEvents = events;
            }
        }

        private void AddProperty(string kind, ProductPropertyBase property, string values)
        {
            ListViewItem item = new ListViewItem(kind);
            // A property with no Property object gets an empty name column.
            item.SubItems.Add(property.Property == null ? string.Empty : property.Property.Name);
            item.SubItems.Add(values);
            lvProperties.Items.Add(item);
        }

        private string LevelName
        {
            get
            {
                Level level = ActualItemObject.Level;
                // A product without a category shows LanguageManager string 73 instead of a name.
                if (level == null) return infrastructure.LanguageManager.GetString(73);
                // Without language attributes for the selected language, the category's TextID is
                // shown.
                return level.SelectedLevelLangAttrs != null ? level.SelectedLevelLangAttrs.Name : level.ISObject.TextID;
            }
        }

        private void ShowPriceLabel()
        {
            Currency root = infrastructure.BusinessCore.GetCurrencies().FirstOrDefault(c => c.IsRoot);
            // The first root currency names the price; with none, an empty name goes into the
            // format.
            lblPrice.Text = string.Format(getText("Price"), root == null ? string.Empty : root.Name);
        }

        #region Field events
        private void tbCatalogueNumber_TextChanged(object sender, EventArgs e)
        {
            if (disableEvents) return;
            // The product receives the trimmed text, while the box keeps exactly what was typed.
            ActualItemObject.CatalogueNumber = tbCatalogueNumber.Text.Trim();
            DataChanged();
        }

        private void tbName_TextChanged(object sender, EventArgs e)
        {
            if (disableEvents) return;
            ActualItemObject.Name = tbName.Text.Trim();
            DataChanged();
        }

        private void nudPrice_ValueChanged(object sender, EventArgs e)
        {
            if (disableEvents) return;
            ActualItemObject.Price = nudPrice.Value;
            DataChanged();
        }

        private void cbVATRate_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (disableEvents) return;
            // The item is the VATRate instance UpdateGUIData put into the list.
            ActualItemObject.VATRate = (VATRate)cbVATRate.SelectedItem;
            DataChanged();
        }

        private void btnSelectLevel_Click(object sender, EventArgs e)
        {
            // A null result means the dialog was cancelled, and the product stays as it was. No
            // disableEvents check is needed here, because a click always comes from the user.
            Level level = CategorySelectorHelper.ShowDialog();
            if (level == null) return;
            ActualItemObject.Level = level;
            tbLevel.Text = LevelName;
            DataChanged();
        }

        private void weDescription_HtmlChanged(object sender, EventArgs e)
        {
            if (disableEvents) return;
            ActualItemObject.Description = weDescription.Html;
            DataChanged();
        }

        /// <summary>
        /// Leaving a description, the warnings of both descriptions are shown anew.
        /// </summary>
        private void description_Leave(object sender, EventArgs e)
        {
            // Both editors report into the same panel, so it is cleared once and both are checked
            // again.
            descWarningPanel.ClearAll();
            weDescription.CheckHtml();
            weEnhancedDescription.CheckHtml();
        }

        private void weEnhancedDescription_HtmlChanged(object sender, EventArgs e)
        {
            if (disableEvents) return;
            ActualItemObject.EnhancedDescription = weEnhancedDescription.Html;
            DataChanged();
        }
        #endregion
    }
}
