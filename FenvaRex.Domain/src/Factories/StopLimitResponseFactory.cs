/*
 * Builds a stop-limit order response from order ids, status values, prices, charges and translated
 * status texts, returned as the caller's chosen response type.
 */
using FenvaRex.Domain.Models.Interfaces.Base;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Enums;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Factories.Interfaces;

namespace FenvaRex.Domain.Factories
{
    public class StopLimitResponseFactory : IStopLimitResponseFactory
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public StopLimitResponseFactory()
        {
        }
    

        public T Create<T>(int orderId, int statusReasonId, int statusId, OrderType orderType, decimal price, decimal quantity,
            decimal triggerPrice, decimal commissionCharge, decimal guaranteedPremium, string statusTranslated,
            string statusReasonTranslated) where T : class, IStopLimitResponseBase
        {
            // Because of the `as T` cast, if StopLimitResponse cannot be converted to T the result
            // is null rather than an exception. Callers should ask for IStopLimitResponseBase or a
            // type that StopLimitResponse implements.
            return new StopLimitResponse(orderId, statusReasonId, statusId, orderType, price, quantity, triggerPrice, commissionCharge,
                guaranteedPremium, statusTranslated, statusReasonTranslated) as T;
        }
    }
}
