/*
 * Response wrapper holding a list of per-market sentiment records, which is null rather than empty
 * when omitted.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using SOLRIRO.FenvaRex.Endpoints.Market.DTO;

namespace SOLRIRO.FenvaRex.Endpoints.Market.DTO.Response
{
    [DataContract]
    public class ApiListMarketSentimentsResponseDTO
    {
        [DataMember]
        public List<ApiMarketSentimentDTO> MarketSentiments { get; set; }
    }
}
