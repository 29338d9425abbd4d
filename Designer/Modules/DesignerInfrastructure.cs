using Quaretix.InShop.BusinessLayer;
using Quaretix.InShop.DBEngine;
using Quaretix.InShop.Logging;
using Quaretix.InShop.Designer.Languages;

namespace Quaretix.InShop.Designer.Modules
{
    /// <summary>
    /// What the program's start hands every module: the database, texts, settings and services.
    /// </summary>
    public class DesignerInfrastructure
    {
        public DbEngine DbEngine { get; set; }

        public LanguageManager LanguageManager { get; set; }

        public SQLConfig SQLConfig { get; set; }

        public global::Quaretix.InShop.ConfigManager.ConfigManager ConfigManager { get; set; }

        public FormPlacementManager FormPlacementManager { get; set; }

        public DesignerPaths DesignerPaths { get; set; }

        public LogObject LogObject { get; set; }

        public global::Quaretix.InShop.Modules.CacheManager.CacheManager CacheManager { get; set; }

        public BusinessCore BusinessCore { get; set; }

        public InterModuleMethodInvoker InterModuleMethodInvoker { get; set; }

        /// <summary>
        /// Which shop connection (Config/config.xml section "Shop.Connection.&lt;n&gt;") is used.
        /// </summary>
        public int WarehouseIndex { get; set; }
    }
}
