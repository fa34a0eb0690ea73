/*
 * Fetches trade history for crypto users: only the crypto trading account is taken, and its
 * history is requested from the V2 trade history API by the current client account id. The fetch
 * runs through a task wrapper. The result is a dictionary from the crypto trading account id to
 * the trade history list built by the factory.
 */
using FenvaRex.Domain.Adapter.Factories.Interfaces;
using FenvaRex.Domain.Adapter.Helpers;
using FenvaRex.Domain.Adapter.Strategies.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Domain.Services.Interfaces;
using System;
using FenvaRex.Domain.Models.Enums;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Response;

namespace FenvaRex.Domain.Adapter.Strategies
{
    public class FetchingTradeHistoryCryptoUserStrategy : FetchingTradeHistoryStrategyBase<List<ApiTradeHistoryV2DTO>>, IFetchingTradeHistoryCryptoUserStrategy
    {
        public FetchingTradeHistoryCryptoUserStrategy(ITradeHistoryRepository tradeHistoryRepository, ITradeHistoryFactory tradeHistoryFactory, IUserAccountIdsProvider userAccountIdsProvider)
            : base(tradeHistoryRepository, tradeHistoryFactory, userAccountIdsProvider) { }

        public async Task<IDictionary<int, IList<ITradeHistory>>> FetchTradeHistory(int maxResults, CancellationToken ct)
        {
            // Only one account is fetched, so the returned dictionary has exactly one entry.
            var tradingAccountIds = new[] { UserAccountIdsProvider.GetTradingAccountId(AccountType.Crypto) };
            var taskWrappers = new List<TaskExecutionWrapper<int, IList<ITradeHistory>>>();
            foreach (var tradingAccountId in tradingAccountIds)
            {
                // Calling Fetch starts the request right away; the wrapper pairs its task with the
                // account id used as the dictionary key.
                taskWrappers.Add(new TaskExecutionWrapper<int, IList<ITradeHistory>>(tradingAccountId,
                    Fetch(UserAccountIdsProvider.GetCurrentClientAccountId(), tradingAccountId, maxResults, ct)));
            }

            await Task.WhenAll(taskWrappers.Select(tw => tw.ExecuteAsync()));
            // Each wrapper's Result becomes the value under its account id.
            return taskWrappers
                .Select(tw => new KeyValuePair<int, IList<ITradeHistory>>(tw.Key, tw.Result))
                .ToDictionary(pair => pair.Key, pair => pair.Value);
        }      

        private async Task<IList<ITradeHistory>> Fetch(int tradingAccountId, int maxResults, CancellationToken ct)
        {
            var accountResponse = await TradeHistoryRepository.GetTradeHistoryFromApi(tradingAccountId, maxResults, ct);
            return await TradeHistoryFactory.CreateTradeHistory(accountResponse, ct);
        }

        private async Task<IList<ITradeHistory>> Fetch(int clientAccountId, int cryptoTradingAccountId, int maxResults, CancellationToken ct)
        {
            // The request is made by client account id, not trading account id, and the factory
            // turns the V2 DTO list into domain trade history.
            var cryptoTradeHistoryList = await TradeHistoryRepository.GetTradeHistoryV2FromApi(clientAccountId, maxResults, ct);
            return await TradeHistoryFactory.CreateTradeHistory(cryptoTradeHistoryList, ct);
        }
    }
}
