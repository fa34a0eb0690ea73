/*
 * The body of IPriceAlertEndpoint.CreatePriceAlert and UpdatePriceAlertsAsync; its orders use the
 * request-side OcoOrdersDetails, whose list starts empty, while returned alerts use the DTO one.
 */
using System;
using System.Runtime.Serialization;

namespace SOLRIRO.FenvaRex.Endpoints.PriceAlert.DTO.Request
{
    /// <summary>
    /// Create or update request for one alert; OwnerName carries the trading account id.
    /// </summary>
    [DataContract]
    public class PriceAlertRequestDTO
    {
        [DataMember]
        public int? AlertId { get; set; }
        [DataMember]
        public int MarketId { get; set; }
        [DataMember]
        public string OwnerName { get; set; }
        [DataMember]
        public decimal? TargetPrice { get; set; }
        [DataMember]
        public string Direction { get; set; }
        [DataMember]
        public MarketStatus MarketStatus { get; set; }
        /// <summary>
        /// Not nullable, so an unset expiry is DateTime.MinValue; ExpiryDateTimeSpecified travels
        /// beside it as its own member.
        /// </summary>
        [DataMember]
        public DateTime ExpiryDateTime { get; set; }
        [DataMember]
        public bool ExpiryDateTimeSpecified { get; set; }
        [DataMember]
        public int LowerDeepLinkId { get; set; }
        [DataMember]
        public int UpperDeepLinkId { get; set; }
        [DataMember]
        public int? DefaultInterval { get; set; }
        /// <summary>
        /// The request-side type, not the DTO.OcoOrdersDetails that AlertDTO uses.
        /// </summary>
        [DataMember]
        public PriceAlert.OcoOrdersDetails OcoOrderDetails { get; set; }
        [DataMember]
        public DateTime? StatusChangeTime { get; set; }
    }
}
