/*
 * Serializable bid and offer prices with a MarketState; the prices default to zero, not null, when
 * missing.
 */
using System.Runtime.Serialization;
using SOLRIRO.FenvaRex.Endpoints.Market.Enums;

namespace SOLRIRO.FenvaRex.Endpoints.Market.DTO
{
    [DataContract]
    public class PricesDTO
    {
        [DataMember]
        public decimal BidPrice { get; set; }
        [DataMember]
        public decimal OfferPrice { get; set; }
        [DataMember]
        public MarketState MarketState { get; set; }
    }
}
