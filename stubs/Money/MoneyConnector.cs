// Stand-in for the connector between the shop and the accounting program Money, a Windows
// program that cannot run here. It holds only what the designer's scheduler calls: the
// connector's type (its configuration folder is named after it), its setuper (the log folders
// of its runs) and its manager, which reports the program as not connected.
using Quaretix.InShop.DataExchange.DataConnectors;
using Quaretix.InShop.Designer.Modules;

namespace Quaretix.InShop.MoneyConnectors
{
    /// <summary>
    /// The connector to Money (stand-in: it exchanges nothing).
    /// </summary>
    public class MoneyConnector
    {
    }

    /// <summary>
    /// The connector's settings: its configuration and log folders.
    /// </summary>
    public class MoneySetuper : DataConnectorSetuper
    {
    }
}

namespace Quaretix.InShop.DataExchange.DataConnectors.Money
{
    /// <summary>
    /// The designer's side of the connector to Money (stand-in).
    /// </summary>
    public class MoneyConnectorManager : DataConnectorManager
    {
        public MoneyConnectorManager(DesignerInfrastructure infrastructure) : base(infrastructure)
        {
        }

        /// <summary>
        /// Money does not run on this machine, so the connector is never connected.
        /// </summary>
        public override bool IsConnected()
        {
            return false;
        }
    }
}
