/*
 * Declares the account-information HTTP API for Refit, which generates the implementation. Each
 * method becomes a request on the attributed relative path, and the response body is deserialized
 * into the returned type. A complex request object on a GET method is flattened into the query
 * string, plain parameters not named in the path become query parameters, and array parameters
 * marked CollectionFormat.Multi repeat their key once per element. Each method's CancellationToken
 * defaults to one that never cancels, and Refit passes it to the HTTP call instead of sending it.
 */
using System.Threading.Tasks;
using Refit;
using SOLRIRO.FenvaRex.Endpoints.AccountInformation.DTO.Request;
using SOLRIRO.FenvaRex.Endpoints.AccountInformation.DTO.Response;
using System.Threading;

namespace SOLRIRO.FenvaRex.Endpoints.AccountInformation
{
    public interface IAccountInformationEndpoint
    {
        /// <summary>
        /// Uses the v2 route and takes no account argument, so nothing passed here chooses which
        /// account comes back.
        /// </summary>
        [Get("/tradingapi/v2/UserAccount/ClientAndTradingAccount")]
        Task<AccountInformationResponseDTO> GetClientAndTradingAccount(CancellationToken ct = new CancellationToken());

        [Get("/tradingapi/UserAccount/username")]
        Task<ApiUsernameResponseDTO> GetUsername(ApiUsernameRequestDTO requestDTO, CancellationToken ct = new CancellationToken());

        /// <summary>
        /// The {clientAccountId} placeholder is filled from the parameter of the same name, and the
        /// response body is read as a bool.
        /// </summary>
        [Get("/tradingapi/UserAccount/{clientAccountId}/chartingEnabled")]
        Task<bool> GetChartingEnabled(int clientAccountId, CancellationToken ct = new CancellationToken());

        [Get("/tradingapi/useraccount/getwallitemsforusers")]
        Task<ApiGetWallItemsForUsersResponseDTO> GetWallItemsForUsers(ApiGetWallItemsForUsersRequestDTO requestDTO, CancellationToken ct = new CancellationToken());

        [Get("/tradingapi/useraccount/getwallsubitems")]
        Task<ApiGetWallSubItemsResponseDTO> GetWallSubitems(ApiGetWallSubItemsRequestDTO reqestDTO, CancellationToken ct = new CancellationToken());

        /// <summary>
        /// screenNames is a single string, so it goes out as one query value, screenNames=... .
        /// </summary>
        [Get("/tradingapi/useraccount/followed")]
        Task<ApiListFollowedUsersResponseDTO> GetFollowed(string screenNames, CancellationToken ct = new CancellationToken());

        [Get("/tradingapi/useraccount/followers")]
        Task<ApiListFollowingUsersResponseDTO> GetFollowers(string screenNames, CancellationToken ct = new CancellationToken());

        [Get("/tradingapi/useraccount/gettopholdersformarkets")]
        Task<ApiListTopHoldersForMarketsResponseDTO> GetListTopHoldersForMarkets(ApiGetListTopHoldersForMarketsRequestDTO requestDTO, CancellationToken ct = new CancellationToken());

        /// <summary>
        /// POST, and the response type has no members.
        /// </summary>
        [Post("/tradingapi/useraccount/save")]
        Task<ApiSaveAccountInformationResponseDTO> SaveAccountInformation(ApiSaveAccountInformationRequestDTO requestDTO, CancellationToken ct = new CancellationToken());

        [Get("/tradingapi/useraccount/search")]
        Task<ApiTraderSearchResponseDTO> Search(ApiSearchRequestDTO requestDTO, CancellationToken ct = new CancellationToken());

        /// <summary>
        /// Multi sends each name under its own key, so { "a", "b" } becomes
        /// screenNames=a&amp;screenNames=b.
        /// </summary>
        [Get("/tradingapi/useraccount/getusersbyscreennames")]
        Task<ApiGetMultipleUsersDetailsResponseDTO> GetMultipleUsersDetailsByScreenNames([Query(CollectionFormat.Multi)] string[] screenNames, CancellationToken ct = new CancellationToken());

        /// <summary>
        /// The ids are ints here, while the DTOs hold FacebookId as a string.
        /// </summary>
        [Get("/tradingapi/useraccount/getusersbyfacebookids")]
        Task<ApiGetMultipleUsersDetailsResponseDTO> GetMultipleUsersDetailsByFacebookIds([Query(CollectionFormat.Multi)] int[] facebookIds, CancellationToken ct = new CancellationToken());

        [Get("/tradingapi/useraccount/getusersbyclientaccountids")]
        Task<ApiGetMultipleUsersDetailsResponseDTO> GetMultipleUsersDetailsByClientAccountIds([Query(CollectionFormat.Multi)] int[] clientAccountIds, CancellationToken ct = new CancellationToken());

        /// <summary>
        /// The social-actions page size and optional starting id come from
        /// ApiGetSocialActionsRequestDTO. Its aliases fix the query keys.
        /// </summary>
        [Get("/tradingapi/useraccount/getsocialactions")]
        Task<ApiGetCommunityActionsResponseDTO> GetSocialActions(ApiGetSocialActionsRequestDTO requestDTO, CancellationToken ct = new CancellationToken());
    }
}
