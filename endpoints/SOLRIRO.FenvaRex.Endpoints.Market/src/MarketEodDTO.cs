/*
 * Serializable end-of-day setting made up of a free-text unit string and an optional integer
 * amount.
 */
using System.Runtime.Serialization;

namespace SOLRIRO.FenvaRex.Endpoints.Market.DTO
{
    [DataContract]
    public class MarketEodDTO
    {
        [DataMember]
        public string MarketEodUnit { get; set; }
        [DataMember]
        public int? MarketEodAmount { get; set; }        
    }
}
