using System.Runtime.Serialization;

namespace SOLRIRO.FenvaRex.Endpoints.Market.DTO
{
    /// <summary>
    /// Information of one market, as the market information calls return it.
    /// </summary>
    [DataContract]
    public class ApiMarketInformationDTO
    {
        [DataMember]
        public int MarketId { get; set; }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public decimal? LimitOrderRange { get; set; }
    }
}
