using System;
using System.Windows.Forms;
using Quaretix.InShop.Designer.Modules.Menu;

namespace Quaretix.InShop.Designer.Modules.LayoutModule.WebComponents
{
    /// <summary>
    /// The agenda of the shop's home-page slider (tree item "Úvodní slider"): the slides of the
    /// layout data in a Slider, with their order and saving in the ModuleControl around it.
    /// </summary>
    public class LayoutModuleWebComponents : DesignerModule
    {
        public override Guid ModuleUniqueID
        {
            get { return new Guid("{FC383874-8923-405F-8642-10F96B8D6893}"); }
        }

        /// <summary>
        /// Null until CreatingInstance runs, and null again after DisposingInstance.
        /// </summary>
        public override UserControl ClientInstance
        {
            get { return InstanceInfo.Instance; }
        }

        public override void InitInfrastructure(DesignerInfrastructure infrastructure, IDesignerModule moduleInstance, InterModuleMethodInvoker invoker)
        {
            InstanceInfo.Infrastructure = infrastructure;
            InstanceInfo.Invoker = invoker;
            InstanceInfo.ModuleInstance = moduleInstance;
        }

        /// <summary>
        /// One item beside the layout agenda's, under the same parent id 600.
        /// </summary>
        public override void CreateTreeItems(TreeItems treeItems)
        {
            treeItems.Items.Add(new TreeItemInfo(ModuleUniqueID, 600100200, 600, 100,
                InstanceInfo.Infrastructure.LanguageManager.GetString("LayoutModuleWebComponents.TreeItem"),
                InstanceInfo.Infrastructure.LanguageManager.GetString("LayoutModuleWebComponents.TreeItem.ToolTip"),
                global::Quaretix.InShop.Designer.Modules.Properties.Resources.vzhled));
        }

        public override bool CreatingInstance()
        {
            if (InstanceInfo.Instance == null) InstanceInfo.Instance = new ModuleControl();
            return true;
        }

        /// <summary>
        /// The slides are read anew each time the agenda is shown.
        /// </summary>
        public override bool Show(ScrollableControl clientArea)
        {
            InstanceInfo.Instance.LoadData();
            return true;
        }

        /// <summary>
        /// Changes not saved are dropped.
        /// </summary>
        public override bool DisposingInstance()
        {
            if (InstanceInfo.Instance != null)
            {
                InstanceInfo.Instance.Dispose();
                InstanceInfo.Instance = null;
            }
            return true;
        }

        public override object InvokeMethod(string methodName, params object[] parameters)
        {
            return new MethodInvoker().InvokeMethod(methodName, parameters);
        }
    }
}
