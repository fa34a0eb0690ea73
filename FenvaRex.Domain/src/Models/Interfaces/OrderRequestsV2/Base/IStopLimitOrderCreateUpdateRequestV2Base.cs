/*
 * Fields shared by V2 stop or limit create and update requests: a required trigger price, an
 * expiry type with an optional UTC expiry time, and a quantity.
 */
namespace FenvaRex.Domain.Models.Interfaces.OrderRequestsV2.Base
{
    using System;
    using FenvaRex.Domain.Enums;

    public interface IStopLimitOrderCreateUpdateRequestV2Base : IStopLimitOrderRequestV2Base
    {
        /// <summary>
        /// Non-nullable here, unlike the nullable trigger price of IStopLimitRequestBase.
        /// </summary>
        decimal TriggerPrice { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }

        OrderExpiryType OrderExpiryType { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }

        /// <summary>
        /// Nullable UTC time, read together with OrderExpiryType.
        /// </summary>
        DateTime? ExpiryDateTimeUtc { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }

        decimal Quantity { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }
    }
}
