using Quaretix.InShop.ConfigManager;
using System.Drawing;

namespace Quaretix.InShop.Designer.Modules.ExternalToolsSupport
{
    /// <summary>
    /// Interface beznych nastaveni
    /// </summary>
    public interface ISettingsInterface
    {
        /// <summary>
        /// Description
        /// </summary>
        string Description { get; }
        /// <summary>
        /// DataChanged
        /// </summary>
        bool DataChanged { get; }
        /// <summary>
        /// Image
        /// </summary>
        Image Image { get; }
        /// <summary>
        /// Layout modul
        /// </summary>
        Quaretix.InShop.LayoutModule.LayoutModule LayoutModule { get; set; }
        /// <summary>
        /// Ulození nastavení
        /// </summary>
        bool SaveSettings();
        /// <summary>
        /// Načtení nastavení
        /// </summary>
        bool LoadSettings();

    }
}
