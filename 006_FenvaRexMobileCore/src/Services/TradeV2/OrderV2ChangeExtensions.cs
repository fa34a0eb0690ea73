using System;
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Enums;
using FenvaRex.Mobile.Core.Enums;

namespace FenvaRex.Mobile.Core.Services.TradeV2
{
    /// <summary>
    /// What the V2 handlers read off a streamed order change.
    /// </summary>
    public static class OrderV2ChangeExtensions
    {
        extension(OrderV2Change change)
        {
            public bool IsPendingOrder => change.StatusId == OrderStatus.Pending;

            public Guid? GetTransactionId => change.TransactionId;

            /// <summary>
            /// The request the order was first placed with.
            /// </summary>
            public Guid? OrderTransactionId => change.RequestId;

            public long Id => change.OrderId;

            public decimal? Price => change.TriggerPrice;

            /// <summary>
            /// A request for quote is the RFQ transaction; otherwise the order's type names it.
            /// </summary>
            public TransactionTypeV2 TransactionTypeV2 =>
                change.ExecutionPolicyType == ExecutionPolicyType.RequestForQuote ? TransactionTypeV2.Rfq
                : change.OrderTypeId == SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums.OrderV2Type.Limit ? TransactionTypeV2.Limit
                : change.OrderTypeId == SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums.OrderV2Type.Stop ? TransactionTypeV2.Stop
                : TransactionTypeV2.Market;
        }
    }
}
