/*
 * Defines the response shapes returned by IAccountInformationEndpoint, mostly one-property
 * wrappers around lists of the DTOs in the parent namespace. The account lookup is layered:
 * AccountInformationResponseDTO adds LinkedClientAccounts to the lists in
 * BaseAccountInformationResponseDTO. Each linked entry is itself an AccountInformationResponseDTO
 * plus a LogonUser, so linked accounts can nest further. The base class also derives
 * ActiveAccountsCount from its TradingAccounts list.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;
using System.Collections.Generic;
using SOLRIRO.FenvaRex.Endpoints.AccountInformation.Enums;
using SOLRIRO.FenvaRex.Endpoints.AccountInformation.DTO;

namespace SOLRIRO.FenvaRex.Endpoints.AccountInformation.DTO.Response
{
    /// <summary>
    /// Top-level result of GetClientAndTradingAccount. LinkedClientAccounts is null when the
    /// response omits it.
    /// </summary>
    [DataContract]
    public class AccountInformationResponseDTO : BaseAccountInformationResponseDTO
    {
        [DataMember]
        public IList<LinkedAccountInformationResponseDTO> LinkedClientAccounts { get; set; }
    }

    [DataContract]
    public class ApiGetCommunityActionsResponseDTO
    {
        [DataMember]
        public IList<ApiCommunityActionDTO> CommunityActions { get; set; }
    }

    [DataContract]
    public class ApiGetMultipleUsersDetailsResponseDTO
    {
        [DataMember]
        public IList<CiConnectUsersDetailDTO> CiConnectUsersDetails { get; set; }
    }

    [DataContract]
    public class ApiGetWallItemsForUsersResponseDTO
    {
        [DataMember]
        public IList<ApiWallItemsForUsersDTO> WallItemsForUsers { get; set; }
    }

    [DataContract]
    public class ApiGetWallSubItemsResponseDTO
    {
        [DataMember]
        public IList<ApiWallItemDTO> WallItems { get; set; }
    }

    [DataContract]
    public class ApiListFollowedUsersResponseDTO
    {
        /// <summary>
        /// This is a public field rather than a property. DataContract serializers and Json.NET
        /// both honour [DataMember] on fields, so it is still read.
        /// </summary>
        [DataMember]
        public IList<ApiUserFollowersDTO> FollowingUsers;
    }

    [DataContract]
    public class ApiListFollowingUsersResponseDTO
    {
        [DataMember]
        public ApiUserFollowedUsersDTO FollowedUsers { get; set; }
    }

    [DataContract]
    public class ApiListTopHoldersForMarketsResponseDTO
    {
        [DataMember]
        public IList<ApiListTopHoldersDTO> TopHolders { get; set; }
    }

    /// <summary>
    /// Has no members, so a successful save gives the caller nothing back beyond the completed
    /// task.
    /// </summary>
    [DataContract]
    public class ApiSaveAccountInformationResponseDTO
    {
    }

    [DataContract]
    public class ApiTraderSearchResponseDTO
    {
        [DataMember]
        public int TotalNumberOfResults { get; set; }

        /// <summary>
        /// TotalNumberOfResults reports the match count, while Traders holds one
        /// ApiTraderDetailsDTO object.
        /// </summary>
        [DataMember]
        public ApiTraderDetailsDTO Traders { get; set; }
    }

    [DataContract]
    public class ApiUsernameResponseDTO
    {
        [DataMember]
        public string TradingAccountCode { get; set; }

        [DataMember]
        public string Username { get; set; }
    }

    /// <summary>
    /// Because it derives from AccountInformationResponseDTO, each linked account can carry its own
    /// LinkedClientAccounts list as well as a LogonUser.
    /// </summary>
    [DataContract]
    public class LinkedAccountInformationResponseDTO : AccountInformationResponseDTO
    {
        [DataMember]
        public LogonUserDTO LogonUser { get; set; }
    }

    /// <summary>
    /// Abstract and shared by the main and linked account responses. The lists mix List and IList
    /// types, and any of them is null when its key is absent.
    /// </summary>
    [DataContract]
    public abstract class BaseAccountInformationResponseDTO
    {
        [DataMember]
        public List<LegalPartiesDTO> LegalParties { get; set; }

        [DataMember]
        public List<AccountHolderDTO> AccountHolders { get; set; }

        [DataMember]
        public IList<ClientAccountDTO> ClientAccounts { get; set; }

        [DataMember]
        public IList<TradingAccountDTO> TradingAccounts { get; set; }

        [DataMember]
        public IList<AccountOperatorDTO> AccountOperators { get; set; }

        [DataMember]
        public IList<ContractDTO> Contracts { get; set; }

        [DataMember]
        public List<RestrictionsDTO> Restrictions { get; set; }
     

        /// <summary>
        /// Carries no [DataMember], so DataContract-aware serializers leave it out of the data, and
        /// it is recomputed on each read from the current TradingAccounts.
        /// </summary>
        public int ActiveAccountsCount
        {
            get
            {
                // Gives 0 if TradingAccounts is null, for example when the key is absent from the
                // response; an empty list gives 0.
                if (TradingAccounts != null && TradingAccounts.Any())
                {
                    // Only status Open counts. For example, three accounts of which two are Open
                    // give 2.
                    return TradingAccounts.Count(e => e.TradingAccountStatus == TradingAccountStatus.Open);
                }
                return 0;
            }
        }
    }
}
