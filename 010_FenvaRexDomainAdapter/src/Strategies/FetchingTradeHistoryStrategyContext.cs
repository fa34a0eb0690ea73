using FenvaRex.Domain.Adapter.Strategies.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Domain.Utils.Extensions;

namespace FenvaRex.Domain.Adapter.Strategies
{
    /// <summary>
    /// Holds one strategy per user type: default, cash equity and crypto, plus the user repository.
    /// </summary>
    public class FetchingTradeHistoryStrategyContext: IFetchingTradeHistoryStrategyContext
    {
        private readonly IUserRepository _userRepository;

        private readonly IFetchingTradeHistoryDefaultUserStrategy   _fetchingTradeHistoryDefaultUserStrategy;
        private readonly IFetchingTradeHistoryCashEquityUserStrategy _fetchingTradeHistoryCashEquityUserStrategy;
        private readonly IFetchingTradeHistoryCryptoUserStrategy    _fetchingTradeHistoryCryptoUserStrategy;

        /// <summary>
        /// All three strategies are injected up front, so each must be resolvable even if a given
        /// user only ever needs one of them.
        /// </summary>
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
    }
}
