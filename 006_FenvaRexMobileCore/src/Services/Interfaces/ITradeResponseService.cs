using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.PresentationObjects.Trade.Interfaces;

namespace FenvaRex.Mobile.Core.Services.Interfaces
{
    /// <summary>
    /// TryGetResponseError follows the Try pattern: it returns false, and error carries no failure,
    /// when the response is a success.
    /// </summary>
    public interface ITradeResponseService
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        bool TryGetResponseError(ITradeOrder response, OrderType type, out ITradeErrorPO error);

        /// <summary>
        /// Records a successful trade. The original quantity is passed separately from the
        /// response.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task SaveSuccessfulResult(ITradeOrder response, decimal? originalTradeQuantity, int marketId, State state);
    }
}
