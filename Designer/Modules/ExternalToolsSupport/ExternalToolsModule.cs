using System;
using System.Windows.Forms;
using Quaretix.InShop.Designer.Codebooks;
using Quaretix.InShop.Designer.Modules.Menu;

namespace Quaretix.InShop.Designer.Modules.ExternalToolsSupport
{
    /// <summary>
    /// The module of the settings pages (ISettingsInterface controls marked with a TabID): one
    /// agenda tree item for each page, under the id of its TabID; opening an item shows its page.
    /// </summary>
    public class ExternalToolsModule : DesignerModule
    {
        /// <summary>
        /// The tree items hang under this id, which no item has: at the root.
        /// </summary>
        private const int TREE_PARENT_ID = 900;

        public override Guid ModuleUniqueID
        {
            get { return new Guid("{F7E71A69-2A76-47DA-B2AA-5F6567564EC1}"); }
        }

        public override UserControl ClientInstance
        {
            get { return InstanceInfo.Instance; }
        }

        public override void InitInfrastructure(DesignerInfrastructure infrastructure, IDesignerModule moduleInstance, InterModuleMethodInvoker invoker)
        {
            InstanceInfo.Infrastructure = infrastructure;
            InstanceInfo.ModuleInstance = moduleInstance;
            InstanceInfo.Invoker = invoker;
        }

        /// <summary>
        /// The caption, tooltip and image of each item are the page's own.
        /// </summary>
        public override void CreateTreeItems(TreeItems treeItems)
        {
            foreach (System.Collections.Generic.KeyValuePair<int, Type> page in ModuleControl.SettingsPages)
            {
                try
                {
                    using (Control control = (Control)Activator.CreateInstance(page.Value))
                    {
                        ISettingsInterface settings = (ISettingsInterface)control;
                        treeItems.Items.Add(new TreeItemInfo(ModuleUniqueID, page.Key, TREE_PARENT_ID,
                            (int)GlobalBusinessLayerHelper.MaintenanceForms.ExternalToolsSettings, settings.Description, settings.Description, settings.Image));
                    }
                }
                catch (Exception ex)
                {
                    ProtocolSender.Instance.LogException(ex, InstanceInfo.Infrastructure);
                }
            }
        }

        public override bool CreatingInstance()
        {
            if (InstanceInfo.Instance == null)
                InstanceInfo.Instance = new ModuleControl();
            return true;
        }

        /// <summary>
        /// Changes of the shown page are saved first if the user wants; cancelling keeps the
        /// agenda open.
        /// </summary>
        public override bool DisposingInstance()
        {
            if (InstanceInfo.Instance != null)
            {
                if (!InstanceInfo.Instance.LeaveCurrentPage())
                    return false;
                InstanceInfo.Instance.Dispose();
            }
            InstanceInfo.Instance = null;
            return true;
        }

        public override object InvokeMethod(string methodName, params object[] parameters)
        {
            try
            {
                return new MethodInvoker().InvokeMethod(methodName, parameters);
            }
            catch (Exception ex)
            {
                ProtocolSender.Instance.LogException(ex, InstanceInfo.Infrastructure);
                return null;
            }
        }
    }
}
