/*
 * Sends domain trade and order requests to the trades-and-orders endpoint and maps the responses
 * back to domain results. Place and update go through the mapper to PlaceTrade and UpdateTrade and
 * return an ITradeOrder. Close builds its request by hand and also goes through PlaceTrade. The V2
 * requests (plain order, trade against quote, RFQ order) are first checked for a market with a
 * current price. They are then mapped to one OrderV2RequestDTO type, sent through PlaceOrder and
 * returned as a PlaceOrderResponse. PlaceTradeV2 also sets a static notification flag when the
 * mock service reports mock mode.
 */
#region usings

using FenvaRex.Domain.Exceptions;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.Interfaces.OrderRequestsV2;
using FenvaRex.Domain.Models.Interfaces.OrderRequestsV2.Base;
using FenvaRex.Domain.Processors.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using JetBrains.Annotations;
using MapsterMapper;
using System;
using System.Collections.Concurrent;
using System.Threading;
using System.Threading.Tasks;
using SOLRIRO.FenvaRex.Common;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Request;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Response;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums;
using SOLRIRO.Mocks.AppIntegration.Services.Interfaces;
using IDraleliaUndeliveredUpdatesHandler = FenvaRex.Domain.Processors.Interfaces.IDraleliaUndeliveredUpdatesHandler;
using IUpdateTradeRequest = FenvaRex.Domain.Models.Interfaces.IUpdateTradeRequest;
using NewTradeOrderRequestDTO = SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Request.NewTradeOrderRequestDTO;
using PlaceOrderResponse = FenvaRex.Domain.Models.PlaceOrderResponse;
using RawNotification = FenvaRex.Domain.Models.RawNotification;

#endregion

namespace FenvaRex.Domain.Adapter.Repositories
{
    [SingleInstanceIoCRegistration]
    [UsedImplicitly]
    public class TradeRepository : ITradeRepository
    {
        #region Constants

        /// <summary>
        /// Used when a V2 request has no market; thrown inside a CiMarketException.
        /// </summary>
        public const string NoMarketSetExceptionMessage = "No market set for this trade";
        /// <summary>
        /// The {0} is filled with the market's Name, so a market named ABC gives "ABC did not
        /// received any current price".
        /// </summary>
        public const string NoCurrentPriceExceptionMessageFormat = "{0} did not received any current price";

        #endregion

        #region Properties

        private readonly ITradesAndOrdersEndpoint _tradesAndOrdersEndpoint;
        private readonly IMapper _mapper;
        private readonly IDraleliaUndeliveredUpdatesHandler _draleliaUndeliveredUpdatesHandler;
        /// <summary>
        /// Consulted only by PlaceTradeV2, to decide whether to set the notification flag.
        /// </summary>
        private readonly IMockApiAndLsService _mockApiAndLsService;

        #endregion

        #region Methods

        #region Constructors

        public TradeRepository(
            ITradesAndOrdersEndpoint tradesAndOrdersEndpoint,
            IMapper mapper,
            IDraleliaUndeliveredUpdatesHandler draleliaUndeliveredUpdatesHandler,
            IMockApiAndLsService mockApiAndLsService)
        {
            _tradesAndOrdersEndpoint = tradesAndOrdersEndpoint;
            _mapper = mapper;
            _draleliaUndeliveredUpdatesHandler = draleliaUndeliveredUpdatesHandler;
            _mockApiAndLsService = mockApiAndLsService;
        }

        #endregion

        #region Private

        /// <summary>
        /// The null check comes first so the HasPrice check never dereferences a missing market. It
        /// runs on every call, and a failing request throws CiMarketException before any mapping or
        /// endpoint call.
        /// </summary>
        private void ValidateIfNeeded(IOrderRequestV2Base orderRequestV2Base)
        {
            if (orderRequestV2Base.Market == null)
                throw new CiMarketException(NoMarketSetExceptionMessage);

            if (!orderRequestV2Base.Market.HasPrice)
                throw new CiMarketException(string.Format(NoCurrentPriceExceptionMessageFormat, orderRequestV2Base.Market.Name));
        }

        #endregion

        #region Public

        #region IEndpointController Members

        #endregion

        #region ITradeRepository

        /// <summary>
        /// An empty OCO list is sent as null, so the request never carries an empty list.
        /// </summary>
        public async Task<ITradeOrder> PlaceTrade(ITradeRequest tradeRequest)
        {
            // No cancellation token reaches the endpoint here, unlike the V2 methods.
            var apiTradeOrderResponseDTO = await _tradesAndOrdersEndpoint.PlaceTrade(_mapper.Map<NewTradeOrderRequestDTO>(tradeRequest));

            return _mapper.Map<ITradeOrder>(apiTradeOrderResponseDTO);
        }

        /// <summary>
        /// The update request is mapped as a whole to UpdateTradeOrderRequestDTO; the response is
        /// mapped the same way as for PlaceTrade.
        /// </summary>
        public async Task<ITradeOrder> UpdateTrade(IUpdateTradeRequest updateTradeRequest)
        {
            var updateTradeOrderRequestDTO = _mapper.Map<UpdateTradeOrderRequestDTO>(updateTradeRequest);

            var apiTradeOrderResponseDTO = await _tradesAndOrdersEndpoint.UpdateTrade(updateTradeOrderRequestDTO);

            return _mapper.Map<ITradeOrder>(apiTradeOrderResponseDTO);
        }

        /// <summary>
        /// Closing is sent as a new market order against the position; the order type is always
        /// Market whatever the request holds.
        /// </summary>
        public async Task<ITradeOrder> ClosePosition(IClosePositionRequest closePositionRequest)
        {
            // Closing trades the other way for the positions' orders.
            var newTradeOrderRequestDTO = new NewTradeOrderRequestDTO()
            {
                MarketId = closePositionRequest.Market.Id,
                Direction = closePositionRequest.Direction.ToString().ToLowerInvariant(),
                Close = closePositionRequest.OrderIds,
                Quantity = closePositionRequest.Quantity,
                BidPrice = closePositionRequest.BidPrice,
                OfferPrice = closePositionRequest.OfferPrice,
                AuditId = closePositionRequest.AuditId.ToString(),
                TradingAccountId = closePositionRequest.TradingAccountId,
                PriceTolerance = closePositionRequest.PriceTolerance,
                QuoteId = closePositionRequest.Quote?.QuoteId,
            };

            // Uses the same PlaceTrade endpoint as a new trade; the Close field carrying the order
            // ids is what ties this order to the positions being closed.
            var apiTradeOrderResponseDTO = await _tradesAndOrdersEndpoint.PlaceTrade(newTradeOrderRequestDTO);

            return _mapper.Map<ITradeOrder>(apiTradeOrderResponseDTO);
        }

        /// <summary>
        /// Order of steps: mock flag, then validation, then mapping and sending, so the flag is set
        /// even when validation throws.
        /// </summary>
        public async Task<IPlaceOrderResponse> PlaceTradeV2(
            ITradeRequestV2 tradeRequest,
            CancellationToken cancellationToken = default)
        {
            // In mock mode this sets a static flag that is never reset here, so it stays on for
            // the rest of the process.
            if (_mockApiAndLsService.IsWorkingInMockMode())
            {
                //seed the old one to react with the new one
                RawNotification.ENABLE_SEND_SUBSYSTEM = true;
            }

            // Validation runs before mapping, so a request that fails validation is never sent.
            ValidateIfNeeded(tradeRequest);

            // The cancellation token is passed through, so cancelling stops the request rather
            // than only the wait.
            var apiResponse = await _tradesAndOrdersEndpoint.PlaceOrder(
                _mapper.Map<OrderV2RequestDTO>(tradeRequest), cancellationToken);

            return _mapper.Map<PlaceOrderResponse>(apiResponse);
        }

        /// <summary>
        /// Same validate, map, send and map-back path as PlaceTradeV2, without the mock-mode flag;
        /// the quote details travel through the mapper into the shared OrderV2RequestDTO.
        /// </summary>
        public async Task<IPlaceOrderResponse> TradeAgainstQuote(
            ITradeAgainstQuoteRequestV2 tradeAgainstQuoteRequestV2,
            CancellationToken cancellationToken = default)
        {
            ValidateIfNeeded(tradeAgainstQuoteRequestV2);

            var apiResponse = await _tradesAndOrdersEndpoint
                .PlaceOrder(_mapper.Map<OrderV2RequestDTO>(tradeAgainstQuoteRequestV2), cancellationToken);

            return _mapper.Map<PlaceOrderResponse>(apiResponse);
        }

        /// <summary>
        /// Also shares the PlaceOrder path and the PlaceOrderResponse mapping; only the request
        /// type given to the mapper differs.
        /// </summary>
        public async Task<IPlaceOrderResponse> PlaceRfqOrderV2(
            IRfqOrderRequestV2 rfqOrderRequestV2,
            CancellationToken cancellationToken = default)
        {
            ValidateIfNeeded(rfqOrderRequestV2);
            
            var apiResponse = await _tradesAndOrdersEndpoint
                .PlaceOrder(_mapper.Map<OrderV2RequestDTO>(rfqOrderRequestV2), cancellationToken);

            return _mapper.Map<PlaceOrderResponse>(apiResponse);
        }

        #endregion

        #endregion
        #endregion
    }
}
