// Stand-in for the connector between the shop and the accounting program Money S5, a Windows
// program that cannot run here. It holds only what the designer's scheduler calls: the
// connector's type (its configuration folder is named after it), its setuper (the log folders
// of its runs) and its manager, which reports the program as not connected.
using Quaretix.InShop.DataExchange.DataConnectors;
using Quaretix.InShop.Designer.Modules;

namespace Quaretix.InShop.MoneyS5Connectors
{
    /// <summary>
    /// The connector to Money S5 (stand-in: it exchanges nothing).
    /// </summary>
    public class MoneyS5Connector
    {
    }

    /// <summary>
    /// The connector's settings: its configuration and log folders.
    /// </summary>
    public class MoneyS5Setuper : DataConnectorSetuper
    {
    }
}

namespace Quaretix.InShop.DataExchange.DataConnectors.MoneyS5
{
    /// <summary>
    /// The designer's side of the connector to Money S5 (stand-in).
    /// </summary>
    public class MoneyS5ConnectorManager : DataConnectorManager
    {
        public MoneyS5ConnectorManager(DesignerInfrastructure infrastructure) : base(infrastructure)
        {
        }

        /// <summary>
        /// Money S5 does not run on this machine, so the connector is never connected.
        /// </summary>
        public override bool IsConnected()
        {
            return false;
        }
    }
}
