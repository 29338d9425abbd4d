using System.Drawing;
using Quaretix.InShop.Designer.Modules.ExternalToolsSupport;

namespace Quaretix.InShop.Designer.Modules.WizardModule
{
    /// <summary>
    /// The server communication settings are also a settings page of the external tools module,
    /// which shows them for the tree item of their TabID.
    /// </summary>
    public partial class ServerComunicationSettings : ISettingsInterface
    {
        public Image Image
        {
            get { return global::WizardModule.Properties.Resources.zprovoznit_serverovou_cast; }
        }

        /// <summary>
        /// Given by the module that shows the page; the page itself keeps its settings in the
        /// configuration file only.
        /// </summary>
        public Quaretix.InShop.LayoutModule.LayoutModule LayoutModule { get; set; }
    }
}
