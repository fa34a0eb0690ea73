/*
 * Response-side counterpart of ApiAssociatedDTO, holding the stop and limit order results as
 * ApiOrderResponseDTO, each possibly null.
 */
using System.Runtime.Serialization;

namespace SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Response;

[DataContract]
public class ApiAssociatedResponseDTO
{
    [DataMember]
    public ApiOrderResponseDTO? Stop { get; set; }

    [DataMember]
    public ApiOrderResponseDTO? Limit { get; set; }
}
