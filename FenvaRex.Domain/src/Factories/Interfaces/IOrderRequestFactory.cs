/*
 * Builds new order requests, and turns an existing request plus an order id into an update
 * request.
 */
using System;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Domain.Factories.Interfaces
{
    public interface IOrderRequestFactory
    {
        /// <summary>
        /// source and orderReference default to null, and the limit and stop requests are passed in
        /// as objects already built.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        IOrderRequest Create(IMarket market, Direction direction, decimal quantity,
            decimal triggerPrice, OrderApplicability orderApplicability, DateTime? expiryDateTimeUtc, PositionMethod positionMethod,
            ILimitRequest limitRequest, IStopRequest stopRequest, string source = null, string orderReference = null);

        /// <summary>
        /// orderId is an int here, while IOrderFactory takes long ids.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        IUpdateOrderRequest Create(int orderId, IOrderRequest orderRequest);
    }
}
