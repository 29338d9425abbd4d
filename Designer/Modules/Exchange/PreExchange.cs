using System;
using Quaretix.InShop.DataExchange;

namespace Quaretix.InShop.Designer.Modules.Exchange
{
    /// <summary>
    /// The parameters of an exchange as ExchangeProps sets them. The agendas are bits: 1
    /// catalogue, 2 customers, 4 web configuration, 8 settings, 16 orders.
    /// </summary>
    public class PreExchange
    {
        public EnumExchangeMethod ExchangeMethod { get; set; }

        /// <summary>
        /// The agendas to move.
        /// </summary>
        public int SyncAgend { get; set; }

        /// <summary>
        /// The agendas that ExchangeProps.InitForm ticks: the same bits as SyncAgend.
        /// </summary>
        public int ExchangeTypeNum
        {
            get { return SyncAgend; }
            set { SyncAgend = value; }
        }

        /// <summary>
        /// 0 all rows, 1 the rows changed since the agenda's last exchange, 2 the rows changed
        /// since DateFrom.
        /// </summary>
        public int ExchangeMode { get; set; }

        public DateTime DateFrom { get; set; }

        /// <summary>
        /// ExchangeProps.InitForm offers the choice "from date".
        /// </summary>
        public bool SelectDateFrom { get; set; }

        /// <summary>
        /// Customers and orders that the designer has already: 0 take the server's, otherwise
        /// keep the designer's.
        /// </summary>
        public int CheckImportCustAndOrders { get; set; }

        /// <summary>
        /// The SQL file system's files (images, stylesheets) move too.
        /// </summary>
        public bool WithFiles { get; set; }

        /// <summary>
        /// Downloading all rows, the designer's rows of the agendas are deleted first.
        /// </summary>
        public bool RewriteAllOnClient { get; set; }

        /// <summary>
        /// Uploading all rows, the server's rows of the agendas are deleted first.
        /// </summary>
        public bool RewriteAllOnServer { get; set; }

        /// <summary>
        /// Update the stock by the orders. The shop's tables keep no stock, so there is nothing
        /// to update.
        /// </summary>
        public bool UpdateStoreCount { get; set; }

        /// <summary>
        /// After the exchange, the newsletter is sent; ShowPreview shows it first.
        /// </summary>
        public bool SendNewsLetter { get; set; }

        public bool ShowPreview { get; set; }
    }
}
