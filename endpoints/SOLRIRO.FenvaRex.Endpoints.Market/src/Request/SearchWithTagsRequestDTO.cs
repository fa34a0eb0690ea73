/*
 * Extends the market search request with an optional tag filter and a client account id.
 */
using System.Runtime.Serialization;

namespace SOLRIRO.FenvaRex.Endpoints.Market.DTO.Request
{
    [DataContract]
    public class SearchWithTagsRequestDTO : ListMarketSearchRequestDTO
    {
        [DataMember]
        public int? TagId { set; get; }

        [DataMember]
        public int ClientAccountId { get; set; }
    }
}
