/*
 * Declares a single-method contract, Register, for a map to implement.
 */
using System.Runtime.CompilerServices;

namespace FenvaRex.Domain.Adapter.Maps.Interfaces
{
    public interface IMap
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        void Register();
    }
}
