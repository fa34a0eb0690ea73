/*
 * Holds the plain data contracts that the account-information endpoint deserializes and nests
 * inside its responses: trade actions and trader summaries, wall items, follow lists, user
 * profiles, and the client-account, trading-account, contract, legal-party and restriction records
 * of an account lookup. The types hold no logic and are linked only by reference. For example,
 * CiConnectUsersDetailDTO wraps CiConnectUserDetailsDTO, which wraps UserProfileDTO,
 * UserDynamicProfileDTO and a list of ApiUserTradingAccountDTO, and ApiWallItemDTO embeds an
 * ApiTradeActionDTO. Most types carry [DataContract] and every property carries [DataMember]
 * without a Name, so DataContract-aware serializers use the property name as the key.
 * TradingAccountDTO alone adds Json.NET's StringEnumConverter.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;
using System.Collections.Generic;
using SOLRIRO.FenvaRex.Endpoints.AccountInformation.Enums;
namespace SOLRIRO.FenvaRex.Endpoints.AccountInformation.DTO {

    /// <summary>
    /// One trade action together with identity fields of the client behind it, embedded in
    /// ApiWallItemDTO.TradeAction. Direction, TradeType and MarketType are plain strings rather
    /// than enums, so any value the server sends is accepted unchanged.
    /// </summary>
    [DataContract]
    public class ApiTradeActionDTO
    {
        [DataMember]
        public int TradeActionId { get; set; }
        [DataMember]
        public int OrderId { get; set; }
        [DataMember]
        public string Direction { get; set; }
        [DataMember]
        public decimal Quantity { get; set; }
        [DataMember]
        public decimal Price { get; set; }
        [DataMember]
        public string TradeType { get; set; }
        [DataMember]
        public int MarketId { get; set; }
        [DataMember]
        public string MarketName { get; set; }
        [DataMember]
        public string MarketType { get; set; }
        /// <summary>
        /// Not nullable, so if the key is absent after deserialization this stays at
        /// DateTime.MinValue rather than null.
        /// </summary>
        [DataMember]
        public DateTime LastChangedDateTimeUTC { get; set; }
        [DataMember]
        public int ClientId { get; set; }
        [DataMember]
        public string Avatar { get; set; }
        [DataMember]
        public string FacebookId { get; set; }
        [DataMember]
        public string ScreenName { get; set; }
        [DataMember]
        public string FirstName { get; set; }
        [DataMember]
        public string LastName { get; set; }
        /// <summary>
        /// Nullable, so a missing or null ROI stays distinct from a real return of 0.
        /// </summary>
        [DataMember]
        public decimal? ROI { get; set; }
    }

    /// <summary>
    /// The trader record carried in ApiTraderSearchResponseDTO.Traders. DateLastTradePlaced and
    /// LastTradedMarketId are strings here, so no date or number parsing happens while
    /// deserializing, and callers convert them themselves. UserDynamicProfileDTO holds the market
    /// id as an int.
    /// </summary>
    public class ApiTraderDetailsDTO
    {
        [DataMember]
        public int ClientAccountId { get; set; }

        [DataMember]
        public string ScreenName { get; set; }

        [DataMember]
        public int NumberOfFollowers { get; set; }

        [DataMember]
        public int AverageTradeLength { get; set; }

        [DataMember]
        public string AvatarUrl { get; set; }

        [DataMember]
        public string LastTradedMartketUnderlyingType { get; set; }

        [DataMember]
        public string LastTradedMarketId { get; set; }

        [DataMember]
        public string LastTradedMarket { get; set; }

        [DataMember]
        public string DateLastTradePlaced { get; set; }

        [DataMember]
        public int NumberOfTradersFollowed { get; set; }

        [DataMember]
        public bool IsFollowing { get; set; }
    }

    /// <summary>
    /// Pairs one screen name with a list of ApiFollowerDTO entries, and is reached through
    /// ApiListFollowingUsersResponseDTO.FollowedUsers. The list is null if the response omits it.
    /// </summary>
    [DataContract]
    public class ApiUserFollowedUsersDTO
    {
        [DataMember]
        public string ScreenName { get; set; }

        [DataMember]
        public IList<ApiFollowerDTO> FollowedUsers { get; set; }
    }

    /// <summary>
    /// Same shape as ApiUserFollowedUsersDTO with the list under the key Followers.
    /// ApiListFollowedUsersResponseDTO holds a list of these.
    /// </summary>
    [DataContract]
    public class ApiUserFollowersDTO
    {
        [DataMember]
        public string ScreenName { get; set; }

        [DataMember]
        public IList<ApiFollowerDTO> Followers { get; set; }
    }

    /// <summary>
    /// A minimal id-and-code view of a trading account, listed in
    /// CiConnectUserDetailsDTO.UserTradingAccounts. It lacks the status and type that
    /// TradingAccountDTO carries.
    /// </summary>
    [DataContract]
    public class ApiUserTradingAccountDTO
    {
        [DataMember]
        public int TradingAccountId { get; set; }

        [DataMember]
        public string TradingAccountCode { get; set; }
    }

    /// <summary>
    /// One wall entry. TradeAction and UserLikes stay null when the response omits them.
    /// NoOfSubComments is only a count, and the sub-items themselves come from the separate
    /// getwallsubitems call in IAccountInformationEndpoint.
    /// </summary>
    [DataContract]
    public class ApiWallItemDTO
    {
        [DataMember]
        public int WallItemId { get; set; }

        [DataMember]
        public int? ParentWallItemId { get; set; }

        [DataMember]
        public string ScreenName { get; set; }

        [DataMember]
        public string FromUserScreenName { get; set; }

        [DataMember]
        public string FromUserAvatar { get; set; }

        [DataMember]
        public string CommentText { get; set; }

        [DataMember]
        public ApiTradeActionDTO TradeAction { get; set; }

        [DataMember]
        public IList<string> UserLikes { get; set; }

        [DataMember]
        public bool FlaggedAsInappropriate { get; set; }

        /// <summary>
        /// Not nullable, so an absent value reads as DateTime.MinValue.
        /// </summary>
        [DataMember]
        public DateTime CreateDate { get; set; }

        [DataMember]
        public int NoOfSubComments { get; set; }
    }

    /// <summary>
    /// Groups the wall items of one screen name, and is used as an element of
    /// ApiGetWallItemsForUsersResponseDTO.WallItemsForUsers.
    /// </summary>
    [DataContract]
    public class ApiWallItemsForUsersDTO
    {
        [DataMember]
        public string ScreenName { get; set; }

        [DataMember]
        public IList<ApiWallItemDTO> WallItemsForUser { get; set; }
    }

    /// <summary>
    /// The property below is named after its type, so its wire key is "UserDynamicProfileDTO", not
    /// "UserDynamicProfile". Renaming the property changes the key and breaks deserialization of
    /// that part.
    /// </summary>
    [DataContract]
    public class CiConnectUserDetailsDTO
    {
        [DataMember]
        public UserProfileDTO UserProfile { get; set; }

        [DataMember]
        public UserDynamicProfileDTO UserDynamicProfileDTO { get; set; }

        [DataMember]
        public IList<ApiUserTradingAccountDTO> UserTradingAccounts { get; set; }

        [DataMember]
        public DateTime CreateDate { get; set; }

        [DataMember]
        public DateTime LastChangedDate { get; set; }
    }

    /// <summary>
    /// One element of ApiGetMultipleUsersDetailsResponseDTO, which the lookups by screen names,
    /// Facebook ids and client account ids all return. ClientAccountId, ScreenName and FacebookId
    /// sit at top level beside the fuller nested CiConnectUserDetails.
    /// </summary>
    [DataContract]
    public class CiConnectUsersDetailDTO
    {
        [DataMember]
        public int ClientAccountId { get; set; }

        [DataMember]
        public string ScreenName { get; set; }

        [DataMember]
        public string FacebookId { get; set; }

        [DataMember]
        public CiConnectUserDetailsDTO CiConnectUserDetails { get; set; }
    }

    /// <summary>
    /// The creation date is kept as two raw long values, and nothing in these files turns it into a
    /// DateTime.
    /// </summary>
    public class ClientAccountCreationDateDTO
    {
        [DataMember]
        public long Seconds { get; set; }

        [DataMember]
        public long Nanos { get; set; }
    }

    /// <summary>
    /// One client account inside BaseAccountInformationResponseDTO.ClientAccounts. Its related ids
    /// are long while ClientAccountId is int, and the currency is a free string.
    /// </summary>
    public class ClientAccountDTO
    {
        [DataMember]
        public long ContractId { get; set; }

        [DataMember]
        public int ClientAccountId { get; set; }

        [DataMember]
        public int CultureId { get; set; }

        [DataMember]
        public string ClientAccountCurrency { get; set; }

        [DataMember]
        public long AccountOperatorId { get; set; }

        [DataMember]
        public long ClientTypeId { get; set; }

        [DataMember]
        public bool IsMiFidRegulator { get; set; }

        [DataMember]
        public ClientAccountCreationDateDTO ClientAccountCreationDate { get; set; }

        [DataMember]
        public bool IsMetaTrader { get; set; }

        [DataMember]
        public long BrandParentId { get; set; }

        [DataMember]
        public string AccountGroupName { get; set; }
    }

    /// <summary>
    /// IsActive and ClientAccountId are nullable, so null means the server gave no value, which is
    /// distinct from false or 0.
    /// </summary>
    [DataContract]
    public class ContractDTO
    {
        [DataMember]
        public int ContractId { get; set; }

        [DataMember]
        public bool IsNIGO { get; set; }

        [DataMember]
        public int ContractType { get; set; }

        [DataMember]
        public bool? IsActive { get; set; }

        [DataMember]
        public int? ClientAccountId { get; set; }
    }

    /// <summary>
    /// One legal party listed in BaseAccountInformationResponseDTO.LegalParties.
    /// PersonalEmailAddress has the same name as the field that ApiSaveAccountInformationRequestDTO
    /// sends to the save call.
    /// </summary>
    public class LegalPartiesDTO
    {
        [DataMember]
        public int PartyId { get; set; }

        [DataMember]
        public string PersonalEmailAddress { get; set; }

        [DataMember]
        public bool HasMultipleEmailAddresses { get; set; }

        [DataMember]
        public int LegalPartyUniqueReference { get; set; }

        [DataMember]
        public bool IsPiisProvided { get; set; }
    }

    /// <summary>
    /// The logon name attached to each LinkedAccountInformationResponseDTO.
    /// </summary>
    public class LogonUserDTO
    {
        [DataMember]
        public string LogonUserName { get; set; }
    }

    /// <summary>
    /// A per-account flag list in BaseAccountInformationResponseDTO.Restrictions, keyed by a long
    /// ClientAccountId.
    /// </summary>
    public class RestrictionsDTO
    {
        [DataMember]
        public long ClientAccountId { get; set; }

        [DataMember]
        public bool CloseOnly { get; set; }
    }

    /// <summary>
    /// BaseAccountInformationResponseDTO.ActiveAccountsCount counts the entries of this type whose
    /// TradingAccountStatus is Open.
    /// </summary>
    [DataContract]
    public class TradingAccountDTO
    {
        [DataMember]
        public int ClientAccountId { get; set; }

        [DataMember]
        public int TradingAccountId { get; set; }

        [DataMember]
        public string TradingAccountCode { get; set; }

        /// <summary>
        /// With the converter, Json.NET writes the status as the enum member's name instead of its
        /// number and reads names back. A string that matches no TradingAccountStatus member makes
        /// deserialization throw. The explicit Name equals the property name, so the key does not
        /// change.
        /// </summary>
        [DataMember(Name = "TradingAccountStatus")]
        [JsonConverter(typeof(StringEnumConverter))]
        public TradingAccountStatus TradingAccountStatus { get; set; }

        [DataMember]
        public string TradingAccountType { get; set; }

        [DataMember]
        public string TradingAccountName { get; set; }
    }

    /// <summary>
    /// AverageTradeLength and NumberFollowed are nullable, but NumberFollowing and
    /// LastTradedMarketId are not. An absent NumberFollowing or market id therefore reads as 0, and
    /// an absent LastTradeDateTimeUTC reads as DateTime.MinValue.
    /// </summary>
    [DataContract]
    public class UserDynamicProfileDTO
    {
        [DataMember]
        public int? AverageTradeLength { get; set; }

        [DataMember]
        public DateTime LastTradeDateTimeUTC { get; set; }

        [DataMember]
        public string LastTradeDirection { get; set; }

        [DataMember]
        public int LastTradedMarketId { get; set; }

        [DataMember]
        public string LastTradedMarketName { get; set; }

        [DataMember]
        public string LastTradedUnderlyingType { get; set; }

        [DataMember]
        public int? NumberFollowed { get; set; }

        [DataMember]
        public int NumberFollowing { get; set; }
    }

    /// <summary>
    /// The static profile part of CiConnectUserDetailsDTO. PointsSpent, TradingExperienceInYears
    /// and LastLoginDate are typed Object, so each holds whatever the deserializer builds for that
    /// JSON value, and readers must check the runtime type before using it.
    /// </summary>
    [DataContract]
    public class UserProfileDTO
    {
        [DataMember]
        public int ClientAccountId { get; set; }

        [DataMember]
        public string FacebookId { get; set; }

        [DataMember]
        public string ScreenName { get; set; }

        [DataMember]
        public string FirstName { get; set; }

        [DataMember]
        public string LastName { get; set; }

        [DataMember]
        public string Email { get; set; }

        [DataMember]
        public bool AllowApp { get; set; }

        [DataMember]
        public string Avatar { get; set; }

        [DataMember]
        public Object PointsSpent { get; set; }

        [DataMember]
        public Object TradingExperienceInYears { get; set; }

        [DataMember]
        public string TradingExperience { get; set; }

        [DataMember]
        public string Biography { get; set; }

        [DataMember]
        public int RiskAppetiteId { get; set; }

        /// <summary>
        /// Both id lists are null, not empty, when the response leaves them out.
        /// </summary>
        [DataMember]
        public IList<int> TradingStrategyIds { get; set; }

        [DataMember]
        public IList<int> RiskLimitingStrategyIds { get; set; }

        [DataMember]
        public Object LastLoginDate { get; set; }

        [DataMember]
        public bool IsDemo { get; set; }

        [DataMember]
        public int CultureId { get; set; }
    }
}
