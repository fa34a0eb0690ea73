/*
 * Declares how to build a request that changes the trigger price, quantity and expiry of an
 * existing stop or limit order.
 */
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.Interfaces.OrderRequestsV2;
using System;

namespace FenvaRex.Domain.Factories.OrderRequestsV2.Interfaces
{
    public partial interface IStopLimitOrderUpdateRequestV2Factory
    {
        IStopLimitOrderUpdateRequestV2 Create(long orderId, IMarket market, decimal triggerPrice, decimal quantity, OrderExpiryType orderExpiryType, Guid transactionId);

        /// <summary>
        /// Like Create, but takes a UTC expiry date and time instead of an expiry type.
        /// </summary>
        IStopLimitOrderUpdateRequestV2 CreateForGtt(long orderId, IMarket market, decimal triggerPrice, decimal quantity, DateTime expiryDateTimeUtc, Guid transactionId);
    }
}
