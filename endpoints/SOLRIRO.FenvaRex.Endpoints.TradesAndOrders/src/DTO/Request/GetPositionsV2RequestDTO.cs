/*
 * Query parameters for GetPositionsV2: one account id, plus Limit and VenueType as two optional
 * int filters.
 */
using System.Runtime.Serialization;

namespace SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Request
{
    [DataContract]
    public class GetPositionsV2RequestDTO
    {
        [DataMember]
        public int ClientAccountId { get; set; }

        [DataMember]
        public int? Limit { get; set; }

        [DataMember]
        public int? VenueType { get; set; }
    }
}
