using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.PresentationObjects.Trade.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;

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

        /// <summary>
        /// The price the server offered instead of the one asked (a requote); null when it made no offer.
        /// </summary>
        decimal? TradeResponsePrice { get; set; }

        /// <summary>
        /// Drops the offer and the screen's last update failure, so the screen asks again at its own price.
        /// </summary>
        Task RevertToOfferAndHandleLastUpdateExceptionAsync(IOrderViewModel orderViewModel);

        /// <summary>
        /// The offer stands for a while: when it lapses the screen is back at its own price.
        /// </summary>
        void StartOfferCountDown(IOrderViewModel orderViewModel);
    }
}
