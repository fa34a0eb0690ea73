/*
 * Extends the market search response, which carries a Markets list, with a list of tags. It does
 * not extend the market information list.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using ApiDTOs = SOLRIRO.FenvaRex.Endpoints.Market.DTO;

namespace SOLRIRO.FenvaRex.Endpoints.Market.DTO.Response
{
    [DataContract]
    public class MarketInformationSearchWithTagsResponseDTO : ListMarketSearchResponseDTO
    {
        [DataMember]
        public List<ApiMarketTagDTO> Tags
        {
            get;
            set;
        }
    }
}
