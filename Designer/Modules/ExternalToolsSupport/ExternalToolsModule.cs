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
    public class ExternalToolsModule : IDesignerModule
    {
        /// <summary>
        /// The tree items hang under this id, which no item has: at the root.
        /// </summary>
        private const int TREE_PARENT_ID = 900;

        public Guid ModuleUniqueID
        {
            get { return new Guid("{F7E71A69-2A76-47DA-B2AA-5F6567564EC1}"); }
        }

        public string ModuleName
        {
            get { return GetType().Name; }
        }

        public DesignerModuleInstanceType InstanceType
        {
            get { return DesignerModuleInstanceType.Single; }
        }

        public DesignerModuleLayoutType LayoutType
        {
            get { return DesignerModuleLayoutType.Normal; }
        }

        public UserControl ClientInstance
        {
            get { return InstanceInfo.Instance; }
        }

        public bool CanDispose
        {
            get { return true; }
        }

        public void InitInfrastructure(DesignerInfrastructure infrastructure, IDesignerModule moduleInstance, InterModuleMethodInvoker invoker)
        {
            InstanceInfo.Infrastructure = infrastructure;
            InstanceInfo.ModuleInstance = moduleInstance;
            InstanceInfo.Invoker = invoker;
        }

        public void CreateMenuItems(MenuItems menuItems)
        { }

        /// <summary>
        /// The caption, tooltip and image of each item are the page's own.
        /// </summary>
        public void CreateTreeItems(TreeItems treeItems)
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

        public void CreateToolBars(ToolBars toolBars)
        { }

        public bool CreatingInstance()
        {
            if (InstanceInfo.Instance == null)
                InstanceInfo.Instance = new ModuleControl();
            return true;
        }

        public bool Show(ScrollableControl clientArea)
        {
            return true;
        }

        /// <summary>
        /// Changes of the shown page are saved first if the user wants; cancelling keeps the
        /// agenda open.
        /// </summary>
        public bool DisposingInstance()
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

        public object InvokeMethod(string methodName, params object[] parameters)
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
