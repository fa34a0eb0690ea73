/*
 * Holds one fetched order in one of two nullable slots, TradeOrder or StopLimitOrder.
 */
using System.Runtime.Serialization;

namespace SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Response;

[DataContract]
public class GetOrderResponseDTO
{
    [DataMember]
    public ApiTradeOrderDTO? TradeOrder { get; set; }

    [DataMember]
    public ApiStopLimitOrderDTO? StopLimitOrder { get; set; }
}
