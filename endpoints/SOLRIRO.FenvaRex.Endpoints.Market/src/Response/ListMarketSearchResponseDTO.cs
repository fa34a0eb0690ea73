/*
 * Base search response holding the matched markets. The paginated and tag search responses extend
 * it.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using ApiDTOs = SOLRIRO.FenvaRex.Endpoints.Market.DTO;

namespace SOLRIRO.FenvaRex.Endpoints.Market.DTO.Response
{
    [DataContract]
    public class ListMarketSearchResponseDTO
    {
        [DataMember]
        public List<ApiMarketDTO> Markets
        {
            get;
            set;
        }
    }
}
