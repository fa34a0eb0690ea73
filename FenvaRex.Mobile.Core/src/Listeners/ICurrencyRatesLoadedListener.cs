/*
 * Declares a no-argument callback for when currency rates have loaded.
 */
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Listeners
{
    public interface ICurrencyRatesLoadedListener
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        void OnCurrencyRatesLoaded();
    }
}
