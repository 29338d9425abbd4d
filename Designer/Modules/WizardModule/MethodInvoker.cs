/*
 * Routes designer notifications to the wizard module: tree selections are ignored, and a language
 * change is passed to the loaded instance.
 */
using Quaretix.InShop.Designer.Modules.Actions;
using System.Windows.Forms;
using Quaretix.InShop.Designer.Codebooks;
using Quaretix.InShop.BusinessLayer;

namespace Quaretix.InShop.Designer.Modules.WizardModule
{
    public class MethodInvoker : ModuleMethodInvoker
    {
        public void ContentTreeNodeSelected(Menu.TreeItemInfo treeItemInfo)
        { }

        public void ActiveLanguageChanged(Language language)
        {
            //formular neni loadovan
            if (InstanceInfo.Instance != null)
            {
              InstanceInfo.Instance.ChangeLanguage();
            }            
        }
    }
}
