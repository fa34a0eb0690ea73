/*
 * Refit client for trade simulation: SimulateTrade posts the same NewTradeOrderRequestDTO that
 * ITradesAndOrdersEndpoint.PlaceTrade takes, but to the simulate route, and returns
 * ApiSimulateTradeOrderResponseDTO. The TimeoutAttribute alias binds [Timeout] to the
 * Common.Attributes type, since an alias wins over namespace imports.
 */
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
    public interface ISimulateTradesAndOrdersEndpoint
    {
        [Post("/tradingapi/order/simulate/newtradeorder")]
        Task<ApiSimulateTradeOrderResponseDTO> SimulateTrade(
            NewTradeOrderRequestDTO newTradeOrderRequestDTO,
            CancellationToken ct = default(CancellationToken));
    }
}
