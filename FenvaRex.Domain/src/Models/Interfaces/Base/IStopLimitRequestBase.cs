/*
 * Describes the read-only fields of a stop or limit order request: which order, its side and
 * applicability, an optional UTC expiry, whether it is guaranteed, its size, and its trigger,
 * given as a price or as a calculation type and value, plus a knockout level.
 */
namespace FenvaRex.Domain.Models.Interfaces.Base
{
    using System;

    using FenvaRex.Domain.Enums;

    public interface IStopLimitRequestBase
    {
        /// <summary>
        /// Nullable, so a request may carry no order id.
        /// </summary>
        int? OrderId { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }

        Direction Direction { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }

        OrderApplicability Applicability { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }

        /// <summary>
        /// Nullable and in UTC; null means no expiry time is given.
        /// </summary>
        DateTime? ExpiryDateTimeUtc { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }

        bool Guaranteed { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }

        decimal Quantity { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }

        /// <summary>
        /// The trigger is held as a nullable price next to a nullable calculation type and value;
        /// the interface itself does not require either form to be set.
        /// </summary>
        decimal? TriggerPrice { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }

        TriggerLevelCalculationType? TriggerLevelCalculationType { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }

        decimal? TriggerLevelCalculationValue { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }

        /// <summary>
        /// Nullable; null means the request states no knockout level.
        /// </summary>
        decimal? KnockOutLevel { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }
    }
}
