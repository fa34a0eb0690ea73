/*
 * V2 stop/limit order request base that adds no members to IOrderRequestV2Base.
 */
namespace FenvaRex.Domain.Models.Interfaces.OrderRequestsV2.Base
{
    public interface IStopLimitOrderRequestV2Base : IOrderRequestV2Base
    {

    }
}
