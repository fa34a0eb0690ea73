/*
 * Pairs a trade request with an order id.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Domain.Factories.Interfaces
{
    public interface IUpdateTradeRequestFactory
    {
        /// <summary>
        /// closeByOrderId defaults to null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        IUpdateTradeRequest Create(ITradeRequest tradeRequest, int orderId, int? closeByOrderId = null);
    }
}
