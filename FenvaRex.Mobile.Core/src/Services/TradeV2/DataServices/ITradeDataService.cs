using FenvaRex.Mobile.Core.Enums.TradeV2;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Models.Interfaces.OrderRequestsV2;

namespace FenvaRex.Mobile.Core.Services.TradeV2.DataServices
{
    public interface ITradeDataService
    {
        /// <summary>
        /// The session type defaults to Normal; pass another value to place in a different trading
        /// session.
        /// </summary>
        Task<IPlaceOrderV2Response> PlaceTradeV2(
            ITradeRequestV2 tradeRequestV2,
            OrderV2SessionType orderV2SessionType = OrderV2SessionType.Normal,
            CancellationToken cancellationToken = default);

        /// <summary>
        /// Places a trade at a quoted price, with a request type of its own.
        /// </summary>
        Task<IPlaceOrderV2Response> TradeAgainstQuote(
            ITradeAgainstQuoteRequestV2 tradeRequestV2,
            CancellationToken cancellationToken = default);

        /// <summary>
        /// Places the ticket's order as a trade on its market, for the operator when one is given.
        /// </summary>
        Task<IPlaceOrderV2Response> PostOrderAsync(int? accountOperatorId, OrderRequestV2 orderRequest,
            CancellationToken cancellationToken = default);

        /// <summary>
        /// Places the ticket's order that closes a position, in the trading account's session.
        /// </summary>
        Task<IPlaceOrderV2Response> ClosePositionOrderAsync(int? accountOperatorId, OrderRequestV2 orderRequest,
            CancellationToken cancellationToken = default);
    }
}
