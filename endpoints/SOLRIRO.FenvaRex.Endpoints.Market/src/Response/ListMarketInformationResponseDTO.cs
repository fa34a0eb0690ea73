/*
 * Returns a list of market information records.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using ApiDTOs = SOLRIRO.FenvaRex.Endpoints.Market.DTO;

namespace SOLRIRO.FenvaRex.Endpoints.Market.DTO.Response
{
    [DataContract]
    public class ListMarketInformationResponseDTO
    {
        [DataMember]
        public List<ApiMarketInformationDTO> MarketInformations
        {
            get;
            set;
        }
        
        /// <summary>
        /// A private set-only member whose setter forwards into MarketInformations. Assigning
        /// either name therefore fills the same list.
        /// </summary>
        [DataMember]
        private List<ApiMarketInformationDTO> MarketInformation
        {
            set { this.MarketInformations = value; }
        }
    }
}
