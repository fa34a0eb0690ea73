/*
 * Sends a list of market information records to be saved under one trading account. It reuses the
 * response-side information DTO, hence the Response namespace import.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using SOLRIRO.FenvaRex.Endpoints.Market.DTO.Response;

namespace SOLRIRO.FenvaRex.Endpoints.Market.DTO.Request
{
    [DataContract]
    public class SaveMarketInformationRequestDTO
    {
        [DataMember]
        public List<ApiMarketInformationDTO> MarketInformation
        {
            get;
            set;
        }

        /// <summary>
        /// Non-nullable, so a missing account id arrives as 0.
        /// </summary>
        [DataMember]
        public int TradingAccountId
        {
            get;
            set;
        }
    }
}
