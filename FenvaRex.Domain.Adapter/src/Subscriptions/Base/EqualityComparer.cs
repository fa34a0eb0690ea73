using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace FenvaRex.Domain.Adapter.Subscriptions.Base
{
    /// <summary>
    /// Subscribers are told apart by reference, so equivalent entities sharing a stream are each
    /// kept.
    /// </summary>
    public class EqualityComparer<T> : IEqualityComparer<T>
    {
        public bool Equals(T x, T y) => ReferenceEquals(x, y);

        public int GetHashCode(T obj) => RuntimeHelpers.GetHashCode(obj);
    }
}
