using System.Runtime.Serialization;

namespace SOLRIRO.FenvaRex.Endpoints.PriceAlert.DTO.Response
{
    /// <summary>
    /// MaximumAlerts is how many alerts the account may hold.
    /// </summary>
    [DataContract]
    public class PriceAlertDetailsDTO
    {
        [DataMember]
        public int MaximumAlerts { get; set; }
    }
}
