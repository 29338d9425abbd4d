using System;
using System.Windows.Forms;
using Quaretix.InShop.Designer.Codebooks;
using Quaretix.InShop.Designer.Languages;
using Quaretix.InShop.Designer.Modules.Menu;

namespace Quaretix.InShop.Designer.Modules.Mailing
{
    /// <summary>
    /// The newsletter agenda (tree item under the data exchange): the last mailing's state,
    /// sending a new one or completing an interrupted one, the newsletter's settings and texts
    /// and its subscribers without an account.
    /// </summary>
    public class MailingModule : DesignerModule
    {
        public override Guid ModuleUniqueID
        {
            get { return new Guid("{3D6B1E58-92A4-4C07-8F1D-5A2E7C94B013}"); }
        }

        public override UserControl ClientInstance
        {
            get { return InstanceInfo.Instance; }
        }

        public override bool CanDispose
        {
            get { return InstanceInfo.Instance == null || !InstanceInfo.Instance.ExchangeRunning; }
        }

        public override void InitInfrastructure(DesignerInfrastructure infrastructure, IDesignerModule moduleInstance, InterModuleMethodInvoker invoker)
        {
            InstanceInfo.Infrastructure = infrastructure;
            InstanceInfo.ModuleInstance = moduleInstance;
            InstanceInfo.Invoker = invoker;
        }

        public override void CreateTreeItems(TreeItems treeItems)
        {
            treeItems.Items.Add(new TreeItemInfo(ModuleUniqueID, 900210, Exchange.ExchangeModule.TREE_ITEM_ID, 100,
                InstanceInfo.Infrastructure.LanguageManager.GetString((int)XMLL10N.PLUGIN_EMAILING_ModuleNameIncl),
                InstanceInfo.Infrastructure.LanguageManager.GetString(4446), Properties.Resources.email_edit));
        }

        public override bool CreatingInstance()
        {
            if (InstanceInfo.Instance == null)
                InstanceInfo.Instance = new ModuleControl();
            return true;
        }

        /// <summary>
        /// While its exchange runs, the agenda stays open.
        /// </summary>
        public override bool DisposingInstance()
        {
            if (!CanDispose) return false;
            if (InstanceInfo.Instance != null) InstanceInfo.Instance.Dispose();
            InstanceInfo.Instance = null;
            return true;
        }

    }
}
