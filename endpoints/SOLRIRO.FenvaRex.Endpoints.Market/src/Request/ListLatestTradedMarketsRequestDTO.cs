/*
 * Request for the latest traded markets, giving screen names and how many results to return.
 */
using System.Runtime.Serialization;

namespace SOLRIRO.FenvaRex.Endpoints.Market.DTO.Request
{
    [DataContract]
    public class ListLatestTradedMarketsRequestDTO
    {
        [DataMember]
        public string[] ScreenNames { get; set; }

        [DataMember]
        public int NumberOfResults { get; set; }
    }
}
