using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Refit;
using SOLRIRO.FenvaRex.Endpoints.AccountInformation.DTO.Request;
using SOLRIRO.FenvaRex.Endpoints.AccountInformation.DTO.Response;
using SOLRIRO.FenvaRex.Endpoints.AccountInformation.Enums;

namespace SOLRIRO.FenvaRex.Endpoints.AccountInformation
{
    /// <summary>
    /// Refit builds the implementation of this interface; the custom X-AUTHENT, X-VERSION and
    /// X-PERSIST headers on each method are read by whatever handler sits on Client, so their
    /// values must be kept as they are.
    /// </summary>
    public interface IAccountInformationEndpoint
    {
        /// <summary>
        /// The HttpClient Refit was created with, exposed so callers can reach its handler pipeline
        /// and base address.
        /// </summary>
        HttpClient Client { get; }

        #region Initial signin data
        /// <summary>
        /// Return a combination of Client, TradingAccount, and Metadata objects,
        /// for use after initial sign in.
        /// </summary>
        /// <param name="ct">Cancellation Token</param>
        [Post("/sign/list/allForClient")]
        [Headers("X-AUTHENT: false", "X-VERSION: 1", "X-PERSIST: true")]
        Task<AccountInformationResponseDTO> GetClientAndTradingAccount(System.Threading.CancellationToken ct);

        /// <summary>
        /// Returns the username to use when communicating with the API (in particular for
        /// posting notifications) for the current authenticated user.
        /// </summary>
        /// <param name="requestDTO">Request object</param>
        /// <param name="ct">Cancellation Token</param>
        [Post("/api/getUsername")]
        [Headers("X-AUTHENT: true", "X-VERSION: 2", "X-PERSIST: false", "TwitterProxy_AuthPost: true")]
        Task<ApiUsernameResponseDTO> GetUsername(ApiUsernameRequestDTO requestDTO, CancellationToken ct);
        #endregion

        #region Charting preferences

        /// <summary>
        /// Returns whether or not the client for the currently authenticated user has any preference
        /// for whether charting is available.
        /// It is intended that any calling code will rely on the return value if it is true, and allow
        /// the Advanced charting component to determine whether charting is available otherwise.
        /// </summary>
        /// <param name="clientAccountId">ID of client to return information for</param>
        /// <param name="ct">Cancellation Token</param>
        [Get("/charting/bootstrap")]
        [Headers("X-AUTHENT: true", "X-VERSION: 1", "X-PERSIST: true")]
        Task<bool> GetChartingEnabled(int clientAccountId, System.Threading.CancellationToken ct);
        #endregion

        #region Family and Friends

        /// <summary>
        /// Returns wall items for the users named in the request; both wall calls need an
        /// authenticated session.
        /// </summary>
        [Post("/api/wall/list")]
        [Headers("X-AUTHENT: true", "X-VERSION: 2", "X-PERSIST: false")]
        Task<ApiGetWallItemsForUsersResponseDTO> GetWallItemsForUsers(ApiGetWallItemsForUsersRequestDTO requestDTO, System.Threading.CancellationToken ct);

        /// <summary>
        /// Loads the sub-items under a wall entry, such as the replies below a post.
        /// </summary>
        [Post("/api/wall/listSubItems")]
        [Headers("X-AUTHENT: true", "X-VERSION: 2", "X-PERSIST: false")]
        Task<ApiGetWallSubItemsResponseDTO> GetWallSubitems(ApiGetWallSubItemsRequestDTO reqestDTO, System.Threading.CancellationToken ct);

        /// <summary>
        /// The screen names go in one preformatted string, because the query regex attribute passes
        /// it through without list encoding.
        /// </summary>
        [Post("/api/listFollowedUsers")]
        [Headers("X-AUTHENT: true", "X-VERSION: 2", "X-PERSIST: false")]
        Task<ApiListFollowedUsersResponseDTO> GetFollowed(
            // Could pass as list but URL encodes the list in a way that the API misinterprets

            [Query(".*", "&")] string screenNames, System.Threading.CancellationToken ct);

        /// <summary>
        /// Same request shape as GetFollowed, but it returns the users who follow the given screen
        /// names.
        /// </summary>
        [Post("/api/listFollowingUsers")]
        [Headers("X-AUTHENT: true", "X-VERSION: 2", "X-PERSIST: false")]
        Task<ApiListFollowingUsersResponseDTO> GetFollowers(
            // Could pass as list but URL encodes the list in a way that the API misinterprets
            [Query(".*", "&")] string screenNames, System.Threading.CancellationToken ct);
        #endregion

        #region Leaderboard

        /// <summary>
        /// Returns, for each requested market, the users holding the largest positions in it.
        /// </summary>
        [Post("/api/listTopHoldersForMarkets")]
        [Headers("X-AUTHENT: true", "X-VERSION: 2", "X-PERSIST: false")]
        Task<ApiListTopHoldersForMarketsResponseDTO> GetListTopHoldersForMarkets(ApiGetListTopHoldersForMarketsRequestDTO requestDTO, System.Threading.CancellationToken ct);

        /// <summary>
        /// Sent with X-AUTHENT false, so it can be called before sign-in.
        /// </summary>
        [Post("/api/saveAccountInformation")]
        [Headers("X-AUTHENT: false", "X-VERSION: 2", "X-PERSIST: false")]
        Task<ApiSaveAccountInformationResponseDTO> SaveAccountInformation(ApiSaveAccountInformationRequestDTO requestDTO, CancellationToken ct);

        /// <summary>
        /// Trader search needs no authentication either, so anonymous screens can use it.
        /// </summary>
        [Post("/api/searchForTraders")]
        [Headers("X-AUTHENT: false", "X-VERSION: 2", "X-PERSIST: false")]
        Task<ApiTraderSearchResponseDTO> Search(ApiSearchRequestDTO requestDTO, System.Threading.CancellationToken ct);
        #endregion

        #region User Details

        /// <summary>
        /// Get the account details for a collection of screen names.
        /// </summary>
        /// <returns>Response object as dictionary, key is one of the screen name passed in</returns>
        [Post("/api/getMultipleUsersDetails")]
        [Headers("X-AUTHENT: false", "X-VERSION: 2", "X-PERSIST: false")]
        Task<ApiGetMultipleUsersDetailsResponseDTO> GetMultipleUsersDetailsByScreenNames(
            // Can't pass arrays as Body parameter
            [Query(".*", "&")] string[] screenNames, System.Threading.CancellationToken ct);


        /// <summary>
        /// Same route as the screen-name overload; only the query parameter name tells the server
        /// which kind of key was sent.
        /// </summary>
        [Post("/api/getMultipleUsersDetails")]
        [Headers("X-AUTHENT: false", "X-VERSION: 2", "X-PERSIST: false")]
        Task<ApiGetMultipleUsersDetailsResponseDTO> GetMultipleUsersDetailsByFacebookIds(
            // Can't pass arrays as Body parameter
            [Query(".*", "&")] int[] facebookIds, System.Threading.CancellationToken ct);


        /// <summary>
        /// The keys in the returned dictionary follow the kind of identifier sent here.
        /// </summary>
        [Post("/api/getMultipleUsersDetails")]
        [Headers("X-AUTHENT: false", "X-VERSION: 2", "X-PERSIST: false")]
        Task<ApiGetMultipleUsersDetailsResponseDTO> GetMultipleUsersDetailsByClientAccountIds(
            // Can't pass arrays as Body parameter
            [Query(".*", "&")] int[] clientAccountIds, System.Threading.CancellationToken ct);
        #endregion

        #region Community Feed

        /// <summary>
        /// Loads the information for a given community feed entry.
        /// </summary>
        /// <param name="requestDTO">Request information.</param>
        /// <param name="ct">Cancellation Token</param>
        [Post("/api/getSocialActions")]
        [Headers("X-AUTHENT: true", "X-VERSION: 2", "X-PERSIST: false")]
        Task<ApiGetCommunityActionsResponseDTO> GetSocialActions(ApiGetSocialActionsRequestDTO requestDTO, System.Threading.CancellationToken ct);
        #endregion
    }
}
