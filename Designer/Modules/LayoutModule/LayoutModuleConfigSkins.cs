/*
 * Registers the skins settings screen with the designer host and manages its one ModuleControl
 * through the static fields of InstanceInfo. The host calls InitInfrastructure to store the shared
 * services, CreatingInstance to build the control if none exists, Show to dock it and load its
 * settings, and DisposingInstance to save, dispose and clear it. CreateTreeItems adds one
 * navigation entry with a localized caption, tooltip and keywords.
 */
#region Using Directives
using System;
using System.Text;
using System.Windows.Forms;
using System.Xml.Xsl;
using System.Xml.XPath;
using System.Security.Principal;
#endregion


namespace Quaretix.InShop.Designer.Modules.LayoutModule
{
    public class LayoutModuleConfigSkins : IDesignerModule
    {
        #region IDesignerModule Members

        public Guid ModuleUniqueID
        {
            get { return new Guid("{4DA283AF-F7F1-4445-868B-40DFC243E9EF}"); }
        }

        public string ModuleName
        {
            // Yields the runtime class name, which GetSQLConfigModuleSectionName builds on when
            // this object is the instance passed to InitInfrastructure.
            get { return this.GetType().Name; }
        }

        public DesignerModuleInstanceType InstanceType
        {
            get { return DesignerModuleInstanceType.Single; }
        }

        public DesignerModuleLayoutType LayoutType
        {
            get { return DesignerModuleLayoutType.ModalWithoutCaption; }
        }

        public UserControl ClientInstance
        {
            get
            {
                // Returns null until CreatingInstance has run, and again after DisposingInstance.
                if (InstanceInfo.Instance == null) return null;
                return InstanceInfo.Instance;
            }
        }

        public bool CanDispose
        {
            get { return true; }
        }

        public void InitInfrastructure(DesignerInfrastructure infrastructure, IDesignerModule moduleInstance, InterModuleMethodInvoker invoker)
        {
            InstanceInfo.Infrastructure = infrastructure;
            InstanceInfo.Invoker = invoker;
            InstanceInfo.ModuleInstance = moduleInstance;
        }

        public void CreateMenuItems(Quaretix.InShop.Designer.Modules.Menu.MenuItems menuItems)
        {
        }

        public void CreateTreeItems(Quaretix.InShop.Designer.Modules.Menu.TreeItems treeItems)
        {
            int itmID = 600100100;

            string ToolTip = InstanceInfo.Infrastructure.LanguageManager.GetString("LayoutModule.AgendTreeItem.Skins.ToolTip");

            string itmKeywords = InstanceInfo.Infrastructure.LanguageManager.GetString("LayoutModule.AgendTreeItem.Skins.Keywords");
            string[] Keyswords = null;
            if (!string.IsNullOrEmpty(itmKeywords))
            {
                // Accepts comma or semicolon separators: "sale, shoes,boots" becomes
                // "sale;shoes;boots" and splits into three keywords. A missing or empty string
                // leaves the array null.
                Keyswords = itmKeywords.Replace(", ", ";").Replace(',', ';').Split(';');
            }
            
            treeItems.Items.Add(new Quaretix.InShop.Designer.Modules.Menu.TreeItemInfo(InstanceInfo.ModuleInstance.ModuleUniqueID, itmID, 600, 100, InstanceInfo.Infrastructure.LanguageManager.GetString((int)LanguageHelper.LocalizationStringsEnum.StylesTreeItem), ToolTip, Keyswords, Properties.Resources.vzhled_prodejny));

        }

        public void CreateToolBars(Quaretix.InShop.Designer.Modules.Menu.ToolBars toolBars)
        {
        }

        public bool CreatingInstance()
        {
            // An existing control is kept, so repeated calls reuse the same instance.
            if (InstanceInfo.Instance == null) InstanceInfo.Instance = new ModuleControl();

            return true;

        }

        public bool Show(ScrollableControl clientArea)
        {
            // Expects CreatingInstance to have created the control first, since Instance is used
            // here without a null check.
            InstanceInfo.Instance.Dock = DockStyle.Fill;
            InstanceInfo.Instance.LoadSettings();
            return true;
        }

        public bool DisposingInstance()
        {
            if (InstanceInfo.Instance != null)
            {
                lock (InstanceInfo.Instance)
                {
                    // Settings are saved before disposal, and the static field is cleared so a
                    // later CreatingInstance builds a new control.
                    InstanceInfo.Instance.SaveSettings(true);
                    InstanceInfo.Instance.Dispose();
                    InstanceInfo.Instance = null;
                }
            }
            return true;
        }
    
        public object InvokeMethod(string methodName, params object[] parameters)
        {
            return new MethodInvoker().InvokeMethod(methodName, parameters);
        }
        #endregion

    }
}
