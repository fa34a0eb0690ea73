/*
 * Pool of open positions, parallel to the active orders pool: it reads open positions all at once
 * with an optional cap, by position id, by client order id, or by market, and refreshes profit and
 * loss for opened positions.
 */
namespace FenvaRex.Domain.Pools.Interfaces
{
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using System.Threading.Tasks;

    using FenvaRex.Domain.Models.Interfaces;

    public interface IOpenPositionsPool :
        IActiveTransactionsPool,
        IGet<IPosition>,
        IRefreshTransactionHandler
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<IList<IPosition>> GetOpenPositions(
            int? maxResults = null);

        /// <summary>
        /// Takes a long id, whereas GetOrder in the active orders pool takes an int.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<IPosition> GetPosition(
            long positionId);

        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<IPosition> GetDMAPosition(
            string clientOrderId,
            bool updateIfNotFound = false);

        [MethodImpl(MethodImplOptions.NoInlining)]
        Task UpdateProfitAndLossForOpenedPositions();

        /// <summary>
        /// Async lookup by an int market id; GetPositionsForMarket below takes a string id and
        /// returns synchronously.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<IList<IPosition>> GetOpenPositionsForMarket(
            int marketId);

        /// <summary>
        /// The pool's open positions on one market as they stand now.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        IList<IPosition> GetPositionsForMarket(
            string marketId);
    }
}
