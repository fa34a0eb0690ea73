/*
 * Serializable pair of integer counts, Buys and Sells, each reading zero if absent.
 */
using System.Runtime.Serialization;

namespace SOLRIRO.FenvaRex.Endpoints.Market.DTO
{
    [DataContract]
    public class ApiBuySellDTO
    {
        [DataMember]
        public int Buys { get; set; }
        [DataMember]
        public int Sells { get; set; }
    }
}
