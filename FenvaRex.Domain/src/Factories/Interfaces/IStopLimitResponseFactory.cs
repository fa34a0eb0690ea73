/*
 * Builds stop or limit response objects of a type that the caller names.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces.Base;

namespace FenvaRex.Domain.Factories.Interfaces
{
    public interface IStopLimitResponseFactory
    {
        /// <summary>
        /// T must be given explicitly because no parameter uses it. statusReasonId comes before
        /// statusId, as in IOrderDetailsFactory.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        T Create<T>(int orderId, int statusReasonId, int statusId, OrderType orderType, decimal price, decimal quantity,
            decimal triggerPrice, decimal commissionCharge, decimal guaranteedPremium, string statusTranslated,
            string statusReasonTranslated) where T : class, IStopLimitResponseBase;
    }
}
