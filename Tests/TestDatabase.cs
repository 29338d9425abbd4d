using Quaretix.InShop.BusinessLayer;
using Quaretix.InShop.DBEngine;
using Quaretix.InShop.Designer.Languages;
using Quaretix.InShop.Designer.Modules;

namespace Tests
{
    /// <summary>
    /// The designer's infrastructure over the seeded database of db/setup.sh.
    /// </summary>
    static class TestDatabase
    {
        public const string ConnectionString = "Server=127.0.0.1;Port=3306;Database=shop;User ID=shop;Password=shop;Character Set=utf8mb4";

        public static DesignerInfrastructure CreateInfrastructure()
        {
            DbEngine db = new DbEngine(ConnectionString);
            DesignerInfrastructure infrastructure = new DesignerInfrastructure();
            infrastructure.DbEngine = db;
            infrastructure.LanguageManager = new LanguageManager(DesignerTextTable.strings);
            infrastructure.SQLConfig = new SQLConfig(db);
            infrastructure.FormPlacementManager = new FormPlacementManager(infrastructure.SQLConfig);
            infrastructure.BusinessCore = new BusinessCore(db);
            infrastructure.InterModuleMethodInvoker = new InterModuleMethodInvoker();
            return infrastructure;
        }
    }
}
