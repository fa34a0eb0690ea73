/*
 * Per-order status and reason codes for ApiSimulateTradeOrderResponseDTO.Orders, as raw integers.
 */
namespace SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Response;

public class ApiSimulateOrderResponseDTO
{
    public int StatusReason { get; set; }

    public int Status { get; set; }
}
