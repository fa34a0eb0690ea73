/*
 * Builds order details, and an IOrderDetails can point to another IOrderDetails through oco.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Domain.Factories.Interfaces
{
    public interface IOrderDetailsFactory
    {
        /// <summary>
        /// statusReason comes before status and both are int, so swapped arguments still compile.
        /// IQuoteFactory uses the opposite order.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        IOrderDetails Create(int orderId, int statusReason, int status, OrderType orderType, decimal price, decimal quantity,
            decimal triggerPrice, decimal commisionCharge, decimal guaranteedPremium,
            IOrderDetails oco, bool associated, string statusTranslated, string statusReasonTranslated,
            ILimitResponse limitResponse, IStopResponse stopResponse);
    }
}
