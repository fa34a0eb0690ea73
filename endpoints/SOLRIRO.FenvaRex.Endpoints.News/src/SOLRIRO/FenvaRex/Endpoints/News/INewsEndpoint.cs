/*
 * Declares the Refit GET calls for headlines, single stories and market report headlines, each
 * deserialized into its response DTO.
 */
namespace SOLRIRO.FenvaRex.Endpoints.News
{
    #region Using Directives

    using System.Net.Http;
    using System.Threading;
    using System.Threading.Tasks;
    using DTO.Response;
    using Refit;

    #endregion

    /// <summary>
    ///     Defines the http methods used to retrieve news headlines and stories.
    /// </summary>
    public interface INewsEndpoint
    {
        #region Public Methods and Operators

        /// <summary>
        /// Parameters that are not in the route, such as region, cultureId and maxResults, become
        /// query string values; the token only cancels the call.
        /// </summary>
        [Get("/tradingapi/news/newsheadlines")]
        Task<HeadlinesResponseDTO> GetHeadlines(
            string region,
            int cultureId,
            int maxResults,
            CancellationToken ct = default(CancellationToken));

        [Get("/tradingapi/news/story")]
        Task<StoryResponseDTO> GetStory(int storyId, CancellationToken ct = default(CancellationToken));

        /// <summary>
        /// maxResults defaults to 25 only here, while GetHeadlines requires callers to pass it.
        /// </summary>
        [Get("/tradingapi/news/marketreportheadlines")]
        Task<HeadlinesResponseDTO> GetMarketReportHeadlines(
            int marketId,
            int cultureId,
            int maxResults = 25,
            CancellationToken ct = default(CancellationToken));

        #endregion
    }
}
