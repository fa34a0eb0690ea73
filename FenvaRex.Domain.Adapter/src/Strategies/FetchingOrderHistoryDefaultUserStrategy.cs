/*
 * Fetches stop-limit order history for every given trading account concurrently and returns the
 * results keyed by trading account id. Each repository task is paired with its account id in a
 * TaskExecutionWrapper. All wrappers are awaited together, and only those reporting IsSuccessful
 * reach the dictionary, so one failed account does not fail the others.
 */
using FenvaRex.Domain.Adapter.Helpers;
using FenvaRex.Domain.Adapter.Strategies.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Domain.Services.Interfaces;

namespace FenvaRex.Domain.Adapter.Strategies
{
    public class FetchingOrderHistoryDefaultUserStrategy : IFetchingOrderHistoryDefaultUserStrategy
    {
        private readonly IOrdersRepository _ordersRepository;
        private readonly IUserAccountIdsProvider _userAccountIdsProvider;

        public FetchingOrderHistoryDefaultUserStrategy(IOrdersRepository ordersRepository, IUserAccountIdsProvider userAccountIdsProvider)
        {
            _ordersRepository = ordersRepository;
            _userAccountIdsProvider = userAccountIdsProvider;
        }
    
        /// <summary>
        /// All accounts are requested at once; accounts whose request failed are left out.
        /// </summary>
        async Task<IDictionary<int, IList<IStopLimitOrderHistory>>> IFetchingOrderHistoryStrategy.FetchOrderHistory(CancellationToken ct, IList<int> tradingAccountIds)
        {
            ct.ThrowIfCancellationRequested();

            // ToList runs the Select once, so each repository call starts exactly once here. The
            // later WhenAll and Where reuse these wrappers instead of re-running the Select and
            // issuing new calls.
            var taskWrappers = tradingAccountIds
                .Select(tradingAccountId => new TaskExecutionWrapper<int, IList<IStopLimitOrderHistory>>(tradingAccountId,
                    _ordersRepository.GetStopLimitOrderHistory(tradingAccountId, ct: ct)))
                .ToList();

            // An empty id list gives an empty WhenAll, which completes at once, and the method
            // then returns an empty dictionary.
            await Task.WhenAll(taskWrappers.Select(tw => tw.ExecuteAsync()));

            // ToDictionary throws if the same trading account id appears twice and both of its
            // requests succeed.
            return taskWrappers.Where(tw => tw.IsSuccessful).ToDictionary(tw => tw.Key, tw => tw.Result);
        }
}
}
