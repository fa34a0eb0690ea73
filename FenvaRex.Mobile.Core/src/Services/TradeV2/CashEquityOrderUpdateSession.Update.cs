using System;
using FenvaRex.Mobile.Core.Enums.TradeV2;

namespace FenvaRex.Mobile.Core.Services.TradeV2
{
    /// <summary>
    /// The update session's own state: its id and type, when it started, and what the streamed changes told of
    /// the amend.
    /// </summary>
    public partial class CashEquityOrderUpdateSession
    {
        public Guid SessionId { get; set; }

        public OrderV2SessionType SessionType { get; set; }

        public DateTime SessionCreatedDateTime { get; set; }

        /// <summary>
        /// Set once the system has changed the order the user amended.
        /// </summary>
        public bool ReceivedSysMessageCashEquity { get; set; }

        public DeliveryStatus DeliveryStatus { get; set; }
    }
}
