/*
 * Takes IClearable caches through Register, and offers a single Clear operation alongside it.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Storages;

namespace FenvaRex.Domain.Adapter.Service.Interfaces
{
    public interface IClearCachesService
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        void Register(IClearable clearableCache);

        [MethodImpl(MethodImplOptions.NoInlining)]
        void Clear();
    }
}
