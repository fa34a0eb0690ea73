/*
 * Holds two reply shapes for demo-account creation: a queued reply with a location and a status as
 * text, and a full reply with credentials, lead and cookie ids, the demo period and the funding
 * amount. CreateDemoAccount returns the full reply.
 */
using System.Runtime.Serialization;

namespace SOLRIRO.FenvaRex.Endpoints.Onboarding.DTO.Response
{
    [DataContract]
    public class ApiDemoAccountQueuedResponseDTO
    {
        [DataMember]
        public string Location { get; set; }

        [DataMember]
        public string Status { get; set; }
    }
    
    [DataContract]
    public class ApiDemoAccountResponseDTO
    {
        [DataMember]
        public string DemoPeriod { get; set; }
        [DataMember]
        public decimal FundingAmount { get; set; }
        [DataMember]
        public string Password { get; set; }
        [DataMember]
        public string UserName { get; set; }
        [DataMember]
        public string LeadID { get; set; }
        [DataMember]
        public string CookieID { get; set; }
    }
}
