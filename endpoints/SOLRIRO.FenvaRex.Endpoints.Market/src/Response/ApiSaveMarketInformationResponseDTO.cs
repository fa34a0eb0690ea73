/*
 * An empty data contract, so it serializes as an object with no members.
 */
using System.Runtime.Serialization;

namespace SOLRIRO.FenvaRex.Endpoints.Market.DTO.Response
{
    [DataContract]
    public class ApiSaveMarketInformationResponseDTO
    {
    }
}
