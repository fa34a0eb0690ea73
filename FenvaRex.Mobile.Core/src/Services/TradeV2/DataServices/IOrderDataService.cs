/*
 * Declares the create, update and cancel calls for V2 stop-limit orders. Each call takes its own
 * request type, returns an IPlaceOrderV2Response and accepts an optional cancellation token.
 */
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Models.Interfaces.OrderRequestsV2;

namespace FenvaRex.Mobile.Core.Services.TradeV2.DataServices
{
    public interface IOrderDataService
    {
        Task<IPlaceOrderV2Response> PlaceStopLimitOrderV2(IStopLimitOrderCreateRequestV2 request, CancellationToken cancellationToken = default);

        Task<IPlaceOrderV2Response> UpdateStopLimitOrderV2(IStopLimitOrderUpdateRequestV2 request, CancellationToken cancellationToken = default);

        Task<IPlaceOrderV2Response> CancelStopLimitOrderV2(IStopLimitOrderCancelRequestV2 request, CancellationToken cancellationToken = default);
    }
}
