/*
 * One order inside a request's OcoOrdersDetails; it mirrors DTO.OcoOrderDTO member by member, with
 * a nullable id and prices.
 */
using System.Runtime.Serialization;

namespace SOLRIRO.FenvaRex.Endpoints.PriceAlert
{
    [DataContract]
    public class OcoOrders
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
