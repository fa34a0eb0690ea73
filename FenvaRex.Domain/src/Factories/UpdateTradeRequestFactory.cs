/*
 * Wraps an existing trade request with the id of the order it updates and, optionally, the id of
 * an order that closes it.
 */
using FenvaRex.Domain.Models;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using NLog;

namespace FenvaRex.Domain.Factories
{
    public class UpdateTradeRequestFactory : IUpdateTradeRequestFactory
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public UpdateTradeRequestFactory()
        {
        }
    

        public IUpdateTradeRequest Create(ITradeRequest tradeRequest, int orderId, int? closeByOrderId = null)
        {
            // closeByOrderId stays null unless the caller passes one.
            return new UpdateTradeRequest(tradeRequest, orderId, closeByOrderId);
        }
    }
}
