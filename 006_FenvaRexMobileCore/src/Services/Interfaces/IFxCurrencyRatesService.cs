using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace FenvaRex.Mobile.Core.Services.Interfaces
{
    /// <summary>
    /// CancelInitializationAndTimer stops both the pending load and any periodic refresh.
    /// </summary>
    public interface IFxCurrencyRatesService
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task InitializeCurrencyRates();

        [MethodImpl(MethodImplOptions.NoInlining)]
        Task CancelInitializationAndTimer();
    }
}
