/*
 * One entry in an order's IfDone array, with an optional stop order and an optional limit order.
 */
using System.Runtime.Serialization;

namespace SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Response;

[DataContract]
public class ApiIfDoneDTO
{
    [DataMember]
    public ApiStopLimitOrderDTO? Stop { get; set; }

    [DataMember]
    public ApiStopLimitOrderDTO? Limit { get; set; }
}
