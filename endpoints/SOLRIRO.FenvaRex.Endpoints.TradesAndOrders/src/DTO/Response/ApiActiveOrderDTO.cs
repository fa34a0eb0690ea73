/*
 * Wraps one active order for the list response: TypeId goes out as a number, and TradeOrder and
 * StopLimitOrder are nullable slots for the order's details.
 */
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums;
using System.Runtime.Serialization;

namespace SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Response;

[DataContract]
public class ApiActiveOrderDTO
{
    [DataMember]
    public OrderType TypeId { get; set; }

    [DataMember]
    public ApiTradeOrderDTO? TradeOrder { get; set; }

    [DataMember]
    public ApiStopLimitOrderDTO? StopLimitOrder { get; set; }
}
