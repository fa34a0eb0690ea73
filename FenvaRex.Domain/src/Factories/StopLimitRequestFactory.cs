/*
 * Builds a stop or limit request and returns it as the interface type T that the caller asks for.
 */
using FenvaRex.Domain.Models.Interfaces.Base;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Enums;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using NLog;

namespace FenvaRex.Domain.Factories
{
    /// <summary>
    /// Builds stop or limit order requests from DTOs to send to the trades-and-orders endpoint. It
    /// has no constructor dependencies.
    /// </summary>
    public class StopLimitRequestFactory : IStopLimitRequestFactory
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public StopLimitRequestFactory()
        {
        }
    

        public T Create<T>(Direction direction, OrderApplicability applicability, DateTime? expiryDateTimeUtc,
            bool guaranteed, decimal quantity, decimal? triggerPrice, TriggerLevelCalculationType? triggerLevelCalculationType = null,
            decimal? triggerLevelCalculationValue = null, decimal? trailingDistance = null, int? orderId = null)
            where T : class, IStopLimitRequestBase
        {
            // The as-cast gives null, not an exception, when StopLimitRequest does not implement
            // T. trailingDistance moves from near the end of the parameters to just after
            // triggerPrice in the constructor.
            return new StopLimitRequest(direction, applicability, expiryDateTimeUtc, guaranteed, quantity, triggerPrice, trailingDistance,
                triggerLevelCalculationType, triggerLevelCalculationValue, orderId) as T;
        }
    }
}
