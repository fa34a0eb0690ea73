/*
 * The reply of GetPriceAlertsAsync: the alerts in Alert and the account's limits in Details, both
 * lists.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SOLRIRO.FenvaRex.Endpoints.PriceAlert.DTO.Response
{
    [DataContract]
    public class PriceAlertResponse
    {
        [DataMember]
        public List<AlertDTO> Alert { get; set; }
        [DataMember]
        public List<PriceAlertDetailsDTO> Details { get; set; }
    }
}
