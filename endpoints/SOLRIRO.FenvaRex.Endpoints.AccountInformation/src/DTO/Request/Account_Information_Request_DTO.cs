/*
 * Defines the query and body shapes for IAccountInformationEndpoint. When a Refit GET method takes
 * one of these objects, Refit flattens its public properties into the query string, using the
 * [AliasAs] name as the key where one is given. The [DataMember] marks matter only to DataContract
 * serializers. Nullable properties let a caller leave a filter out, because Refit drops null
 * values from the query. Non-nullable ones are always sent, even when they hold 0 or false.
 */
using Refit;
using System.Runtime.Serialization;

namespace SOLRIRO.FenvaRex.Endpoints.AccountInformation.DTO.Request
{
    [DataContract]
    public class ApiGetListTopHoldersForMarketsRequestDTO
    {
        /// <summary>
        /// Multi repeats the key for each element, so { 1, 2 } goes out as
        /// marketIDs=1&amp;marketIDs=2. A null array adds nothing to the query.
        /// </summary>
        [DataMember]
        [AliasAs("marketIDs")]
        [Query(CollectionFormat.Multi)]
        public int[] MarketIDs { get; set; }

        /// <summary>
        /// Has no alias, so its key follows Refit's default for the property name. It is always
        /// sent and is 0 unless set.
        /// </summary>
        [DataMember]
        public int NumberOfResults { get; set; }
    }

    [DataContract]
    public class ApiGetSocialActionsRequestDTO
    {
        [DataMember]
        [AliasAs("isAuthenticated")]
        public bool IsAuthenticated { get; set; }

        /// <summary>
        /// The property is lower-case, but the alias alone fixes the query key, so renaming the
        /// property leaves the request unchanged.
        /// </summary>
        [DataMember]
        [AliasAs("numberOfCommunityActions")]
        public int numberOfCommunityActions { get; set; }

        /// <summary>
        /// Left out of the query when null, so the first page can be requested without a starting
        /// id.
        /// </summary>
        [DataMember]
        [AliasAs("beforeCommunityActionId")]
        public int? BeforeCommunityActionId { get; set; }
    }

    [DataContract]
    public class ApiGetWallItemsForUsersRequestDTO
    {
        [DataMember]
        [AliasAs("screenName")]
        public string ScreenName { get; set; }

        [DataMember]
        [AliasAs("numberOfItems")]
        public int NumberOfItems { get; set; }

        [DataMember]
        [AliasAs("beforeWallItemId")]
        public int? BeforeWallItemId { get; set; }
    }

    [DataContract]
    public class ApiGetWallSubItemsRequestDTO
    {
        [DataMember]
        [AliasAs("screenName")]
        public string ScreenName { get; set; }

        [DataMember]
        [AliasAs("parentId")]
        public int ParentId { get; set; }

        [DataMember]
        [AliasAs("numberOfResults")]
        public int? NumberOfResults { get; set; }
    }

    /// <summary>
    /// Sent with the POST to useraccount/save. The address travels together with a separate boolean
    /// flag of its own.
    /// </summary>
    [DataContract]
    public class ApiSaveAccountInformationRequestDTO
    {
        [DataMember]
        public string PersonalEmailAddress { get; set; }

        [DataMember]
        public bool PersonalEmailAddressIsDirty { get; set; }
    }


    /// <summary>
    /// Search filters for the useraccount/search call. MinimumNumberOfFollowers is not nullable, so
    /// it is always sent as 0 if unset. LastTradedUnderlyingTypes is a single string and not a
    /// Multi collection, so it goes out as one query value.
    /// </summary>
    public class ApiSearchRequestDTO
    {
        [DataMember]
        [AliasAs("pageNumber")]
        public int PageNumber { get; set; }

        [DataMember]
        [AliasAs("maxResults")]
        public int MaxResults { get; set; }

        [DataMember]
        [AliasAs("screenNameQuery")]
        public string ScreenNameQuery { get; set; }

        [DataMember]
        [AliasAs("activeSinceLessThanMonth")]
        public int? ActiveSinceLessThanMonth { get; set; }

        [DataMember]
        [AliasAs("excludeNonLiveUsers")]
        public bool? ExcludeNonLiveUsers { get; set; }

        [DataMember]
        [AliasAs("minimumAverageTradeLength")]
        public int? MinimumAverageTradeLength { get; set; }

        [DataMember]
        [AliasAs("minimumNumberOfFollowers")]
        public int MinimumNumberOfFollowers { get; set; }

        [DataMember]
        [AliasAs("lastTradedUnderlyingTypes")]
        public string LastTradedUnderlyingTypes { get; set; }

        [DataMember]
        [AliasAs("userId")]
        public int? UserId { get; set; }
    }


    /// <summary>
    /// Both values become query keys of the username lookup, and ClientAccountId is sent as 0 when
    /// unset.
    /// </summary>
    [DataContract]
    public class ApiUsernameRequestDTO
    {
        [DataMember]
        [AliasAs("sessionId")]
        public string SessionId { get; set; }

        [DataMember]
        [AliasAs("clientAccountId")]
        public int ClientAccountId { get; set; }
    }

}
