/*
 * Builds a trade order from status values, order details, a quote, order actions and a listener
 * processor.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Processors.Interfaces;

namespace FenvaRex.Domain.Factories.Interfaces
{
    public interface ITradeOrderFactory
    {
        /// <summary>
        /// status, statusReason and orderId are three leading ints, so their order matters. orders,
        /// quote and orderActions take the objects that IOrderDetailsFactory, IQuoteFactory and
        /// IOrderActionFactory build.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        ITradeOrder Create(int status, int statusReason, int orderId,
            string errorMessage, IList<IOrderDetails> orders, IQuote quote,
            IList<IOrderAction> orderActions, string statusTranslated, string instructionStatusReasonTranslated, string instructionStatusReasonDescription,
            IActiveOrdersDraleliaUpdatesListenerProcessor activeOrdersDraleliaUpdatesListenerProcessor);
    }
}
