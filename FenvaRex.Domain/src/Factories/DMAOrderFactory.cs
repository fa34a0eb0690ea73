/*
 * Builds DMA orders by joining the caller's order values with services held by the factory: a
 * distance away calculator made for the order's market, the formatted decimal factory, the task
 * factory and the subscription delay. The order type, status and exec type come as endpoint enums.
 * The direction, applicability and position method are domain enums. Each call returns a new
 * DMAOrder, and nothing is kept between calls.
 */
using PositionMethod = FenvaRex.Domain.Enums.PositionMethod;
using OrderApplicability = FenvaRex.Domain.Enums.OrderApplicability;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models;
namespace FenvaRex.Domain.Factories
{
    using FenvaRex.Domain.Enums;
    using FenvaRex.Domain.Factories.Interfaces;
    using System.Runtime.CompilerServices;
    using FenvaRex.Domain.Services.Interfaces;

    using Direction = Enums.Direction;
    using OrderType = Enums.OrderType;

    /// <summary>
    /// Builds DMA orders. The Direction and OrderType aliases above settle which of
    /// the clashing type names this file refers to.
    /// </summary>
    public class DMAOrderFactory : IDMAOrderFactory
    {
        /// <summary>
        /// Passed unchanged into every order this factory builds.
        /// </summary>
        private readonly IFormattedDecimalFactory _formattedDecimalFactory;
        private readonly IDistanceAwayCalculatorFactory _distanceAwayCalculatorFactory;
        private readonly IDMAOrdersIDService _dmaOrdersIdService;
        private readonly ITimeSpanProvider _timeSpanProvider;
        private readonly ITaskFactory _taskFactory;

        /// <summary>
        /// Uses the same time span provider and task factory pair as the other subscription-backed
        /// factories.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DMAOrderFactory(
            IFormattedDecimalFactory formattedDecimalFactory,
            IDistanceAwayCalculatorFactory distanceAwayCalculatorFactory,
            IDMAOrdersIDService dmaOrdersIdService,
            ITimeSpanProvider timeSpanProvider,
            ITaskFactory taskFactory)
        {
            // The constructor only stores its dependencies. Nothing is created or scheduled until
            // Create runs.
            _formattedDecimalFactory = formattedDecimalFactory;
            _distanceAwayCalculatorFactory = distanceAwayCalculatorFactory;
            _dmaOrdersIdService = dmaOrdersIdService;
            _timeSpanProvider = timeSpanProvider;
            _taskFactory = taskFactory;
        }
    

        /// <summary>
        /// Expiry can arrive as a UTC date, as a millisecond value, or both. Both are forwarded
        /// unchanged, and DMAOrder decides which to use.
        /// </summary>
        public IOrder Create(IMarket market, OrderV2Type orderType, string clientOrderId, int tradingAccountId, IFormattedDecimal quantity,
            IFormattedDecimal triggerPrice, decimal? underlyingTriggerPrice, Direction orderDirection, DateTime lastChangedDateTimeUtc,
            OrderApplicability applicability, DateTime? expiryDateTimeUtc, long? expiryDateTimeMs, PositionMethod? positionMethod,
            DMAOrderStatus orderStatus, DMAExecType execType, string internalOrderId = "")
        {
            // A new distance away calculator is built from the market's current values on each
            // call, and the subscription delay is read from the provider now. Later changes to the
            // market's settings or to the configured delay therefore affect only orders built
            // afterwards.
            return new DMAOrder(market, orderType, clientOrderId, tradingAccountId, quantity, triggerPrice, underlyingTriggerPrice, orderDirection,
                lastChangedDateTimeUtc, applicability, expiryDateTimeUtc, expiryDateTimeMs, positionMethod, orderStatus, execType, internalOrderId,
                _formattedDecimalFactory, _distanceAwayCalculatorFactory.Create(market), _taskFactory,
                _timeSpanProvider.GetTimeSpanFor(TimeSpanType.SubscriptionDelay));
        }
    }
}
