/*
 * Answers a place-order call with the request's Guid, a PlaceOrderStatus sent as a number, and an
 * optional reason text.
 */
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums;
using System.Runtime.Serialization;

namespace SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Response;

[DataContract]
public class ApiPlaceOrderResponseDTO
{
    [DataMember]
    public Guid? RequestId { get; set; }

    [DataMember]
    public PlaceOrderStatus Status { get; set; }

    [DataMember]
    public string? Reason { get; set; }
}
