using System.Collections.Generic;
using FenvaRex.Domain.Interfaces;

namespace FenvaRex.Domain.Adapter.Subscriptions.Base
{
    /// <summary>
    /// Entities are equal when they would produce the same subscription; all share one hash, so
    /// equality alone decides.
    /// </summary>
    public class SubscriptionEquivalenceComparer<T> : IEqualityComparer<T>
        where T : ISubscriptionEquivalentComparer<T>
    {
        public bool Equals(T x, T y) => ReferenceEquals(x, y) || x != null && y != null && x.IsSubscriptionEquivalent(y);

        public int GetHashCode(T obj) => 0;
    }
}
