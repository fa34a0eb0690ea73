/*
 * Chooses the trade history strategy for the current user from their roles on each call and hands
 * the fetch to it. The user is read from the user repository every time, so a change of user or
 * roles takes effect on the next call.
 */
using FenvaRex.Domain.Adapter.Strategies.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;

namespace FenvaRex.Domain.Adapter.Strategies
{
    public class FetchingTradeHistoryStrategyContext: IFetchingTradeHistoryStrategyContext
    {
        private readonly IUserRepository _userRepository;

        private readonly IFetchingTradeHistoryDefaultUserStrategy   _fetchingTradeHistoryDefaultUserStrategy;
        private readonly IFetchingTradeHistoryCashEquityUserStrategy _fetchingTradeHistoryCashEquityUserStrategy;
        private readonly IFetchingTradeHistoryCryptoUserStrategy    _fetchingTradeHistoryCryptoUserStrategy;

        public FetchingTradeHistoryStrategyContext(IUserRepository userRepository,
            IFetchingTradeHistoryDefaultUserStrategy fetchingTradeHistoryDefaultUserStrategy,
            IFetchingTradeHistoryCashEquityUserStrategy fetchingTradeHistoryCashEquityUserStrategy,
            IFetchingTradeHistoryCryptoUserStrategy fetchingTradeHistoryCryptoUserStrategy)
        {
            _userRepository                     = userRepository;
            _fetchingTradeHistoryDefaultUserStrategy = fetchingTradeHistoryDefaultUserStrategy;
            _fetchingTradeHistoryCashEquityUserStrategy = fetchingTradeHistoryCashEquityUserStrategy;
            _fetchingTradeHistoryCryptoUserStrategy     = fetchingTradeHistoryCryptoUserStrategy;
        }
    
        /// <summary>
        /// Cash equity and crypto users have their own strategies; everyone else takes the default
        /// one, which fetches every trading account of the user.
        /// </summary>
        public Task<IDictionary<int, IList<ITradeHistory>>> GetTradeHistory(IList<int> tradingAccountIds, int maxResults = 50, CancellationToken ct = default)
        {
            var roles = _userRepository.GetUser().Roles;
            // Cash equity is checked first, so a user with both the cash equity and crypto roles
            // gets the cash equity strategy.
            IFetchingTradeHistoryStrategy strategy = roles.IsCashEquityUser
                ? _fetchingTradeHistoryCashEquityUserStrategy
                : roles.IsCryptoUser
                    ? _fetchingTradeHistoryCryptoUserStrategy
                    : _fetchingTradeHistoryDefaultUserStrategy;
            // The default and crypto strategies pick the accounts themselves from the account ids
            // provider; maxResults, 50 unless given, limits each request.
            return strategy.FetchTradeHistory(maxResults, ct);
        }
}
}
