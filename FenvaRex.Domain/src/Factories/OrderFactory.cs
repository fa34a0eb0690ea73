/*
 * Builds non-DMA orders. Each overload ends in a new Order that receives the formatted decimal
 * factory, a distance away calculator made for the order's market, the task factory and the
 * subscription delay read at call time. The short Create forwards to the full one with no stop or
 * limit order and no references. CreateV2 fills in fixed values for what its callers do not
 * supply.
 */
namespace FenvaRex.Domain.Factories
{
    using System.Runtime.CompilerServices;

   
    using FenvaRex.Domain.Factories.Interfaces;
    using FenvaRex.Domain.Services.Interfaces;
    using FenvaRex.Domain.Values;
    using FenvaRex.Domain.Enums;
    using FenvaRex.Domain.Models;
    using FenvaRex.Domain.Models.Interfaces;
    using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums;
    using OrderStatus = FenvaRex.Domain.Enums.OrderStatus;
    using OrderApplicability = FenvaRex.Domain.Enums.OrderApplicability;
    using PositionMethod = FenvaRex.Domain.Enums.PositionMethod;

    /// <summary>
    /// Non-DMA counterpart of DMAOrderFactory. It takes the same dependencies except the DMA order
    /// ID service.
    /// </summary>
    public class OrderFactory : IOrderFactory
    {
        private readonly IFormattedDecimalFactory _formattedDecimalFactory;
        private readonly IDistanceAwayCalculatorFactory _distanceAwayCalculatorFactory;
        private readonly ITimeSpanProvider _timeSpanProvider;
        private readonly ITaskFactory _taskFactory;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public OrderFactory(
            IFormattedDecimalFactory formattedDecimalFactory,
            IDistanceAwayCalculatorFactory distanceAwayCalculatorFactory,
            ITimeSpanProvider timeSpanProvider,
            ITaskFactory taskFactory)
        {
            _formattedDecimalFactory = formattedDecimalFactory;
            _distanceAwayCalculatorFactory = distanceAwayCalculatorFactory;
            _timeSpanProvider = timeSpanProvider;
            _taskFactory = taskFactory;
        }

        /// <summary>
        /// The createdAt argument becomes the order's last-changed time in the full overload.
        /// </summary>
        public IOrder Create(IMarket market, OrderStatus? orderStatus, OrderV2Type orderType, long orderId, IFormattedDecimal quantity,
           IFormattedDecimal triggerPrice, decimal? underlyingTriggerPrice, Direction orderDirection, bool isAssociated,
           bool isGuaranteed, DateTime createdAt, IFormattedDecimal trailingDistance, OrderApplicability applicability,
           DateTime? expiryDateTimeUtc, PositionMethod? positionMethod)
        {
            // The four trailing nulls are stopOrder, limitOrder, reference and orderReference.
            // transactionId is left at its default of null.
            return Create(market, orderStatus, orderType, orderId, quantity, triggerPrice, underlyingTriggerPrice, orderDirection, isAssociated,
                isGuaranteed, createdAt, trailingDistance, applicability, expiryDateTimeUtc, positionMethod, null, null, null, null);
        }

        public IOrder Create(IMarket market, OrderStatus? orderStatus, OrderV2Type orderType, long orderId,
            IFormattedDecimal quantity, IFormattedDecimal triggerPrice, decimal? underlyingTriggerPrice, Direction orderDirection, bool isAssociated, bool isGuaranteed,
            DateTime lastChangedDateTimeUtc, IFormattedDecimal trailingDistance, OrderApplicability applicability, DateTime? expiryDateTimeUtc, PositionMethod? positionMethod,
            IOrder stopOrder, IOrder limitOrder, string reference, string orderReference, Guid? transactionId = null)
        {
            // quantity is passed twice, so the same value also fills the position where CreateV2
            // passes its separate originalQuantity.
            return new Order(market, orderStatus, orderType, orderId, quantity, triggerPrice, underlyingTriggerPrice, orderDirection, isAssociated,
                isGuaranteed, lastChangedDateTimeUtc, trailingDistance, applicability, expiryDateTimeUtc, positionMethod, stopOrder, limitOrder,
                reference, orderReference, transactionId, quantity, _formattedDecimalFactory, _distanceAwayCalculatorFactory.Create(market),
                _taskFactory, _timeSpanProvider.GetTimeSpanFor(TimeSpanType.SubscriptionDelay));
        }

        /// <summary>
        /// Callers give originalQuantity separately, so it can differ from quantity. transactionId
        /// is required here, unlike in Create.
        /// </summary>
        public IOrder CreateV2(IMarket market, OrderStatus? orderStatus, OrderV2Type orderType, long orderId,
            IFormattedDecimal quantity, IFormattedDecimal triggerPrice, decimal? underlyingTriggerPrice, Direction orderDirection,
            DateTime? expiryDateTimeUtc, OrderApplicability orderApplicability, IFormattedDecimal originalQuantity, Guid transactionId)
        {
            // Fixed values here: not associated, not guaranteed, last changed at DateTime.UtcNow
            // when built, and no trailing distance, position method, stop order, limit order or
            // references.
            return new Order(market, orderStatus, orderType, orderId, quantity, triggerPrice, underlyingTriggerPrice, orderDirection, false,
                false, DateTime.UtcNow, null, orderApplicability, expiryDateTimeUtc, null, null, null, null, null, transactionId, originalQuantity,
                _formattedDecimalFactory, _distanceAwayCalculatorFactory.Create(market), _taskFactory, _timeSpanProvider.GetTimeSpanFor(TimeSpanType.SubscriptionDelay));
        }
    }
}
