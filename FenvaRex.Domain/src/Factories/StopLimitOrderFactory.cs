/*
 * Builds stop or limit order history entries. The first Create passes every field the caller has,
 * including the DMA flag and status and the knockout level. The second serves callers with fewer
 * fields. It reuses the trigger price as the price and the creation time as the last-changed time,
 * and passes no DMA or knockout values.
 */
using FenvaRex.Domain.Models;
using OrderApplicability = FenvaRex.Domain.Enums.OrderApplicability;
using OrderStatus = FenvaRex.Domain.Enums.OrderStatus;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums;
using FenvaRex.Domain.Models.Enums;
using FenvaRex.Domain.Enums;
using System;
using System.Diagnostics.CodeAnalysis;
using FenvaRex.Domain.Calculators.Interfaces;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Services.Interfaces;
using NLog;
using System.Runtime.CompilerServices;

namespace FenvaRex.Domain.Factories
{
    /// <summary>
    /// Turns trade-and-order replies into stop or limit order models. It has no constructor
    /// dependencies, so instances can be created directly.
    /// </summary>
    public class StopLimitOrderFactory : IStopLimitOrderFactory
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public StopLimitOrderFactory()
        {

        }

    

        /// <summary>
        /// quantity and fillLevel are optional and default to null. They stay last here, but the
        /// constructor takes them before isDMAOrder, dmaOrderStatus and knockoutLevel.
        /// </summary>
        public IStopLimitOrderHistory Create(IMarket market, string marketName, string orderId, OrderV2Type orderType,
            DateTime? createdDateTimeUtc,  Direction orderDirection, decimal? originalQuantity, decimal? price,
            decimal? triggerPrice, OrderStatus status, DateTime lastChangedDateTimeUtc, OrderApplicability applicability,
            string currency, AccountType underlyingAccountType, IFormattedDecimalFactory formattedDecimalFactory, bool isDMAOrder, DMAOrderStatus dmaOrderStatus,
            decimal? knockoutLevel, decimal? quantity = null, decimal? fillLevel = null)
        {
            // Arguments are reordered for the constructor: quantity and fillLevel move ahead of
            // the DMA fields and the knockout level.
            return new StopLimitOrderHistory(market, marketName, orderId, orderType, createdDateTimeUtc, orderDirection, originalQuantity, price,
                triggerPrice, status, lastChangedDateTimeUtc, applicability, currency, underlyingAccountType, formattedDecimalFactory, quantity,
                fillLevel, isDMAOrder, dmaOrderStatus, knockoutLevel);
        }

        /// <summary>
        /// Without a separate price or change time, the trigger price and the creation time stand in.
        /// </summary>
        public IStopLimitOrderHistory Create(IMarket market, string marketName, string orderId, OrderV2Type orderType,
            DateTime? createdDateTimeUtc, Direction orderDirection, decimal? originalQuantity, decimal? triggerPrice,
            OrderStatus status, OrderApplicability applicability,
            string currency, AccountType underlyingAccountType, IFormattedDecimalFactory formattedDecimalFactory,
            decimal? quantity, decimal? fillLevel)
        {
            // triggerPrice fills both the price and trigger price slots. When createdDateTimeUtc
            // is null, the last-changed time becomes DateTime.UtcNow at the moment of this call.
            // Two such entries built at different moments therefore show different change times.
            return new StopLimitOrderHistory(market, marketName, orderId, orderType, createdDateTimeUtc, orderDirection, originalQuantity, triggerPrice,
                triggerPrice, status, createdDateTimeUtc ?? DateTime.UtcNow, applicability, currency, underlyingAccountType, formattedDecimalFactory,
                quantity, fillLevel);
        }
    }
}
