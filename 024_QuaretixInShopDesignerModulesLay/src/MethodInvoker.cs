/*
 * Handles callbacks for the layout module; the menu and dock panel handlers do nothing, and only a
 * language change or a refresh reaches the module instance held in InstanceInfo.Instance, which
 * must be set first or both calls have no effect.
 */
using BusinessConfig;
using ConfigManager;
using Dialogs;
using Quaretix.InShop.Designer.Modules.Actions;
using Quaretix.InShop.Designer.Modules.Menu;

namespace Quaretix.InShop.Designer.Modules.LayoutModule
{
    public class MethodInvoker: ModuleMethodInvoker
    {
        #region OnMenuItemClick - menu item clicked on
        /// <summary>
        /// Empty body, so menu clicks in this module cause no action.
        /// </summary>
        public void OnMenuItemClick(MenuItemInfo menuItemInfo)
        {
        }
        #endregion


        #region OnDockPanelShow - DockPanel zobrazen
        /// <summary>
        /// This and the other dock panel handlers below are empty, so showing, hiding, closing,
        /// reopening or pinning a panel changes nothing here.
        /// </summary>
        public void OnDockPanelShow(DockPanelInfo dpi)
        {
        }
        #endregion


        #region OnDockPanelHide - dockpanel byl schovan (zmena layoutu)
        public void OnDockPanelHide(DockPanelInfo dpi)
        {
        }
        #endregion


        #region OnDockPanelClosed - Dockpanel odstranen
        public void OnDockPanelClosed(DockPanelInfo dpi)
        {
        }
        #endregion

        #region OnDockPanelReopened - Dockpanel se otevira
        public void OnDockPanelReopened(DockPanelInfo dpi)
        {
        }
        #endregion

        #region OnDockPanelPinnedUp - Dockpanel
        public void OnDockPanelPinnedUp(DockPanelInfo dpi)
        {
        }
        #endregion

        #region ActiveLanguageChanged
        public void ActiveLanguageChanged(Quaretix.InShop.BusinessLayer.Language language)
        {
            // Like Refresh, this checks InstanceInfo.Instance for null, so a language
            // change before the module has an instance does nothing.
            if (InstanceInfo.Instance != null)
                InstanceInfo.Instance.UpdateTexts();
        }
        #endregion

        #region Refresh
        /// <summary>
        /// Calls LoadTexts, where a language change calls UpdateTexts instead.
        /// </summary>
        public void Refresh()
        {
            if (InstanceInfo.Instance != null)
                InstanceInfo.Instance.LoadTexts();
        }
        #endregion
    }
}
