/*
 * The orders of a returned alert or of its market; OcoOrders has no initializer, so a new instance
 * holds null there.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SOLRIRO.FenvaRex.Endpoints.PriceAlert.DTO
{
    [DataContract]
    public class OcoOrdersDetails
    {
        [DataMember]
        public bool? IsTradeOrderAttachToBet { get; set; }
        [DataMember]
        public List<OcoOrderDTO> OcoOrders { get; set; }
    }
}
