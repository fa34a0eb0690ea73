/*
 * Pool of active orders: on top of the wait-for-update handling from IActiveTransactionsPool, it
 * gets all active orders or their aggregate, each capped by an optional maximum, and looks orders
 * up by id, by client order id, or by market.
 */
namespace FenvaRex.Domain.Pools.Interfaces
{
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using System.Threading.Tasks;

    using FenvaRex.Domain.Models.Interfaces;
    using FenvaRex.Domain.Models.Interfaces.Aggregates;

    public interface IActiveOrdersPool :
        IActiveTransactionsPool,
        IGet<IOrder>,
        IRefreshTransactionHandler
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<IList<IOrder>> GetActiveOrders(int? maxResults = null);

        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<IActiveOrdersAggregate> GetActiveOrdersAggregate(int? maxResults = null);

        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<IOrder> GetOrder(int orderId);

        /// <summary>
        /// updateIfNotFound has no default here, unlike GetDMAPosition in the open positions pool.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<IOrder> GetDMAOrder(
            string clientOrderId,
            bool updateIfNotFound);

        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<IList<IOrder>> GetActiveOrdersForMarket(int marketId);
    }
}
