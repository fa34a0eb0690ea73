/*
 * Carries the fields of a registration request body, each marked DataMember for data-contract
 * serializers. JsonProperty renames two of them for Json.NET, so they appear as DeviceType and OS.
 * Enum properties left unset hold 0, which names no member.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace SOLRIRO.FenvaRex.Endpoints.SynevelRegistration.DTO
{
    [DataContract]
    public class SynevelRegistrationRequestDTO
    {
        [DataMember]
        public string SessionKey { get; set; }

        [DataMember]
        public string UserName { get; set; }

        [DataMember]
        public string RegistrationKey { get; set; }

        [DataMember]
        [JsonProperty("DeviceType")]
        public SynevelDeviceType SynevelDeviceType { get; set; }

        [DataMember]
        [JsonProperty("OS")]
        public SynevelOsType SynevelOs { get; set; }

        [DataMember]
        public int Language { get; set; }

        [DataMember]
        public string BrandKey { get; set; }

        [DataMember]
        public int AppId { get; set; }
    }
}
