/*
 * Top-level answer to a trade request: status and reason codes, the order id, an error message,
 * per-order results, an optional quote and the actions taken on existing orders.
 */
using System.Runtime.Serialization;

namespace SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Response;

[DataContract]
public class ApiTradeOrderResponseDTO
{
    [DataMember]
    public int Status { get; set; }

    [DataMember]
    public int StatusReason { get; set; }

    [DataMember]
    public int OrderId { get; set; }

    [DataMember]
    public string? ErrorMessage { get; set; }

    [DataMember]
    public List<ApiOrderResponseDTO>? Orders { get; set; }

    [DataMember]
    public ApiQuoteResponseDTO? Quote { get; set; }

    [DataMember]
    public List<ApiOrderActionResponseDTO>? Actions { get; set; }
}
