using System;
using System.Windows.Forms;
using Quaretix.InShop.Designer.Modules.Menu;

namespace Quaretix.InShop.Designer.Modules
{
    /// <summary>
    /// What the modules of this program share: one instance shown in a normal page, no menu
    /// items or tool bars, no tree items, no page (CreatingInstance gives false), nothing to keep
    /// when closed and no calls answered. A module overrides what it does otherwise.
    /// </summary>
    public abstract class DesignerModule : IDesignerModule
    {
        public abstract Guid ModuleUniqueID { get; }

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

        public virtual UserControl ClientInstance
        {
            get { return null; }
        }

        public virtual bool CanDispose
        {
            get { return true; }
        }

        public abstract void InitInfrastructure(DesignerInfrastructure infrastructure, IDesignerModule moduleInstance, InterModuleMethodInvoker invoker);

        public void CreateMenuItems(MenuItems menuItems)
        {
        }

        public virtual void CreateTreeItems(TreeItems treeItems)
        {
        }

        public void CreateToolBars(ToolBars toolBars)
        {
        }

        public virtual bool CreatingInstance()
        {
            return false;
        }

        public virtual bool Show(ScrollableControl clientArea)
        {
            return true;
        }

        public virtual bool DisposingInstance()
        {
            return true;
        }

        public virtual object InvokeMethod(string methodName, params object[] parameters)
        {
            return null;
        }
    }
}
