using System.IO;
using Quaretix.InShop.BusinessLayer;
using Quaretix.InShop.DBEngine;
using Quaretix.InShop.Designer.Codebooks;
using Quaretix.InShop.Designer.Languages;
using Quaretix.InShop.Designer.Modules;
using Quaretix.InShop.Logging;

// The tests share the database and Mono's Windows Forms, which one thread at a time uses safely.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// The designer's infrastructure over the seeded database of db/setup.sh, as the program's
    /// start builds it.
    /// </summary>
    static class TestDatabase
    {
        public const string ConnectionString = "Server=127.0.0.1;Port=3306;Database=shop;User ID=shop;Password=shop;Character Set=utf8mb4";

        public static DesignerInfrastructure CreateInfrastructure()
        {
            DbEngine db = new DbEngine(ConnectionString);
            DesignerInfrastructure infrastructure = new DesignerInfrastructure();
            infrastructure.DbEngine = db;
            infrastructure.DesignerPaths = new DesignerPaths(Path.GetTempPath());
            infrastructure.LogObject = new LogObject(Path.Combine(infrastructure.DesignerPaths.Temp, "tests.log"));
            infrastructure.LanguageManager = new LanguageManager(DesignerTextTable.strings);
            infrastructure.SQLConfig = new SQLConfig(db);
            infrastructure.FormPlacementManager = new FormPlacementManager(infrastructure.SQLConfig);
            infrastructure.CacheManager = new Quaretix.InShop.Modules.CacheManager.CacheManager();
            infrastructure.BusinessCore = new BusinessCore(db);
            infrastructure.InterModuleMethodInvoker = new InterModuleMethodInvoker();
            MSRestrictions.Instance.DbEngine = db;
            CategorySelectorHelper.Infrastructure = infrastructure;
            // The start offers the first-run wizard (a modal dialog) unless the user chose not to
            // see it again; the tests' main windows start without it (WizardTests check it).
            infrastructure.SQLConfig.WriteValue("Modules.WizardModule.FirstRunWizard",
                "DontShowFirstRunWizardAgain." + System.Environment.MachineName + "." + System.Environment.UserName, true);
            return infrastructure;
        }
    }
}
