/*
 * Pairs the optional stop and limit orders linked to a trade or position; either may be null.
 */
using System.Runtime.Serialization;

namespace SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Response;

[DataContract]
public class ApiAssociatedDTO
{
    [DataMember]
    public ApiStopLimitOrderDTO? Stop { get; set; }

    [DataMember]
    public ApiStopLimitOrderDTO? Limit { get; set; }
}
