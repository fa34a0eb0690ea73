/*
 * Carries the token string returned by the session-creation call.
 */
using System.Runtime.Serialization;

namespace SOLRIRO.FenvaRex.Endpoints.ChasingReturns.DTO
{
    [DataContract]
    public class ChasingReturnsTokenResponseDTO
    {
        [DataMember]
        public string Token { get; set; }
    }
}
