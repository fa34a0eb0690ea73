/*
 * Gives a pending transaction the smart signals aggregate that it carries to commit.
 */
using FenvaRex.Domain.Models.Interfaces.Aggregates;

namespace FenvaRex.Domain.Adapter.Pools.Transactions.Interfaces
{
    public interface IPendingSmartSignalsTransaction : Base.IPendingTransaction
    {
        ISmartSignalsAggregate SmartSignalsAggregate { get; }
    }
}
