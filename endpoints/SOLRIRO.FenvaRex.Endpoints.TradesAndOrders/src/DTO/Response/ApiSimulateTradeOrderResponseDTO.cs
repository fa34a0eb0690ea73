/*
 * Result of a simulated trade, pairing simulated and actual cash and total margin requirement with
 * per-order results. With no DataContract attribute, every public property serializes under its
 * own name.
 */
namespace SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Response;

public class ApiSimulateTradeOrderResponseDTO
{
    public int Status { get; set; }

    public int StatusReason { get; set; }

    public decimal SimulatedCash { get; set; }

    public decimal ActualCash { get; set; }

    public decimal SimulatedTotalMarginRequirement { get; set; }

    public decimal ActualTotalMarginRequirement { get; set; }

    public int CurrencyId { get; set; }

    public ApiSimulateOrderResponseDTO[]? Orders { get; set; }

    public decimal Adjust { get; set; }
}
