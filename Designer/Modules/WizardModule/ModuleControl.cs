/*
 * Hosts the wizard module's panel. It fills its headline, buttons and descriptions with localized
 * strings when built, and opens a wizard dialog from each button. The first-run wizard is created
 * anew for every opening, while the layout wizard is reached through a shared instance. Failures
 * on either path are logged through the protocol sender instead of reaching the designer.
 */
using System;
using System.Windows.Forms;

using Quaretix.InShop.Designer.Codebooks;

using Quaretix.InShop.Designer.GUI.Dialogs;

namespace Quaretix.InShop.Designer.Modules.WizardModule
{
    public partial class ModuleControl : UserControl
    {
        public ModuleControl()
        {
            InitializeComponent();
            // Texts are assigned only here, so this call must follow InitializeComponent, which
            // creates the labels and buttons.
            this.UpgradeGUI();
        }

        #region GUI

        private void UpgradeGUI()
        {
            lblHeadLine.Text = InstanceInfo.Infrastructure.LanguageManager.GetString(3599);
            btnFirstRunWizard.Text = InstanceInfo.Infrastructure.LanguageManager.GetString(3600);
            lblFirstRunWizard.Text = InstanceInfo.Infrastructure.LanguageManager.GetString(3601);
            this.toolTip.SetToolTip(this.lblFirstRunWizard, InstanceInfo.Infrastructure.LanguageManager.GetString(3601));
            btnLayoutWizard.Text = InstanceInfo.Infrastructure.LanguageManager.GetString(3631);
            lblLayoutWizard.Text = InstanceInfo.Infrastructure.LanguageManager.GetString(3632);
        }

        #endregion GUI


        #region IInShopControl

        /// <summary>
        /// Both members are empty, so saving settings and switching language have no effect on this
        /// control.
        /// </summary>
        internal void SaveSettings() { }

        internal void ChangeLanguage() { }

        #endregion IInShopControl


        #region Branch creates

        public void ShowFirstRunWizard()
        {
            try
            {
                FirstRunWizard wizard = new FirstRunWizard();
                // The wizard is modal and owned by this control, so the call returns only after it
                // closes. Errors are logged here rather than rethrown to the click handler.
                wizard.ShowDialog(this);
            }
            catch (Exception ex)
            {
                ProtocolSender.Instance.LogException(ex, InstanceInfo.Infrastructure);
            }
        }

        #endregion Branch creates


        #region Events

        private void btnFirstRunWizard_Click(object sender, EventArgs e)
        {
            try
            {
                ShowFirstRunWizard();
            }
            catch (Exception ex)
            {
                ProtocolSender.Instance.LogException(ex, InstanceInfo.Infrastructure);
            }
        }

        private void btnLayoutWizard_Click(object sender, EventArgs e)
        {
            try
            {
                //ziskat instanci
                LayoutWizard.Instance.ShowDialog(this);
            }
            catch (Exception ex)
            {
                ProtocolSender.Instance.LogException(ex, InstanceInfo.Infrastructure);
            }
        }

        #endregion
    }
}
