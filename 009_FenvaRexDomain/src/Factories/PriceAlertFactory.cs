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
        private readonly IFormattedDecimalFactory _formattedDecimalFactory;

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
        }
    }
}
