/*
 * Plugs the accounts codebook into the designer. While its agenda is open, the
 * AccountsModuleControl made by CreateCodebook is also published in InstanceInfo.Instance, and
 * DisposingInstance clears it before the base class disposes the control.
 */
using System;

using Quaretix.InShop.Designer.Codebooks;
using Quaretix.InShop.Designer.Modules.Menu;

namespace Quaretix.InShop.Designer.Modules.Accounts
{
    /// <summary>
    /// The agenda of the shop's accounts (tree item "Adresář"): AccountsModuleControl, which
    /// AccountEdit finds as InstanceInfo.Instance while it is open.
    /// </summary>
    public class AccountsModule : CodebookModule
    {
        public override Guid ModuleUniqueID
        {
            get { return AccountsModuleControl.ModuleID; }
        }

        protected override TreeItemInfo CreateTreeItem()
        {
            return new TreeItemInfo(ModuleUniqueID, 200100100, 200, 100,
                Infrastructure.LanguageManager.GetString("AccountsModule.TreeItem"),
                Infrastructure.LanguageManager.GetString("AccountsModule.TreeItem.ToolTip"),
                Codebooks.Properties.ModuleImages.adresar);
        }

        protected override BaseCodebook CreateCodebook()
        {
            return new AccountsModuleControl();
        }

        public override bool CreatingInstance()
        {
            // The base result is not checked; as shown it always returns true. The cast holds
            // because CreateCodebook returns an AccountsModuleControl.
            base.CreatingInstance();
            InstanceInfo.Instance = (AccountsModuleControl)ClientInstance;
            return true;
        }

        public override bool DisposingInstance()
        {
            // Cleared before the base disposes the codebook, so InstanceInfo never points at a
            // disposed control.
            InstanceInfo.Instance = null;
            return base.DisposingInstance();
        }
    }
}
