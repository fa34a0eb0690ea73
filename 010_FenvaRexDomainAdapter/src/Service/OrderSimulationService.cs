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
        private readonly ISimulateTradesAndOrdersEndpoint _simulateTradesAndOrdersEndpoint;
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

        /// <summary>
        /// The margin values travel in a separate MarginCvr object, set after mapping so the
        /// mapper's output for that property is overwritten.
        /// </summary>
        public async Task<ISimulateTradeOrderResponse> SimulatePlaceTradeOrder(ITradeRequest tradeRequest, CancellationToken ct)
        {
            MarginCvr marginCvr =
                new MarginCvr(
                    tradeRequest.AvailableFunds,
                    tradeRequest.CurrentCfd,
                    tradeRequest.CurrencyId,
                    tradeRequest.MarketId,
                    tradeRequest.MaintenanceRequirement,
                    tradeRequest.PriceTimeUtcTicks,
                    tradeRequest.PricesExpireTimeUtcTicks,
                    tradeRequest.RollingMarginCost);

            var model = _mapper.Map<ApiSimulateTradeOrderRequestDTO>(tradeRequest);
            // Must come after Map, since the mapped DTO is a new object.
            model.MarginCvr = marginCvr;

            var response = await _simulateTradesAndOrdersEndpoint.SimulateTradeOrder(model, ct);

            // A null simulation result becomes a MappingException so the mapper is never handed
            // null.
            if (response is null)
            {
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
        public async Task<IPlaceOrderResponse> PlaceOrder(ITradeRequestV2 tradeRequest, CancellationToken cancellationToken)
        {
            var model = _mapper.Map<ApiTradeRequestV2DTO>(tradeRequest);

            var apiResponse =
                    await _tradesAndOrdersEndpoint.PlaceOrder(model, cancellationToken);

            var response = _mapper.Map<IPlaceOrderResponse>(apiResponse);

            return response;
        }

        /// <summary>
        /// Same flow as PlaceOrder, for stop or limit orders with their own DTO and endpoint call.
        /// </summary>
        public async Task<IPlaceOrderResponse> PlaceStopLimitOrder(IStopLimitOrderCreateRequestV2 stopLimitOrderRequest, CancellationToken cancellationToken)
        {
            var model = _mapper.Map<ApiStopLimitOrderCreateRequestV2DTO>(stopLimitOrderRequest);

            var apiResponse =
                    await _tradesAndOrdersEndpoint.PlaceStopLimitOrder(model, cancellationToken);

            var response = _mapper.Map<IPlaceOrderResponse>(apiResponse);

            return response;
        }
    }
}
