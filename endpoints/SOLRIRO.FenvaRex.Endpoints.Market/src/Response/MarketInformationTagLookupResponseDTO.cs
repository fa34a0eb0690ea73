/*
 * Returns the tags found by a tag lookup as a list of primary market tag records.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SOLRIRO.FenvaRex.Endpoints.Market.DTO.Response
{
    [DataContract]
    public class MarketInformationTagLookupResponseDTO
    {
        [DataMember]
        public List<ApiPrimaryMarketTagDTO> Tags
        {
            get;
            set;
        }
    }
}
