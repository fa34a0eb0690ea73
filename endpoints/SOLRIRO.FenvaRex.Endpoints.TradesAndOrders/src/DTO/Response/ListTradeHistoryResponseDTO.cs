/*
 * Response of ListTradeHistory: two lists of the same ApiTradeHistoryDTO type, TradeHistory and
 * SupplementalOpenOrders, told apart only by property.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Response
{
    [DataContract]
    public class ListTradeHistoryResponseDTO
    {
        [DataMember]
        public IList<ApiTradeHistoryDTO> TradeHistory { get; set; }

        [DataMember]
        public IList<ApiTradeHistoryDTO> SupplementalOpenOrders { get; set; }
    }
}
