/*
 * Response of ListStopLimitOrdersHistory with a single StopLimitOrderHistory list, typed as a
 * concrete List where the sibling responses use IList.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Response;

namespace SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Response
{
    [DataContract]
    public class ListStopLimitOrdersHistoryResponseDTO
    {
        [DataMember]
        public List<ApiStopLimitOrderHistoryDTO> StopLimitOrderHistory { get; set; }
    }
}
