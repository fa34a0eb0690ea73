/*
 * Async contract for the whole set of T as a read-only observable collection, plus an async count
 * of it.
 */
using FenvaRex.Domain.Collections.Interfaces;
using System.Threading.Tasks;

namespace SOLRIRO.Shared.Abstractions.Pools.Interfaces
{
    public interface IGetAll<T>
    {
        Task<IReadOnlyObservableCollection<T>> GetAll();
        Task<int> GetCount();
    }
}
