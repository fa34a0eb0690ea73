using System;

namespace SOLRIRO.Shared.Abstractions.Pools.Interfaces
{
    /// <summary>
    /// A pool whose events are observed through Subscribe.
    /// </summary>
    public interface IRxPool<out TEvent> : IObservable<TEvent>
    {
    }
}
