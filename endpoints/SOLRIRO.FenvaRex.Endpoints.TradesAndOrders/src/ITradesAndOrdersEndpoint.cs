/*
 * Refit client for the trading API: Refit builds the implementation, turning each attributed
 * method into an HTTP call against the HttpClient's base address and deserializing the reply into
 * the declared type. Routes mix /tradingapi, /tradingapi/v2 and bare /v2 prefixes, all relative to
 * that base. Each method takes an optional CancellationToken that cancels its request.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Refit;
using SOLRIRO.FenvaRex.Common.Attributes;
using TimeoutAttribute = SOLRIRO.FenvaRex.Common.Attributes.TimeoutAttribute;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Request;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Response;

namespace SOLRIRO.FenvaRex.Endpoints.TradesAndOrders
{
    [Timeout(30000)]
    public interface ITradesAndOrdersEndpoint
    {
        [Post("/tradingapi/order/activeorders")]
        Task<ListActiveOrdersResponseDTO> ListActiveOrders(ListActiveOrdersRequestDTO listActiveOrdersRequestDTO, CancellationToken ct = default(CancellationToken));

        [Get("/tradingapi/v2/fix/orders/openPositions")]
        Task<ListOpenPositionsResponseDTO> ListOpenPositions(int clientAccountId, CancellationToken ct = default(CancellationToken));

        /// <summary>
        /// orderId fills the {orderId} segment and clientAccountId has no placeholder, so Refit
        /// sends it as a query parameter; order 42 for account 7 becomes
        /// /tradingapi/v2/order/42?clientAccountId=7.
        /// </summary>
        [Get("/tradingapi/v2/order/{orderId}")]
        Task<GetOrderResponseDTO> GetOrder(int orderId, int clientAccountId, CancellationToken ct = default(CancellationToken));

        /// <summary>
        /// One of two PlaceOrder overloads; the compiler picks one by argument type, and this one
        /// posts a v2 envelope to /tradingapi/v2/order.
        /// </summary>
        [Post("/tradingapi/v2/order")]
        Task<ApiPlaceOrderResponseDTO> PlaceOrder(
            OrderV2RequestDTO orderV2Request,
            CancellationToken ct = default(CancellationToken));

        [Get("/tradingapi/v2/orders")]
        Task<List<ApiOrderV2DTO>> GetOrdersV2(
            int clientAccountId,
            CancellationToken ct = default(CancellationToken));

        /// <summary>
        /// On a GET, Refit flattens the request DTO into query parameters keyed by its properties,
        /// such as ClientAccountId and Limit.
        /// </summary>
        [Get("/v2/positions")]
        Task<List<ApiPositionV2DTO>> GetPositionsV2(GetPositionsV2RequestDTO getPositionsV2RequestDTO, CancellationToken ct = default(CancellationToken));

        /// <summary>
        /// maxResults is 50 when omitted; both ints go out as query parameters.
        /// </summary>
        [Get("/tradingapi/order/tradehistory")]
        Task<ListTradeHistoryResponseDTO> ListTradeHistory(int tradingAccountId, int maxResults = 50, CancellationToken ct = default(CancellationToken));

        [Get("/v2/tradehistory")]
        Task<List<ApiTradeHistoryV2DTO>> GetTradeHistoryV2(GetTradeHistoryV2RequestDTO getTradeHistoryV2RequestDTO, CancellationToken ct = default(CancellationToken));

        [Get("/tradingapi/order/stoplimitorderhistory")]
        Task<ListStopLimitOrdersHistoryResponseDTO> ListStopLimitOrdersHistory(int tradingAccountId, int maxResults = 50, CancellationToken ct = default(CancellationToken));

        [Get("/v2/orderhistory")]
        Task<List<ApiOrderHistoryV2DTO>> GetOrderHistoryV2(GetOrderHistoryV2RequestDTO getOrderHistoryV2RequestDTO, CancellationToken ct = default(CancellationToken));

        /// <summary>
        /// UpdateTradeOrderRequestDTO derives from NewTradeOrderRequestDTO and so also fits here;
        /// the method called, not the object's type, picks the newtradeorder or updatetradeorder
        /// route.
        /// </summary>
        [Post("/tradingapi/order/newtradeorder")]
        Task<ApiTradeOrderResponseDTO> PlaceTrade(NewTradeOrderRequestDTO newTrade, CancellationToken ct = default(CancellationToken));

        [Post("/tradingapi/order/updatetradeorder")]
        Task<ApiTradeOrderResponseDTO> UpdateTrade(UpdateTradeOrderRequestDTO updateTrade, CancellationToken ct = default(CancellationToken));

        /// <summary>
        /// Takes the base stop-limit type, so an UpdateStopLimitOrderRequestDTO passed here still
        /// goes to newstoplimitorder, not updatestoplimitorder.
        /// </summary>
        [Post("/tradingapi/order/newstoplimitorder")]
        Task<ApiTradeOrderResponseDTO> PlaceOrder(NewStopLimitOrderRequestDTO newOrder, CancellationToken ct = default(CancellationToken));

        [Post("/tradingapi/order/updatestoplimitorder")]
        Task<ApiTradeOrderResponseDTO> UpdateOrder(UpdateStopLimitOrderRequestDTO updateOrder, CancellationToken ct = default(CancellationToken));

        /// <summary>
        /// Cancels through a POST carrying CancelOrderRequestDTO, not through a DELETE on the
        /// order's route.
        /// </summary>
        [Post("/tradingapi/order/cancel")]
        Task<ApiTradeOrderResponseDTO> CancelOrder(CancelOrderRequestDTO cancelOrder, CancellationToken ct = default(CancellationToken));
    }
}
