/*
 * Response wrapping the information for exactly one market.
 */
using System.Runtime.Serialization;
using ApiDTOs = SOLRIRO.FenvaRex.Endpoints.Market.DTO;

namespace SOLRIRO.FenvaRex.Endpoints.Market.DTO.Response
{
    [DataContract]
    public class GetMarketInformationResponseDTO
    {
        [DataMember]
        public ApiMarketInformationDTO MarketInformation
        {
            get;
            set;
        }
    }
}
