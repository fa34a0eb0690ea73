/*
 * Identifies a follower by screen name and client account id; ApiFollowedDTO reuses these members
 * unchanged.
 */
using Refit;
using System.Runtime.Serialization;
using SOLRIRO.FenvaRex.Endpoints.AccountInformation.Enums;

namespace SOLRIRO.FenvaRex.Endpoints.AccountInformation.DTO
{
    [DataContract]
    public class ApiFollowerDTO
    {
        [DataMember]
        public string ScreenName { get; set; }
        [DataMember]
        public int ClientAccountId { get; set; }

        public ApiFollowerDTO()
        {
        }
    }
}
