/*
 * Cancel request for a stop or limit order, adding only the long id of the order to cancel.
 */
namespace FenvaRex.Domain.Models.Interfaces.OrderRequestsV2
{
    using Base;

    public interface IStopLimitOrderCancelRequestV2 :
        IStopLimitOrderRequestV2Base
    {
        long OrderId { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }
    }
}
