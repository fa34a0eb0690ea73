/*
 * Wraps the array of active orders, which stays null when the field is absent.
 */
using System.Runtime.Serialization;

namespace SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Response;

[DataContract]
public class ListActiveOrdersResponseDTO
{
    [DataMember]
    public ApiActiveOrderDTO[]? ActiveOrders { get; set; }
}
