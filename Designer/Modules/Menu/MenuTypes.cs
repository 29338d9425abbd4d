using System;
using System.Collections.Generic;
using System.Drawing;

namespace Quaretix.InShop.Designer.Modules.Menu
{
    /// <summary>
    /// The main menu's items that modules add.
    /// </summary>
    public class MenuItems
    {
    }

    /// <summary>
    /// The tool bars that modules add.
    /// </summary>
    public class ToolBars
    {
    }

    /// <summary>
    /// A main-menu item, handed to its module's OnMenuItemClick.
    /// </summary>
    public class MenuItemInfo
    {
    }

    /// <summary>
    /// A docked panel, handed to its module's OnDockPanel… calls.
    /// </summary>
    public class DockPanelInfo
    {
    }

    /// <summary>
    /// The agenda tree's items that modules add.
    /// </summary>
    public class TreeItems
    {
        private readonly List<TreeItemInfo> items = new List<TreeItemInfo>();

        public List<TreeItemInfo> Items
        {
            get { return items; }
        }
    }

    /// <summary>
    /// One item of the agenda tree: it belongs to the module ModuleUniqueID and hangs under the
    /// item ParentID (-1 or an id that no item has: at the root).
    /// </summary>
    public class TreeItemInfo
    {
        public TreeItemInfo(Guid moduleUniqueID, int itemID, int parentID, int maintenanceForm, string caption, string toolTip, Image image)
            : this(moduleUniqueID, itemID, parentID, maintenanceForm, caption, toolTip, null, image)
        {
        }

        public TreeItemInfo(Guid moduleUniqueID, int itemID, int parentID, int maintenanceForm, string caption, string toolTip, string[] keywords, Image image)
        {
            ModuleUniqueID = moduleUniqueID;
            ItemID = itemID;
            ParentID = parentID;
            MaintenanceForm = maintenanceForm;
            Caption = caption;
            ToolTip = toolTip;
            Keywords = keywords;
            Image = image;
        }

        public Guid ModuleUniqueID { get; private set; }

        public int ItemID { get; private set; }

        public int ParentID { get; private set; }

        public int MaintenanceForm { get; private set; }

        public string Caption { get; private set; }

        public string ToolTip { get; private set; }

        public string[] Keywords { get; private set; }

        public Image Image { get; private set; }
    }
}
