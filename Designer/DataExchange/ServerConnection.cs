using System;
using System.Configuration;
using System.Data.Common;
using Quaretix.InShop.DBEngine;
using Quaretix.InShop.Designer.Modules;

namespace Quaretix.InShop.DataExchange
{
    /// <summary>
    /// How the designer reaches the shop on the server: the database of the connection string
    /// "ShopServer" of the program's configuration (the server's address and database), logged
    /// in with the server user and password of the connection settings (Config/config.xml,
    /// section Shop.Connection.&lt;WarehouseIndex&gt;, as the first-run wizard writes them).
    /// The settings are read once; Refresh takes up changed ones.
    /// </summary>
    public static class ServerConnection
    {
        private const string SERVER_UID = "ServerUser";
        private const string SERVER_PWD = "ServerPassword";
        private const string WWW_ADDRESS = "WWWAddress";

        private static string serverConnectionString;
        private static string connectionString;

        /// <summary>
        /// The connection string that points at the server's database (user and password aside);
        /// by default "ShopServer" of the program's configuration.
        /// </summary>
        public static string ServerConnectionString
        {
            get
            {
                if (serverConnectionString == null)
                {
                    ConnectionStringSettings settings = ConfigurationManager.ConnectionStrings["ShopServer"];
                    serverConnectionString = settings == null ? string.Empty : settings.ConnectionString;
                }
                return serverConnectionString;
            }
            set { serverConnectionString = value; Refresh(); }
        }

        private static string Section(DesignerInfrastructure infrastructure)
        {
            return "Shop.Connection." + infrastructure.WarehouseIndex.ToString();
        }

        /// <summary>
        /// The settings name the server, its user and password, and the program knows where the
        /// server's database is.
        /// </summary>
        public static bool SettingsComplete(DesignerInfrastructure infrastructure)
        {
            string section = Section(infrastructure);
            return infrastructure.ConfigManager != null && infrastructure.ConfigManager.SectionExists(section)
                && !string.IsNullOrEmpty(infrastructure.ConfigManager.ReadValue(section, WWW_ADDRESS))
                && !string.IsNullOrEmpty(infrastructure.ConfigManager.ReadValue(section, SERVER_UID))
                && !string.IsNullOrEmpty(infrastructure.ConfigManager.ReadValue(section, SERVER_PWD))
                && !string.IsNullOrEmpty(ServerConnectionString);
        }

        /// <summary>
        /// The shop's address on the web (WWWAddress of the settings); empty without settings.
        /// </summary>
        public static string WWWAddress(DesignerInfrastructure infrastructure)
        {
            return (infrastructure.ConfigManager == null ? null : infrastructure.ConfigManager.ReadValue(Section(infrastructure), WWW_ADDRESS)) ?? string.Empty;
        }

        /// <summary>
        /// Forgets the settings read, so the next connection reads them again.
        /// </summary>
        public static void Refresh()
        {
            connectionString = null;
        }

        /// <summary>
        /// The server's database engine; throws when the settings are incomplete (the message
        /// says so).
        /// </summary>
        public static DbEngine Open(DesignerInfrastructure infrastructure)
        {
            if (connectionString == null)
            {
                if (!SettingsComplete(infrastructure))
                    throw new InvalidOperationException(infrastructure.LanguageManager.GetString(4400));
                string section = Section(infrastructure);
                DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
                builder.ConnectionString = ServerConnectionString;
                builder["User ID"] = infrastructure.ConfigManager.ReadValue(section, SERVER_UID);
                builder["Password"] = infrastructure.ConfigManager.ReadValue(section, SERVER_PWD);
                connectionString = builder.ConnectionString;
            }
            return new DbEngine(connectionString);
        }

        /// <summary>
        /// Connects to the server's database and reads its time, so a wrong address, user or
        /// password throws here.
        /// </summary>
        public static DateTime Test(DesignerInfrastructure infrastructure)
        {
            return Convert.ToDateTime(Open(infrastructure).ExecuteScalar(System.Data.CommandType.Text, "SELECT NOW()"));
        }
    }
}
