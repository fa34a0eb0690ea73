using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SOLRIRO.FenvaRex.Endpoints.PriceAlert
{
    /// <summary>
    /// Orders sent with an alert request, to be placed when the alert triggers.
    /// </summary>
    [DataContract]
    public class OcoOrdersDetails
    {
        [DataMember]
        public bool? IsTradeOrderAttachToBet { get; set; }

        [DataMember]
        public List<OcoOrders> OcoOrders { get; set; } = new List<OcoOrders>();
    }
}
