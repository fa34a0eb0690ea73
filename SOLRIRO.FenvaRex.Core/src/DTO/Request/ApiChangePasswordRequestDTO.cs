/*
 * Data-contract request bodies: one carries a user's current and new password for a change, the
 * other names a user and the session of that user to delete.
 */
using System.Runtime.Serialization;

namespace SOLRIRO.FenvaRex.Core.DTO.Request
{
    [DataContract]
    public class ApiChangePasswordRequestDTO
    {
        [DataMember]
        public string UserName { get; set; }

        [DataMember]
        public string Password { get; set; }

        [DataMember]
        public string NewPassword { get; set; }
    }

    [DataContract]
    public class ApiDeleteSessionRequestDTO
    {
        [DataMember]
        public string UserName { get; set; }

        [DataMember]
        public string Session { get; set; }
    }
}
