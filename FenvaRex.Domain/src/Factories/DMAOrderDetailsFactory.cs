/*
 * Turns DMA order detail values into a new DMAOrderDetails on each call and passes every argument
 * straight through in the same order. The factory keeps no state, so one instance can serve any
 * number of calls.
 */
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models;
namespace FenvaRex.Domain.Factories
{
    using FenvaRex.Domain.Factories.Interfaces;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Factory for DMA order details. It has no constructor dependencies.
    /// </summary>
    public class DMAOrderDetailsFactory : IDMAOrderDetailsFactory
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DMAOrderDetailsFactory()
        {
            
        }
    

        /// <summary>
        /// Argument order must match the DMAOrderDetails constructor. The two status ints, the
        /// three decimals and the two translated strings each share a type, so a swap among them
        /// would still compile.
        /// </summary>
        public IDMAOrderDetails Create(string clientOrderId, int orderId, int statusReason, int status, OrderType orderType, decimal price, decimal quantity, decimal triggerPrice, string statusTranslated, string statusReasonTranslated)
        {
            return new DMAOrderDetails(clientOrderId, orderId, statusReason, status, orderType, price, quantity, triggerPrice, statusTranslated, statusReasonTranslated);
        }
    }
}
