/*
 * A DMA order built on Order. The client and internal order ids, trading account, millisecond
 * expiry, exchange status and execution type are stored here, and the rest goes to the Order base.
 * All of these values are set once in the constructor and have no setters.
 */
using System;
using FenvaRex.Domain.Calculators.Interfaces;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums;
using OrderApplicability = FenvaRex.Domain.Enums.OrderApplicability;
using PositionMethod = FenvaRex.Domain.Enums.PositionMethod;

namespace FenvaRex.Domain.Models
{
    /// <summary>
    /// A direct market access order: an order known by its client order id, with the exchange's
    /// status and execution type.
    /// </summary>
    internal class DMAOrder : Order, IDMAOrder
    {
        /// <summary>
        /// The base receives order id 0, null for the second argument, both boolean flags false and
        /// several null references; quantity is passed twice, once in its usual slot and again
        /// later in the list.
        /// </summary>
        public DMAOrder(IMarket market, OrderV2Type type, string clientOrderId, int tradingAccountId, IFormattedDecimal quantity,
            IFormattedDecimal triggerPrice, decimal? underlyingTriggerPrice, Direction direction, DateTime lastChangedDateTimeUtc,
            OrderApplicability applicability, DateTime? expiryDateTimeUtc, long? expireTimeMs, PositionMethod? positionMethod,
            DMAOrderStatus dmaOrderStatus, DMAExecType execType, string internalOrderId, IFormattedDecimalFactory formattedDecimalFactory,
            IDistanceAwayCalculator distanceAwayCalculator, ITaskFactory taskFactory, TimeSpan subscriptionDelay)
            : base(market, null, type, 0, quantity, triggerPrice, underlyingTriggerPrice, direction, false, false, lastChangedDateTimeUtc,
                null, applicability, expiryDateTimeUtc, positionMethod, null, null, null, null, null, quantity, formattedDecimalFactory,
                distanceAwayCalculator, taskFactory, subscriptionDelay)
        {
            ClientOrderId = clientOrderId;
            InternalOrderId = internalOrderId;
            TradingAccountId = tradingAccountId;
            // ExpireTimeMs is kept beside expiryDateTimeUtc, which goes to the base; this class
            // does not convert between the two.
            ExpireTimeMs = expireTimeMs;
            DMAOrderStatus = dmaOrderStatus;
            ExecType = execType;
        }

        public string ClientOrderId { get; }
        public string InternalOrderId { get; }
        public int TradingAccountId { get; }
        public long? ExpireTimeMs { get; }
        public DMAOrderStatus DMAOrderStatus { get; }
        public DMAExecType ExecType { get; }
    }
}
