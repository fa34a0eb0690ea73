/*
 * Declares the contracts for fetching stop-limit order history per trading account, returned as
 * lists under int keys. ItemCanBeNull marks a task result that may be null.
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
        IFetchingOrderHistoryStrategy
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        [PublicAPI]
        [ItemCanBeNull]
        Task<IDictionary<int, IList<IStopLimitOrderHistory>>> FetchOrderHistory(CancellationToken ct, IList<int> tradingAccountIds);
    }

   public interface IFetchingOrderHistoryStrategyContext
    {
        /// <summary>
        /// Cancellation defaults to none, so callers may omit ct.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [PublicAPI]
        [ItemCanBeNull]
        Task<IDictionary<int, IList<IStopLimitOrderHistory>>> GetHistoricalOrders(IList<int> tradingAccountIds, CancellationToken ct = default);
    }
}
