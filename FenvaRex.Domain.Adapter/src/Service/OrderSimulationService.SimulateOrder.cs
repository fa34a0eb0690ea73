/*
 * Builds a new-trade request from the market id, direction and quantity, sends it to the
 * simulate-trade endpoint with the caller's cancellation token, and maps any reply into the domain
 * response type.
 */
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Enums;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Request;
using ISimulateTradeOrderResponse = FenvaRex.Domain.Models.Interfaces.ISimulateTradeOrderResponse;

namespace FenvaRex.Domain.Adapter.Service
{
    public partial class OrderSimulationService
    {
        /// <summary>
        /// The server simulates the trade on the user's current trading account; no reply gives none.
        /// </summary>
        public async Task<ISimulateTradeOrderResponse> SimulateOrder(string marketId, Direction direction, decimal? quantity, CancellationToken ct = default)
        {
            // int.Parse throws on a non-numeric market id before anything is sent; Direction.Buy
            // goes out as "buy", and a null quantity is sent as 0.
            var model = new NewTradeOrderRequestDTO
            {
                MarketId = int.Parse(marketId),
                Direction = direction.ToString().ToLowerInvariant(),
                Quantity = quantity ?? 0
            };

            var response = await _simulateTradesAndOrdersEndpoint.SimulateTrade(model, ct);
            return response is null ? null : _mapper.Map<ISimulateTradeOrderResponse>(response);
        }
    }
}
