/*
 * Declares the contracts for fetching trade history as lists under int keys; the strategy takes
 * only a limit and a token, not account ids.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Models.Interfaces;
using JetBrains.Annotations;

namespace FenvaRex.Domain.Adapter.Strategies.Interfaces
{
    public interface
        IFetchingTradeHistoryStrategy
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        [PublicAPI]
        [ItemCanBeNull]
        Task<IDictionary<int, IList<ITradeHistory>>> FetchTradeHistory(int maxResults, CancellationToken ct);
    }

    public interface IFetchingTradeHistoryStrategyContext
    {
        /// <summary>
        /// Unlike the strategy, the context takes account ids, and maxResults defaults to 50.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [PublicAPI]
        [ItemCanBeNull]
        Task<IDictionary<int, IList<ITradeHistory>>> GetTradeHistory(IList<int> tradingAccountIds, int maxResults = 50, CancellationToken ct = default);
    }
}
