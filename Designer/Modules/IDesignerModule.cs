using System;
using System.Windows.Forms;
using Quaretix.InShop.Designer.Modules.Menu;

namespace Quaretix.InShop.Designer.Modules
{
    /// <summary>
    /// How many client controls of a module the main window holds: Single opens one when its tree
    /// item is opened; OneClientForMainWindow opens its one at the start, before the main window is
    /// shown.
    /// </summary>
    public enum DesignerModuleInstanceType
    {
        Single,
        OneClientForMainWindow
    }

    /// <summary>
    /// Normal: the client control fills a page of the main window. ModalWithoutCaption: it fills a
    /// page too, and the agenda tree stays locked until it is closed.
    /// </summary>
    public enum DesignerModuleLayoutType
    {
        Normal,
        ModalWithoutCaption
    }

    /// <summary>
    /// A designer agenda module, created by the program's start with its parameterless constructor.
    /// </summary>
    public interface IDesignerModule
    {
        Guid ModuleUniqueID { get; }

        string ModuleName { get; }

        DesignerModuleInstanceType InstanceType { get; }

        DesignerModuleLayoutType LayoutType { get; }

        UserControl ClientInstance { get; }

        bool CanDispose { get; }

        void InitInfrastructure(DesignerInfrastructure infrastructure, IDesignerModule moduleInstance, InterModuleMethodInvoker invoker);

        void CreateMenuItems(MenuItems menuItems);

        void CreateTreeItems(TreeItems treeItems);

        void CreateToolBars(ToolBars toolBars);

        bool CreatingInstance();

        bool Show(ScrollableControl clientArea);

        bool DisposingInstance();

        object InvokeMethod(string methodName, params object[] parameters);
    }
}
