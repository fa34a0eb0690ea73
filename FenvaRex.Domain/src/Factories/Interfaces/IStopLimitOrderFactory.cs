/*
 * Builds IStopLimitOrderHistory entries from order fields, and each call passes in an
 * IFormattedDecimalFactory. Aliases bind OrderStatus and OrderApplicability to
 * FenvaRex.Domain.Enums.
 */
using System;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Enums;
using FenvaRex.Domain.Models.Interfaces;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums;
using OrderStatus = FenvaRex.Domain.Enums.OrderStatus;
using OrderApplicability = FenvaRex.Domain.Enums.OrderApplicability;

namespace FenvaRex.Domain.Factories.Interfaces
{
    public interface IStopLimitOrderFactory
    {
        /// <summary>
        /// orderId is a string here. This overload adds price, lastChangedDateTimeUtc, the DMA flag
        /// and status, and knockoutLevel. quantity and fillLevel default to null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        IStopLimitOrderHistory Create(IMarket market, string marketName, string orderId, OrderV2Type orderType,
            DateTime? createdDateTimeUtc,  Direction orderDirection, decimal? originalQuantity, decimal? price,
            decimal? triggerPrice, OrderStatus status, DateTime lastChangedDateTimeUtc, OrderApplicability applicability,
            string currency, AccountType underlyingAccountType, IFormattedDecimalFactory formattedDecimalFactory, bool isDMAOrder, DMAOrderStatus dmaOrderStatus,
            decimal? knockoutLevel, decimal? quantity = null, decimal? fillLevel = null);

        /// <summary>
        /// A call with fifteen arguments binds here, because the other overload needs eighteen.
        /// quantity and fillLevel must be passed, though either may be null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        IStopLimitOrderHistory Create(IMarket market, string marketName, string orderId, OrderV2Type orderType,
            DateTime? createdDateTimeUtc, Direction orderDirection, decimal? originalQuantity, decimal? triggerPrice,
            OrderStatus status, OrderApplicability applicability,
            string currency, AccountType underlyingAccountType, IFormattedDecimalFactory formattedDecimalFactory,
            decimal? quantity, decimal? fillLevel);
    }
}
