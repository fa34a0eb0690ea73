/*
 * Runs trade requests as simulations. SimulateTrade and SimulateOrder return
 * ISimulateTradeOrderResponse, from either a full trade request or just a market, direction and
 * quantity. The V2 pair returns IPlaceOrderResponse, the same type that the V2 placements in
 * ITradeRepository return.
 */
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Inputs.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.Interfaces.OrderRequestsV2;

namespace FenvaRex.Domain.Services.Interfaces
{
    public interface IOrderSimulationService
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<ISimulateTradeOrderResponse> SimulateTrade(ITradeRequest tradeRequest, CancellationToken ct = default);

        /// <summary>
        /// Simulates a trade of the quantity (none: no quantity) on the market with the given id.
        /// </summary>
        Task<ISimulateTradeOrderResponse> SimulateOrder(string marketId, Domain.Enums.Direction direction, decimal? quantity, CancellationToken ct = default);

        /// <summary>
        /// SimulateTradeV2 takes a plain V2 trade request. SimulateOrderV2 takes a stop or limit
        /// order request. Both calls can be cancelled through the token.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<IPlaceOrderResponse> SimulateTradeV2(ITradeRequestV2 tradeRequest, CancellationToken cancellationToken = default);

        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<IPlaceOrderResponse> SimulateOrderV2(IStopLimitOrderCreateRequestV2 stopLimitOrderRequest, CancellationToken cancellationToken = default);
    }
}
