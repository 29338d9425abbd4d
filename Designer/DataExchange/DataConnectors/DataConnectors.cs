using System;
using System.IO;
using Quaretix.InShop.Designer.Modules;

namespace Quaretix.InShop.DataExchange.DataConnectors
{
    /// <summary>
    /// The settings of a connector to an accounting program: the folder of its configuration and
    /// its log folders (a run's protocol is kept in a folder named by the run's time,
    /// dd-MM-yyyy-HH-mm-ss, in LogFolder, later in OldLogFolder, either of them directly or in a
    /// folder of the month, MM-yyyy).
    /// </summary>
    public class DataConnectorSetuper
    {
        public string ConfigPath { get; set; }

        public string LogFolder
        {
            get { return Path.Combine(ConfigPath, "Log"); }
        }

        public string OldLogFolder
        {
            get { return Path.Combine(ConfigPath, "OldLog"); }
        }
    }

    /// <summary>
    /// Puts a connector's setuper in place.
    /// </summary>
    public static class DataConnectorDeployer
    {
        /// <summary>
        /// The folder of the connector's configuration: DataConnectors\&lt;connector&gt; in the
        /// user's application data.
        /// </summary>
        public static string GetConfigPath(Type connectorType)
        {
            return Path.Combine(Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "InShop"), "DataConnectors"), connectorType.Name);
        }

        /// <summary>
        /// The connector's setuper over its configuration folder, which is created where it is
        /// missing.
        /// </summary>
        public static T Deploy<T>(Type connectorType) where T : DataConnectorSetuper, new()
        {
            T setuper = new T();
            setuper.ConfigPath = GetConfigPath(connectorType);
            Directory.CreateDirectory(setuper.ConfigPath);
            return setuper;
        }
    }

    /// <summary>
    /// The designer's side of a connector to an accounting program.
    /// </summary>
    public abstract class DataConnectorManager
    {
        protected DataConnectorManager(DesignerInfrastructure infrastructure)
        {
            Infrastructure = infrastructure;
        }

        protected DesignerInfrastructure Infrastructure { get; private set; }

        /// <summary>
        /// The accounting program is reachable, so its exchange can run.
        /// </summary>
        public abstract bool IsConnected();
    }
}
