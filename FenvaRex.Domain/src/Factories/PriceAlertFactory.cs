/*
 * Builds price-alert models, either from separate alert fields or from an AlertStateChange. The
 * async overload first loads the market by the change's MarketId from the markets repository.
 * Every path ends in the field-by-field Create. That Create formats the fill rate as a price,
 * using the market's decimal places and fractional-pip superscript index. It also gives the alert
 * the shared task factory and the current SubscriptionDelay.
 */
using System.Threading.Tasks;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Enums;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.EventArguments;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Domain.Services.Interfaces;
using NLog;

namespace FenvaRex.Domain.Factories
{
    /// <summary>
    /// Builds price alerts from price-alert service replies. It receives the formatting and market
    /// lookup needed to display an alert's level, and a distance-away calculator factory for the
    /// gap to the current price.
    /// </summary>
    public class PriceAlertFactory : IPriceAlertFactory
    {
        /// <summary>
        /// Turns the raw fill rate into the formatted price shown on the alert.
        /// </summary>
        private readonly IFormattedDecimalFactory _formattedDecimalFactory;

        /// <summary>
        /// Used only by the async overload, to find the market for a state change.
        /// </summary>
        private readonly IMarketsRepository _marketsRepository;

        private readonly IDistanceAwayCalculatorFactory _distanceAwayCalculatorFactory;

        private readonly ITimeSpanProvider _timeSpanProvider;

        private readonly ITaskFactory _taskFactory;

        /// <summary>
        /// The markets repository supplies market details for the alert. The time-span and task
        /// factories control any delayed or background work.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PriceAlertFactory(
            IFormattedDecimalFactory formattedDecimalFactory,
            IMarketsRepository marketsRepository,
            IDistanceAwayCalculatorFactory distanceAwayCalculatorFactory,
            ITimeSpanProvider timeSpanProvider,
            ITaskFactory taskFactory)
        {
            _formattedDecimalFactory = formattedDecimalFactory;
            _marketsRepository = marketsRepository;
            _distanceAwayCalculatorFactory = distanceAwayCalculatorFactory;
            _timeSpanProvider = timeSpanProvider;
            _taskFactory = taskFactory;
        }
    

        /// <summary>
        /// market must not be null, because its PriceDecimalPlaces and
        /// FractionalPipSuperscriptIndex are read to format fillRate.
        /// </summary>
        public IPriceAlert Create(int alertId, IMarket market, Direction direction, AlertCriterion criterion,
            decimal fillRate,
            AlertExpiry expiry, DateTime? expiryDate, string emailAddress, AlertNotificationMethod? alertNotificationMethod)
        {
            // Only the id, market and timing go through the constructor. The other properties are
            // set by the object initializer after the constructor returns, so the constructor
            // cannot see them.
            return new PriceAlert(alertId, market, _taskFactory, _timeSpanProvider.GetTimeSpanFor(TimeSpanType.SubscriptionDelay))
            {
                Direction = direction,
                Criterion = criterion,
                FillRate = _formattedDecimalFactory.CreatePrice(fillRate, market.PriceDecimalPlaces, market.FractionalPipSuperscriptIndex),
                Expiry = expiry,
                ExpiryDate = expiryDate,
                EmailAddress = emailAddress,
                NotificationMethod = alertNotificationMethod
            };
        }

        public async Task<IPriceAlert> Create(AlertStateChange alertStateChange)
        {
            // The alert is built only after the market lookup completes. If the lookup yields
            // null, the synchronous overload fails when it reads the market to format the fill
            // rate.
            var market = await _marketsRepository.GetMarketById(alertStateChange.MarketId);
            return Create(alertStateChange, market);
        }

        /// <summary>
        /// Callers that already hold the market use this overload and skip the repository lookup.
        /// </summary>
        public IPriceAlert Create(AlertStateChange alertStateChange, IMarket market)
        {
            // Each field of the change is copied across unchanged. FillRate is then formatted
            // inside the field-by-field overload.
            return Create(alertStateChange.AlertId, market, alertStateChange.Direction, alertStateChange.Criterion, alertStateChange.FillRate,
                alertStateChange.Expiry, alertStateChange.ExpiryDate, alertStateChange.EmailAddress, alertStateChange.NotificationMethod);
        }
    }
}
