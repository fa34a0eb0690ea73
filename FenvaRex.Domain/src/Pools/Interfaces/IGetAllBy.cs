/*
 * Filtered reads: returns a read-only observable collection of the items a predicate accepts, or
 * only their count, both asynchronously.
 */
namespace FenvaRex.Domain.Pools.Interfaces
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Threading.Tasks;

    using Domain.Collections.Interfaces;

    public interface IGetAllBy<T>
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<IReadOnlyObservableCollection<T>> GetAllBy(
            Predicate<T> filter);

        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<int> GetCountBy(
            Predicate<T> filter);
    }
}
