/*
 * Builds a smart-signal model from a long list of signal fields plus the market it is shown on.
 * The signal gets the shared task factory and the current SubscriptionDelay. Each raw value is
 * copied as received, with tradeType becoming the signal's Direction. The trigger price, stop
 * price and take-profit level are also turned into formatted prices, using the display market's
 * decimal places and fractional-pip superscript index.
 */
using System.Collections.Generic;
using FenvaRex.Domain.Models.Signals;
using FenvaRex.Domain.Enums;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Services.Interfaces;
using NLog;

namespace FenvaRex.Domain.Factories
{
    /// <summary>
    /// Builds smart signals from smart-signal replies. It uses formatted decimals for signal levels
    /// and a distance-away calculator for the gap to market, plus time-span and task providers.
    /// </summary>
    public class SmartSignalFactory : ISmartSignalFactory
    {
        /// <summary>
        /// Used only through the local Price helper, for the three formatted price levels.
        /// </summary>
        private readonly IFormattedDecimalFactory _formattedDecimalFactory;

        private readonly IDistanceAwayCalculatorFactory _distanceAwayCalculatorFactory;

        /// <summary>
        /// Read on every Create, so each signal gets the delay the provider returns at that moment.
        /// </summary>
        private readonly ITimeSpanProvider _timeSpanProvider;

        /// <summary>
        /// The same task factory instance is handed to every signal built.
        /// </summary>
        private readonly ITaskFactory _taskFactory;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SmartSignalFactory(IFormattedDecimalFactory formattedDecimalFactory, IDistanceAwayCalculatorFactory distanceAwayCalculatorFactory, ITimeSpanProvider timeSpanProvider, ITaskFactory taskFactory)
        {
            _formattedDecimalFactory = formattedDecimalFactory;
            _distanceAwayCalculatorFactory = distanceAwayCalculatorFactory;
            _timeSpanProvider = timeSpanProvider;
            _taskFactory = taskFactory;
        }
    

        /// <summary>
        /// marketToDisplay must not be null: the signal is built for it, and the local Price helper
        /// reads its decimal places and superscript index. The parameter list is long and mostly
        /// typed decimal or DateTime, so a swapped pair such as stopPrice and takeProfitLevel still
        /// compiles. Check the order against the caller when adding a field. tradeType is stored as
        /// Direction, and statusId and statusReasonId keep their enum types.
        /// </summary>
        public ISmartSignal Create( int signalId, int hitRatePositive, int hitRateFrom, DateTime? triggeredDateTime, decimal percentage, IList<ISignalMarketInfo> availableMarkets, int? rank, decimal triggerPrice, decimal stopPrice, DateTime expirationDateTime, decimal? pipReturn, Direction tradeType, int studyId, DateTime startDateTime, decimal hvC, decimal hvCPct, decimal lvC, decimal lvCPct, decimal cvC, decimal cvCPct, decimal cvCPctPrevious, decimal cvH, decimal cvHPct, decimal cvL, decimal cvLPct, decimal? hvH, decimal? hvHPct, decimal? lvL, decimal? lvLPct, decimal takeProfitLevel, SignalStatus statusId, DateTime tradeCutOffTime, SignalStatusReason? statusReasonId, decimal close, int? overHowManyBars, decimal? threshold, decimal? thresholdPct, decimal? lowerBound, decimal? upperBound, decimal? move, decimal? movePct, decimal? newLowOfMoreThan, decimal? newHighOfMoreThan, bool hot, int sessionDuration, int observations, DateTime observationsOldestDateTime, DateTime observationsNewestDateTime, DateTime transitionTime, int tradeBeyond, int closeBeyond, decimal triggerDistance, IMarket marketToDisplay )
        {
            // Prices are shown to the market's decimal places.
            IFormattedDecimal Price(decimal value) =>
                _formattedDecimalFactory.CreatePrice(value, marketToDisplay.PriceDecimalPlaces, marketToDisplay.FractionalPipSuperscriptIndex);
            // The constructor takes only the market and timing. All other values are set by the
            // initializer after construction. Each formatted price comes from the same raw value
            // stored beside it, so FormattedStopPrice always matches StopPrice when the signal is
            // built. Only the three non-nullable levels are formatted, so no null handling is
            // needed. Nullable values such as HvH, Threshold or Rank stay null when no value is
            // supplied.
            return new SmartSignal(marketToDisplay, _taskFactory, _timeSpanProvider.GetTimeSpanFor(TimeSpanType.SubscriptionDelay))
            {
                SignalId = signalId,
                HitRatePositive = hitRatePositive,
                HitRateFrom = hitRateFrom,
                TriggeredDateTime = triggeredDateTime,
                AvailableMarkets = availableMarkets,
                Rank = rank,
                TriggerPrice = triggerPrice,
                StopPrice = stopPrice,
                ExpirationDateTime = expirationDateTime,
                PipReturn = pipReturn,
                Direction = tradeType,
                StudyId = studyId,
                StartDateTime = startDateTime,
                HvC = hvC,
                HvCPct = hvCPct,
                LvC = lvC,
                LvCPct = lvCPct,
                CvC = cvC,
                CvCPct = cvCPct,
                CvCPctPrevious = cvCPctPrevious,
                CvH = cvH,
                CvHPct = cvHPct,
                CvL = cvL,
                CvLPct = cvLPct,
                HvH = hvH,
                HvHPct = hvHPct,
                LvL = lvL,
                LvLPct = lvLPct,
                TakeProfitLevel = takeProfitLevel,
                StatusId = statusId,
                TradeCutOffTime = tradeCutOffTime,
                StatusReasonId = statusReasonId,
                Close = close,
                OverHowManyBars = overHowManyBars,
                Threshold = threshold,
                ThresholdPct = thresholdPct,
                LowerBound = lowerBound,
                UpperBound = upperBound,
                Move = move,
                MovePct = movePct,
                NewLowOfMoreThan = newLowOfMoreThan,
                NewHighOfMoreThan = newHighOfMoreThan,
                Hot = hot,
                SessionDuration = sessionDuration,
                Observations = observations,
                ObservationsOldestDateTime = observationsOldestDateTime,
                ObservationsNewestDateTime = observationsNewestDateTime,
                TransitionTime = transitionTime,
                TradeBeyond = tradeBeyond,
                CloseBeyond = closeBeyond,
                TriggerDistance = triggerDistance,
                FormattedTriggerPrice = Price(triggerPrice),
                FormattedStopPrice = Price(stopPrice),
                FormattedTakeProfitLevel = Price(takeProfitLevel)
            };
        }
    }
}
