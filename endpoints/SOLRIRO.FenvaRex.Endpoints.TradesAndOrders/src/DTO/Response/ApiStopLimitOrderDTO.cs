/*
 * Stop or limit order: extends ApiOrderDTO with guarantee, trigger price, expiry, applicability
 * text, parent order, trailing distance and trigger level settings. Because ApiOrderDTO's IfDone
 * and OcoOrder hold this type, stop and limit orders can nest inside each other.
 */
using System.Runtime.Serialization;

namespace SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Response;

[DataContract]
public class ApiStopLimitOrderDTO : ApiOrderDTO
{
    [DataMember]
    public bool Guaranteed { get; set; }

    [DataMember]
    public decimal? TriggerPrice { get; set; }

    [DataMember]
    public DateTime? ExpiryDateTimeUTC { get; set; }

    [DataMember]
    public string? Applicability { get; set; }

    [DataMember]
    public int? ParentOrderId { get; set; }

    [DataMember]
    public decimal? TrailingDistance { get; set; }

    [DataMember]
    public bool Associated { get; set; }

    [DataMember]
    public int? TriggerLevelCalculationTypeId { get; set; }

    [DataMember]
    public decimal? TriggerLevelCalculationValue { get; set; }
}
