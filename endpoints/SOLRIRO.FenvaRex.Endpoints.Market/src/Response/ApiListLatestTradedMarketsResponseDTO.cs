/*
 * Response wrapper holding the list of traded-market entries; an omitted list deserializes to
 * null.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using SOLRIRO.FenvaRex.Endpoints.Market.DTO;

namespace SOLRIRO.FenvaRex.Endpoints.Market.DTO.Response
{
    [DataContract]
    public class ApiListLatestTradedMarketsResponseDTO
    {
        [DataMember]
        public List<ApiTradedMarketsDTO> TradedMarkets { get; set; }
    }
}
