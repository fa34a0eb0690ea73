/*
 * Shapes an error reply for a rejected demo-account request: a message, plus string keys that each
 * map to a list of error texts.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SOLRIRO.FenvaRex.Endpoints.Onboarding.DTO.Response
{
    [DataContract]
    public class ApiDemoAccountBadRequestResponseDTO
    {
        [DataMember]
        public string Message { get; set; }

        [DataMember]
        public IDictionary<string, IList<string>> ModelState { get; set; }
    }
}
