/*
 * Request body for unregistration, carrying a single RegistrationKey string marked for
 * data-contract serialization.
 */
using System.Runtime.Serialization;

namespace SOLRIRO.FenvaRex.Endpoints.SynevelRegistration.DTO
{
    [DataContract]
    public class SynevelUnregistrationRequestDTO
    {
        [DataMember]
        public string RegistrationKey { get; set; }
    }
}
