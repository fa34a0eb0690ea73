/*
 * Builds IPosition objects either from full order data or from a V2 position reply. The V2 path
 * calls the full Create with the zero value for order type and position method, no stop or limit
 * orders and no auto-rollover, and turns its raw book cost into a formatted decimal. Every
 * position gets a P&L calculator made for its market, the shared money, formatted-decimal and task
 * factories, and the SubscriptionDelay span read from the time-span provider.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Services.Interfaces;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums;
using PositionMethod = FenvaRex.Domain.Enums.PositionMethod;

namespace FenvaRex.Domain.Factories
{
    /// <summary>
    /// Builds positions from trading-account replies. Each position gets a P&amp;L calculator from
    /// the calculator factory, formatted decimals, money values, and the time-span and task
    /// providers.
    /// </summary>
    public class PositionFactory : IPositionFactory
    {
        /// <summary>
        /// Asked for a new calculator for the position's market on each Create; this class keeps
        /// none of them.
        /// </summary>
        private readonly IPositionPnLCalculatorFactory _positionPnLCalculatorFactory;

        private readonly IFormattedDecimalFactory _formattedDecimalFactory;

        private readonly IMoneyFactory _moneyFactory;

        /// <summary>
        /// Queried on every Create rather than once here, so each position takes the span current
        /// at its creation.
        /// </summary>
        private readonly ITimeSpanProvider _timeSpanProvider;

        private readonly ITaskFactory _taskFactory;

        /// <summary>
        /// The P&amp;L calculator factory picks the calculator for each position. The
        /// formatted-decimal and money factories shape the displayed values.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PositionFactory(IPositionPnLCalculatorFactory positionPnLCalculatorFactory,
            IFormattedDecimalFactory formattedDecimalFactory,IMoneyFactory moneyFactory, ITimeSpanProvider timeSpanProvider, ITaskFactory taskFactory)
        {
            _positionPnLCalculatorFactory = positionPnLCalculatorFactory;
            _formattedDecimalFactory = formattedDecimalFactory;
            _moneyFactory = moneyFactory;
            _timeSpanProvider = timeSpanProvider;
            _taskFactory = taskFactory;
        }

        /// <summary>
        /// reference and orderReference default to empty strings, and knockoutLevel and bookCost
        /// default to null, so callers may omit them.
        /// </summary>
        public IPosition Create(IMarket market, OrderV2Type orderType, long orderId, IFormattedDecimal quantity, IFormattedDecimal underlyingPrice, IFormattedDecimal openPrice, Direction underlyingDirection,
            Direction orderDirection, DateTime createdAt, IOrder stopOrder, IOrder limitOrder, bool autoRollover, PositionMethod positionMethod, IOrder associatedOrderStop = null,
            IOrder associatedOrderLimit = null, string reference = "", string orderReference = "", decimal? knockoutLevel = null, IFormattedDecimal bookCost = null)
        {
            // The associated orders stand in when the position has no stop or limit of its own.
            return new Position(market, orderType, orderId, quantity, underlyingPrice, openPrice, underlyingDirection, orderDirection, createdAt,
                stopOrder ?? associatedOrderStop, limitOrder ?? associatedOrderLimit, autoRollover, positionMethod, reference, orderReference,
                knockoutLevel, bookCost, _positionPnLCalculatorFactory.Create(market), _moneyFactory, _formattedDecimalFactory, _taskFactory,
                _timeSpanProvider.GetTimeSpanFor(TimeSpanType.SubscriptionDelay));
        }

        /// <summary>
        /// positionId goes into Create's orderId slot, so the position's OrderId is the V2 position
        /// id.
        /// </summary>
        public IPosition CreateFromV2PositionDTO(IMarket market, long positionId, IFormattedDecimal quantity,
           IFormattedDecimal underlyingPrice, IFormattedDecimal openPrice, decimal? bookCost, Direction underlyingDirection,
           Direction orderDirection, DateTime createdAt)
        {
            // The book cost is formatted at the market's price precision; for example, 12.5 on a
            // market with 2 price decimal places is passed to the factory with 2 places.
            return Create(market, default, positionId, quantity, underlyingPrice, openPrice, underlyingDirection, orderDirection, createdAt,
                null, null, false, default, bookCost: _formattedDecimalFactory.Create(bookCost, market.PriceDecimalPlaces));
        }
    }
}
