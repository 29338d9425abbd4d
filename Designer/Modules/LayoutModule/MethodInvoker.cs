    /*
     * Handles module events for the layout module. The menu and dock-panel handlers do nothing,
     * while a language change and Refresh each act through the shared InstanceInfo.Instance
     * object.
     */
    using System.ComponentModel;
    using System.Windows.Forms;
    using Quaretix.InShop.Designer.Modules.Actions;
    using Quaretix.InShop.Designer.Modules.Menu;
    using Quaretix.InShop.BusinessLayer;

    namespace Quaretix.InShop.Designer.Modules.LayoutModule
    {
        public class MethodInvoker : ModuleMethodInvoker
        {

            public void OnMenuItemClick(MenuItemInfo menuItemInfo)
            {
            }

            public void OnDockPanelShow(DockPanelInfo dpi)
            {
            }

            public void OnDockPanelHide(DockPanelInfo dpi)
            {
            }

            public void OnDockPanelClosed(DockPanelInfo dpi)
            {
            }

            public void OnDockPanelReopened(DockPanelInfo dpi)
            {
            }

            public void OnDockPanelPinnedUp(DockPanelInfo dpi)
            {

            }

            public void ActiveLanguageChanged(Language language)
            {
                // A language switch reloads the images through InstanceInfo.Instance.
                InstanceInfo.Instance.LoadImages();
            }

            public void Refresh()
            {
                // Refresh shows the skins of the currently selected profile again.
                InstanceInfo.Instance.ShowSkinsInSelectedProfile();
            }
        }
    }
