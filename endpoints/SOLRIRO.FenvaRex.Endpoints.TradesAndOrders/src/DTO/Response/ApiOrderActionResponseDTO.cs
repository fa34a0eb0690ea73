/*
 * Reports one action inside ApiTradeOrderResponseDTO.Actions: the actioned and actioning order
 * ids, the quantity involved, the resulting profit or loss with its currency code, and the action
 * type as a raw int.
 */
using System.Runtime.Serialization;

namespace SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Response;

[DataContract]
public class ApiOrderActionResponseDTO
{
    [DataMember]
    public int ActionedOrderId { get; set; }

    [DataMember]
    public int ActioningOrderId { get; set; }

    [DataMember]
    public decimal Quantity { get; set; }

    [DataMember]
    public decimal ProfitAndLoss { get; set; }

    [DataMember]
    public string? ProfitAndLossCurrency { get; set; }

    [DataMember]
    public int OrderActionTypeId { get; set; }
}
