/*
 * One order inside the OcoOrdersDetails of a returned alert; it has the same members as the
 * request-side OcoOrders.
 */
using System.Runtime.Serialization;

namespace SOLRIRO.FenvaRex.Endpoints.PriceAlert.DTO
{
    [DataContract]
    public class OcoOrderDTO
    {
        [DataMember]
        public int? PriceAlertId { get; set; }
        [DataMember]
        public decimal? BidPrice { get; set; }
        [DataMember]
        public decimal? OfferPrice { get; set; }
        [DataMember]
        public string Direction { get; set; }
    }
}
