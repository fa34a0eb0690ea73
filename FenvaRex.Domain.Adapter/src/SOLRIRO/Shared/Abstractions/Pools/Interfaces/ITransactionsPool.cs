/*
 * A restartable pool that also raises ItemsUpdated, a plain EventArgs event that carries no data.
 */
using System;

namespace SOLRIRO.Shared.Abstractions.Pools.Interfaces
{
    public interface ITransactionsPool : IRestartablePool
    {
        event EventHandler<EventArgs> ItemsUpdated;
    }
}
