/*
 * Adds the total match count to a page of markets, so a caller can see how many results exist
 * beyond the current page.
 */
using System.Runtime.Serialization;
using ApiDTOs = SOLRIRO.FenvaRex.Endpoints.Market.DTO;

namespace SOLRIRO.FenvaRex.Endpoints.Market.DTO.Response
{
    [DataContract]
    public class ListMarketSearchPaginatedResponseDTO : ListMarketSearchResponseDTO
    {
        [DataMember]
        public int TotalNumberOfResults
        {
            get;
            set; 
        }
    }
}
