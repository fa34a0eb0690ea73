/*
 * Declares two ways to build a request that creates a stop or limit order.
 */
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.Interfaces.OrderRequestsV2;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums;
using OrderExpiryType = FenvaRex.Domain.Enums.OrderExpiryType;
using System;

namespace FenvaRex.Domain.Factories.OrderRequestsV2.Interfaces
{
    public partial interface IStopLimitOrderCreateRequestV2Factory
    {
        /// <summary>
        /// Takes an expiry type; the alias above makes OrderExpiryType the domain enum.
        /// </summary>
        IStopLimitOrderCreateRequestV2 Create(IMarket market, decimal triggerPrice, Direction direction, OrderV2Type orderType, decimal quantity, OrderExpiryType orderExpiryType, Guid transactionId);

        /// <summary>
        /// Like Create, but takes an explicit expiry date and time in UTC instead of an expiry
        /// type.
        /// </summary>
        IStopLimitOrderCreateRequestV2 CreateForGtt(IMarket market, decimal triggerPrice, Direction direction, OrderV2Type orderType, decimal quantity, DateTime expiryDateTimeUtc, Guid transactionId);
    }
}
