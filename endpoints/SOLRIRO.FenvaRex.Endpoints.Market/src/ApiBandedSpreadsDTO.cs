/*
 * Serializable data contract with one integer and two nullable decimals, which stay null when the
 * payload leaves them out.
 */
using System.Runtime.Serialization;

namespace SOLRIRO.FenvaRex.Endpoints.Market.DTO
{
    [DataContract]
    public class ApiBandedSpreadsDTO
    {
        [DataMember]
        public int CentsPerShareQuarter { get; set; }
        [DataMember]
        public decimal? SpreadBands { get; set; }
        [DataMember]
        public decimal? Prices { get; set; }
    }
}
