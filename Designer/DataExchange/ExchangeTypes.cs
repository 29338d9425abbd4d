using System;

namespace Quaretix.InShop.DataExchange
{
    /// <summary>
    /// What an exchange with the shop on the server does: SYNC both ways, DOWNLOAD from the
    /// server, UPLOAD to it; the newsletter: SendNewMailing records and sends a new mailing,
    /// CancelMailing finishes an interrupted one, SendMailingConfigAndPreview sends the
    /// newsletter's settings and texts and shows the message it would send.
    /// </summary>
    public enum EnumExchangeMethod
    {
        SYNC,
        DOWNLOAD,
        UPLOAD,
        SendNewMailing,
        CancelMailing,
        SendMailingConfigAndPreview
    }

    /// <summary>
    /// How an exchange ended: PartiallyCompleted when it was stopped after some of its work was
    /// done (some agendas moved, a mailing sent to some recipients).
    /// </summary>
    public enum EnumFinishState
    {
        Success,
        ExchangeCancel,
        Failure,
        PartiallyCompleted
    }

    /// <summary>
    /// The state of a newsletter mailing (EXCH_Mailings.State); a state lower than
    /// SendingFinishedAndWaitingForCompleting is a mailing not yet sent to all its recipients.
    /// </summary>
    public enum EnumMailMessageStatuses
    {
        Created = 0,
        Sending = 1,
        SendingFinishedAndWaitingForCompleting = 2,
        Completed = 3
    }

    /// <summary>
    /// The result that ExchangeClientControl hands its OnCompletedAction: how the exchange ended
    /// and the error of a failure.
    /// </summary>
    public class ResultData
    {
        public EnumFinishState Result { get; set; }

        public Exception Error { get; set; }
    }

    /// <summary>
    /// The shop on the server is busy: a mailing there is not finished.
    /// </summary>
    public class ERemoteExchangeRunning : Exception
    {
        public ERemoteExchangeRunning(string message) : base(message) { }
    }

    /// <summary>
    /// Another exchange of this program is running.
    /// </summary>
    public class ELocalExchangeRunning : Exception
    {
        public ELocalExchangeRunning(string message) : base(message) { }
    }
}
