/*
 * Reads the current client account's stop-limit order history through the repository's V2 history
 * call and returns it as a one-entry dictionary. The result has the same per-account dictionary
 * shape as the default strategy's result.
 */
using FenvaRex.Domain.Adapter.Helpers;
using FenvaRex.Domain.Adapter.Strategies.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Domain.Services.Interfaces;

namespace FenvaRex.Domain.Adapter.Strategies
{
    public class FetchingOrderHistoryCryptoUserStrategy : IFetchingOrderHistoryCryptoUserStrategy
    {
        private readonly IOrdersRepository _ordersRepository;
        private readonly IUserAccountIdsProvider _userAccountIdsProvider;

        public FetchingOrderHistoryCryptoUserStrategy(IOrdersRepository ordersRepository, IUserAccountIdsProvider userAccountIdsProvider)
        {
            _ordersRepository = ordersRepository;
            _userAccountIdsProvider = userAccountIdsProvider;
        }
    
        /// <summary>
        /// Crypto order history is read by client account (the V2 history), keyed by the client
        /// account id.
        /// </summary>
        async Task<IDictionary<int, IList<IStopLimitOrderHistory>>> IFetchingOrderHistoryStrategy.FetchOrderHistory(CancellationToken ct, IList<int> tradingAccountIds)
        {
            // Cancellation is checked before the account id is read or the repository is called,
            // so an already cancelled token never reaches the repository.
            ct.ThrowIfCancellationRequested();

            var clientAccountId = _userAccountIdsProvider.GetCurrentClientAccountId();
            var orderHistory = await _ordersRepository.GetStopLimitOrderHistoryV2(clientAccountId, ct: ct);

            // The result always holds exactly one entry, keyed by the client account id rather
            // than by a trading account id, whatever list the repository returned.
            return new Dictionary<int, IList<IStopLimitOrderHistory>> { { clientAccountId, orderHistory } };
        }
}
}
