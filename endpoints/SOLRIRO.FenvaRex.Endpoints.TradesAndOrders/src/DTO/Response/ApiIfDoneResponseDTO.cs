/*
 * One entry in ApiOrderResponseDTO.IfDone, nesting full order results for the optional stop and
 * limit legs.
 */
using System.Runtime.Serialization;

namespace SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Response;

[DataContract]
public class ApiIfDoneResponseDTO
{
    [DataMember]
    public ApiOrderResponseDTO? Stop { get; set; }

    [DataMember]
    public ApiOrderResponseDTO? Limit { get; set; }
}
