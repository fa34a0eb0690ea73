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
        /// <summary>
        /// Starts refreshing the FX rates periodically; a running loop is not started twice.
        /// </summary>
        Task ExecuteLoop();

        [MethodImpl(MethodImplOptions.NoInlining)]
        /// <summary>
        /// Stops the loop and refreshes once more without the cache.
        /// </summary>
        Task StopLoop();
    }
}
