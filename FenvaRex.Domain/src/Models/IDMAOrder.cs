/*
 * Describes an order with client and internal order IDs, a trading account, an optional expiry in
 * milliseconds, a status and an execution type. It also subscribes to its market's price changes,
 * exposing them as distance changes with market status, and can tell whether another order is
 * subscription-equivalent.
 */
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Interfaces;
using FenvaRex.Domain.Models.Base;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.Interfaces.Base;
using FenvaRex.Domain.Models.Subscriptions.Base;

namespace FenvaRex.Domain.Models
{
    public interface IDMAOrder :
        IOrder,
        ITransactionResultBase<DistanceChangeWithMarketStatus>,
        ISubscriptionWrapper<IMarket, PriceChange, DistanceChangeWithMarketStatus>,
        ISubscriptionEquivalentComparer<IOrder>
    {
        string ClientOrderId { get; }
        string InternalOrderId { get; }
        int TradingAccountId { get; }
        long? ExpireTimeMs { get; }
        DMAOrderStatus DMAOrderStatus { get; }
        DMAExecType ExecType { get; }
    }
}
