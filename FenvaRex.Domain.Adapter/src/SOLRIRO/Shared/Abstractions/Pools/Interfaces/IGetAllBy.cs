/*
 * Same pair as IGetAll, narrowed by a caller-given Predicate; each member takes the filter on its
 * own, so a caller passes the same one to both when the count should match the collection.
 */
using FenvaRex.Domain.Collections.Interfaces;
using System;
using System.Threading.Tasks;

namespace SOLRIRO.Shared.Abstractions.Pools.Interfaces
{
    public interface IGetAllBy<T>
    {
        Task<IReadOnlyObservableCollection<T>> GetAllBy(Predicate<T> filter);
        Task<int> GetCountBy(Predicate<T> filter);
    }
}
