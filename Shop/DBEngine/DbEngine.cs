/*
 * Runs SQL text and stored-procedure calls against MariaDB through MySqlConnector, either each on
 * a connection of its own or all on one shared connection while a transaction is open.
 * CreateCommand builds every command: it binds the arguments as @p0, @p1 and so on, turns a
 * procedure name into a CALL statement, and picks the connection. Outside a transaction, Open
 * makes a new connection for each command, and Run or the returned reader disposes it. Inside one,
 * the two transaction fields are state shared by all calls; they are set by BeginTransaction and
 * cleared by CommitTransaction or RollbackTransaction, which both need a prior BeginTransaction.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Text;
using MySqlConnector;

namespace Quaretix.InShop.DBEngine
{
    /// <summary>
    /// The shop's database engine. The SQL it is given was written for SQL Server; MariaDB runs it
    /// with the session's sql_mode set to MSSQL, which every connection sets when it opens.
    /// A stored procedure is called with positional arguments: "CALL name(@p0, @p1, ...)".
    /// </summary>
    public class DbEngine
    {
        private readonly string connectionString;
        /// <summary>
        /// Both this and transaction are null outside a transaction and are set together, and code
        /// elsewhere tests transaction to choose between a fresh connection and this one.
        /// </summary>
        private MySqlConnection transactionConnection;
        private MySqlTransaction transaction;

        public DbEngine(string connectionString)
        {
            this.connectionString = connectionString;
        }

        /// <summary>
        /// The name of the database that the engine works on.
        /// </summary>
        public string Database
        {
            // The database name is parsed from the connection string on each read; no connection
            // is opened.
            get { return new MySqlConnectionStringBuilder(connectionString).Database; }
        }

        public object ExecuteScalar(string procedure, params object[] args)
        {
            return ExecuteScalar(CommandType.StoredProcedure, procedure, args);
        }

        public object ExecuteScalar(CommandType type, string text, params object[] args)
        {
            return Run(type, text, args, command => command.ExecuteScalar());
        }

        public int ExecuteNonQuery(string procedure, params object[] args)
        {
            return ExecuteNonQuery(CommandType.StoredProcedure, procedure, args);
        }

        public int ExecuteNonQuery(CommandType type, string text, params object[] args)
        {
            return Run(type, text, args, command => command.ExecuteNonQuery());
        }

        /// <summary>
        /// The reader owns its connection (outside a transaction): disposing the reader closes it.
        /// </summary>
        public DbDataReader ExecuteReader(CommandType type, string text, params object[] args)
        {
            MySqlCommand command = CreateCommand(type, text, args);
            try
            {
                // Outside a transaction, CloseConnection ties the new connection's life to the
                // reader; inside one, the shared connection has to stay open for later commands.
                return command.ExecuteReader(transaction == null ? CommandBehavior.CloseConnection : CommandBehavior.Default);
            }
            catch
            {
                // When ExecuteReader throws, no reader exists that would close the fresh
                // connection, so it is disposed here before rethrowing.
                if (transaction == null) command.Connection.Dispose();
                throw;
            }
        }

        /// <summary>
        /// Commands run on one connection and in one transaction until CommitTransaction or
        /// RollbackTransaction.
        /// </summary>
        public void BeginTransaction()
        {
            transactionConnection = Open();
            transaction = transactionConnection.BeginTransaction();
        }

        public void CommitTransaction()
        {
            transaction.Commit();
            EndTransaction();
        }

        public void RollbackTransaction()
        {
            transaction.Rollback();
            EndTransaction();
        }

        private void EndTransaction()
        {
            // The transaction is disposed before its connection, and both fields go back to null
            // so that later commands open their own connections again.
            transaction.Dispose();
            transaction = null;
            transactionConnection.Dispose();
            transactionConnection = null;
        }

        private T Run<T>(CommandType type, string text, object[] args, Func<MySqlCommand, T> action)
        {
            MySqlCommand command = CreateCommand(type, text, args);
            try
            {
                return action(command);
            }
            finally
            {
                // Only a connection opened for this one command is disposed; the transaction's
                // connection stays open until EndTransaction.
                if (transaction == null) command.Connection.Dispose();
                command.Dispose();
            }
        }

        private MySqlConnection Open()
        {
            MySqlConnection connection = new MySqlConnection(connectionString);
            connection.Open();
            // The mode is set before the connection is returned, so no command runs on it in the
            // server's default mode.
            using (MySqlCommand mode = new MySqlCommand("SET SESSION sql_mode = 'MSSQL'", connection))
            {
                mode.ExecuteNonQuery();
            }
            return connection;
        }

        private MySqlCommand CreateCommand(CommandType type, string text, object[] args)
        {
            // A null argument array is treated as no arguments, which gives "CALL name()" for a
            // procedure.
            args = args ?? new object[0];
            MySqlCommand command = new MySqlCommand();
            StringBuilder names = new StringBuilder();
            for (int i = 0; i < args.Length; i++)
            {
                if (i > 0) names.Append(", ");
                names.Append("@p" + i);
                // A null argument is bound as DBNull.Value, so it is sent as SQL NULL.
                command.Parameters.AddWithValue("@p" + i, args[i] ?? DBNull.Value);
            }
            // For procedure GetX with the arguments (5, "a"), the text becomes "CALL GetX(@p0,
            // @p1)"; for CommandType.Text, the text is used as given and has to refer to @p0, @p1
            // and so on itself.
            command.CommandText = type == CommandType.StoredProcedure ? "CALL " + text + "(" + names + ")" : text;
            command.Connection = transaction == null ? Open() : transactionConnection;
            command.Transaction = transaction;
            return command;
        }
    }
}
