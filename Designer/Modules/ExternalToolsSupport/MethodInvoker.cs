/*
 * Reacts to module callbacks: selecting a content tree node passes its item ID to the shared
 * InstanceInfo.Instance, while language changes do nothing.
 */
using Quaretix.InShop.Designer.Modules.Menu;
using System.Windows.Forms;
using Quaretix.InShop.BusinessLayer;
using Quaretix.InShop.Designer.Modules.Actions;
using Quaretix.InShop.DBEngine;
using Quaretix.InShop.Logging;
using Quaretix.InShop.ConfigManager;

namespace Quaretix.InShop.Designer.Modules.ExternalToolsSupport
{
    public class MethodInvoker : ModuleMethodInvoker
    {
        #region ModuleMethodInvoker Members

        public void ContentTreeNodeSelected(TreeItemInfo treeItemInfo)
        {
            // Only the item ID is forwarded; a null treeItemInfo throws here.
            InstanceInfo.Instance.SetClientControl(treeItemInfo.ItemID);
        }

        /// <summary>
        /// Empty body, so this module ignores language changes.
        /// </summary>
        public void ActiveLanguageChanged(Language language)
        {
        }

        #endregion ModuleMethodInvoker Members
    }
}
