/*
 * Declares a pool of smart signals that adds the shared pool lifecycle and generic lookup
 * interfaces to a fetch from an optional long starting point and a call to empty the pool.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Domain.Pools.Interfaces
{
    public interface ISmartSignalsPool : IPool, ITasksSafeOperator,
        IGetAll<ISmartSignal>, IGetById<ISmartSignal>, IGetAllBy<ISmartSignal>
    {
        Task<IList<ISmartSignal>> GetSmartSignals(long? from = null);
        Task EmptyPool();
    }
}
