// Stand-in for the connector between the shop and the accounting program Pohoda, a Windows
// program that cannot run here. It holds only what the designer's scheduler calls: the
// connector's type (its configuration folder is named after it), its setuper (the log folders
// of its runs) and its manager, which reports the program as not connected.
using Quaretix.InShop.DataExchange.DataConnectors;
using Quaretix.InShop.Designer.Modules;

namespace Quaretix.InShop.PohodaConnectors
{
    /// <summary>
    /// The connector to Pohoda (stand-in: it exchanges nothing).
    /// </summary>
    public class PohodaConnector
    {
    }

    /// <summary>
    /// The connector's settings: its configuration and log folders.
    /// </summary>
    public class PohodaSetuper : DataConnectorSetuper
    {
    }
}

namespace Quaretix.InShop.DataExchange.DataConnectors.Pohoda
{
    /// <summary>
    /// The designer's side of the connector to Pohoda (stand-in).
    /// </summary>
    public class PohodaConnectorManager : DataConnectorManager
    {
        public PohodaConnectorManager(DesignerInfrastructure infrastructure) : base(infrastructure)
        {
        }

        /// <summary>
        /// Pohoda does not run on this machine, so the connector is never connected.
        /// </summary>
        public override bool IsConnected()
        {
            return false;
        }
    }
}
