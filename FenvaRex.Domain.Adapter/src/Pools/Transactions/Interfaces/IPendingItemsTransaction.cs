/*
 * A pending transaction that carries items grouped under integer keys, each key with its own list.
 */
using System.Collections.Generic;

namespace FenvaRex.Domain.Adapter.Pools.Transactions.Interfaces
{
    public interface IPendingItemsTransaction<T> : Base.IPendingTransaction
    {
        IDictionary<int, IList<T>> Items { get; }
    }
}
