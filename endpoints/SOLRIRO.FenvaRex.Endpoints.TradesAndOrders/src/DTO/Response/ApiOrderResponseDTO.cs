/*
 * Result for one order after a trade request, as listed in ApiTradeOrderResponseDTO.Orders. It is
 * recursive: IfDone entries and OCO hold further ApiOrderResponseDTO instances and
 * AssociatedOrders holds stop and limit results, so one response can describe a whole order group.
 * Its decimals are not nullable, so a missing value reads back as 0.
 */
using System.Runtime.Serialization;

namespace SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Response;

[DataContract]
public class ApiOrderResponseDTO
{
    [DataMember]
    public int OrderId { get; set; }

    [DataMember]
    public int StatusReason { get; set; }

    [DataMember]
    public int Status { get; set; }

    [DataMember]
    public int OrderTypeId { get; set; }

    [DataMember]
    public decimal Price { get; set; }

    [DataMember]
    public decimal Quantity { get; set; }

    [DataMember]
    public decimal TriggerPrice { get; set; }

    [DataMember]
    public decimal CommissionCharge { get; set; }

    [DataMember]
    public List<ApiIfDoneResponseDTO>? IfDone { get; set; }

    [DataMember]
    public decimal GuaranteedPremium { get; set; }

    [DataMember]
    public ApiOrderResponseDTO? OCO { get; set; }

    [DataMember]
    public ApiAssociatedResponseDTO? AssociatedOrders { get; set; }

    [DataMember]
    public bool Associated { get; set; }
}
