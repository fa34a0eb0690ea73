/*
 * Asynchronously gets a single T with no arguments; the pools combine it with richer lookups.
 */
namespace FenvaRex.Domain.Pools.Interfaces
{
    using System.Runtime.CompilerServices;
    using System.Threading.Tasks;

    public interface IGet<T>
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<T> Get();
    }

}
