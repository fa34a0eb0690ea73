/*
 * Builds an OrderDetails from an order's id, status, type, prices, charges and translated status
 * text, plus an optional linked details object and limit and stop responses. Every argument goes
 * straight to a new instance in the same order.
 */
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Enums;
namespace FenvaRex.Domain.Factories
{
    using FenvaRex.Domain.Factories.Interfaces;
    using FenvaRex.Domain.Services.Interfaces;
    using FenvaRex.Domain.Values;
    using System.Runtime.CompilerServices;

   
    /// <summary>
    /// Factory for OrderDetails
    /// </summary>
    public class OrderDetailsFactory : IOrderDetailsFactory
    {
        /// <summary>
        /// Factory for order details. Unlike DMAOrderDetailsFactory, it sits beside the non-DMA
        /// order factory.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public OrderDetailsFactory()
        {
        }
    

        /// <summary>
        /// The oco parameter is itself an IOrderDetails, so one details object can refer to the
        /// other half of a one-cancels-other pair. The factory forwards whatever it receives,
        /// including null.
        /// </summary>
        public IOrderDetails Create(int orderId, int statusReason, int status, OrderType orderType, decimal price, decimal quantity, decimal triggerPrice, decimal commisionCharge, decimal guaranteedPremium, IOrderDetails oco, bool associated, string statusTranslated, string statusReasonTranslated, ILimitResponse limitResponse, IStopResponse stopResponse)
        {
            return new OrderDetails(orderId, statusReason, status, orderType, price, quantity, triggerPrice, commisionCharge, guaranteedPremium, oco, associated, statusTranslated, statusReasonTranslated, limitResponse, stopResponse);
        }
    }
}
