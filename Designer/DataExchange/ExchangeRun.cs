using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;
using Quaretix.InShop.DBEngine;
using Quaretix.InShop.Designer.Modules;
using Quaretix.InShop.Designer.Modules.Exchange;

namespace Quaretix.InShop.DataExchange
{
    /// <summary>
    /// The work of one exchange, run on ExchangeClientControl's worker thread: moves the agendas'
    /// rows between the designer's database (local) and the server's, or sends the newsletter
    /// on the server, and records the exchange (EXCH_Exchanges) in the designer's database.
    /// Progress goes to Report, and Cancelled is asked between steps.
    /// </summary>
    internal class ExchangeRun
    {
        private readonly DesignerInfrastructure infrastructure;
        private readonly DbEngine local;
        private DbEngine server;
        private int uploaded;
        private int downloaded;

        public Action<string> Report = text => { };

        public Func<bool> Cancelled = () => false;

        /// <summary>
        /// Something was already written when the run was stopped.
        /// </summary>
        public bool WorkDone { get; private set; }

        public ExchangeRun(DesignerInfrastructure infrastructure)
        {
            this.infrastructure = infrastructure;
            local = infrastructure.DbEngine;
        }

        private string Text(int id)
        {
            return infrastructure.LanguageManager.GetString(id);
        }

        private DbEngine Server
        {
            get
            {
                if (server == null)
                {
                    server = ServerConnection.Open(infrastructure);
                    Report(string.Format(Text(4402), ServerConnection.WWWAddress(infrastructure), server.Database));
                }
                return server;
            }
        }

        /// <summary>
        /// The start of the last exchange that moved the agenda by a sync or in the direction
        /// (UPLOAD: the designer's changes, DOWNLOAD: the server's); null when none did.
        /// </summary>
        private DateTime? LastExchange(int agenda, EnumExchangeMethod direction)
        {
            object last = local.ExecuteScalar(CommandType.Text, "SELECT MAX(StartTime) FROM EXCH_Exchanges WHERE (Agendas & @p0) <> 0 AND Method IN (@p1, @p2)",
                agenda, EnumExchangeMethod.SYNC.ToString(), direction.ToString());
            return last == null || last == DBNull.Value ? (DateTime?)null : Convert.ToDateTime(last);
        }

        /// <summary>
        /// Moves the chosen agendas (PreExchange.SyncAgend, with the files when WithFiles) as the
        /// method says and records the exchange. Gives how it ended; an error is thrown after the
        /// exchange was recorded.
        /// </summary>
        public EnumFinishState Transfer(EnumExchangeMethod method, PreExchange settings, int agendas)
        {
            DateTime start = Convert.ToDateTime(local.ExecuteScalar(CommandType.Text, "SELECT NOW(6)"));
            int done = 0;
            EnumFinishState state = EnumFinishState.Success;
            Exception error = null;
            try
            {
                if (settings.WithFiles) agendas |= AgendaTransfer.Files;
                foreach (KeyValuePair<int, string[][]> agenda in AgendaTransfer.Agendas)
                {
                    if ((agendas & agenda.Key) == 0) continue;
                    if (Cancelled())
                    {
                        state = done == 0 ? EnumFinishState.ExchangeCancel : EnumFinishState.PartiallyCompleted;
                        break;
                    }
                    Func<EnumExchangeMethod, DateTime?> since = direction => settings.ExchangeMode == 0 ? (DateTime?)null
                        : settings.ExchangeMode == 2 ? settings.DateFrom : LastExchange(agenda.Key, direction);
                    bool keepExisting = settings.CheckImportCustAndOrders != 0 && (agenda.Key == AgendaTransfer.Customers || agenda.Key == AgendaTransfer.Orders);
                    MoveAgenda(method, agenda.Value, since(EnumExchangeMethod.UPLOAD), since(EnumExchangeMethod.DOWNLOAD), settings.ExchangeMode == 0 && settings.RewriteAllOnClient,
                        settings.ExchangeMode == 0 && settings.RewriteAllOnServer, keepExisting);
                    done |= agenda.Key;
                    WorkDone = true;
                }
            }
            catch (Exception e)
            {
                state = EnumFinishState.Failure;
                error = e;
            }
            local.ExecuteNonQuery(CommandType.Text,
                "INSERT INTO EXCH_Exchanges (Method, Agendas, ExchangeMode, StartTime, EndTime, Result, RowsUploaded, RowsDownloaded) VALUES (@p0, @p1, @p2, @p3, NOW(6), @p4, @p5, @p6)",
                method.ToString(), done, settings.ExchangeMode, start, state.ToString(), uploaded, downloaded);
            Report(string.Format(Text(4403), uploaded, downloaded));
            if (error != null) throw error;
            return state;
        }

        /// <summary>
        /// One agenda, in one transaction on each side: all its tables move, or none.
        /// </summary>
        private void MoveAgenda(EnumExchangeMethod method, string[][] tables, DateTime? mineSince, DateTime? theirsSince, bool rewriteClient, bool rewriteServer, bool keepExisting)
        {
            DbEngine remote = Server;
            remote.BeginTransaction();
            local.BeginTransaction();
            try
            {
                foreach (string[] table in tables)
                {
                    Report(string.Format(Text(4404), table[0]));
                    DataTable mine = method == EnumExchangeMethod.DOWNLOAD ? null : AgendaTransfer.Read(local, table[0], mineSince);
                    DataTable theirs = method == EnumExchangeMethod.UPLOAD ? null : AgendaTransfer.Read(remote, table[0], theirsSince);
                    if (method == EnumExchangeMethod.UPLOAD)
                        uploaded += AgendaTransfer.Write(remote, table[0], mine.Rows.Cast<DataRow>(), mine.Columns, rewriteServer, false);
                    else if (method == EnumExchangeMethod.DOWNLOAD)
                        downloaded += AgendaTransfer.Write(local, table[0], theirs.Rows.Cast<DataRow>(), theirs.Columns, rewriteClient, keepExisting);
                    else
                    {
                        List<DataRow> up = AgendaTransfer.Newer(mine, theirs, table[1]).ToList();
                        List<DataRow> down = AgendaTransfer.Newer(theirs, mine, table[1]).ToList();
                        uploaded += AgendaTransfer.Write(remote, table[0], up, mine.Columns, false, false);
                        downloaded += AgendaTransfer.Write(local, table[0], down, theirs.Columns, false, keepExisting);
                    }
                }
                remote.CommitTransaction();
                local.CommitTransaction();
            }
            catch
            {
                remote.RollbackTransaction();
                local.RollbackTransaction();
                throw;
            }
        }

        /// <summary>
        /// The newsletter's message: its subject (user text Newsletter_Subject), the products
        /// added since the last mailing (at most ProductsCount of the tag NewsletterBasic) and
        /// its footer (Newsletter_Footer), in the shop's default language.
        /// </summary>
        public string ComposeMessage()
        {
            StringBuilder message = new StringBuilder();
            message.AppendLine(NewsletterText("Newsletter_Subject"));
            message.AppendLine();
            object last = local.ExecuteScalar(CommandType.Text, "SELECT MAX(DateCreated) FROM EXCH_Mailings");
            object count = NewsletterSetting("ProductsCount");
            int limit = count == null || count == DBNull.Value ? 10 : Convert.ToInt32(count);
            using (DbDataReader reader = local.ExecuteReader(CommandType.Text,
                "SELECT Name, CatalogueNumber, Price FROM Products WHERE DateCreated > @p0 ORDER BY DateCreated DESC, IDProduct DESC LIMIT @p1",
                last == null || last == DBNull.Value ? new DateTime(1900, 1, 1) : Convert.ToDateTime(last), limit))
            {
                int products = 0;
                while (reader.Read())
                {
                    message.AppendLine(string.Format("{0} ({1}) {2:N2} Kč", reader.GetString(0), reader.GetString(1), reader.GetDecimal(2)));
                    products++;
                }
                if (products == 0) message.AppendLine(Text(4405));
            }
            message.AppendLine();
            message.Append(NewsletterText("Newsletter_Footer"));
            return message.ToString();
        }

        /// <summary>
        /// A default value of the newsletter's settings (tag NewsletterBasic); null without one.
        /// </summary>
        private object NewsletterSetting(string name)
        {
            return local.ExecuteScalar(CommandType.Text,
                "SELECT v.Value FROM TagValues v JOIN Tags t ON t.IDTag = v.IDTag WHERE t.TextID = @p0 AND v.Name = @p1 AND v.IDLanguage IS NULL",
                "NewsletterBasic", name);
        }

        private string NewsletterText(string textID)
        {
            object text = local.ExecuteScalar(CommandType.Text,
                "SELECT t.Text FROM UserLanguageTexts t JOIN UserTexts u ON u.IDUserText = t.IDUserText JOIN Languages l ON l.IDLanguage = t.IDLanguage " +
                "WHERE u.TextID = @p0 AND l.IsDefault = 1 ORDER BY t.IDProfile LIMIT 1", textID);
            return text == null || text == DBNull.Value ? string.Empty : (string)text;
        }

        /// <summary>
        /// The server's customers who want the newsletter (with an e-mail address) and, when the
        /// newsletter's setting SendToUnregistered allows, its subscribers without an account:
        /// each address once, with its account (null without one).
        /// </summary>
        public List<KeyValuePair<string, int?>> Recipients()
        {
            object unregistered = NewsletterSetting("SendToUnregistered");
            List<KeyValuePair<string, int?>> recipients = new List<KeyValuePair<string, int?>>();
            string sql = "SELECT c.Email, a.IDAccount FROM Accounts a JOIN Subjects s ON s.IDSubject = a.IDSubject " +
                "JOIN ContactAddresses c ON c.IDContactAddress = s.IDContactAddress WHERE a.Newsletter = 1 AND c.Email <> ''";
            if (unregistered == null || unregistered == DBNull.Value || Convert.ToBoolean(unregistered))
                sql += " UNION ALL SELECT Email, NULL FROM NewsletterSubscribers";
            using (DbDataReader reader = Server.ExecuteReader(CommandType.Text, sql))
            {
                while (reader.Read())
                {
                    string email = reader.GetString(0).Trim();
                    if (!recipients.Any(r => string.Equals(r.Key, email, StringComparison.OrdinalIgnoreCase)))
                        recipients.Add(new KeyValuePair<string, int?>(email, reader.IsDBNull(1) ? (int?)null : Convert.ToInt32(reader.GetValue(1))));
                }
            }
            return recipients;
        }

        /// <summary>
        /// Records a new mailing of the message on the server with its recipients, hands it to
        /// each recipient (the server's mail delivery takes it from there) and marks it sent to
        /// all (state SendingFinishedAndWaitingForCompleting). A mailing on the server that is
        /// not finished stops it (ERemoteExchangeRunning). Stopped part way, the mailing stays
        /// interrupted, for CompleteMailing.
        /// </summary>
        public EnumFinishState SendMailing(string message)
        {
            using (DbDataReader reader = Server.ExecuteReader(CommandType.Text, "SELECT State FROM EXCH_Mailings ORDER BY DateCreated DESC, IDMailing DESC LIMIT 1"))
            {
                if (reader.Read() && reader.GetInt32(0) < (int)EnumMailMessageStatuses.SendingFinishedAndWaitingForCompleting)
                    throw new ERemoteExchangeRunning(Text(4401));
            }
            List<KeyValuePair<string, int?>> recipients = Recipients();
            if (Cancelled()) return EnumFinishState.ExchangeCancel;
            int id;
            server.BeginTransaction();
            try
            {
                server.ExecuteNonQuery(CommandType.Text, "INSERT INTO EXCH_Mailings (Message, DateCreated, State, TotalCount, SentCount) VALUES (@p0, NOW(), @p1, @p2, 0)",
                    message, (int)EnumMailMessageStatuses.Sending, recipients.Count);
                id = Convert.ToInt32(server.ExecuteScalar(CommandType.Text, "SELECT LAST_INSERT_ID()"));
                foreach (KeyValuePair<string, int?> recipient in recipients)
                    server.ExecuteNonQuery(CommandType.Text, "INSERT INTO EXCH_MailingRecipients (IDMailing, Email, IDAccount, Sent) VALUES (@p0, @p1, @p2, 0)",
                        id, recipient.Key, recipient.Value);
                server.CommitTransaction();
            }
            catch
            {
                server.RollbackTransaction();
                throw;
            }
            WorkDone = true;
            Report(string.Format(Text(4406), recipients.Count));
            bool finished = HandOver(id, EnumMailMessageStatuses.SendingFinishedAndWaitingForCompleting);
            return finished ? EnumFinishState.Success : EnumFinishState.PartiallyCompleted;
        }

        /// <summary>
        /// Finishes the server's last mailing that was interrupted: hands it to the recipients
        /// that do not have it yet and marks it completed. Without such a mailing only the
        /// state of the last one is taken over.
        /// </summary>
        public EnumFinishState CompleteMailing()
        {
            object id = Server.ExecuteScalar(CommandType.Text, "SELECT IDMailing FROM EXCH_Mailings ORDER BY DateCreated DESC, IDMailing DESC LIMIT 1");
            if (id == null || id == DBNull.Value) return EnumFinishState.Success;
            int state = Convert.ToInt32(server.ExecuteScalar(CommandType.Text, "SELECT State FROM EXCH_Mailings WHERE IDMailing = @p0", id));
            if (state >= (int)EnumMailMessageStatuses.SendingFinishedAndWaitingForCompleting)
            {
                CopyMailing(Convert.ToInt32(id));
                return EnumFinishState.Success;
            }
            return HandOver(Convert.ToInt32(id), EnumMailMessageStatuses.Completed) ? EnumFinishState.Success : EnumFinishState.PartiallyCompleted;
        }

        /// <summary>
        /// Marks the mailing sent to its recipients one by one, counting them, then gives it the
        /// final state; stopped part way it keeps its state. The designer's database gets the
        /// mailing's state either way. True when it reached the final state.
        /// </summary>
        private bool HandOver(int idMailing, EnumMailMessageStatuses finalState)
        {
            List<int> pending = new List<int>();
            using (DbDataReader reader = server.ExecuteReader(CommandType.Text, "SELECT IDMailingRecipient FROM EXCH_MailingRecipients WHERE IDMailing = @p0 AND Sent = 0 ORDER BY IDMailingRecipient", idMailing))
            {
                while (reader.Read()) pending.Add(reader.GetInt32(0));
            }
            bool finished = true;
            foreach (int recipient in pending)
            {
                if (Cancelled())
                {
                    finished = false;
                    break;
                }
                server.BeginTransaction();
                server.ExecuteNonQuery(CommandType.Text, "UPDATE EXCH_MailingRecipients SET Sent = 1 WHERE IDMailingRecipient = @p0", recipient);
                server.ExecuteNonQuery(CommandType.Text, "UPDATE EXCH_Mailings SET SentCount = SentCount + 1 WHERE IDMailing = @p0", idMailing);
                server.CommitTransaction();
                WorkDone = true;
            }
            if (finished)
                server.ExecuteNonQuery(CommandType.Text, "UPDATE EXCH_Mailings SET State = @p0 WHERE IDMailing = @p1", (int)finalState, idMailing);
            CopyMailing(idMailing);
            return finished;
        }

        /// <summary>
        /// The designer's database takes the server's record of the mailing (without recipients).
        /// </summary>
        private void CopyMailing(int idMailing)
        {
            DataTable mailing = new DataTable();
            using (DbDataReader reader = server.ExecuteReader(CommandType.Text, "SELECT * FROM EXCH_Mailings WHERE IDMailing = @p0", idMailing))
            {
                mailing.Load(reader);
            }
            AgendaTransfer.Write(local, "EXCH_Mailings", mailing.Rows.Cast<DataRow>(), mailing.Columns, false, false);
            DataRow row = mailing.Rows[0];
            Report(string.Format(Text(4407), row["SentCount"], row["TotalCount"]));
        }
    }
}
