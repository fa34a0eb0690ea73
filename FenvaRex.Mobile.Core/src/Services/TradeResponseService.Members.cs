/*
 * Turns a placed order's reply into either no error or a TradeErrorPO, using the localization
 * provider. On success it also feeds the analytics service and refreshes the preferred market
 * quantities.
 */
using System.Threading.Tasks;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Constants.Warnings;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.PresentationObjects.Trade;
using FenvaRex.Mobile.Core.PresentationObjects.Trade.Interfaces;

namespace FenvaRex.Mobile.Core.Services
{
    /// <summary>
    /// The members of ITradeResponseService: the server's reply is an error unless it accepted or
    /// opened the order; a success is tracked and the preferred quantities are reloaded.
    /// </summary>
    public partial class TradeResponseService
    {
        public bool TryGetResponseError(ITradeOrder response, OrderType type, out ITradeErrorPO error)
        {
            // The raw Status is cast to OrderStatus; only Accepted and Open count as success.
            var status = (OrderStatus)response.Status;
            if (status == OrderStatus.Accepted || status == OrderStatus.Open)
            {
                error = null;
                return false;
            }

            // The title is the localized order error. The detail falls back from the reason
            // description to the translated reason, then to the translated status.
            error = new TradeErrorPO(_localizationProvider[SharedErrorMessages.OrderError],
                response.InstructionStatusReasonDescription ?? response.InstructionStatusReasonTranslated ?? response.StatusTranslated,
                TradeErrorType.OrderPlacementFailed);
            return true;
        }

        public Task SaveSuccessfulResult(ITradeOrder response, decimal? originalTradeQuantity, int marketId, State state)
        {
            // The state and trade information are set first, so they are in place when the
            // successful trade is tracked.
            _analyticsService.SetCurrentOrderState(state);
            _analyticsService.SetTradeInformation(originalTradeQuantity, marketId);
            _analyticsService.TrackSuccessfulTrade();
            _preferredMarketQuantityService.UpdateInvestingClientServicePreferred();
            // All steps run synchronously; the task is already complete.
            return Task.CompletedTask;
        }
    }
}
