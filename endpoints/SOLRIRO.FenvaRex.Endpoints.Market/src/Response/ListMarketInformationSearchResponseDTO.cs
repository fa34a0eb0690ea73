/*
 * Adds no members, so it carries the same data as the list response it extends.
 */
using System.Runtime.Serialization;
using ApiDTOs = SOLRIRO.FenvaRex.Endpoints.Market.DTO;

namespace SOLRIRO.FenvaRex.Endpoints.Market.DTO.Response
{
    [DataContract]
    public class ListMarketInformationSearchResponseDTO : ListMarketInformationResponseDTO
    {
    }
}
