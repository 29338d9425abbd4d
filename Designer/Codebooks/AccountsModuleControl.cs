using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

using Quaretix.InShop.BusinessLayer;
using Quaretix.InShop.BusinessLayer.BusinessConfig;
using Quaretix.InShop.BusinessLayer.DynSql;
using Quaretix.InShop.Designer.Modules;

namespace Quaretix.InShop.Designer.Codebooks
{
    /// <summary>
    /// The agenda of the shop's accounts of the active role (customers): a codebook whose items
    /// are edited by AccountEdit. "Přidat" creates a person, "Přidat firmu" a firm.
    /// </summary>
    public class AccountsModuleControl : BaseCodebook, IPrint
    {
        /// <summary>
        /// The module (Modules.Accounts.AccountsModule) whose filters the agenda offers.
        /// </summary>
        public static readonly Guid ModuleID = new Guid("{8E3B4F21-6C2A-4D5E-9A71-3B0C5D2E7F10}");

        private bool creatingNewFirm;

        public AccountsModuleControl()
        {
            moduleID = ModuleID;
        }

        /// <summary>
        /// The account being added is a firm's.
        /// </summary>
        public bool CreatingNewFirm
        {
            get { return creatingNewFirm; }
        }

        /// <summary>
        /// The role of the accounts shown, which new accounts get.
        /// </summary>
        public EnumRole ActiveEnumRole
        {
            get { return EnumRole.Customers; }
        }

        public override void PrepareGUI()
        {
            base.PrepareGUI();
            HeaderText = Infrastructure.LanguageManager.GetString(4130);
            ToolStripButton addFirm = new ToolStripButton(Infrastructure.LanguageManager.GetString(4131), Properties.Resources.btnAddProperty);
            addFirm.Name = "tsbAddFirm";
            addFirm.Click += delegate(object sender, EventArgs e) { AddAccount(true); };
            ToolStrip.Items.Insert(1, addFirm);
        }

        public override void PrepareData()
        {
            BasicCollection accounts = new BasicCollection(Infrastructure.BusinessCore, "Account");
            Role role = Infrastructure.BusinessCore.GetRole(ActiveEnumRole);
            accounts.DynamicSql.FilterRoot.AddFilterValue(new QueryConstraint { SqlExpression = "[IDRole]" }).Value = role == null ? 0 : role.PrimaryKey;
            accounts.DynamicSql.Ordering.Add(new Ordering(Infrastructure.BusinessCore.Config.GetConstraint("Username")));
            DataCollection = new SortedCollection(accounts);
        }

        /// <summary>
        /// Adds a person.
        /// </summary>
        public override void AddItem()
        {
            AddAccount(false);
        }

        private void AddAccount(bool firm)
        {
            creatingNewFirm = firm;
            base.AddItem();
        }

        /// <summary>
        /// An account's form already open is brought to the front instead (null).
        /// </summary>
        public override MasterEditForm GetMasterEditFormForEdit(EditorModes editorMode, int index)
        {
            return CreateMasterEditForm(editorMode, index, new AccountEdit());
        }

        public bool SupportPrinting
        {
            get { return true; }
        }

        public List<PrinterTemplate> GetPrintTemplates()
        {
            PrinterTemplate template = new PrinterTemplate();
            template.TemplateName = Infrastructure.LanguageManager.GetString(4132);
            template.FileName = Path.Combine(Path.Combine(Infrastructure.DesignerPaths.ApplicationRoot, "PrintTemplates"), "Adresar.txt");
            return new List<PrinterTemplate> { template };
        }
    }
}
