using FenvaRex.Domain.Enums;
using FenvaRex.Mobile.Core.Actions.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Factories.Transactions.Interfaces;
using FenvaRex.Mobile.Core.Options.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.TradeV2.Interfaces;
using FluentValidation;

namespace FenvaRex.Mobile.Core.PresentationObjects.TradeV2
{
    public partial class TradeTicketCashEquityLimitOrderPO
    {
        /// <summary>
        /// A limit order trades while the market is open or closed (it waits for its price).
        /// </summary>
        public TradeTicketCashEquityLimitOrderPO(string title, bool selected, ICashEquityOrderSummaryV2PO orderSummaryV2PO,
            IPlaceStopLimitOrderV2Action placeStopLimitOrderV2Action, IUpdateStopLimitOrderV2Action updateStopLimitOrderV2Action,
            ICancelStopLimitOrderV2Action cancelStopLimitOrderV2Action, IRequestV2SimulationStopLimitOrderAction requestV2SimulationStopLimitOrderAction,
            ICashEquityOrderSummaryV2Factory orderSummaryFactory, IValidator validator, IOrderExpirationTypeOption orderExpirationTypeOption)
            : base(title, selected, orderSummaryV2PO, placeStopLimitOrderV2Action, updateStopLimitOrderV2Action, cancelStopLimitOrderV2Action,
                requestV2SimulationStopLimitOrderAction, orderSummaryFactory, validator, orderExpirationTypeOption)
        {
            TransactionType = TransactionTypeV2.Limit;
            TradeableMarketStatuses = new[] { MarketStatusSummary.Normal, MarketStatusSummary.Closed };
        }
    }
}
