/*
 * Direct trade request in V2 form: side, execution policy, quantity and an optional notional value
 * currency, on top of the market, request type and transaction id of the base.
 */
namespace FenvaRex.Domain.Models.Interfaces.OrderRequestsV2
{
    using Base;
    using FenvaRex.Domain.Enums;

    public interface ITradeRequestV2 :
        IOrderRequestV2Base
    {
        Direction Direction { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }

        ExecutionPolicyType ExecutionPolicy { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }

        /// <summary>
        /// Nullable currency id; null leaves the notional currency unset.
        /// </summary>
        int? NotionalValueCurrencyId { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }

        decimal Quantity { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }
    }
}
