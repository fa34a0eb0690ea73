/*
 * Declares the strategy and context contracts for fetching positions for given trading account
 * ids, grouped in lists under int keys.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Models.Interfaces;
using JetBrains.Annotations;

namespace FenvaRex.Domain.Adapter.Strategies.Interfaces
{
    public interface IFetchingPositionsStrategy
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        [PublicAPI]
        [ItemCanBeNull]
        Task<IDictionary<int, IList<IPosition>>> FetchPositions(int? maxResults, CancellationToken ct, IList<int> tradingAccountIds);
    }

    public interface IFetchingPositionsStrategyContext
    {
        /// <summary>
        /// maxResults and ct are optional, so callers may pass only the account ids.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<IDictionary<int, IList<IPosition>>> GetPositions(IList<int> tradingAccountIds, int? maxResults = null, CancellationToken ct = default);
    }
}
