using System;
using System.Runtime.Serialization;

namespace SOLRIRO.FenvaRex.Endpoints.PriceAlert.DTO
{
    /// <summary>
    /// One alert as the server returns it; AlertType holds an AlertType name.
    /// </summary>
    [DataContract]
    public class AlertDTO
    {
        [DataMember]
        public int? AlertId { get; set; }
        [DataMember]
        public string AlertType { get; set; }
        [DataMember]
        public AlertMarketDTO Market { get; set; }
        [DataMember]
        public OcoOrdersDetails OcoOrderDetails { get; set; }
        [DataMember]
        public int? DefaultInterval { get; set; }
        [DataMember]
        public DateTime? StatusChangeTime { get; set; }
        [DataMember]
        public decimal? TargetPrice { get; set; }
        /// <summary>
        /// An AlertDirection name, as in the request.
        /// </summary>
        [DataMember]
        public string Direction { get; set; }
        [DataMember]
        public DateTime? ExpiryDateTime { get; set; }
    }
}
