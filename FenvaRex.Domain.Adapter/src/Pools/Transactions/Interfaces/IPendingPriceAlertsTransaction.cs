/*
 * Gives a pending transaction the price alerts aggregate that it carries to commit.
 */
using FenvaRex.Domain.Models.Interfaces.Aggregates;

namespace FenvaRex.Domain.Adapter.Pools.Transactions.Interfaces
{
    public interface IPendingPriceAlertsTransaction : Base.IPendingTransaction
    {
        IPriceAlertsAggregate PriceAlertsAggregate { get; }
    }
}
