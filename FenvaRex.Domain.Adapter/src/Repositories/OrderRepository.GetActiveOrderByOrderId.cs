/*
 * Fetches one active order by order, trading account and market id from the trades-and-orders
 * endpoint and maps it to the domain order type.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.Interfaces.OrderRequestsV2.Base;
using FenvaRex.Domain.Processors.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using MapsterMapper;
using NLog;
using SOLRIRO.FenvaRex.Common;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Request;
using SOLRIRO.Mocks.AppIntegration.Services.Interfaces;

namespace FenvaRex.Domain.Adapter.Repositories
{
    public partial class OrderRepository
    {
        public async Task<ITradeOrder> GetActiveOrderByOrderId(int orderId, int tradingAccountId, int marketId)
        {
            // The response is not checked: it goes to the mapper as returned, and any exception
            // from the call passes to the caller.
            var apiTradeOrder = await _tradesAndOrdersEndpoint.GetActiveOrderByOrderId(orderId, tradingAccountId, marketId);
            var tradeOrder = _mapper.Map<ITradeOrder>(apiTradeOrder);
            return tradeOrder;
        }
    }
}
