/*
 * Declares the strategy and context contracts for fetching orders for given trading account ids,
 * returned as lists under int keys.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Models.Interfaces;
using JetBrains.Annotations;

namespace FenvaRex.Domain.Adapter.Strategies.Interfaces
{
    public interface IFetchingOrdersStrategy
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        [PublicAPI]
        [ItemCanBeNull]
        Task<IDictionary<int, IList<IOrder>>> FetchOrders(int? maxResults, CancellationToken ct, IList<int> tradingAccountIds);
    }

    public interface IFetchingOrdersStrategyContext
    {
        /// <summary>
        /// ActiveOrdersPool calls this with resolved account ids, null maxResults and its own
        /// CancellationToken.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<IDictionary<int, IList<IOrder>>> GetActiveOrders(IList<int> tradingAccountId, int? maxResults = null, CancellationToken ct = default);
    }
}
