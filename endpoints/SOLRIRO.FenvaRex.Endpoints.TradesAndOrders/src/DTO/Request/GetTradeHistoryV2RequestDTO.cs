/*
 * Query parameters for GetTradeHistoryV2, shaped like the order history request plus a VenueType
 * filter; only ClientAccountId is non-nullable, so it is sent as 0 when unset.
 */
using System.Runtime.Serialization;

namespace SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Request
{
    [DataContract]
    public class GetTradeHistoryV2RequestDTO
    {
        [DataMember]
        public int ClientAccountId { get; set; }

        [DataMember]
        public int? VenueType { get; set; }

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
