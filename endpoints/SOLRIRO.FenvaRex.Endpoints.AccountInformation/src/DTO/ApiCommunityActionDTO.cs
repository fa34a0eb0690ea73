/*
 * Describes one community action: its id, type id and description, the primary and secondary users
 * involved, and when it was created, all serialized as data members.
 */
using Refit;
using System;
using System.Runtime.Serialization;
using SOLRIRO.FenvaRex.Endpoints.AccountInformation.Enums;

namespace SOLRIRO.FenvaRex.Endpoints.AccountInformation.DTO
{
    [DataContract]
    public class ApiCommunityActionDTO
    {
        [DataMember]
        public int CommunityActionId { get; set; }

        [DataMember]
        public ApiPrimaryUserDetailsDTO PrimaryUserDetails { get; set; }

        [DataMember]
        public int CommunityActionTypeId { get; set; }
        
        [DataMember]
        public string CommunityActionTypeDescription { get; set; }

        [DataMember]
        public ApiSecondaryUserDetailsDTO SecondaryUserDetails { get; set; }

        /// <summary>
        /// Stays DateTime.MinValue when the payload leaves it out.
        /// </summary>
        [DataMember]
        public DateTime CreateDate { get; set; }

        public ApiCommunityActionDTO()
        {
        }
    }
}
