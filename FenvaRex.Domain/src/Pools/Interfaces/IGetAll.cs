namespace FenvaRex.Domain.Pools.Interfaces
{
    using System.Runtime.CompilerServices;
    using System.Threading.Tasks;

    using Domain.Collections.Interfaces;

    /// <summary>
    /// Provides entity methods for getting all values.
    /// </summary>
    public interface IGetAll<T>
    {
        /// <summary>
        /// Returns all items as a read-only observable collection.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<IReadOnlyObservableCollection<T>> GetAll();

        /// <summary>
        /// Number of items, without building the collection.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<int> GetCount();
    }
}
