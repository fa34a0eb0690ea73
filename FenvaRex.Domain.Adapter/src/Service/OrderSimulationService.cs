/*
 * Requests simulated trades and orders: each method maps a domain request to an endpoint DTO,
 * calls a remote endpoint and maps the reply back to a domain response interface. SimulateTrade
 * uses the dedicated simulation endpoint and rejects a null reply. The two V2 methods share the
 * order placement endpoint and one request DTO type, and set its Simulation flag before sending.
 * The class keeps no state beyond its injected dependencies, so calls do not depend on each other
 * or on call order.
 */
using MapsterMapper;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Extensions;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.Interfaces.OrderRequestsV2;
using FenvaRex.Domain.Services.Interfaces;
using SOLRIRO.FenvaRex.Common;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Request;
using IPlaceOrderResponse = FenvaRex.Domain.Models.Interfaces.IPlaceOrderResponse;
using ISimulateTradeOrderResponse = FenvaRex.Domain.Models.Interfaces.ISimulateTradeOrderResponse;
using static FenvaRex.Domain.Adapter.Common.Localization;
using FenvaRex.Domain.Adapter.Common.Exceptions;

namespace FenvaRex.Domain.Adapter.Service
{
    public partial class OrderSimulationService : IOrderSimulationService
    {
        /// <summary>
        /// Only SimulateTrade uses this endpoint.
        /// </summary>
        private readonly ISimulateTradesAndOrdersEndpoint _simulateTradesAndOrdersEndpoint;
        /// <summary>
        /// Used by both V2 methods, which make it simulate through the DTO's Simulation flag.
        /// </summary>
        private readonly ITradesAndOrdersEndpoint _tradesAndOrdersEndpoint;
        private readonly IMapper _mapper;

        public OrderSimulationService(
             ISimulateTradesAndOrdersEndpoint simulateTradesAndOrdersEndpoint
            ,ITradesAndOrdersEndpoint tradesAndOrdersEndpoint
            , IMapper mapper)
        {
            _simulateTradesAndOrdersEndpoint = simulateTradesAndOrdersEndpoint;
            _tradesAndOrdersEndpoint = tradesAndOrdersEndpoint;
            _mapper = mapper;
        }

        public async Task<ISimulateTradeOrderResponse> SimulateTrade(ITradeRequest tradeRequest, CancellationToken ct = default)
        {
            // Mapping happens before the call, so a mapping failure throws before any request is
            // sent.
            var model = _mapper.Map<NewTradeOrderRequestDTO>(tradeRequest);

            var response = await _simulateTradesAndOrdersEndpoint.SimulateTrade(model, ct);

            // A null simulation result becomes a MappingException so the mapper is never handed
            // null.
            if (response is null)
            {
                // Thrown inside the async method, so it surfaces when the caller awaits the
                // returned task.
                throw new MappingException(localize("Models__General_UnmappableResponse",
                    "A mapped response was expected but the mapper was unable to determine a suitable return object."));
            }

            var mappedResponse = _mapper.Map<ISimulateTradeOrderResponse>(response);

            return mappedResponse;
        }

        /// <summary>
        /// Unlike the simulation, there is no null check here, so a null API response goes straight
        /// to the mapper.
        /// </summary>
        public async Task<IPlaceOrderResponse> SimulateTradeV2(ITradeRequestV2 tradeRequest, CancellationToken cancellationToken = default)
        {
            var model = _mapper.Map<OrderV2RequestDTO>(tradeRequest);
            // The order endpoint only simulates when asked to.
            model.Simulation = true;

            var apiResponse =
                    await _tradesAndOrdersEndpoint.PlaceOrder(model, cancellationToken);

            // No status or content check is made before the mapped result is returned.
            var response = _mapper.Map<IPlaceOrderResponse>(apiResponse);

            return response;
        }

        /// <summary>
        /// Same flow as PlaceOrder, for stop or limit orders with their own DTO and endpoint call.
        /// </summary>
        public async Task<IPlaceOrderResponse> SimulateOrderV2(IStopLimitOrderCreateRequestV2 stopLimitOrderRequest, CancellationToken cancellationToken = default)
        {
            var model = _mapper.Map<OrderV2RequestDTO>(stopLimitOrderRequest);
            // Set after mapping, so it overrides any value the mapper produced. Without it the
            // request is not marked as a simulation.
            model.Simulation = true;

            var apiResponse =
                    await _tradesAndOrdersEndpoint.PlaceOrder(model, cancellationToken);

            var response = _mapper.Map<IPlaceOrderResponse>(apiResponse);

            return response;
        }
    }
}
