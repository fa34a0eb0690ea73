/*
 * Holds a user's screen name, first and last name and avatar for a community action's primary
 * user; ApiSecondaryUserDetailsDTO inherits these members for the other user.
 */
using Refit;
using System.Runtime.Serialization;
using SOLRIRO.FenvaRex.Endpoints.AccountInformation.Enums;

namespace SOLRIRO.FenvaRex.Endpoints.AccountInformation.DTO
{
    [DataContract]
    public class ApiPrimaryUserDetailsDTO
    {
        [DataMember]
        public string ScreenName { get; set; }
        [DataMember]
        public string FirstName { get; set; }
        [DataMember]
        public string LastName { get; set; }
        [DataMember]
        public string Avatar { get; set; }

        public ApiPrimaryUserDetailsDTO()
        {
        }
    }
}
