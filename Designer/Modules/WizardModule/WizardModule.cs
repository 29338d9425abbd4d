/*
 * Registers the first-run wizard as a designer module and decides when that wizard opens. The host
 * passes its objects through InitInfrastructure into the static InstanceInfo, which the other
 * members read, so that call comes first. CreatingInstance or Show then creates the shared
 * ModuleControl, and DisposingInstance saves and drops it. Whether the wizard is due depends on a
 * per-machine-and-user flag in the SQL configuration and on two checks: the shop's basic
 * parameters in the layout data and the server connection values in the configuration file. Show
 * opens the wizard during startup, and other modules can ask through InvokeMethod.
 */
using System;
using System.Text;
using System.ComponentModel;
using Quaretix.InShop.Designer.Modules.Actions;
using Quaretix.InShop.Designer.Modules.Menu;
using System.Windows.Forms;
using System.Drawing;
using Quaretix.InShop.Designer.Codebooks;
using Quaretix.InShop.BusinessLayer;
using Quaretix.InShop.LayoutModule;

namespace Quaretix.InShop.Designer.Modules.WizardModule
{
    /// <summary>
    /// Static holder of the module's shared state, so the module object, its control and its wizard
    /// pages reach the same infrastructure without passing it around.
    /// </summary>
    internal class InstanceInfo
    {
        public static ModuleControl Instance;

        public static InterModuleMethodInvoker Invoker;

        public static DesignerInfrastructure Infrastructure;

        public static IDesignerModule ModuleInstance;

        /// <summary>
        /// Builds the module's SQL configuration section from the registered module's name; for
        /// example, a ModuleName of WizardModule gives Modules.WizardModule.
        /// </summary>
        public static string GetSQLConfigModuleSectionName()
        {
            return string.Format("Modules.{0}", ModuleInstance.ModuleName);
        }
    }


    public class WizardModule : IDesignerModule, IWizardModule
    {
        private const string CONFIG_SECTION_NAME = "Modules.WizardModule.FirstRunWizard";
        /// <summary>
        /// Format of the SQL configuration value that stores the don't-show-again choice. It is
        /// filled with the machine and user names, so machine PC1 and user user1 give
        /// DontShowFirstRunWizardAgain.PC1.user1, and each user on each computer has a separate
        /// flag.
        /// </summary>
        private const string SHOW_WIZARD_COMPUTER_USER_KEY = "DontShowFirstRunWizardAgain.{0}.{1}";
        /// <summary>
        /// These six names are the values in the Shop.Connection section that
        /// ServerComunicationSettingExist requires to be non-empty.
        /// </summary>
        private const string FTP_SERVER_ADDRESS = "FtpAddress";
        private const string FTP_SERVER_UID = "FtpUser";
        private const string FTP_SERVER_PWD = "FtpPassword";
        private const string WWW_ADDRESS = "WWWAddress";
        private const string SERVER_UID = "ServerUser";
        private const string SERVER_PWD = "ServerPassword";

        public Guid ModuleUniqueID
        {
            get { return new Guid("e803efc0-cd0b-11de-8a39-0800200c9a66"); }
        }

        public string ModuleName
        {
            // Uses the runtime class name, which also feeds GetSQLConfigModuleSectionName through
            // InstanceInfo.ModuleInstance.
            get { return GetType().Name; }
        }

        public DesignerModuleInstanceType InstanceType
        {
            get { return DesignerModuleInstanceType.OneClientForMainWindow; }
        }

        public DesignerModuleLayoutType LayoutType
        {
            get { return DesignerModuleLayoutType.Normal; }
        }

        public System.Windows.Forms.UserControl ClientInstance
        {
            get { return InstanceInfo.Instance == null ? null : InstanceInfo.Instance; }
        }

        public bool CanDispose
        {
            get { return true; }
        }

        public void InitInfrastructure(Modules.DesignerInfrastructure infrastructure, Modules.IDesignerModule moduleInstance, Modules.InterModuleMethodInvoker invoker)
        {
            // The tree items, Show and the wizard checks all read these from InstanceInfo, so this
            // call has to run before them.
            InstanceInfo.Infrastructure = infrastructure;
            InstanceInfo.Invoker = invoker;
            InstanceInfo.ModuleInstance = moduleInstance;
        }

        public void CreateMenuItems(Modules.Menu.MenuItems menuItems)
        { }       

        public void CreateTreeItems(Modules.Menu.TreeItems treeItems)
        {
            // This lookup sits before the try, so a failure here leaves the method instead of
            // being logged.
            string tip = InstanceInfo.Infrastructure.LanguageManager.GetString(ModuleName + ".ToolTip");
            try
            {
               // If adding the item fails, the exception is only logged and the tree gets no
               // wizard item.
               treeItems.Items.Add(new Modules.Menu.TreeItemInfo(InstanceInfo.ModuleInstance.ModuleUniqueID,
                   900123, -1, (int)Codebooks.GlobalBusinessLayerHelper.MaintenanceForms.WizardFirstRun, 
                   InstanceInfo.Infrastructure.LanguageManager.GetString(ProLightTranslationMap.ModuleLaunchFirstRunWizard), tip, global::WizardModule.Properties.Resources.pruvodce16));
            }
            catch (Exception ex)
            {
                ProtocolSender.Instance.LogException(ex, InstanceInfo.Infrastructure);
            }
        }

        public void CreateToolBars(Modules.Menu.ToolBars toolBars)
        { }

        public bool CreatingInstance()
        {
            //kdyz nemam instanci, tak ji vytvorim
            if (InstanceInfo.Instance == null)
                InstanceInfo.Instance = new ModuleControl();
                                    
            return true;
        }

        public bool Show(ScrollableControl clientArea)
        {
            try
            {
                //zajisteni spravneho zobrazeni uzivatelskeho rozhrani
                if (InstanceInfo.Instance == null)
                    InstanceInfo.Instance = new ModuleControl();

                InstanceInfo.Instance.Dock = DockStyle.Fill;
                InstanceInfo.Instance.BackColor = Color.FromName("Control");
                
                // The wizard opens only while the form four parents above the client area is still
                // hidden, so a later Show of the module does not reopen it. A missing parent
                // throws, and the catch logs it and returns false.
                if (clientArea.Parent.Parent.Parent.Parent is Form)
                {
                    Form mainForm = clientArea.Parent.Parent.Parent.Parent as Form;
                    if (!mainForm.Visible)
                    {
                        ShowFirstRunWizard();
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                ProtocolSender.Instance.LogException(ex, InstanceInfo.Infrastructure);
                return false;
            }
        }

        public bool DisposingInstance()
        {
            // Settings are saved before disposing. The field is then reset, so the next
            // CreatingInstance or Show builds a fresh control.
            if (InstanceInfo.Instance != null)
            {
                //ulozim si nastaveni
                InstanceInfo.Instance.SaveSettings();
                InstanceInfo.Instance.Dispose();
            }

            InstanceInfo.Instance = null;

            return true;
        }

        public object InvokeMethod(string methodName, params object[] parameters)
        {
            try
            {
                // Only ShowFirstRunWizardNeeded is answered here, as a boxed bool. Any other name
                // goes to a new MethodInvoker, and any exception is logged and yields null.
                if (methodName == "ShowFirstRunWizardNeeded")
                {
                    return ShowFirstRunWizardNeeded();
                }

                MethodInvoker invoker = new MethodInvoker();
                return invoker.InvokeMethod(methodName, parameters);
            }
            catch (Exception ex)
            {
                ProtocolSender.Instance.LogException(ex, InstanceInfo.Infrastructure);
                return null;
            }
        }

        private void ShowFirstRunWizard()
        {
            // Nothing happens without infrastructure or SQL configuration. A stored true
            // suppresses the wizard; otherwise the wizard opens only if one of the setting checks
            // fails.
            try
            {
                if (InstanceInfo.Infrastructure != null && InstanceInfo.Infrastructure.SQLConfig != null)
                {
                    string valueName = string.Format(SHOW_WIZARD_COMPUTER_USER_KEY, Environment.MachineName, Environment.UserName);

                    if (InstanceInfo.Infrastructure.SQLConfig.ValueExists(CONFIG_SECTION_NAME, valueName))
                    {
                        if(InstanceInfo.Infrastructure.SQLConfig.ReadBoolean(CONFIG_SECTION_NAME,valueName) == false)
                        {
                            // Basic parameters are checked first; when they are missing, the
                            // server settings are not read at all.
                            if (!BasicParametersExist() || !ServerComunicationSettingExist())
                            {
                                if (InstanceInfo.Instance != null && InstanceInfo.Instance != null)
                                {
                                    InstanceInfo.Instance.ShowFirstRunWizard();
                                }
                            }
                        }
                    }
                    else
                    {
                        // On the first start for this machine and user the flag is written as
                        // false and applied at once, so the next start finds the value and takes
                        // the branch above.
                        InstanceInfo.Infrastructure.SQLConfig.WriteValue(CONFIG_SECTION_NAME,valueName,false);
                        InstanceInfo.Infrastructure.SQLConfig.ApplyChanges();
                        if (!BasicParametersExist() || !ServerComunicationSettingExist())
                        {
                            if (InstanceInfo.Instance != null && InstanceInfo.Instance != null)
                            {
                                InstanceInfo.Instance.ShowFirstRunWizard();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ProtocolSender.Instance.LogException(ex, InstanceInfo.Infrastructure);
            }
        }

        /// <summary>
        /// ovëøí jestli je vyplnìno nastavení úrovnì višších zpùsobu komunikace => FTP a WWW + pøihlašovací údaje.
        /// </summary>
        /// <returns>True jestli je nastaveno.</returns>
        private bool ServerComunicationSettingExist()
        {
            try
            {
                // The configuration file holds one connection section per warehouse.
                // WarehouseIndex comes from the program's app settings, so an index of 2 gives
                // Shop.Connection.2.
                string warehouseMainSection = "Shop.Connection." + InstanceInfo.Infrastructure.WarehouseIndex;
                string ftpAddr = string.Empty;
                string ftpUid = string.Empty;
                string ftpPwd = string.Empty;
                string wwwAddr = string.Empty;
                string srvUid = string.Empty;
                string srvPwd = string.Empty;

                // Without the section, the settings count as missing.
                if (InstanceInfo.Infrastructure.ConfigManager.SectionExists(warehouseMainSection))
                {
                    ftpAddr = InstanceInfo.Infrastructure.ConfigManager.ReadValue(warehouseMainSection, FTP_SERVER_ADDRESS);
                    ftpUid = InstanceInfo.Infrastructure.ConfigManager.ReadValue(warehouseMainSection, FTP_SERVER_UID);
                    ftpPwd = InstanceInfo.Infrastructure.ConfigManager.ReadValue(warehouseMainSection, FTP_SERVER_PWD);
                    wwwAddr = InstanceInfo.Infrastructure.ConfigManager.ReadValue(warehouseMainSection, WWW_ADDRESS);
                    srvUid = InstanceInfo.Infrastructure.ConfigManager.ReadValue(warehouseMainSection, SERVER_UID);
                    srvPwd = InstanceInfo.Infrastructure.ConfigManager.ReadValue(warehouseMainSection, SERVER_PWD);
                }
                else
                {
                    return false;
                }

                // All six values must be non-empty; any null or empty value, such as a missing FTP
                // password, makes the settings incomplete.
                if (string.IsNullOrEmpty(ftpAddr) || string.IsNullOrEmpty(ftpUid) || string.IsNullOrEmpty(ftpPwd) || string.IsNullOrEmpty(wwwAddr) || string.IsNullOrEmpty(srvUid) || string.IsNullOrEmpty(srvPwd))
                    return false;

                return true;
            }
            catch (Exception ex)
            {
                // Any read failure is logged and counts as missing settings, which makes the
                // wizard due.
                ProtocolSender.Instance.LogException(ex, InstanceInfo.Infrastructure);
                return false;
            }
        }

        /// <summary>
        /// Filled by BasicParametersExist. The layout module and profiles are rebuilt on each call,
        /// while the shop-name text is created once and reused.
        /// </summary>
        private Quaretix.InShop.LayoutModule.LayoutModule layoutModule = null;
        private Quaretix.InShop.LayoutModule.ProfileCollection profiles = null;
        private Quaretix.InShop.LayoutModule.UserText shopText = null;

        /// <summary>
        /// ovìøí jestli je vyplnìno jméno obchodu, defaultní jazyk + email pøíjemce a odesílatele
        /// </summary>
        private bool BasicParametersExist()
        {
            try
            {
                layoutModule = new Quaretix.InShop.LayoutModule.LayoutModule(InstanceInfo.Infrastructure.DbEngine, InstanceInfo.Infrastructure.LogObject, InstanceInfo.Infrastructure.CacheManager, InstanceInfo.Infrastructure.BusinessCore);
                profiles = layoutModule.GetProfiles();

                if (shopText == null)
                    shopText = new UserText(InstanceInfo.Infrastructure.BusinessCore, "ShopName");

                // The shop name counts only as a text for the active profile and active language.
                // If there is no such text, the method returns false before anything else is read.
                UserLanguageText text = shopText.AllUserLanguageTexts.GetByProfileAndLang(InstanceInfo.Infrastructure.BusinessCore.ActiveProfile as Profile, InstanceInfo.Infrastructure.BusinessCore.ActiveLanguage);
                string name = string.Empty;
                if (text != null)
                    name = text.Text;
                else
                    return false;

                // The default language is taken from the first profile in the collection; no
                // default language there means the parameters are missing.
                ProfileLanguage pl = (profiles[0] as Profile).ProfileLanguages.FindDefaultInProfile();
                string langName = string.Empty;
                if (pl != null)
                    langName = pl.Language.Name;
                else
                    return false;

                // Both addresses come from the MailBasic tag. If any link in the call chain
                // returns null, the call throws and the catch returns false.
                string recipientAddress = layoutModule.GetTag("MailBasic").GetTagValue("RecipientAddress").ToString();
                string senderAddress = layoutModule.GetTag("MailBasic").GetTagValue("SenderAddress").ToString();

                // At this point name can only be empty, not null, because a missing text already
                // returned.
                if (string.IsNullOrEmpty(recipientAddress) || string.IsNullOrEmpty(senderAddress) || string.IsNullOrEmpty(name) || string.IsNullOrEmpty(langName))
                    return false;

                return true;
            }
            catch (Exception ex)
            {
                ProtocolSender.Instance.LogException(ex, InstanceInfo.Infrastructure);
                return false;
            }
        }

        /// <summary>
        /// Ovìøí jestli se pro tuto stanici má ukázat prùvodce pøi prvním spuštìní.
        /// </summary>
        /// <returns>True jestli se má pøepínaè pøi startu spustit, false jestli ne.</returns>
        public bool ShowFirstRunWizardNeeded()
        {
            try
            {
                // Without infrastructure or SQL configuration, the flag counts as unset and the
                // decision rests on the two checks alone. Unlike ShowFirstRunWizard, nothing is
                // written here.
                bool dontShowWizard = false;
                if (InstanceInfo.Infrastructure != null && InstanceInfo.Infrastructure.SQLConfig != null)
                {
                    string valueName = string.Format(SHOW_WIZARD_COMPUTER_USER_KEY, Environment.MachineName, Environment.UserName);

                    if (InstanceInfo.Infrastructure.SQLConfig.ValueExists(CONFIG_SECTION_NAME, valueName))
                    {
                        dontShowWizard = InstanceInfo.Infrastructure.SQLConfig.ReadBoolean(CONFIG_SECTION_NAME, valueName);
                    }
                    else
                    {
                        dontShowWizard = false;
                    }
                }

                if (dontShowWizard)
                    return false;

                // Both checks return false on any exception, so a failing check makes this method
                // return true and ask for the wizard.
                if (!BasicParametersExist() || !ServerComunicationSettingExist())
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                // Only an exception outside the two checks, such as while reading the flag, ends
                // here, and it means no wizard.
                ProtocolSender.Instance.LogException(ex, InstanceInfo.Infrastructure);
                return false;
            }
        }
    }
}
