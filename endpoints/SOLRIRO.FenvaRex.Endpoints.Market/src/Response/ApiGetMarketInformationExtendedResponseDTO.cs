/*
 * Response wrapper holding one extended market information object, which is null when the payload
 * lacks it.
 */
using System.Runtime.Serialization;
using SOLRIRO.FenvaRex.Endpoints.Market.DTO;

namespace SOLRIRO.FenvaRex.Endpoints.Market.DTO.Response
{
    [DataContract]
    public class ApiGetMarketInformationExtendedResponseDTO
    {
        [DataMember]
        public ApiMarketInformationExtendedDTO MarketInformation { get; set; }
    }
}
