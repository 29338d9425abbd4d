/*
 * Starts the designer by creating the language manager, building the shared DesignerInfrastructure
 * from the application's configuration, and running the main window with it. If building the
 * infrastructure throws, a localized dialog shows the exception message and Main returns 1 without
 * opening the main window. Otherwise Main returns 0 once the main window has closed.
 */
using System;
using System.Configuration;
using System.IO;
using System.Windows.Forms;
using Quaretix.InShop.BusinessLayer;
using Quaretix.InShop.DBEngine;
using Quaretix.InShop.Designer.Codebooks;
using Quaretix.InShop.Designer.GUI.Dialogs;
using Quaretix.InShop.Designer.Languages;
using Quaretix.InShop.Designer.Modules;
using Quaretix.InShop.Logging;

namespace Quaretix.InShop.Designer
{
    /// <summary>
    /// The designer's start: builds the infrastructure that every module gets and opens the main
    /// window.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static int Main()
        {
            // Both calls come before the first window is created, including the error dialog
            // below.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // Created outside the try, so the failure dialog can still use its texts.
            LanguageManager languageManager = new LanguageManager(DesignerTextTable.strings, XMLFeedsTextTable.strings);
            DesignerInfrastructure infrastructure;
            try
            {
                infrastructure = CreateInfrastructure(AppDomain.CurrentDomain.BaseDirectory, languageManager);
            }
            catch (Exception e)
            {
                StandardHTMLDialog.Show(languageManager.GetString("MainForm.Error"),
                    string.Format(languageManager.GetString("MainForm.ConnectionFailed"), e.Message), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return 1;
            }
            // These static helpers receive the database engine and infrastructure before MainForm
            // is constructed.
            MSRestrictions.Instance.DbEngine = infrastructure.DbEngine;
            CategorySelectorHelper.Infrastructure = infrastructure;
            // Blocks until the main form closes.
            Application.Run(new MainForm(infrastructure));
            return 0;
        }

        /// <summary>
        /// Connects to the database of the connection string "Shop" of the program's configuration.
        /// </summary>
        public static DesignerInfrastructure CreateInfrastructure(string applicationRoot, LanguageManager languageManager)
        {
            DesignerInfrastructure infrastructure = new DesignerInfrastructure();
            // DesignerPaths is set first because the log file lives in its LocalUser folder, named
            // by the LogFile app setting.
            infrastructure.DesignerPaths = new DesignerPaths(applicationRoot);
            infrastructure.LanguageManager = languageManager;
            infrastructure.LogObject = new LogObject(Path.Combine(infrastructure.DesignerPaths.LocalUser, ConfigurationManager.AppSettings["LogFile"]));
            // DbEngine comes before SQLConfig, FormPlacementManager and BusinessCore, which are
            // built on it. A missing Shop connection string throws here, and Main shows the error.
            infrastructure.DbEngine = new DbEngine(ConfigurationManager.ConnectionStrings["Shop"].ConnectionString);
            infrastructure.SQLConfig = new SQLConfig(infrastructure.DbEngine);
            infrastructure.ConfigManager = new ConfigManager.ConfigManager(Path.Combine(applicationRoot, "Config", "config.xml"));
            infrastructure.FormPlacementManager = new FormPlacementManager(infrastructure.SQLConfig);
            infrastructure.CacheManager = new global::Quaretix.InShop.Modules.CacheManager.CacheManager();
            infrastructure.BusinessCore = new BusinessCore(infrastructure.DbEngine);
            infrastructure.InterModuleMethodInvoker = new InterModuleMethodInvoker();
            // int.Parse throws on a missing or non-numeric WarehouseIndex. The wizard module uses
            // this number to pick its Shop.Connection section in config.xml.
            infrastructure.WarehouseIndex = int.Parse(ConfigurationManager.AppSettings["WarehouseIndex"]);
            return infrastructure;
        }
    }
}
