/*
 * A pending transaction that carries a single margin value.
 */
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Domain.Adapter.Pools.Transactions.Interfaces
{
    public interface IPendingMarginTransaction : Base.IPendingTransaction
    {
        IMargin Margin { get; }
    }
}
