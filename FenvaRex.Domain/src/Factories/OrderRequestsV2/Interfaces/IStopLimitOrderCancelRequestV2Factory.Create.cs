/*
 * Declares how to build a request that cancels an existing stop or limit order in a given market.
 */
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.Interfaces.OrderRequestsV2;
using System;

namespace FenvaRex.Domain.Factories.OrderRequestsV2.Interfaces
{
    public partial interface IStopLimitOrderCancelRequestV2Factory
    {
        IStopLimitOrderCancelRequestV2 Create(long orderId, IMarket market, Guid transactionId);
    }
}
