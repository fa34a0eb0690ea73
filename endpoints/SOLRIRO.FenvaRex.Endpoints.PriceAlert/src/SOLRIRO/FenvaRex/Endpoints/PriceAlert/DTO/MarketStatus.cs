/*
 * A market's status on a price alert, sent in PriceAlertRequestDTO and read back through
 * AlertMarketDTO.
 */
using System.Runtime.Serialization;

namespace SOLRIRO.FenvaRex.Endpoints.PriceAlert.DTO
{
    [DataContract]
    public class MarketStatus
    {
        /// <summary>
        /// The only constructor, so each instance is built with both values.
        /// </summary>
        public MarketStatus(string marketStatusType, bool isTradingHalted)
        {
            MarketStatusType = marketStatusType;
            IsTradingHalted = isTradingHalted;
        }

        [DataMember]
        public string MarketStatusType { get; set; }
        [DataMember]
        public bool IsTradingHalted { get; set; }
    }
}
