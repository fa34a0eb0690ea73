using System;
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Enums;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Enums.TradeV2;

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
            /// A request for quote is the RFQ transaction; any other change is an order's.
            /// </summary>
            public TransactionTypeV2 TransactionTypeV2 =>
                change.ExecutionPolicyType == ExecutionPolicyType.RequestForQuote ? TransactionTypeV2.Rfq : TransactionTypeV2.Order;

            public bool OrderIsCancelled => change.StatusId == OrderStatus.Cancelled;

            /// <summary>
            /// A resting (limit or stop) order's change belongs to a pending-order session, any other to a normal one.
            /// </summary>
            public bool ChangeInvolvesDifferentSessionType(OrderV2SessionType sessionType) =>
                (change.OrderTypeId == SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums.OrderV2Type.Market
                    ? OrderV2SessionType.Normal
                    : OrderV2SessionType.PendingOrder) != sessionType;
        }
    }
}
