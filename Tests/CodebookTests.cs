/*
 * Drives the designer's codebook agendas end to end against the seeded test database: each test
 * opens a window, reaches private controls and handlers by name, and checks both what the grid and
 * status bar show and what lands in the database. WithAgenda opens an agenda from the main
 * window's tree and disposes its module afterwards, while WithConditions hosts the skin usage
 * condition codebook in a bare form. Tests that write rows remove or restore them in finally
 * blocks or with later SQL, so later tests start from the same seed.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Quaretix.InShop.BusinessLayer;
using Quaretix.InShop.Designer;
using Quaretix.InShop.Designer.Codebooks;
using Quaretix.InShop.Designer.GUI;
using Quaretix.InShop.Designer.GUI.Components;
using Quaretix.InShop.Designer.Modules;
using Quaretix.InShop.Designer.Modules.Menu;
using Quaretix.InShop.LayoutModule;
using Xunit;

using static Tests.Private;

namespace Tests
{
    /// <summary>
    /// The codebooks of products, accounts and skin usage conditions on the seeded shop.
    /// </summary>
    public class CodebookTests
    {



        /// <summary>
        /// Controls.Find with true searches every nested child, and Single throws when no control
        /// or more than one carries the name.
        /// </summary>
        static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// The agenda of the tree item opened in the main window.
        /// </summary>
        static void WithAgenda<T>(int treeItemID, Action<DesignerInfrastructure, MainForm, T> test) where T : BaseCodebook
        {
            DesignerInfrastructure infrastructure = TestDatabase.CreateInfrastructure();
            using (MainForm form = new MainForm(infrastructure))
            {
                // Only the root nodes of the agenda tree are searched; First throws when no root
                // node's TreeItemInfo tag has the given ID.
                form.OpenItem(form.AgendaTree.Nodes.Cast<TreeNode>().First(n => ((TreeItemInfo)n.Tag).ItemID == treeItemID));
                // Opening the item adds a module to the form; the first one whose client instance
                // is a T is the agenda the test receives.
                IDesignerModule module = form.Modules.First(m => m.ClientInstance is T);
                try
                {
                    test(infrastructure, form, (T)module.ClientInstance);
                }
                finally
                {
                    // Runs in finally so the module is released even when an assertion fails,
                    // before the using block disposes the main form.
                    module.DisposingInstance();
                }
            }
        }

        /// <summary>
        /// Counts the records loaded into the codebook, so it reflects whatever filter is active at
        /// the time.
        /// </summary>
        static int Rows(BaseCodebook codebook)
        {
            return codebook.DataCollection.Count;
        }

        [Fact]
        public void SavedAndFastFiltersLimitTheProductsAndTheStatusBarCountsThem()
        {
            WithAgenda<ProductsCodebook>(300100100, (infrastructure, form, products) =>
            {
                FilterToolbarControl filterBar = Field<FilterToolbarControl>(products, typeof(BaseCodebook), "ftcFilter");
                // The agenda opens with a constraint already in place, and 11 products pass it.
                Assert.True(filterBar.ConstraintExists);
                Assert.Equal(11, Rows(products));

                ToolStripDropDownButton fastFilters = Field<ToolStripDropDownButton>(filterBar, typeof(FilterToolbarControl), "ddFastFilters");
                ToolStripItem expensive = fastFilters.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "Dražší než 500 Kč");
                // The handler is called directly with the chosen menu item as sender, as a real
                // click on that item would pass it.
                Call(filterBar, typeof(FilterToolbarControl), "fastFilter_Click", expensive, EventArgs.Empty);
                // The prices are sorted because the order the collection comes back in is not part
                // of this check.
                Assert.Equal(new[] { 899m, 999m }, products.DataCollection.BasicCollection.Cast<Product>().Select(p => p.Price).OrderBy(p => p));
                ToolStripItem recent = fastFilters.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "Nové za posledních 30 dní");
                Call(filterBar, typeof(FilterToolbarControl), "fastFilter_Click", recent, EventArgs.Empty);
                // No OrderBy here, so this check also depends on the order the collection is
                // loaded in.
                Assert.Equal(new[] { "DP-001", "MK-002" }, products.DataCollection.BasicCollection.Cast<Product>().Select(p => p.CatalogueNumber));

                // The same fast filter is clicked a second time before the saved filter is
                // activated; the next assertion expects the seven TR products.
                Call(filterBar, typeof(FilterToolbarControl), "fastFilter_Click", recent, EventArgs.Empty);
                Assert.Equal("Trička", filterBar.Filters[0]);
                ToolStripButton activate = Field<ToolStripButton>(filterBar, typeof(FilterToolbarControl), "btnActivate");
                // Checked is set by hand because calling the handler directly does not toggle the
                // button the way a real click does.
                activate.Checked = true;
                Call(filterBar, typeof(FilterToolbarControl), "btnActivate_Click", activate, EventArgs.Empty);
                Assert.Equal(new[] { "TR-001", "TR-002", "TR-003", "TR-004", "TR-005", "TR-006", "TR-007" }, products.DataCollection.BasicCollection.Cast<Product>().Select(p => p.CatalogueNumber));

                // Called so the main window's records text is refreshed from the current
                // collection and the grid's selection.
                Call(products, typeof(BaseCodebook), "DoGridSelectionChanged");
                // The expected text is built from the same language resource with 7 records and
                // the grid's selected row count, so the check does not depend on the wording.
                Assert.Equal(string.Format(infrastructure.LanguageManager.GetString("MainForm.RecordsCount"), 7, products.DataGrid.SelectedRows.Count), form.RecordsText);
                Assert.Equal("Připojeno k databázi shop", form.StatusText);

                // the saved filter negated by its operator, then joined by "or" with a child level
                Filter saved = Field<System.Collections.Generic.List<Filter>>(products, typeof(BaseCodebook), "filters")[0];
                // The filter object held by the codebook is edited in place and re-applied by the
                // activate handler; negating its condition yields the four products that are not
                // TR.
                saved.Levels[0].SelectConditions[0].SearchOperator = EnumSearchOperator.notCorrespond;
                Call(filterBar, typeof(FilterToolbarControl), "btnActivate_Click", activate, EventArgs.Empty);
                Assert.Equal(new[] { "DP-001", "DP-002", "MK-001", "MK-002" }, products.DataCollection.BasicCollection.Cast<Product>().Select(p => p.CatalogueNumber).OrderBy(n => n));
                saved.Levels[0].SelectConditions[0].SearchOperator = EnumSearchOperator.corresponds;
                // With the condition restored and the level joined by "or" to a child level of
                // Price > 900, the result is the seven TR products plus MK-002, the only other
                // product above 900; ordinal sorting puts MK-002 first.
                saved.Levels[0].LogicalOperator = EnumLogicalOperator.or;
                FilterLevel child = new FilterLevel();
                child.SelectConditions.Add(new SelectCondition { Constraint = new Quaretix.InShop.Designer.Codebooks.Constraint { ConstraintName = "Price", DataType = typeof(decimal) }, SearchOperator = EnumSearchOperator.greater, Value = 900m });
                saved.Levels[0].ChildLevels.Add(child);
                Call(filterBar, typeof(FilterToolbarControl), "btnActivate_Click", activate, EventArgs.Empty);
                Assert.Equal(new[] { "MK-002", "TR-001", "TR-002", "TR-003", "TR-004", "TR-005", "TR-006", "TR-007" }, products.DataCollection.BasicCollection.Cast<Product>().Select(p => p.CatalogueNumber).OrderBy(n => n));
            });
        }

        /// <summary>
        /// The conditions of the seeded skin 1 in the seeded profile, as the layout agenda's tab
        /// shows them.
        /// </summary>
        static void WithConditions(Action<DesignerInfrastructure, SkinUsageConditionCodebook, System.Collections.Generic.List<MasterEditForm>> test)
        {
            DesignerInfrastructure infrastructure = TestDatabase.CreateInfrastructure();
            using (Form host = new Form())
            using (SkinUsageConditionCodebook conditions = new SkinUsageConditionCodebook())
            {
                // The layout module is assigned before the codebook is instantiated, and the skin
                // and profile before PrepareData, so the load is limited to that skin and profile.
                conditions.LayoutModule = new Quaretix.InShop.LayoutModule.LayoutModule(infrastructure.DbEngine, null, null, infrastructure.BusinessCore);
                CodebookHelper.InstantiateCodebook(host, false, conditions, infrastructure, infrastructure.InterModuleMethodInvoker);
                conditions.Skin = new BasicCollection(infrastructure.BusinessCore, "Skin").Cast<Skin>().First(s => s.PrimaryKey == 1);
                conditions.Profile = (Profile)infrastructure.BusinessCore.ActiveProfile;
                conditions.PrepareData();
                // The list passed to the test is the codebook's own openedForms object, so the
                // test sees forms added and removed by later calls.
                test(infrastructure, conditions, Field<System.Collections.Generic.List<MasterEditForm>>(conditions, typeof(BaseCodebook), "openedForms"));
            }
        }

        [Fact]
        public void SkinConditionsAreAddedOnlyAsTheLicenceAllows()
        {
            WithConditions((infrastructure, conditions, opened) =>
            {
                // The seed holds one condition for this skin and profile.
                Assert.Equal(1, Rows(conditions));

                // the seed grants nothing: no restriction is loaded, nothing is added
                conditions.AddItem();
                // Without a restriction row AddItem opens no edit form at all.
                Assert.Empty(opened);

                // A limit of 2 lets exactly one condition be added: the seeded row plus the new
                // one reach the limit.
                infrastructure.DbEngine.ExecuteNonQuery(CommandType.Text, "INSERT INTO DSG_Restrictions (RestrictionKey, Value, Licence) VALUES ('skinconditions_count', 2, 'Test')");
                try
                {
                    conditions.AddItem();
                    MasterEditForm form = opened.Single();
                    SkinUsageConditionCodebookEdit editor = (SkinUsageConditionCodebookEdit)form.ClientUserControl;
                    editor.ActualItemObject.Manufacturer = new BasicCollection(infrastructure.BusinessCore, "Manufacturer").Cast<Manufacturer>().First();
                    // The manufacturer is set on the object and its checkbox ticked, both before
                    // UpdateObject, which returns true once the condition is stored.
                    Find<CheckBox>(editor, "cbManufacturer").Checked = true;
                    Assert.True(editor.UpdateObject(false, true));
                    form.ForceClose();
                    // PrepareData reloads the rows, so the count includes the condition just
                    // saved.
                    conditions.PrepareData();
                    Assert.Equal(2, Rows(conditions));
                }
                finally
                {
                    // Clears every restriction row, not only the one inserted, and every
                    // non-default condition, leaving the seeded default.
                    infrastructure.DbEngine.ExecuteNonQuery(CommandType.Text, "DELETE FROM DSG_Restrictions");
                    infrastructure.DbEngine.ExecuteNonQuery(CommandType.Text, "DELETE FROM SkinUsageConditions WHERE IsDefault = 0");
                }
            });
        }

        [Fact]
        public void DeletingAConditionWhoseFormIsOpenClosesTheFormAndDeletesTheRow()
        {
            // The row is inserted through a separate infrastructure before the codebook loads, so
            // it shows in the grid; IsDefault 0 tells it apart from the seeded condition.
            TestDatabase.CreateInfrastructure().DbEngine.ExecuteNonQuery(CommandType.Text,
                "INSERT INTO SkinUsageConditions (IDProfile, IDSkin, IsDefault, IDManufacturer) VALUES (1, 1, 0, 1)");
            WithConditions((infrastructure, conditions, opened) =>
            {
                // Single throws unless exactly one loaded condition is non-default.
                int index = Enumerable.Range(0, Rows(conditions)).Single(i => !((SkinUsageCondition)conditions.DataCollection[i]).IsDefault);
                // Selection is cleared first so EditItem opens the form for this row alone.
                conditions.DataGrid.ClearSelection();
                conditions.DataGrid.Rows[index].Selected = true;
                Call(conditions, typeof(BaseCodebook), "EditItem");
                MasterEditForm form = opened.Single();
                // DeleteItem shows a modal confirmation that blocks this call; the Windows Forms
                // timer ticks on the message loop the modal dialog runs, and answers Yes on every
                // modal form open at that moment, every 200 ms.
                using (Timer yes = new Timer { Interval = 200 })
                {
                    yes.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList().ForEach(f => f.DialogResult = DialogResult.Yes);
                    yes.Start();
                    conditions.DeleteItem();
                }
                // Deleting the row also closed its open edit form and dropped it from openedForms,
                // and removed the row from both the grid and the table.
                Assert.Empty(opened);
                Assert.False(form.Visible);
                Assert.Equal(1, Rows(conditions));
                Assert.Equal(0, Convert.ToInt32(infrastructure.DbEngine.ExecuteScalar(CommandType.Text, "SELECT COUNT(*) FROM SkinUsageConditions WHERE IsDefault = 0")));
            });
        }

        [Fact]
        public void AccountEditCreatesAPersonAndAFirmAndEditsThem()
        {
            WithAgenda<AccountsModuleControl>(200100100, (infrastructure, form, accounts) =>
            {
                // Eight hex characters from a new GUID make the usernames unique per run, so the
                // saved accounts can be found by suffix.
                string tag = Guid.NewGuid().ToString("N").Substring(0, 8);
                var opened = Field<System.Collections.Generic.List<MasterEditForm>>(accounts, typeof(BaseCodebook), "openedForms");

                accounts.AddItem();
                // Last is the form that AddItem just added.
                MasterEditForm personForm = opened.Last();
                Assert.Equal("Nový účet", personForm.Text);
                Find<TextBox>(personForm, "tbUsername").Text = "osoba-" + tag;
                Find<TextBox>(personForm, "tbFirstName").Text = "Eva";
                Find<TextBox>(personForm, "tbSurname").Text = "Malá";
                Find<TextBox>(personForm, "tbCity").Text = "Praha";
                Call(personForm, typeof(MasterEditForm), "btnSave_Click", null, EventArgs.Empty);
                // After saving, the caption switches to the edit format with the surname before
                // the first name.
                Assert.Equal(string.Format(personForm.TaskBarTextFormat, "Malá Eva", "Úprava účtu"), personForm.Text);
                // the form edits the saved row of the list, selected and counted in the status bar
                BaseBusinessObject person = ((IMasterEditControl)personForm.ClientUserControl).ActualItem;
                // Same, not Equal: the edit control holds the very object of the selected grid
                // row, not a copy.
                Assert.Same(accounts.DataCollection[accounts.DataGrid.SelectedRows[0].Index], person);
                Assert.Equal(string.Format(infrastructure.LanguageManager.GetString("MainForm.RecordsCount"), 3, 1), form.RecordsText);

                // The firm form is opened through the toolbar button, which adds it to openedForms
                // like AddItem does.
                Field<ToolStrip>(accounts, typeof(BaseCodebook), "tsToolStrip").Items["tsbAddFirm"].PerformClick();
                MasterEditForm firmForm = opened.Last();
                Find<TextBox>(firmForm, "tbUsername").Text = "firma-" + tag;
                Find<TextBox>(firmForm, "tbCompanyName").Text = "Firma " + tag;
                Find<TextBox>(firmForm, "tbCompanyID").Text = "87654321";
                Find<TextBox>(firmForm, "tbSurname").Text = "Veselý";
                Call(firmForm, typeof(MasterEditForm), "btnSave_Click", null, EventArgs.Empty);
                Find<TextBox>(firmForm, "tbCompanyName").Text = "Firma " + tag + " a.s.";
                // The second save updates the same account, so both the caption and the database
                // show the renamed company.
                Call(firmForm, typeof(MasterEditForm), "btnSave_Click", null, EventArgs.Empty);
                Assert.Equal(string.Format(firmForm.TaskBarTextFormat, "Firma " + tag + " a.s.", "Úprava účtu"), firmForm.Text);

                // A separate BusinessCore on the same engine reads the accounts back from the
                // database.
                BusinessCore core = new BusinessCore(infrastructure.DbEngine);
                // Ordered by username, "firma-" sorts before "osoba-", so saved[0] is the firm and
                // saved[1] the person.
                Account[] saved = new BasicCollection(core, "Account").Cast<Account>().Where(a => a.Username.EndsWith(tag)).OrderBy(a => a.Username).ToArray();
                try
                {
                    Assert.Equal(2, saved.Length);
                    Assert.Equal("87654321", saved[0].Subject.Firm.CompanyID);
                    Assert.Equal("Firma " + tag + " a.s.", saved[0].Subject.Firm.CompanyName);
                    Assert.Equal("Veselý", saved[0].Subject.ContactAddress.Surname);
                    Assert.Null(saved[1].Subject.Firm);
                    Assert.Equal("Praha", saved[1].Subject.ContactAddress.City);
                    Assert.All(saved, a => Assert.Equal(EnumRole.Customers, a.AccountRole.RoleType));
                    Assert.All(saved, a => Assert.True(Convert.ToBoolean(a.GetValue("ToSend"))));
                    // The agenda's collection grew by both the person and the firm.
                    Assert.Equal(4, Rows(accounts));
                }
                finally
                {
                    // Cleanup marks each created account as deleted and saves it, even when an
                    // assertion above failed.
                    foreach (Account account in saved)
                    {
                        account.SignedAsDeleted(false);
                        account.Save();
                    }
                }
                // Counts subjects that no account refers to; zero means removing the accounts took
                // their subjects along.
                Assert.Equal(0, Convert.ToInt32(infrastructure.DbEngine.ExecuteScalar(CommandType.Text,
                    "SELECT COUNT(*) FROM Subjects WHERE IDSubject NOT IN (SELECT IDSubject FROM Accounts)")));
            });
        }

        [Fact]
        public void OpenProductIsRefreshedBySavesElsewhereAndWarnsAboutItsDescription()
        {
            WithAgenda<ProductsCodebook>(300100100, (infrastructure, form, products) =>
            {
                // Position in the collection of the product with primary key 1; First throws if it
                // is not loaded.
                int index = Enumerable.Range(0, Rows(products)).First(i => products.DataCollection[i].PrimaryKey == 1);
                MasterEditForm productForm = products.GetMasterEditFormForEdit(EditorModes.Edit, index);
                // Shown modelessly, so the test keeps running while the editor is open.
                productForm.Show();
                ProductsCodebookEdit editor = (ProductsCodebookEdit)productForm.ClientUserControl;
                ListView properties = Find<ListView>(editor, "lvProperties");
                // Joins each property row's sub-item texts with "|" and the rows with "; ", so one
                // string comparison covers the whole list.
                Func<string> shown = () => string.Join("; ", properties.Items.Cast<ListViewItem>()
                    .Select(i => string.Join("|", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray())).ToArray());
                Assert.Equal("Parametr|Barva|bílá; Parametr|Materiál|bavlna; Varianty podle|Velikost|", shown());

                // The changes are saved through a second BusinessCore on the same database; the
                // open editor is expected to show them without being reopened.
                BusinessCore elsewhere = new BusinessCore(infrastructure.DbEngine);
                Property colour = new BasicCollection(elsewhere, "Property").Cast<Property>().First(p => p.PrimaryKey == 1);
                PropertyTextValue white = new BasicCollection(elsewhere, "PropertyTextValue").Cast<PropertyTextValue>().First(v => v.PrimaryKey == 1);
                VATRate basic = new BasicCollection(elsewhere, "VATRate").Cast<VATRate>().First(v => v.PrimaryKey == 1);
                try
                {
                    colour.Name = "Barva trička";
                    colour.Save();
                    white.Value = "sněhově bílá";
                    white.Save();
                    Assert.Equal("Parametr|Barva trička|sněhově bílá; Parametr|Materiál|bavlna; Varianty podle|Velikost|", shown());
                    basic.Rate = 20m;
                    basic.Save();
                    // After the rate change the combo box's selection shows the same text as the
                    // changed VAT rate.
                    Assert.Equal(basic.ToString(), Find<ComboBox>(editor, "cbVATRate").SelectedItem.ToString());
                }
                finally
                {
                    // Restores the seeded name, value and rate whether or not the assertions
                    // passed.
                    colour.Name = "Barva";
                    colour.Save();
                    white.Value = "bílá";
                    white.Save();
                    basic.Rate = 21m;
                    basic.Save();
                }

                WarningPanel warnings = Find<WarningPanel>(editor, "descWarningPanel");
                Assert.Empty(warnings.Items);
                // The plain description gets markup with an unclosed b element and the enhanced
                // one an inline style; the panel then lists a strong warning followed by a light
                // one.
                Find<WYSIWYGEditor>(editor, "weDescription").Html = "<p>Tričko <b>tučně</p>";
                Find<WYSIWYGEditor>(editor, "weEnhancedDescription").Html = "<p style=\"color: red\">Rudé</p>";
                Assert.Equal(new[] { WarningPanelStyle.StrongWarning, WarningPanelStyle.LightWarning }, warnings.Items.Select(i => i.Style).ToArray());
                Assert.Equal(infrastructure.LanguageManager.GetString("ProductsCodebookEdit.DescriptionWarning.STRONG_WARNING"), warnings.Items[0].Text);
                Assert.Equal(infrastructure.LanguageManager.GetString("ProductsCodebookEdit.EnhDescriptionWarning.WARNING"), warnings.Items[1].Text);
                productForm.ForceClose();
            });
        }

        [Fact]
        public void CategoryPickedByClickAndOkOrByDoubleClickIsSavedWithTheProduct()
        {
            WithAgenda<ProductsCodebook>(300100100, (infrastructure, form, products) =>
            {
                MasterEditForm productForm = products.GetMasterEditFormForEdit(EditorModes.Edit, Enumerable.Range(0, Rows(products)).First(i => products.DataCollection[i].PrimaryKey == 1));
                productForm.Show();
                ProductsCodebookEdit editor = (ProductsCodebookEdit)productForm.ClientUserControl;
                // Starts a timer, then calls the select-level handler, which blocks in a modal
                // dialog; a tick finds that dialog by its caption, picks the named node and lets
                // choose close it, after which tbLevel shows the name.
                Action<string, Action<TreeView, TreeNode>> pick = (name, choose) =>
                {
                    using (Timer timer = new Timer { Interval = 200 })
                    {
                        timer.Tick += (s, e) =>
                        {
                            Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.Text == infrastructure.LanguageManager.GetString(4065));
                            // Ticks before the dialog appears do nothing, so the timer keeps
                            // running until it does.
                            if (dialog == null) return;
                            timer.Stop();
                            TreeView tree = dialog.Controls.OfType<TreeView>().Single();
                            // Only root nodes and their direct children are searched; Single
                            // throws if the name is missing or repeated.
                            choose(tree, tree.Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>().Concat(new[] { n })).Single(n => n.Text == name));
                        };
                        timer.Start();
                        Call(editor, "btnSelectLevel_Click", null, EventArgs.Empty);
                    }
                    Assert.Equal(name, Find<TextBox>(editor, "tbLevel").Text);
                };
                try
                {
                    // First way: select the node and press the dialog's accept button.
                    pick("Mikiny", (tree, node) => { tree.SelectedNode = node; ((Button)tree.FindForm().AcceptButton).PerformClick(); });
                    // Second way: raise a left-button double click on the node.
                    pick("Doplňky", (tree, node) => Call(tree, typeof(TreeView), "OnNodeMouseDoubleClick", new TreeNodeMouseClickEventArgs(node, MouseButtons.Left, 2, 0, 0)));
                    Call(productForm, typeof(MasterEditForm), "btnSave_Click", null, EventArgs.Empty);
                    // The second pick replaced the first, so the stored level is the one chosen by
                    // double click.
                    Assert.Equal(4, Convert.ToInt32(infrastructure.DbEngine.ExecuteScalar(CommandType.Text, "SELECT IDLevel FROM Products WHERE IDProduct = 1")));
                }
                finally
                {
                    productForm.ForceClose();
                    // The seeded level is restored in SQL after the form is closed.
                    infrastructure.DbEngine.ExecuteNonQuery(CommandType.Text, "UPDATE Products SET IDLevel = 2 WHERE IDProduct = 1");
                }
            });
        }
    }
}
