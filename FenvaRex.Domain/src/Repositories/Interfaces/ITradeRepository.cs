/*
 * The contract for sending trades. PlaceTrade, UpdateTrade and ClosePosition take the older
 * request types and return ITradeOrder. PlaceTradeV2, PlaceRfqOrderV2 and TradeAgainstQuote take
 * V2 requests and return IPlaceOrderResponse, and each accepts a cancellation token.
 */
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.Interfaces.OrderRequestsV2;

namespace FenvaRex.Domain.Repositories.Interfaces
{
    public interface ITradeRepository
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<ITradeOrder> PlaceTrade(ITradeRequest tradeRequest);

        /// <summary>
        /// The token defaults to CancellationToken.None, so a caller that passes nothing cannot
        /// cancel the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<IPlaceOrderResponse> PlaceTradeV2(ITradeRequestV2 tradeRequest, CancellationToken cancellationToken = default);

        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<ITradeOrder> UpdateTrade(IUpdateTradeRequest updateTradeRequest);

        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<ITradeOrder> ClosePosition(IClosePositionRequest closePositionRequest);

        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<IPlaceOrderResponse> PlaceRfqOrderV2(IRfqOrderRequestV2 rfqOrderRequestV2, CancellationToken cancellationToken = default);

        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<IPlaceOrderResponse> TradeAgainstQuote(ITradeAgainstQuoteRequestV2 tradeAgainstQuoteRequestV2, CancellationToken cancellationToken = default);
    }
}
