/*
 * Adds an items-updated event and a restart step to the pool lifecycle.
 */
using System;
using System.Threading.Tasks;

namespace FenvaRex.Domain.Pools.Interfaces
{
    public interface ITransactionsPool : IPool, ITasksSafeOperator
    {
        event EventHandler<EventArgs> ItemsUpdated;
        Task Restart();
    }
}
