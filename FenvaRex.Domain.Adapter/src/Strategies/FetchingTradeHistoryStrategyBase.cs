/*
 * Shared base of the trade history strategies, holding the trade history repository, the factory
 * that builds domain trade history from API responses, and the account id provider. Derived
 * strategies reach these only through the protected read-only properties. The type parameter
 * matches the API response shape each strategy fetches.
 */
using FenvaRex.Domain.Adapter.Factories.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Domain.Services.Interfaces;
using System.Runtime.CompilerServices;

namespace FenvaRex.Domain.Adapter.Strategies
{
    public abstract class FetchingTradeHistoryStrategyBase<T> where T : class
    {
        private readonly ITradeHistoryRepository _tradeHistoryRepository;
        private readonly ITradeHistoryFactory _tradeHistoryFactory;
        private readonly IUserAccountIdsProvider _userAccountIdsProvider;

        protected FetchingTradeHistoryStrategyBase(ITradeHistoryRepository tradeHistoryRepository, ITradeHistoryFactory tradeHistoryFactory, IUserAccountIdsProvider userAccountIdsProvider) {
            _tradeHistoryRepository  = tradeHistoryRepository;
            _tradeHistoryFactory     = tradeHistoryFactory;
            _userAccountIdsProvider  = userAccountIdsProvider;
        }

        protected ITradeHistoryRepository TradeHistoryRepository => _tradeHistoryRepository;
        protected ITradeHistoryFactory TradeHistoryFactory => _tradeHistoryFactory;
        protected IUserAccountIdsProvider UserAccountIdsProvider => _userAccountIdsProvider;
    }
}
