/*
 * Serializable sentiment record for one market, holding four separate buy/sell count pairs for
 * open, day, week and month. Any pair missing from the payload deserializes to null.
 */
using System.Runtime.Serialization;

namespace SOLRIRO.FenvaRex.Endpoints.Market.DTO
{
    [DataContract]
    public class ApiMarketSentimentDTO
    {
        [DataMember]
        public int MarketID { get; set; }
        [DataMember]
        public string MarketName { get; set; }
        [DataMember]
        public ApiBuySellDTO OpenBuySellDetails { get; set; }
        [DataMember]
        public ApiBuySellDTO DayBuySellDetails { get; set; }
        [DataMember]
        public ApiBuySellDTO WeekBuySellDetails { get; set; }
        [DataMember]
        public ApiBuySellDTO MonthBuySellDetails { get; set; }
    }
}
