/*
 * Create request for a stop or limit order: the shared create and update fields plus V2 order type
 * and side; unlike the cancel and update requests, it carries no order id.
 */
namespace FenvaRex.Domain.Models.Interfaces.OrderRequestsV2
{
    using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums;
    using Base;
    using FenvaRex.Domain.Enums;

    public interface IStopLimitOrderCreateRequestV2 :
        IStopLimitOrderCreateUpdateRequestV2Base
    {
        OrderV2Type OrderType { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }

        Direction Direction { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }
    }
}
