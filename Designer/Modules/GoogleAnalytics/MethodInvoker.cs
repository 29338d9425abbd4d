#region Using

using Quaretix.InShop.Designer.Modules.Actions;
using Quaretix.InShop.BusinessLayer;
using Quaretix.InShop.Designer.Modules.Menu;

#endregion

namespace Quaretix.InShop.Designer.Modules.GoogleAnalytics
{
    /// <summary>
    /// Module-side receiver for notifications from the designer. The selection and language
    /// handlers have empty bodies, so those events cause no change in this module.
    /// </summary>
    public class MethodInvoker : ModuleMethodInvoker
    {
        /// <summary>
        /// Reacts on tree element selection
        /// </summary>
        public void ContentTreeNodeSelected(TreeItemInfo treeItemInfo)
        {
        }

        /// <summary>
        /// Reacts on changing current language
        /// </summary>
        public void ActiveLanguageChanged(Language language)
        {
        }
    }
}
