/*
 * Builds a DMA order as an IOrder from market, order type, client order id, account, formatted
 * quantity and trigger price, direction, last-change time, applicability, DMA status and exec
 * type. Underlying trigger price, expiry as a UTC date or a millisecond count, and position method
 * are nullable; internalOrderId defaults to an empty string.
 */
using System;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums;
using OrderApplicability = FenvaRex.Domain.Enums.OrderApplicability;
using PositionMethod = FenvaRex.Domain.Enums.PositionMethod;

namespace FenvaRex.Domain.Factories.Interfaces
{
    public interface IDMAOrderFactory
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        IOrder Create(IMarket market,
                      OrderV2Type orderType,
                      string clientOrderId,
                      int tradingAccountId,
                      IFormattedDecimal quantity,
                      IFormattedDecimal triggerPrice,
                      decimal? underlyingTriggerPrice,
                      Direction orderDirection,
                      DateTime lastChangedDateTimeUtc,
                      OrderApplicability applicability,
                      DateTime? expiryDateTimeUtc,
                      long? expiryDateTimeMs,
                      PositionMethod? positionMethod,
                      DMAOrderStatus orderStatus,
                      DMAExecType execType,
                      string internalOrderId = ""
            );
    }
}
