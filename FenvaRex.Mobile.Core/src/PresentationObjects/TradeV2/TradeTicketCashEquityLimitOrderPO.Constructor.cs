using FenvaRex.Domain.Enums;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Options.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.TradeV2.Interfaces;

namespace FenvaRex.Mobile.Core.PresentationObjects.TradeV2
{
    public partial class TradeTicketCashEquityLimitOrderPO
    {
        /// <summary>
        /// A limit order trades while the market is open or closed (it waits for its price).
        /// </summary>
        public TradeTicketCashEquityLimitOrderPO(string title, bool selected, ICashEquityOrderSummaryV2PO orderSummaryV2PO, StopLimitOrderServices services,
            IOrderExpirationTypeOption orderExpirationTypeOption)
            : base(title, selected, orderSummaryV2PO, services, orderExpirationTypeOption)
        {
            TransactionType = TransactionTypeV2.Limit;
            TradeableMarketStatuses = new[] { MarketStatusSummary.Normal, MarketStatusSummary.Closed };
        }
    }
}
