namespace FenvaRex.Domain.Pools.Interfaces
{
    using System.Runtime.CompilerServices;
    using System.Threading.Tasks;

    /// <summary>
    /// Provides entity methods for getting by id.
    /// </summary>
    public interface IGetById<T>
    {
        /// <summary>
        /// Returns the entity with the given id.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<T> Get(int id);
    }
}
