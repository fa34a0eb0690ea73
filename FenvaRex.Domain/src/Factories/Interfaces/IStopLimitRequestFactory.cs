/*
 * Builds stop or limit request objects of a type that the caller names.
 */
using System;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces.Base;

namespace FenvaRex.Domain.Factories.Interfaces
{
    public interface IStopLimitRequestFactory
    {
        /// <summary>
        /// No parameter uses T, so T cannot be inferred and every call must name it, as in
        /// Create&lt;SomeRequest&gt;(...). The last four parameters default to null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        T Create<T>(Direction direction, OrderApplicability applicability, DateTime? expiryDateTimeUtc,
            bool guaranteed, decimal quantity, decimal? triggerPrice, TriggerLevelCalculationType? triggerLevelCalculationType = null,
            decimal? triggerLevelCalculationValue = null, decimal? trailingDistance = null, int? orderId = null)
            where T : class, IStopLimitRequestBase;
    }
}
