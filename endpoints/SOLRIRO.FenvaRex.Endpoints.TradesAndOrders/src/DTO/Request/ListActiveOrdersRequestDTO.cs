/*
 * Body for ListActiveOrders; both bools are false unless set, while TradingAccountId and
 * MaxResults may stay null.
 */
using System.Runtime.Serialization;

namespace SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Request
{
    [DataContract]
    public class ListActiveOrdersRequestDTO
    {
        [DataMember]
        public int? TradingAccountId { get; set; }
        [DataMember]
        public int? MaxResults { get; set; }
        [DataMember]
        public bool IncludePositions { get; set; }
        [DataMember]
        public bool IncludeOrders { get; set; }
    }
}
