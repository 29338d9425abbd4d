/*
 * Integration tests of the data exchange, run against two MySQL databases: the designer's seeded
 * shop and shop_server. Start opens a designer configured for the server. Run drives an
 * ExchangeForm until its completion callback fires, and Pump keeps the Windows Forms message loop
 * running meanwhile. CloseDialogs uses a UI timer to close modal windows and record their type
 * names, so tests can assert which dialogs appeared. Every test restores in finally the rows it
 * changed in either database, since later tests expect the seed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Quaretix.InShop.BusinessLayer;
using Quaretix.InShop.DataExchange;
using Quaretix.InShop.DBEngine;
using Quaretix.InShop.Designer;
using Quaretix.InShop.Designer.GUI.Components;
using Quaretix.InShop.Designer.Modules;
using Quaretix.InShop.Designer.Modules.Exchange;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The data exchange between the designer's database (shop) and the shop on the server
    /// (shop_server): upload, download, the newsletter, and the exchange dialog's checks.
    /// </summary>
    public class ExchangeTests
    {
        /// <summary>
        /// Replace only works if the test connection string contains exactly "Database=shop;".
        /// Without that text the string is unchanged, and Server would point at the designer's own
        /// database.
        /// </summary>
        static readonly DbEngine Server = new DbEngine(TestDatabase.ConnectionString.Replace("Database=shop;", "Database=shop_server;"));

        /// <summary>
        /// The designer started on the seeded shop with connection settings for the server.
        /// </summary>
        static MainForm Start(out DesignerInfrastructure infrastructure)
        {
            infrastructure = TestDatabase.CreateInfrastructure();
            // The connection settings go to a config file in the temp folder, so the user's own
            // configuration is not touched. The server connection string is a static value, shared
            // by every test in the process.
            infrastructure.ConfigManager = new Quaretix.InShop.ConfigManager.ConfigManager(Path.Combine(Path.GetTempPath(), "exchange-tests.xml"));
            foreach (string[] value in new[] { new[] { "WWWAddress", "http://127.0.0.1:8080" }, new[] { "ServerUser", "shop" }, new[] { "ServerPassword", "shop" } })
                infrastructure.ConfigManager.WriteValue("Shop.Connection.0", value[0], value[1], true);
            ServerConnection.ServerConnectionString = "Server=127.0.0.1;Port=3306;Database=shop_server;Character Set=utf8mb4";
            return new MainForm(infrastructure);
        }

        /// <summary>
        /// Keeps window messages, timer ticks and exchange callbacks flowing while the test waits.
        /// The final assert turns a 60-second timeout into a test failure rather than a silent
        /// return.
        /// </summary>
        static void Pump(Func<bool> done)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!done() && watch.Elapsed < TimeSpan.FromSeconds(60)) { Application.DoEvents(); System.Threading.Thread.Sleep(10); }
            Assert.True(done());
        }

        static ResultData Run(EnumExchangeMethod method, PreExchange settings)
        {
            // The form is shown before RunActionAsync starts, and the completion handler is
            // attached before that. result is set only by the callback, so the Pump assert
            // guarantees a non-null return.
            using (ExchangeForm form = new ExchangeForm())
            {
                ResultData result = null;
                form.ExchangeClientControl.ExchangeMethod = method;
                form.ExchangeClientControl.Settings = settings;
                form.ExchangeClientControl.OnCompletedAction += r => result = r;
                form.Show();
                form.ExchangeClientControl.RunActionAsync();
                Pump(() => result != null);
                return result;
            }
        }

        /// <summary>
        /// Closes every other window that opens (message boxes, the restriction list) and notes
        /// its type.
        /// </summary>
        static List<string> CloseDialogs(Form except, Timer timer)
        {
            List<string> seen = new List<string>();
            timer.Interval = 200;
            timer.Tick += (s, e) =>
            {
                // ToList takes a copy first, because closing a form changes Application.OpenForms
                // during enumeration.
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f != except && f.Visible && f.Modal).ToList())
                {
                    seen.Add(form.GetType().Name);
                    form.Close();
                }
            };
            timer.Start();
            return seen;
        }

        [Fact]
        public void UploadSendsChangedCatalogueAndDownloadFetchesServerOrders()
        {
            DesignerInfrastructure infrastructure;
            using (Start(out infrastructure))
            {
                try
                {
                    // The first-run wizard's test of the connection settings.
                    Assert.Equal(true, infrastructure.InterModuleMethodInvoker.InvokeModuleMethod(new Guid("{7A95AC5A-FF04-47c9-87EE-EC47F435BBCF}"), "CheckCommunicationSettings"));
                    // The first upload brings the server level with the designer. The second then
                    // has exactly one local change to send, which the RowsUploaded of the newest
                    // exchange record confirms as 1.
                    Assert.Equal(EnumFinishState.Success, Run(EnumExchangeMethod.UPLOAD, new PreExchange { SyncAgend = 1, ExchangeMode = 1 }).Result);
                    infrastructure.DbEngine.ExecuteNonQuery(CommandType.Text, "UPDATE Products SET Name = 'Tričko sněhově bílé' WHERE IDProduct = 1");
                    Server.ExecuteNonQuery(CommandType.Text, "UPDATE Products SET Name = 'Čepice zimní' WHERE IDProduct = 6");
                    Assert.Equal(EnumFinishState.Success, Run(EnumExchangeMethod.UPLOAD, new PreExchange { SyncAgend = 1, ExchangeMode = 1 }).Result);
                    Assert.Equal("Tričko sněhově bílé", Server.ExecuteScalar(CommandType.Text, "SELECT Name FROM Products WHERE IDProduct = 1"));
                    // Only the changed row went up: the server's own change stays.
                    Assert.Equal("Čepice zimní", Server.ExecuteScalar(CommandType.Text, "SELECT Name FROM Products WHERE IDProduct = 6"));
                    Assert.Equal(1, Convert.ToInt32(infrastructure.DbEngine.ExecuteScalar(CommandType.Text, "SELECT RowsUploaded FROM EXCH_Exchanges ORDER BY IDExchange DESC LIMIT 1")));

                    // The order is created on the server only, so its appearance in the designer
                    // database after the download shows the download fetched it.
                    Server.ExecuteNonQuery(CommandType.Text, "INSERT INTO Orders (IDOrder, OrderNumber, IDAccount, Total) VALUES (2, '2024-0002', 2, 899)");
                    Assert.Equal(EnumFinishState.Success, Run(EnumExchangeMethod.DOWNLOAD, new PreExchange { SyncAgend = 16, ExchangeMode = 0, RewriteAllOnClient = true }).Result);
                    Assert.Equal("2024-0002", infrastructure.DbEngine.ExecuteScalar(CommandType.Text, "SELECT OrderNumber FROM Orders WHERE IDOrder = 2"));
                }
                finally
                {
                    // Both databases get the seed's product names back, and the extra order is
                    // removed, whether or not the asserts passed.
                    foreach (DbEngine db in new[] { infrastructure.DbEngine, Server })
                    {
                        db.ExecuteNonQuery(CommandType.Text, "UPDATE Products SET Name = 'Tričko bílé' WHERE IDProduct = 1");
                        db.ExecuteNonQuery(CommandType.Text, "UPDATE Products SET Name = 'Čepice' WHERE IDProduct = 6");
                        db.ExecuteNonQuery(CommandType.Text, "DELETE FROM Orders WHERE IDOrder = 2");
                    }
                }
            }
        }

        [Fact]
        public void NewsletterAgendaCompletesTheInterruptedMailingAndSendsANewOne()
        {
            DesignerInfrastructure infrastructure;
            using (MainForm form = Start(out infrastructure))
            using (Timer timer = new Timer())
            {
                try
                {
                    form.Show();
                    // Find searches the whole tree, because this agenda item is not necessarily
                    // top level.
                    form.OpenItem(Find(form.AgendaTree.Nodes, 900210));
                    UserControl agenda = (UserControl)form.Modules.First(m => m.ModuleName == "MailingModule").ClientInstance;
                    // Reads the agenda's status labels by field name. In the seed, mailing 1 is
                    // unfinished, with 1 recipient sent and 2 not sent.
                    Func<string, string> label = name => ((Label)agenda.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(agenda)).Text;
                    Assert.Equal(infrastructure.LanguageManager.GetString(4518), label("lState_Value"));
                    Assert.Equal("1", label("lSendedCount_Value"));
                    Assert.Equal("2", label("lNotSendedCount_Value"));

                    List<string> dialogs = CloseDialogs(form, timer);
                    // The server's mailing is unfinished, so a new one is refused.
                    Assert.Equal(EnumFinishState.Failure, Run(EnumExchangeMethod.SendNewMailing, null).Result);

                    agenda.GetType().GetMethod("CompleteMailingExchange", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(agenda, null);
                    // Waits until the agenda reports no running exchange and at least one dialog
                    // has been closed. The sent count then rises from 1 to 3, and the server's
                    // mailing State becomes 3.
                    Pump(() => !(bool)agenda.GetType().GetProperty("ExchangeRunning").GetValue(agenda) && dialogs.Count > 0);
                    Assert.Equal(infrastructure.LanguageManager.GetString(4519), label("lState_Value"));
                    Assert.Equal("3", label("lSendedCount_Value"));
                    Assert.Equal(3, Convert.ToInt32(Server.ExecuteScalar(CommandType.Text, "SELECT State FROM EXCH_Mailings WHERE IDMailing = 1")));

                    Assert.Equal(EnumFinishState.Success, Run(EnumExchangeMethod.SendNewMailing, null).Result);
                    Assert.Equal(new object[] { 3, 3, 2 }, Row(Server, "SELECT TotalCount, SentCount, State FROM EXCH_Mailings ORDER BY IDMailing DESC LIMIT 1"));
                    Assert.Equal(3, Convert.ToInt32(Server.ExecuteScalar(CommandType.Text,
                        "SELECT COUNT(*) FROM EXCH_MailingRecipients WHERE Sent = 1 AND IDMailing = (SELECT MAX(IDMailing) FROM EXCH_Mailings)")));
                    // Row turns integer columns into int, so the local procedure's columns 3 to 5
                    // compare directly with 2, 3 and 3.
                    object[] last = Row(infrastructure.DbEngine, "CALL EXCH_sp_read_last_Mailing()");
                    Assert.Equal(new object[] { 2, 3, 3 }, new[] { last[3], last[4], last[5] });
                    Assert.Contains("Novinky z našeho obchodu", (string)last[1]);
                }
                finally
                {
                    foreach (DbEngine db in new[] { infrastructure.DbEngine, Server })
                    {
                        db.ExecuteNonQuery(CommandType.Text, "DELETE FROM EXCH_MailingRecipients WHERE IDMailing > 1");
                        db.ExecuteNonQuery(CommandType.Text, "DELETE FROM EXCH_Mailings WHERE IDMailing > 1");
                        // Resets mailing 1 to its seed state: State 1, one sent, and recipients
                        // flagged so that only one of them counts as sent. Later mailings are
                        // removed before that.
                        db.ExecuteNonQuery(CommandType.Text, "UPDATE EXCH_Mailings SET State = 1, SentCount = 1 WHERE IDMailing = 1");
                        db.ExecuteNonQuery(CommandType.Text, "UPDATE EXCH_MailingRecipients SET Sent = (Email = 'jana.novakova@example.cz') WHERE IDMailing = 1");
                    }
                }
            }
        }

        [Fact]
        public void ExchangePropsWantsAnAgendaAndALicenceForUpload()
        {
            DesignerInfrastructure infrastructure;
            using (Start(out infrastructure))
            using (Timer timer = new Timer())
            {
                // Nothing is granted: one user works with the shop, more than the licence allows.
                List<string> dialogs = CloseDialogs(null, timer);
                // button2 is the dialog's start button. Whether it is enabled is decided when an
                // ExchangeProps is constructed, so each licence situation builds a new instance.
                Func<ExchangeProps, Button> start = p => (Button)typeof(ExchangeProps).GetField("button2", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(p);
                using (ExchangeProps unlicensed = new ExchangeProps())
                    Assert.False(start(unlicensed).Enabled);
                // Without a licence, constructing the dialog raises exactly one message box.
                Assert.Equal(new[] { "MessageBoxForm" }, dialogs);
                dialogs.Clear();
                using (ExchangeProps props = new ExchangeProps())
                try
                {
                    props.Show();
                    CheckedListBox agendas = (CheckedListBox)typeof(ExchangeProps).GetField("cblExchAgends", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(props);
                    ComboBox type = (ComboBox)typeof(ExchangeProps).GetField("cbExchType", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(props);
                    // Returns true only if closing with OK actually hid the form; false means the
                    // dialog's checks kept it open.
                    Func<bool> ok = () => { props.DialogResult = DialogResult.OK; props.Close(); Application.DoEvents(); return !props.Visible; };

                    type.SelectedIndex = 2;
                    for (int i = 0; i < agendas.Items.Count; i++) agendas.SetItemCheckState(i, CheckState.Unchecked);
                    // With every agenda unchecked, the dialog refuses to close.
                    Assert.False(ok());
                    agendas.SetItemChecked(0, true);
                    // The seed grants no licence: the shop's products, languages and skin
                    // conditions are over its limits, so the upload is refused.
                    Assert.False(ok());
                    Assert.Contains("MSRestrictionListBox", dialogs);

                    License(infrastructure.DbEngine);
                    using (ExchangeProps licensed = new ExchangeProps())
                        Assert.True(start(licensed).Enabled);
                    Assert.True(ok());
                    // SaveSettings is invoked by name. With the first agenda checked and type
                    // index 2, it yields an upload whose SyncAgend is 9, the sum 1 + 8.
                    PreExchange settings = (PreExchange)typeof(ExchangeProps).GetMethod("SaveSettings", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(props, null);
                    Assert.Equal(EnumExchangeMethod.UPLOAD, settings.ExchangeMethod);
                    Assert.Equal(1 + 8, settings.SyncAgend);

                    // Another account's session on the database is another user, over a licence for one.
                    infrastructure.DbEngine.ExecuteNonQuery(CommandType.Text, "UPDATE DSG_Restrictions SET Value = 1 WHERE RestrictionKey = 'currentmanager_count'");
                    // A second connection over the server's Unix socket, as a different account,
                    // with pooling off. Its open transaction is what counts as a second user
                    // against the limit of 1 set above. The rollback ends that session's
                    // transaction.
                    DbEngine other = new DbEngine("Server=" + infrastructure.DbEngine.ExecuteScalar(CommandType.Text, "SELECT @@socket") + ";Protocol=Unix;User ID=root;Database=shop;Pooling=false");
                    other.BeginTransaction();
                    dialogs.Clear();
                    using (ExchangeProps crowded = new ExchangeProps())
                        Assert.False(start(crowded).Enabled);
                    other.RollbackTransaction();
                    Assert.Equal(new[] { "MessageBoxForm" }, dialogs);
                }
                finally
                {
                    // Deleting the Test licence rows also removes the currentmanager_count change
                    // made above, because that row belongs to the same licence.
                    infrastructure.DbEngine.ExecuteNonQuery(CommandType.Text, "DELETE FROM DSG_Restrictions WHERE Licence = 'Test'");
                    infrastructure.DbEngine.ExecuteNonQuery(CommandType.Text, "DELETE FROM DSG_Licence WHERE Licence = 'Test'");
                }
            }
        }

        /// <summary>
        /// A licence that grants the seeded shop and two users what they hold.
        /// </summary>
        static void License(DbEngine db)
        {
            db.ExecuteNonQuery(CommandType.Text, "INSERT INTO DSG_Licence (Licence, IsDemo) VALUES ('Test', 0)");
            db.ExecuteNonQuery(CommandType.Text, "INSERT INTO DSG_Restrictions (RestrictionKey, Value, Licence) VALUES ('products_count', 100, 'Test'), ('languages_count', 5, 'Test'), ('skinconditions_count', 5, 'Test'), ('currentmanager_count', 2, 'Test')");
        }

        [Fact]
        public void LayoutStripRefusesUnlicensedUploadAndChangesBeforeADownloadAreUploaded()
        {
            DesignerInfrastructure infrastructure;
            using (MainForm form = Start(out infrastructure))
            using (Timer timer = new Timer())
            {
                Account account = infrastructure.BusinessCore.CreateAccount();
                form.OpenItem(Find(form.AgendaTree.Nodes, 600100100));
                IDesignerModule module = form.Modules.First(m => m.ModuleName == "LayoutModuleConfigSkins");
                try
                {
                    Control layout = (Control)module.ClientInstance;
                    // The exchange strip is found by its type inside toolStrip2. Single fails if
                    // the layout agenda carries none or several.
                    DataExchangeStrip strip = Private.Field<ToolStrip>(layout, "toolStrip2").Items.OfType<DataExchangeStrip>().Single();
                    List<string> dialogs = CloseDialogs(form, timer);
                    Func<object> exchanges = () => infrastructure.DbEngine.ExecuteScalar(CommandType.Text, "SELECT COUNT(*) FROM EXCH_Exchanges");
                    object before = exchanges();
                    strip.DropDownItems["tsUploadChanges"].PerformClick();
                    Assert.Equal(new[] { "MSRestrictionListBox" }, dialogs);
                    // An unlicensed click must open only the restriction list and must add no
                    // exchange record.
                    Assert.Equal(before, exchanges());

                    License(infrastructure.DbEngine);
                    PreExchange changes = new PreExchange { SyncAgend = AgendaCustomers, ExchangeMode = 1 };
                    Assert.Equal(EnumFinishState.Success, Run(EnumExchangeMethod.UPLOAD, changes).Result);
                    account.CreateNewSubject();
                    account.Subject.CreateNewContactAddress();
                    // A random suffix keeps the username unique, so the later server lookup by
                    // username finds this account only.
                    account.Username = "vymena-" + Guid.NewGuid().ToString("N").Substring(0, 8);
                    account.Subject.ContactAddress.Surname = "Výměnová";
                    account.AccountRole = infrastructure.BusinessCore.GetRole(EnumRole.Customers);
                    account.Save();
                    // The account is saved after an upload but before this download. The upload
                    // that follows must still carry it to the server, so the download must not
                    // discard the unsent local change.
                    Assert.Equal(EnumFinishState.Success, Run(EnumExchangeMethod.DOWNLOAD, changes).Result);
                    Assert.Equal(EnumFinishState.Success, Run(EnumExchangeMethod.UPLOAD, changes).Result);
                    Assert.Equal("Výměnová", Server.ExecuteScalar(CommandType.Text,
                        "SELECT c.Surname FROM Accounts a JOIN Subjects s ON s.IDSubject = a.IDSubject JOIN ContactAddresses c ON c.IDContactAddress = s.IDContactAddress WHERE a.Username = @p0", account.Username));
                }
                finally
                {
                    module.DisposingInstance();
                    infrastructure.DbEngine.ExecuteNonQuery(CommandType.Text, "DELETE FROM DSG_Restrictions WHERE Licence = 'Test'");
                    infrastructure.DbEngine.ExecuteNonQuery(CommandType.Text, "DELETE FROM DSG_Licence WHERE Licence = 'Test'");
                    // A non-zero PrimaryKey means the account was saved. Its server rows are then
                    // deleted, and the local account is marked deleted and saved again.
                    if (account.PrimaryKey != 0)
                    {
                        Server.ExecuteNonQuery(CommandType.Text, "DELETE FROM Accounts WHERE IDAccount = @p0", account.PrimaryKey);
                        Server.ExecuteNonQuery(CommandType.Text, "DELETE FROM Subjects WHERE IDSubject = @p0", account.Subject.PrimaryKey);
                        Server.ExecuteNonQuery(CommandType.Text, "DELETE FROM ContactAddresses WHERE IDContactAddress = @p0", account.Subject.ContactAddress.PrimaryKey);
                        account.SignedAsDeleted(false);
                        account.Save();
                    }
                }
            }
        }

        const int AgendaCustomers = 2;

        /// <summary>
        /// Depth-first search of the agenda tree by item ID; it returns null when no node matches.
        /// </summary>
        static TreeNode Find(TreeNodeCollection nodes, int itemID)
        {
            foreach (TreeNode node in nodes)
            {
                if (((Quaretix.InShop.Designer.Modules.Menu.TreeItemInfo)node.Tag).ItemID == itemID) return node;
                TreeNode found = Find(node.Nodes, itemID);
                if (found != null) return found;
            }
            return null;
        }

        /// <summary>
        /// Reads only the first row and fails the test if there is none. Integer and boolean
        /// columns are converted to int so that Assert.Equal against int arrays succeeds; for
        /// example, a BIGINT 3 boxed as long would not equal a boxed int 3. A long outside the int
        /// range makes the conversion throw OverflowException.
        /// </summary>
        static object[] Row(DbEngine db, string sql)
        {
            using (var reader = db.ExecuteReader(CommandType.Text, sql))
            {
                Assert.True(reader.Read());
                object[] row = new object[reader.FieldCount];
                reader.GetValues(row);
                return row.Select(v => v is long || v is int || v is sbyte || v is bool ? (object)Convert.ToInt32(v) : v).ToArray();
            }
        }
    }
}
