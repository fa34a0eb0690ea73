/*
 * Declares the reads for a trading account's DMA orders: active orders as an aggregate, and a list
 * of historical stop-limit orders from a given DateTime onward.
 */
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.Interfaces.Aggregates;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace FenvaRex.Domain.Repositories.Interfaces
{
    public interface IDMAOrdersRepository
    {
        Task<IActiveOrdersAggregate> GetActiveOrders(int tradingAccountId, CancellationToken ct = default);

        Task<IList<IStopLimitOrderHistory>> GetHistoricalOrders(int tradingAccountId, DateTime from,
            CancellationToken ct = default);
    }
}
