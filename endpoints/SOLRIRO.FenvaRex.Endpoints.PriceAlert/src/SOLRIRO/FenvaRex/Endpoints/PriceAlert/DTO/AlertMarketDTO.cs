using System.Runtime.Serialization;

namespace SOLRIRO.FenvaRex.Endpoints.PriceAlert.DTO
{
    /// <summary>
    /// The market of an alert, with the market status stored on the alert.
    /// </summary>
    [DataContract]
    public class AlertMarketDTO
    {
        [DataMember]
        public int MarketId { get; set; }
        [DataMember]
        public MarketStatus MarketStatus { get; set; }
        [DataMember]
        public OcoOrdersDetails OcoOrderDetails { get; set; }
    }
}
