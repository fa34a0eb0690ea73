/*
 * Fetches trade history for every trading account of the current user, one request per account,
 * all started before any is awaited. The results come back as a dictionary from trading account id
 * to the trade history built by the factory from each account's response.
 */
using FenvaRex.Domain.Adapter.Factories.Interfaces;
using FenvaRex.Domain.Adapter.Helpers;
using FenvaRex.Domain.Adapter.Strategies.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Domain.Services.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Response;

namespace FenvaRex.Domain.Adapter.Strategies
{
    public class FetchingTradeHistoryDefaultUserStrategy : FetchingTradeHistoryStrategyBase<ListTradeHistoryResponseDTO>, IFetchingTradeHistoryDefaultUserStrategy
    {
        public FetchingTradeHistoryDefaultUserStrategy(ITradeHistoryRepository tradeHistoryRepository, ITradeHistoryFactory tradeHistoryFactory, IUserAccountIdsProvider userAccountIdsProvider)
            : base(tradeHistoryRepository, tradeHistoryFactory, userAccountIdsProvider) { }

        public async Task<IDictionary<int, IList<ITradeHistory>>> FetchTradeHistory(int maxResults, CancellationToken ct)
        {
            var tradingAccountIds = UserAccountIdsProvider.GetTradingAccountIds();

            var taskWrappers = new List<TaskExecutionWrapper<int, IList<ITradeHistory>>>();
            foreach (var tradingAccountId in tradingAccountIds)
            {
                // Fetch is called here, so each account's request is already running when the next
                // one is created.
                taskWrappers.Add(new TaskExecutionWrapper<int, IList<ITradeHistory>>(tradingAccountId,
                    Fetch(tradingAccountId, maxResults, ct)));
            }

            // Waits for every wrapper to finish before any result is read.
            await Task.WhenAll(taskWrappers.Select(tw => tw.ExecuteAsync()));

            // Two equal account ids from the provider would make ToDictionary throw
            // ArgumentException.
            return taskWrappers
                .Select(tw => new KeyValuePair<int, IList<ITradeHistory>>(tw.Key, tw.Result))
                .ToDictionary(pair => pair.Key, pair => pair.Value);
        }

        private async Task<IList<ITradeHistory>> Fetch(int tradingAccountId, int maxResults, CancellationToken ct)
        {
            // Every account is read with the same result limit.
            var accountResponse = await TradeHistoryRepository.GetTradeHistoryFromApi(tradingAccountId, maxResults, ct);
            return await TradeHistoryFactory.CreateTradeHistory(accountResponse, ct);
        }
    }
}
