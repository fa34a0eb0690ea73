/*
 * Trade request plus the OrderId to update and an optional CloseByOrderId; its [DataContract] is
 * repeated because DataContractAttribute is not inherited.
 */
using System.Runtime.Serialization;

namespace SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Request
{
    [DataContract]
    public class UpdateTradeOrderRequestDTO : NewTradeOrderRequestDTO
    {
        [DataMember]
        public int OrderId { get; set; }

        [DataMember]
        public int? CloseByOrderId { get; set; }
    }
}
