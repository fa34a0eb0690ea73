/*
 * Describes the result returned for a stop or limit order: its id, numeric status and reason codes
 * with their translated texts, the order type, and the price, size, trigger price, commission and
 * guaranteed premium as plain decimals.
 */
namespace FenvaRex.Domain.Models.Interfaces.Base
{
    using FenvaRex.Domain.Enums;

    public interface IStopLimitResponseBase
    {
        /// <summary>
        /// Unlike the request's nullable id, this is a non-nullable int, so every response names an
        /// order.
        /// </summary>
        int OrderId { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }

        /// <summary>
        /// Numeric status code, read together with StatusTranslated.
        /// </summary>
        int StatusId { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }

        /// <summary>
        /// Numeric reason code, read together with StatusReasonTranslated.
        /// </summary>
        int StatusReasonId { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }

        string StatusTranslated { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }

        string StatusReasonTranslated { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }

        OrderType OrderType { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }

        decimal Price { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }

        decimal Quantity { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }

        /// <summary>
        /// Non-nullable here, unlike the nullable trigger price of IStopLimitRequestBase.
        /// </summary>
        decimal TriggerPrice { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }

        decimal CommissionCharge { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }

        /// <summary>
        /// Commission and guaranteed premium are bare decimals with no currency attached.
        /// </summary>
        decimal GuaranteedPremium { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }
    }
}
