/*
 * Request-for-quote order in V2 form: the execution policy base plus side, V2 order type and
 * quantity.
 */
namespace FenvaRex.Domain.Models.Interfaces.OrderRequestsV2
{
    using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums;
    using Base;
    using FenvaRex.Domain.Enums;

    public interface IRfqOrderRequestV2 :
        IRfqOrderRequestV2Base
    {
        Direction Direction { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }

        /// <summary>
        /// Typed with OrderV2Type from the endpoints namespace, the same enum that
        /// ITransactionResultBase.Type uses.
        /// </summary>
        OrderV2Type OrderType { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }

        decimal Quantity { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }
    }
}
