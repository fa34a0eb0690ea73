/*
 * Query parameters for GetOrderHistoryV2: ClientAccountId is always sent, as 0 when unset, while
 * the date range and paging fields are nullable and can stay null.
 */
using System.Runtime.Serialization;

namespace SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Request
{
    [DataContract]
    public class GetOrderHistoryV2RequestDTO
    {
        [DataMember]
        public int ClientAccountId { get; set; }

        [DataMember]
        public long? StartDateTime { get; set; }

        [DataMember]
        public long? EndDateTime { get; set; }

        [DataMember]
        public int? Page { get; set; }

        [DataMember]
        public int? PageSize { get; set; }
    }
}
