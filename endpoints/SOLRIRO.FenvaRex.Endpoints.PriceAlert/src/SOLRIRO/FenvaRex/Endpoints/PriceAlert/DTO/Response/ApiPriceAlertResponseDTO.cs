/*
 * The reply of CreatePriceAlert; AlertId is a plain int, 0 until set.
 */
using System.Runtime.Serialization;

namespace SOLRIRO.FenvaRex.Endpoints.PriceAlert.DTO.Response
{
    [DataContract]
    public class ApiPriceAlertResponseDTO
    {
        [DataMember]
        public int AlertId { get; set; }
    }
}
