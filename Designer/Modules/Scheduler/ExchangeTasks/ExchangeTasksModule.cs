/*
 * Registers the exchange-related scheduled task types with the scheduler and supplies localized
 * labels and descriptions for the tasks and for the actions they report. It can also open the log
 * of a finished run. Init must be called first, because almost every member reads the stored
 * TaskInfrastructure and its language manager. Text is looked up in the "ScheduledTasks" section
 * under keys prefixed with "ExchangeTasks."; when nothing is found, the code falls back to
 * built-in default text or to the key itself. getTaskDescription decodes task fields through
 * ESTaskData, ShowTaskRunResult finds a run's log by its context name, and TaskIsPrepared asks a
 * connector manager whether it is connected.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Quaretix.InShop.Modules.Scheduler;
using Quaretix.InShop.DataExchange;
using Quaretix.InShop.DataExchange.DataConnectors.MoneyS5;
using Quaretix.InShop.DataExchange.DataConnectors;
using System.Windows.Forms;
using Quaretix.InShop.Designer.Modules.Scheduler;
using Quaretix.InShop.Designer.Languages;
using Quaretix.InShop.Designer.Modules;
using Quaretix.InShop.DataExchange.DataConnectors.Money;
using System.IO;
using Quaretix.InShop.DataExchange.DataConnectors.Pohoda;

namespace Quaretix.InShop.Designer.Modules.Scheduler.ExchangeTasks
{
    public class ExchangeTasksModule : ITaskModule
    {
        /// <summary>
        /// Assigned only by Init. getTasks checks it for null, but the other instance members
        /// dereference it directly.
        /// </summary>
        private TaskInfrastructure Infrastructure;

        /// <summary>
        /// Instance lookup: with no language manager, it returns the key itself. Otherwise it
        /// returns whatever the manager gives, which may be empty; callers such as getTasks and
        /// getActionTitle test for that.
        /// </summary>
        private string getText(string key)
        {
            if (Infrastructure.LanguageManager != null)
                return Infrastructure.LanguageManager.GetString("ScheduledTasks", "ExchangeTasks." + key);
            else
                return key;
        }
        /// <summary>
        /// Static variant for the static getTaskDescription. It returns def both when there is no
        /// manager and when the manager returns null or empty text.
        /// </summary>
        private static string getText(LanguageManager languageManager, string key, string def)
        {
            if (languageManager == null)
                return def;
            string val = languageManager.GetString("ScheduledTasks", "ExchangeTasks." + key);
            if (string.IsNullOrEmpty(val))
                return def;
            return val;
        }

        /// <summary>
        /// A title is resolved in three steps: the localized "ActionTitle.&lt;name&gt;" text, then
        /// the built-in table keyed on the upper-cased name, then the name unchanged. A null name
        /// gives an empty string.
        /// </summary>
        private string getActionTitle(string actionName)
        {
            if (actionName == null)
                return string.Empty;

            string result = getText("ActionTitle." + actionName);
            if (!string.IsNullOrEmpty(result))
                return result;

            // Upper-casing makes the built-in table case-insensitive, so "Login" and "LOGIN" reach
            // the same case.
            switch (actionName.ToUpper())
            {
                case "UPLOADTOSERVERFROMDB":
                    return "Export a odeslání dat (Manager -> server)";
                case "DOWNLOADFROMSERVERTODB":
                    return "Stažení dat (server -> Manager)";
                case "UPLOADDATAACTION":
                    return "Odeslání dat na server";
                case "DATATRANSFORMATION":
                    return "Transformace dat";
                case "IMPORTFROMESTOINSHOP":
                    return "Import dat z ES do Manageru";
                case "ONLYIMPORT":
                    return "Import dat z ES do Manageru";
                case "DATACHECKACTION":
                    return "Kontrola dat";
                case "LOCALEXPORTACTION":
                    return "Export dat z Manageru do souboru";
                case "REMOTEEXPORTACTION":
                    return "Export dat na serveru";
                case "DBFILEEXPORTACTION":
                    return "Export souborů z databáze (obrázky)";
                case "EXPORTPICTURESFROMDB":
                    return "Export obrázků z DB";
                case "DATAPACKING":
                    return "Komprese dat";
                case "UPLOADDATA":
                    return "Upload dat na server";
                case "REMOTEMAKEDIRECTORY":
                    return "Vytvoření adresáře na serveru";
                case "CSVTRANSFORM":
                    return "Převod z CSV souboru";
                case "UPLOADDBFILESACTION":
                    return "Upload souborů";
                case "UPLOADFILESTODB":
                    return "Nahrát obrázky do serverové DB";
                case "DELETEUNREFERENCEDFILES":
                    return "Smazat nadbytečné soubory (obrázky)";
                case "FINISHDOWNLOADACTION":
                    return "Dokončovací operace";
                case "LOGIN":
                    return "Přihlášení k datové výměně";
                case "UNPACKING":
                    return "Rozbalení dat";
                case "DOWNLOADDATAACTION":
                    return "Stažení dat ze serveru";
                case "LOCALIMPORTACTION":
                    return "Import dat do DB";
                case "REMOTEIMPORTACTION":
                    return "Import dat na serveru";
                case "REMOTEUNPACKING":
                    return "Rozbalování dat na serveru";
                case "XSLTRANSFORMACTION":
                    return "Transformace podle šablony";
                case "SENDMAILABOUTORDERSTATECHANGE":
                    return "Odeslání emailů o změně stavu objednávek";
                case "REMOTEPREGENERATEACTION":
                    return "Dokončení";
                case "GENERATEFRIENDLYURL":
                    return "Vytvoření přátelských odkazů";
                case "CLEARCACHE":
                    return "Smazání keše";
                case "STORESTATE":
                    return "Stav skladu";
                case "CATALOGUE":
                    return "Katalog";
                case "PRODUCT":
                    return "Zboží";
                case "PRODUCTTEXTS":
                    return "Texty zboží";
                case "PRICES":
                    return "Ceny";
                case "INLEVELS":
                    return "Zařazení do kategorií";
                case "PROPERTY":
                    return "Vlastnosti";
                case "PROPERTYTEXTVALUE":
                    return "Hodnoty vlastností";
                case "PRODUCTPROPERTYREFINEMENT":
                    return "Přiřazení vlastností ke zboží";
                case "ORDER":
                    return "Objednávky";
                case "ORDEREDPRODUCT":
                    return "Objednané zboží";
                case "CUSTOMER":
                    return "Zákazníci";
                case "LANGUAGE":
                    return "Jazyky";
                case "PRICELIST":
                    return "Ceníky";
                case "LEVEL":
                    return "Kategorie";
                // Names missing from the table come back as they were, so the scheduler still
                // shows a label for any new action.
                default:
                    return actionName;
            }
        }



        /// <summary>
        /// Static, so a description can be built without a module instance. It dispatches on exact,
        /// case-sensitive TaskIdent values. The ESTaskData wrapper is created up front, but only
        /// the connector branches read its flags.
        /// </summary>
        public static string getTaskDescription(TaskBase task, Quaretix.InShop.Designer.Languages.LanguageManager languageManager)
        {
            ESTaskData etask = new ESTaskData(task);

            if (task.TaskIdent == "Test")
            {
                return "Testovací úloha";
            }
            else if (task.TaskIdent == "ESReport")
            {
                string result, res1, agendaPart;
                result = string.Empty;
                // For report tasks, Num1 holds the report period. Any value outside the three
                // named periods gets the generic report text.
                switch ((ESReportTaskSetting.PeriodEnum)task.Num1)
                {
                    case ESReportTaskSetting.PeriodEnum.Day:
                        result = getText(languageManager, "DailyReport", "Denní report");
                        break;
                    case ESReportTaskSetting.PeriodEnum.Week:
                        result = getText(languageManager, "WeeklyReport", "Týdenní report");
                        break;
                    case ESReportTaskSetting.PeriodEnum.Month:
                        result = getText(languageManager, "MonthlyReport", "Měsíční report");
                        break;
                    default:
                        result = getText(languageManager, "RegularReport", "Pravidelný report");
                        break;
                }
                agendaPart = string.Empty;
                // A non-empty Str1 starts with the generic refresh word, and a catalog match
                // replaces it. Order and customer matches are then appended, in that order, after
                // the localized conjunction. The matches are case-insensitive substring tests on
                // Str1.
                if (!string.IsNullOrEmpty(task.Str1)) agendaPart = getText(languageManager, "AgendRefresh", "aktualizace");
                if (task.Str1.ToLower().Contains("catalog"))
                {
                    agendaPart = getText(languageManager, "CatalogRefresh", "katalogu");
                }
                if (task.Str1.ToLower().Contains("order"))
                {
                    if (!string.IsNullOrEmpty(agendaPart)) agendaPart = agendaPart + " " + getText(languageManager, "and", "a");
                    agendaPart += getText(languageManager, "OrdersRefresh", "objednávek");
                }
                if (task.Str1.ToLower().Contains("customer"))
                {
                    if (!string.IsNullOrEmpty(agendaPart)) agendaPart = agendaPart + " " + getText(languageManager, "and", "a");
                    agendaPart += getText(languageManager, "CustomersRefresh", "zákazníků");
                }
                // The leading space separates the agenda part from the period text when the two
                // are concatenated at the end.
                if (agendaPart != string.Empty) agendaPart = " " + agendaPart;

                // A connector prefix is added only when Str1 equals one of these identifiers
                // exactly, unlike the substring tests above.
                switch (task.Str1)
                {
                    case "MoneyS5Exchange":
                        result = "Money S5:" + result;
                        break;
                    case "MoneyExchange":
                        result = "Money S3:" + result;
                        break;
                    case "PohodaExchange":
                        result = "Pohoda:" + result;
                        break;
                }
                return result + agendaPart;
            }
            else if (task.TaskIdent == "ClearExchangeData")
            {
                return "Smazání dat z logovacích složek";
            }
            else if (task.TaskIdent == "MoneyS5Exchange")
            {
                // Catalog and Store take precedence. Only when neither is set is a key built from
                // the remaining flags.
                if (etask.Catalog)
                {
                    if (etask.ModeIsAll)
                        return getText(languageManager, "MS5.ImportCatalogAll", "Money S5: Import celého katalogu");
                    else
                        return getText(languageManager, "MS5.ImportCatalogChange", "Money S5: Import celého katalogu");
                }
                else if (etask.Store)
                {
                    return getText(languageManager, "MS5.ImportStoreState", "Money S5: Import stavu skladu");
                }
                else
                {
                    // The key joins whichever flags are set in a fixed order and ends in All or
                    // Change. Example: with Import and Orders set and the mode Delta, the key is
                    // the prefix plus "ImportOrdersChange". Because the default passed to getText
                    // is the key itself, an untranslated key is shown as it is.
                    string s = "MS5.";
                    if (etask.Import) s += "Import";
                    if (etask.Export) s += "Export";
                    if (etask.Orders) s += "Orders";
                    if (etask.Customers) s += "Customers";
                    if (etask.Catalog) s += "Catalog";
                    if (etask.ModeIsAll) s += "All";
                    else s += "Change";
                    return getText(languageManager, s, s);

                }
            }
            else if (task.TaskIdent == "MoneyExchange")
            {
                // Same precedence and key-building scheme as the branch above, with its own key
                // prefix and default texts.
                if (etask.Catalog)
                {
                    if (etask.ModeIsAll)
                        return getText(languageManager, "Money.ImportCatalogAll", "Money: Import celého katalogu");
                    else
                        return getText(languageManager, "Money.ImportCatalogChange", "Money: Import celého katalogu");
                }
                else if (etask.Store)
                {
                    return getText(languageManager, "Money.ImportStoreState", "Money: Import stavu skladu");
                }
                else
                {
                    string s = "Money.";
                    if (etask.Import) s += "Import";
                    if (etask.Export) s += "Export";
                    if (etask.Orders) s += "Orders";
                    if (etask.Customers) s += "Customers";
                    if (etask.Catalog) s += "Catalog";
                    if (etask.ModeIsAll) s += "All";
                    else s += "Change";
                    return getText(languageManager, s, s);

                }
            }
            else if (task.TaskIdent == "PohodaExchange")
            {
                // Same scheme again, with a third key prefix.
                if (etask.Catalog)
                {
                    if (etask.ModeIsAll)
                        return getText(languageManager, "Pohoda.ImportCatalogAll", "Pohoda: Import celého katalogu z Pohody");
                    else
                        return getText(languageManager, "Pohoda.ImportCatalogChange", "Pohoda: Import celého katalogu z Pohody");
                }
                else if (etask.Store)
                {
                    return getText(languageManager, "Pohoda.ImportStoreState", "Pohoda: Import stavu skladu");
                }
                else
                {
                    string s = "Pohoda.";
                    if (etask.Import) s += "Import";
                    if (etask.Export) s += "Export";
                    if (etask.Orders) s += "Orders";
                    if (etask.Customers) s += "Customers";
                    if (etask.Catalog) s += "Catalog";
                    if (etask.ModeIsAll) s += "All";
                    else s += "Change";
                    return getText(languageManager, s, s);

                }
            }
            else
            {
                // Unrecognized task identifiers are described by the identifier itself.
                return task.TaskIdent;
            }
        }


        #region [====  ITaskModule  implementation  ====]


        /// <summary>
        /// Table of the task types this module offers, in the order getTasks returns them. A null
        /// edit-control type means the task has no settings editor.
        /// </summary>
        private TaskInfo[] myTasks = new TaskInfo[]{
            new TaskInfo("Test", null),
            new TaskInfo("RefreshOrders", typeof(RefreshOrdersTaskEdit)),
            new TaskInfo("MoneyS5Exchange", typeof(MoneyS5TaskEdit)),
            new TaskInfo("MoneyExchange", typeof(BaseESTaskEdit)),
            new TaskInfo("PohodaExchange", typeof(BaseESTaskEdit)),
            new TaskInfo("ClearExchangeData", typeof(ClearExchangeDataTaskEdit)),
            new TaskInfo("ESReport", typeof(ESReportTaskEdit))
        };

        /// <summary>
        /// Before building labels, it selects LangCode on the language manager when no language is
        /// selected yet or a different non-empty code is requested. This way the labels come out in
        /// the caller's language.
        /// </summary>
        public List<TaskInfo> getTasks(string LangCode)
        {
            if ((Infrastructure != null) && (Infrastructure.LanguageManager != null))
            {
                if ((Infrastructure.LanguageManager.SelectedLanguage == null) ||
                    ((!string.IsNullOrEmpty(LangCode)) && (Infrastructure.LanguageManager.SelectedLanguage.LanguageCode != LangCode)))
                    Infrastructure.LanguageManager.SelectLanguage(LangCode);
            }

            List<TaskInfo> resultTasks = new List<TaskInfo>();

            foreach (TaskInfo myTask in myTasks)
            {
                // A new TaskInfo is created for each call, so localized labels never change the
                // shared table entries.
                TaskInfo newInfo = new TaskInfo(myTask.TaskIdent);
                newInfo.Label = getText(myTask.TaskIdent + ".name");
                // An empty localized name falls back to the identifier; an empty description is
                // left empty.
                if (string.IsNullOrEmpty(newInfo.Label))
                    newInfo.Label = myTask.TaskIdent;
                newInfo.Description = getText(myTask.TaskIdent + ".description");
                newInfo.EditControlType = myTask.EditControlType;

                resultTasks.Add(newInfo);
            }
            return resultTasks;
        }

        /// <summary>
        /// Must run before any other member that touches Infrastructure, including both
        /// translateTaskAction overloads through getText.
        /// </summary>
        public void Init(TaskInfrastructure infrastructure)
        {
            Infrastructure = infrastructure;
        }

        /// <summary>
        /// Passes the current language manager to the static overload; a null manager there means
        /// built-in default texts.
        /// </summary>
        public string getTaskDescription(TaskBase task)
        {
            return getTaskDescription(task, Infrastructure.LanguageManager);
        }

        /// <summary>
        /// Only the action name decides the title; the task argument is not read. An empty title,
        /// which comes only from a null action, returns the action argument.
        /// </summary>
        public string translateTaskAction(TaskBase task, string action)
        {
            string result = getActionTitle(action);
            if (string.IsNullOrEmpty(result)) return action;
            return result;
        }

        /// <summary>
        /// Same lookup as the overload above, for callers that have only the task identifier.
        /// </summary>
        public string translateTaskAction(string taskIdent, string action)
        {
            string result = getActionTitle(action);
            if (string.IsNullOrEmpty(result)) return action;
            return result;
        }


        /// <summary>
        /// Run context names are expected in the form dd-MM-yyyy-HH-mm-ss. If parsing fails,
        /// TryParseExact leaves DateTime.MinValue, which gives year 1 and month 1 downstream.
        /// </summary>
        private static DateTime splitLogDirName(string logDirName)
        {
            DateTime result = DateTime.MinValue;
            DateTime.TryParseExact(logDirName, "dd-MM-yyyy-HH-mm-ss", null,
                System.Globalization.DateTimeStyles.AssumeLocal, out result);
            return result;
        }
        /// <summary>
        /// Builds the month-year subfolder name with a two-digit month. For example, month 3 gives
        /// "03-" followed by the year, and the MinValue date from a failed parse gives "01-1".
        /// </summary>
        private static string getMonthYearDirName(int loadYear, int loadMonth)
        {
            string month = loadMonth.ToString();
            if (month.Length == 1) month = "0" + month;
            return month + "-" + loadYear.ToString();
        }

        /// <summary>
        /// For the connector tasks, it deploys the connector's setuper to get the current and old
        /// log roots, then checks four folders in order: LogFolder\context, OldLogFolder\context,
        /// LogFolder\MM-yyyy\context and OldLogFolder\MM-yyyy\context. The first folder that exists
        /// opens in a modal result form; if none exists, an error is shown.
        /// </summary>
        public void ShowTaskRunResult(ScheduledTask task, int IDRunTask, string ResultContext)
        {
            string settingsPath;
            // The identifier is lower-cased here, so this matching is case-insensitive, unlike the
            // exact comparisons in getTaskDescription.
            if (task.TaskIdent.ToLower() == "moneys5exchange")
            {
                settingsPath = DataConnectorDeployer.GetConfigPath(typeof(Quaretix.InShop.MoneyS5Connectors.MoneyS5Connector));
                Quaretix.InShop.MoneyS5Connectors.MoneyS5Setuper setuper = Quaretix.InShop.DataExchange.DataConnectors.DataConnectorDeployer.Deploy<Quaretix.InShop.MoneyS5Connectors.MoneyS5Setuper>(typeof(Quaretix.InShop.MoneyS5Connectors.MoneyS5Connector));

                string logFolder = System.IO.Path.Combine(setuper.LogFolder, ResultContext);
                string oldLogFolder = System.IO.Path.Combine(setuper.OldLogFolder, ResultContext);

                // The month-year subfolder is derived from the timestamp encoded in the run
                // context name.
                DateTime logDate = splitLogDirName(ResultContext);
                string dirMonthYear = getMonthYearDirName(logDate.Year, logDate.Month);

                string logFolder1 = System.IO.Path.Combine(System.IO.Path.Combine(setuper.LogFolder, dirMonthYear), ResultContext);
                string oldLogFolder1 = System.IO.Path.Combine(System.IO.Path.Combine(setuper.OldLogFolder, dirMonthYear), ResultContext);

                if ((!System.IO.Directory.Exists(logFolder)) && (System.IO.Directory.Exists(oldLogFolder)))
                {
                    logFolder = oldLogFolder;
                }
                // Reached with a missing folder only when neither flat folder exists. It tries the
                // month-year folder under the current root before the one under the old root.
                if (!System.IO.Directory.Exists(logFolder))
                {
                    if (System.IO.Directory.Exists(logFolder1)) logFolder = logFolder1;
                    else if (System.IO.Directory.Exists(oldLogFolder1)) logFolder = oldLogFolder1;
                }

                if (System.IO.Directory.Exists(logFolder))
                {
                    FormDCExchangeResult form = new FormDCExchangeResult(Infrastructure.LanguageManager);
                    form.ProtocolPath = logFolder;
                    form.ShowDialog();
                }
                else
                {
                    // When nothing was found, logFolder still holds the flat path under the
                    // current root, so that is the path named in the message.
                    string msgNotFound = string.Format(getText(Infrastructure.LanguageManager, "msgLogDirectoryNotFound", "Lituji, logovací složka \"{0}\" nebyla nalezena!"), logFolder);
                    string captNotFound = getText(Infrastructure.LanguageManager, "captionLogNotFound", "Informace nejsou k dispozici");
                    MessageBox.Show(msgNotFound, captNotFound, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else if (task.TaskIdent.ToLower() == "moneyexchange")
            {
                // Same four-folder search and display as the first connector branch, using this
                // connector's setuper.
                settingsPath = DataConnectorDeployer.GetConfigPath(typeof(Quaretix.InShop.MoneyConnectors.MoneyConnector));
                Quaretix.InShop.MoneyConnectors.MoneySetuper setuper = Quaretix.InShop.DataExchange.DataConnectors.DataConnectorDeployer.Deploy<Quaretix.InShop.MoneyConnectors.MoneySetuper>(typeof(Quaretix.InShop.MoneyConnectors.MoneyConnector));

                string logFolder = System.IO.Path.Combine(setuper.LogFolder, ResultContext);
                string oldLogFolder = System.IO.Path.Combine(setuper.OldLogFolder, ResultContext);

                DateTime logDate = splitLogDirName(ResultContext);
                string dirMonthYear = getMonthYearDirName(logDate.Year, logDate.Month);

                string logFolder1 = System.IO.Path.Combine(System.IO.Path.Combine(setuper.LogFolder, dirMonthYear), ResultContext);
                string oldLogFolder1 = System.IO.Path.Combine(System.IO.Path.Combine(setuper.OldLogFolder, dirMonthYear), ResultContext);

                if ((!System.IO.Directory.Exists(logFolder)) && (System.IO.Directory.Exists(oldLogFolder)))
                {
                    logFolder = oldLogFolder;
                }
                if (!System.IO.Directory.Exists(logFolder))
                {
                    if (System.IO.Directory.Exists(logFolder1)) logFolder = logFolder1;
                    else if (System.IO.Directory.Exists(oldLogFolder1)) logFolder = oldLogFolder1;
                }

                if (System.IO.Directory.Exists(logFolder))
                {
                    FormDCExchangeResult form = new FormDCExchangeResult(Infrastructure.LanguageManager);
                    form.ProtocolPath = logFolder;
                    form.ShowDialog();
                }
                else
                {
                    string msgNotFound = string.Format(getText(Infrastructure.LanguageManager, "msgLogDirectoryNotFound", "Lituji, logovací složka \"{0}\" nebyla nalezena!"), logFolder);
                    string captNotFound = getText(Infrastructure.LanguageManager, "captionLogNotFound", "Informace nejsou k dispozici");
                    MessageBox.Show(msgNotFound, captNotFound, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else if (task.TaskIdent.ToLower() == "pohodaexchange")
            {
                // Same four-folder search and display again, for the third connector.
                settingsPath = DataConnectorDeployer.GetConfigPath(typeof(Quaretix.InShop.PohodaConnectors.PohodaConnector));
                Quaretix.InShop.PohodaConnectors.PohodaSetuper setuper = Quaretix.InShop.DataExchange.DataConnectors.DataConnectorDeployer.Deploy<Quaretix.InShop.PohodaConnectors.PohodaSetuper>(typeof(Quaretix.InShop.PohodaConnectors.PohodaConnector));

                string logFolder = System.IO.Path.Combine(setuper.LogFolder, ResultContext);
                string oldLogFolder = System.IO.Path.Combine(setuper.OldLogFolder, ResultContext);

                DateTime logDate = splitLogDirName(ResultContext);
                string dirMonthYear = getMonthYearDirName(logDate.Year, logDate.Month);

                string logFolder1 = System.IO.Path.Combine(System.IO.Path.Combine(setuper.LogFolder, dirMonthYear), ResultContext);
                string oldLogFolder1 = System.IO.Path.Combine(System.IO.Path.Combine(setuper.OldLogFolder, dirMonthYear), ResultContext);

                if ((!System.IO.Directory.Exists(logFolder)) && (System.IO.Directory.Exists(oldLogFolder)))
                {
                    logFolder = oldLogFolder;
                }
                if (!System.IO.Directory.Exists(logFolder))
                {
                    if (System.IO.Directory.Exists(logFolder1)) logFolder = logFolder1;
                    else if (System.IO.Directory.Exists(oldLogFolder1)) logFolder = oldLogFolder1;
                }

                if (System.IO.Directory.Exists(logFolder))
                {
                    FormDCExchangeResult form = new FormDCExchangeResult(Infrastructure.LanguageManager);
                    form.ProtocolPath = logFolder;
                    form.ShowDialog();
                }
                else
                {
                    string msgNotFound = string.Format(getText(Infrastructure.LanguageManager, "msgLogDirectoryNotFound", "Lituji, logovací složka \"{0}\" nebyla nalezena!"), logFolder);
                    string captNotFound = getText(Infrastructure.LanguageManager, "captionLogNotFound", "Informace nejsou k dispozici");
                    MessageBox.Show(msgNotFound, captNotFound, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else if (task.TaskIdent.ToLower() == "refreshorders")
            {
                // For order refresh runs, the log is a single file named by the context, kept in a
                // fixed subfolder of the user's personal documents folder.
                string protDir = System.IO.Path.Combine(System.Environment.GetFolderPath(Environment.SpecialFolder.Personal), "InShop4\\Datové výměny");
                string logFile = System.IO.Path.Combine(protDir, ResultContext);
                if (System.IO.File.Exists(logFile))
                {
                    ProtocolForm form = new ProtocolForm(Infrastructure.LanguageManager);
                    form.ProtocolFile = logFile;
                    form.ShowDialog();
                }
                else
                {
                    // Uses the same localization key as the missing-folder message; only the
                    // default text differs.
                    string msgNotFound = string.Format(getText(Infrastructure.LanguageManager, "msgLogDirectoryNotFound", "Lituji, protokol datové výměny \"{0}\" nebyl nalezen!"), logFile);
                    string captNotFound = getText(Infrastructure.LanguageManager, "captionLogNotFound", "Informace nejsou k dispozici");
                    MessageBox.Show(msgNotFound, captNotFound, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else if (task.TaskIdent.ToLower() == "esreport")
            {
            }
        }

        #endregion //  ITaskModule implementation  


        /// <summary>
        /// Each call creates a new designer infrastructure and a new connector manager for the
        /// identifier, then returns that manager's connection state. Identifiers with no connector
        /// count as prepared.
        /// </summary>
        public bool TaskIsPrepared(string taskIdent)
        {
            DesignerInfrastructure di = Infrastructure.createDesignerInfrastructure();
            DataConnectorManager manager = null;
            switch (taskIdent.ToLower())
            {
                case "moneys5exchange":
                    manager = new MoneyS5ConnectorManager(di);
                    break;
                case "moneyexchange":
                    manager = new MoneyConnectorManager(di);
                    break;
                case "pohodaexchange":
                    manager = new PohodaConnectorManager(di);
                    break;
            }

            if (manager != null)
                return manager.IsConnected();
            return true;
        }
    }
}
