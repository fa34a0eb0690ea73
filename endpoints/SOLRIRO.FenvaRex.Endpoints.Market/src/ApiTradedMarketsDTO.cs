/*
 * Serializable pairing of a screen name with a list of market ids, which is null if omitted.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SOLRIRO.FenvaRex.Endpoints.Market.DTO
{
    [DataContract]
    public class ApiTradedMarketsDTO
    {
        [DataMember]
        public string ScreenName { get; set; }
        [DataMember]
        public List<int> MarketIds { get; set; }
    }
}
