/*
 * Builds a trade order result from its status codes, order details, quote, order actions and
 * translated texts. It also receives the processor that listens for active-order updates.
 */
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Processors.Interfaces;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Calculators.Interfaces;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Domain.Factories
{
    /// <summary>
    /// Turns trade-and-order replies into trade order models. It has no constructor dependencies,
    /// so it can be created directly.
    /// </summary>
    public class TradeOrderFactory : ITradeOrderFactory
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TradeOrderFactory()
        {

        }
    

        public ITradeOrder Create(int status, int statusReason, int orderId, string errorMessage, IList<IOrderDetails> orders, IQuote quote, IList<IOrderAction> orderActions, string statusTranslated, string instructionStatusReasonTranslated, string instructionStatusReasonDescription, IActiveOrdersDraleliaUpdatesListenerProcessor activeOrdersDraleliaUpdatesListenerProcessor)
        {
            // Arguments go to TradeOrder in the same order. Nothing is checked or converted here,
            // so null lists or a null quote reach the model as given. The processor instance
            // passed in is the one the trade order uses.
            return new TradeOrder(status, statusReason, orderId, errorMessage, orders, quote, orderActions, statusTranslated, instructionStatusReasonTranslated, instructionStatusReasonDescription, activeOrdersDraleliaUpdatesListenerProcessor);
        }
    }
}
