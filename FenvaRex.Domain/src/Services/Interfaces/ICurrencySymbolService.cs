/*
 * Maps an ISO currency code to its display symbol, or to a shorter symbol when one exists. Clear
 * resets whatever the implementation holds.
 */
using System.Runtime.CompilerServices;

namespace FenvaRex.Domain.Services.Interfaces
{
    public interface ICurrencySymbolService
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        string GetSymbol(string isoCode);

        [MethodImpl(MethodImplOptions.NoInlining)]
        string GetShortSymbolIfAvailable(string isoCode);

        [MethodImpl(MethodImplOptions.NoInlining)]
        void Clear();
    }
}
