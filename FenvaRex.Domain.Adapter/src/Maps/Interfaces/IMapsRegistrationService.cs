/*
 * Declares a service contract with two parameterless calls, Register and ClearAllMaps, neither
 * returning a value.
 */
using System.Runtime.CompilerServices;

namespace FenvaRex.Domain.Adapter.Maps.Interfaces
{
    public interface IMapsRegistrationService
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        void Register();

        [MethodImpl(MethodImplOptions.NoInlining)]
        void ClearAllMaps();
    }
}
