/*
 * Serializable market entry of id and name, with an optional weighting that stays null when not
 * supplied.
 */
using System.Runtime.Serialization;

namespace SOLRIRO.FenvaRex.Endpoints.Market.DTO
{
    [DataContract]
    public class ApiMarketDTO
    {
        [DataMember]
        public int MarketId { get; set; }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public int? Weighting { get; set; }
    }
}
