/*
 * Requests information for a set of market ids, with an optional trading account and a client
 * account id.
 */
using System.Runtime.Serialization;

namespace SOLRIRO.FenvaRex.Endpoints.Market.DTO.Request
{
    [DataContract]
    public class ListMarketInformationRequestDTO
    {
        [DataMember]
        public int[] MarketIds { get; set; }

        [DataMember]
        public int? TradingAccountId { get; set; }

        /// <summary>
        /// An omitted value deserializes as 0.
        /// </summary>
        [DataMember]
        public int ClientAccountId { get; set; }
    }
}
