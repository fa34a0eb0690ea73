/*
 * Log-on request bodies: user name and password, and an advanced form that inherits both and adds
 * application key, version and comments as further data members.
 */
using System.Runtime.Serialization;

namespace SOLRIRO.FenvaRex.Core.DTO.Request
{
    [DataContract]
    public class ApiLogOnRequestDTO
    {
        [DataMember]
        public string UserName { get; set; }

        [DataMember]
        public string Password { get; set; }
    }

    [DataContract]
    public class ApiAdvancedLogOnRequestDTO : ApiLogOnRequestDTO
    {
        [DataMember]
        public string AppKey { get; set; }

        [DataMember]
        public string AppVersion { get; set; }

        [DataMember]
        public string AppComments { get; set; }
    }
}
