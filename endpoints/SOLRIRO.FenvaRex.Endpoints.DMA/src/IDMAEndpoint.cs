/*
 * Refit interface for the DMA service: Refit builds the HTTP client from the route attributes, and
 * GET arguments not in the route are sent as query parameters. Every call takes an optional
 * cancellation token.
 */
using System.Threading;
using System.Threading.Tasks;

using Refit;

using SOLRIRO.FenvaRex.Endpoints.DMA.DTO.Request;
using SOLRIRO.FenvaRex.Endpoints.DMA.DTO.Response;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Response;

namespace SOLRIRO.FenvaRex.Endpoints.DMA
{
    public interface IDMAEndpoint
    {
        [Post("/dma/neworder")]
        Task<DMAOrderResponseDTO> NewOrder(DMAOrderRequestDTO orderRequest, CancellationToken ct = default);

        /// <summary>
        /// marketId is nullable and defaults to null, so a caller can look up an order by account
        /// and client order id alone.
        /// </summary>
        [Get("/dma/getorder")]
        Task<DMAOrderResponseDTO> GetOrder(int tradingAccountId, string clientOrderId, int? marketId = default, CancellationToken ct = default);

        [Get("/dma/getactiveorders")]
        Task<DMAOrdersResponseDTO> GetActiveOrders(int tradingAccountId, CancellationToken ct = default);

        [Get("/dma/gethistoricalorders")]
        Task<DMAOrdersResponseDTO> GetHistoricalOrders(int tradingAccountId, long from, CancellationToken ct = default);

        [Post("/dma/cancelorder")]
        Task<DMACancelledOrderResponseDTO> CancelOrder(DMACancelOrderRequestDTO cancelOrderRequest, CancellationToken ct = default);

        /// <summary>
        /// Unlike the other calls this targets /order/newtradeorder and returns a TradesAndOrders
        /// response type, not a DMAResponseBase subtype.
        /// </summary>
        [Post("/order/newtradeorder")]
        Task<ApiTradeOrderResponseDTO> CloseTrade(DMACloseTradeRequestDTO closeTradeRequestRequest, CancellationToken ct = default);
    }
}
