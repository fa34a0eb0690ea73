/*
 * Adds a list of tags to the market information list response, whose MarketInformations member it
 * inherits.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SOLRIRO.FenvaRex.Endpoints.Market.DTO.Response
{
    [DataContract]
    public class FullMarketInformationSearchWithTagsResponseDTO : ListMarketInformationResponseDTO
    {
        [DataMember]
        public List<ApiMarketTagDTO> Tags
        {
            get;
            set;
        }
    }
}
