/*
 * Drives the first-run wizard's pages on the seeded shop inside a host form and checks what they
 * store. The basic-settings page writes the shop name, order e-mail addresses and a single root
 * currency to the database. The server page writes connection settings to config.xml under the
 * root given to StartModule, which sets the shared infrastructure's paths and ConfigManager before
 * a page is shown. The second test clears the don't-show-again flag and watches
 * ShowFirstRunWizardNeeded follow the server settings. Seeded values are written back in finally
 * blocks so later tests see the shop as seeded.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Quaretix.InShop.BusinessLayer;
using Quaretix.InShop.Designer.GUI.Components;
using Quaretix.InShop.Designer.Modules;
using Quaretix.InShop.Designer.Modules.WizardModule;
using Quaretix.InShop.LayoutModule;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The first-run wizard's pages on the seeded shop, and the start's check whether the wizard
    /// is due.
    /// </summary>
    public class WizardTests
    {
        /// <summary>
        /// The same section that TestDatabase writes when it turns the wizard off.
        /// </summary>
        const string Section = "Modules.WizardModule.FirstRunWizard";

        /// <summary>
        /// The flag is keyed per machine and user, matching the key TestDatabase sets to true.
        /// </summary>
        static readonly string DontShowKey = "DontShowFirstRunWizardAgain." + Environment.MachineName + "." + Environment.UserName;

        /// <summary>
        /// Set and Get reach the page's non-public AVLabeledEdit fields by reflection; if a field
        /// is renamed, GetField returns null and the call throws.
        /// </summary>
        static void Set(Control page, string field, string text)
        {
            ((AVLabeledEdit)page.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(page)).Text = text;
        }

        static string Get(Control page, string field)
        {
            return ((AVLabeledEdit)page.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(page)).Text;
        }

        /// <summary>
        /// The wizard module started as the designer starts it, over its own Config/config.xml.
        /// </summary>
        static Quaretix.InShop.Designer.Modules.WizardModule.WizardModule StartModule(DesignerInfrastructure infrastructure, string applicationRoot)
        {
            // Paths and config are replaced before InitInfrastructure, so the module works over
            // this root's Config/config.xml.
            infrastructure.DesignerPaths = new DesignerPaths(applicationRoot);
            infrastructure.ConfigManager = new Quaretix.InShop.ConfigManager.ConfigManager(Path.Combine(applicationRoot, "Config", "config.xml"));
            var module = new Quaretix.InShop.Designer.Modules.WizardModule.WizardModule();
            module.InitInfrastructure(infrastructure, module, infrastructure.InterModuleMethodInvoker);
            return module;
        }

        /// <summary>
        /// Shows the page as the wizard does (its Load reads the stored values), then runs the test.
        /// </summary>
        static void OnPage<T>(Action<T> test) where T : Control, IWizardPage, new()
        {
            // The using block disposes the host form, and the page with it, after the test has
            // run.
            using (Form host = new Form())
            {
                T page = new T();
                host.Controls.Add(page);
                host.Show();
                // DoEvents handles the pending messages, so the page's Load has run before the
                // test reads or overwrites its fields.
                Application.DoEvents();
                test(page);
            }
        }

        static void SaveBasicSettings(string shopName, string recipient, string sender)
        {
            // Each save gets a fresh infrastructure and module; the returned module is not used
            // further.
            StartModule(TestDatabase.CreateInfrastructure(), Path.GetTempPath());
            OnPage<BasicSettings>(page =>
            {
                Set(page, "tbShopName", shopName);
                Set(page, "txMerchantReceiver", recipient);
                Set(page, "txMerchantSender", sender);
                // The test fails if the page rejects the values.
                Assert.True(page.ValidAndSave());
            });
        }

        [Fact]
        public void BasicSettingsPageStoresShopNameEmailsAndRootCurrency()
        {
            try
            {
                // Czech text with diacritics checks that the name round-trips through the database
                // unchanged.
                SaveBasicSettings("Obchod z průvodce", "objednavky@example.cz", "prodej@example.cz");

                // A second infrastructure reads the values back from the database, not from the
                // page that saved them.
                DesignerInfrastructure infrastructure = TestDatabase.CreateInfrastructure();
                StartModule(infrastructure, Path.GetTempPath());
                OnPage<BasicSettings>(page =>
                {
                    Assert.Equal("Obchod z průvodce", Get(page, "tbShopName"));
                    // Language and currency are not set by the save; these are the values the
                    // seeded shop shows.
                    Assert.Equal("Čeština", Get(page, "leDefaultLanguage"));
                    Assert.Equal("Kč", Get(page, "leDefaultCurrency"));
                });
                Quaretix.InShop.LayoutModule.LayoutModule layout = new Quaretix.InShop.LayoutModule.LayoutModule(infrastructure.DbEngine, infrastructure.LogObject, infrastructure.CacheManager, infrastructure.BusinessCore);
                Assert.Equal("Obchod z průvodce", new UserText(infrastructure.BusinessCore, "ShopName").TextValue);
                Assert.Equal("objednavky@example.cz", layout.GetTag("MailBasic").GetTagValue("RecipientAddress"));
                Assert.Equal("prodej@example.cz", layout.GetTag("MailBasic").GetTagValue("SenderAddress"));
                // Single throws unless exactly one currency exists; that one must be the root, at
                // rate 1.0.
                Currency root = infrastructure.BusinessCore.GetCurrencies().Single();
                Assert.True(root.IsRoot);
                Assert.Equal(1.0, root.RootCurrencyExchangeRate);
            }
            finally
            {
                // Restores the shop name and addresses even when an assertion failed, so other
                // tests see them as seeded.
                SaveBasicSettings("Ukázkový obchod", "obchod@example.cz", "info@example.cz");
            }
        }

        [Fact]
        public void FirstRunWizardIsDueUntilServerSettingsAreSaved()
        {
            // A unique folder under the temp path, so config.xml starts absent and runs never
            // share it.
            string root = Path.Combine(Path.GetTempPath(), "WizardTests." + Guid.NewGuid().ToString("N"));
            try
            {
                DesignerInfrastructure infrastructure = TestDatabase.CreateInfrastructure();
                var module = StartModule(infrastructure, root);
                // TestDatabase has set the don't-show-again flag to true, so the wizard is not
                // due.
                Assert.Equal(false, module.InvokeMethod("ShowFirstRunWizardNeeded"));

                // Not chosen "don't show again": the seeded shop has its basic settings, but no
                // server settings.
                infrastructure.SQLConfig.WriteValue(Section, DontShowKey, false);
                // With the flag false, the wizard is due because the seeded shop has no server
                // settings.
                Assert.Equal(true, module.InvokeMethod("ShowFirstRunWizardNeeded"));

                OnPage<ServerComunicationSettings>(page =>
                {
                    Set(page, "leFTPAddress", "ftp.example.cz");
                    Set(page, "leFTPUID", "ftpuser");
                    // Leading and trailing spaces are checked after the save, to show the password
                    // is stored untrimmed.
                    Set(page, "leFTPPWD", " tajne heslo ");
                    Set(page, "leWWWAddress", "www.example.cz");
                    Set(page, "leServerUID", "shopuser");
                    Set(page, "leServerPWD", "heslo2");
                    Assert.True(page.ValidAndSave());
                });
                // Once the server settings are saved, the wizard is no longer due even with the
                // flag false.
                Assert.Equal(false, module.InvokeMethod("ShowFirstRunWizardNeeded"));

                // The next start reads the file.
                Quaretix.InShop.ConfigManager.ConfigManager config = new Quaretix.InShop.ConfigManager.ConfigManager(Path.Combine(root, "Config", "config.xml"));
                // The new ConfigManager reads the file from disk, so these checks prove the page
                // wrote it.
                Assert.Equal("ftp.example.cz", config.ReadValue("Shop.Connection.0", "FtpAddress"));
                Assert.Equal(" tajne heslo ", config.ReadValue("Shop.Connection.0", "FtpPassword"));
                Assert.Equal("shopuser", config.ReadValue("Shop.Connection.0", "ServerUser"));
                // The enabled flag is stored as the string "true".
                Assert.Equal("true", config.ReadValue("Shop.Connection.0", "FtpIsEnabled"));
                infrastructure.ConfigManager = config;
                // Answering from the re-read file shows that the decision depends on the stored
                // settings.
                Assert.Equal(false, module.InvokeMethod("ShowFirstRunWizardNeeded"));
            }
            finally
            {
                // The temporary root is removed recursively, whether the test passed or not.
                if (Directory.Exists(root)) Directory.Delete(root, true);
            }
        }
    }
}
