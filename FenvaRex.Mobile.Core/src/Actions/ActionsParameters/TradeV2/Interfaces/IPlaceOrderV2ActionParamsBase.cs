using System;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums;

namespace FenvaRex.Mobile.Core.Actions.ActionsParameters.TradeV2.Interfaces
{
    /// <summary>
    /// What every V2 order placement takes: the market, the side, the size and the order type, under
    /// the transaction id its streamed change is matched by.
    /// </summary>
    public interface IPlaceOrderV2ActionParamsBase
    {
        IMarket Market { get; }

        Direction Direction { get; }

        decimal Quantity { get; }

        OrderV2Type OrderType { get; }

        Guid TransactionId { get; }

        /// <summary>
        /// The order's summary the ticket showed (its confirmation shows it too).
        /// </summary>
        FenvaRex.Mobile.Core.PresentationObjects.TradeV2.Interfaces.IOrderSummaryV2PO OrderSummaryPO { get; }
    }
}
