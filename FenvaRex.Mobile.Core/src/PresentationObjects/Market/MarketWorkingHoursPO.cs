/*
 * Shows a market's working hours and a countdown until it opens, refreshed on whole-minute
 * boundaries. Initialize stores the trading day times, sets WorkingHours at once and arms a
 * one-shot timer that fires at the next whole minute. That first tick updates OpeningIn and
 * replaces itself with a repeating timer of just over a minute. Each tick asks the calculator for
 * the time left; once it is zero or less, the repeating timer is torn down and WorkingHours is
 * recomputed. _timerLock serializes timer creation against Dispose so no minute timer is created
 * after disposal.
 */
using System;
using System.Collections.Generic;
using FenvaRex.Domain.Adapter.Factories.Interfaces;
using SOLRIRO.Shared.Abstractions.Timers;
using FenvaRex.Domain.Calculators.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Localization.Keys;
using FenvaRex.Mobile.Core.Models.FormattedText;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.Market.Interfaces;
using FenvaRex.Mobile.Core.Utils;
using MvvmCross;

namespace FenvaRex.Mobile.Core.PresentationObjects.Market
{
    public class MarketWorkingHoursPO : POBase, IMarketWorkingHoursPO
    {
        private const int OneMinuteMs = 1 * SecondsInOneMinute * MillisecondsInOneSecond;
        private const int SecondsInOneMinute = 60;
        private const int MillisecondsInOneSecond = 1000;

        private readonly ITimerWrapperFactory _timerWrapperFactory;
        private readonly IMarketOpeningTimeCalculator _marketOpeningTimeCalculator;
        private string _workingHours;
        private StyledText<object> _workingHoursPrefix;
        private FormattedText _openingIn;
        private ITimerWrapper _initTimer;
        private ITimerWrapper _minuteTimer;
        private bool _isDisposed;
        private readonly object _timerLock = new object();
        /// <summary>
        /// Set by Initialize and read again on every tick, so the calculator and the working-hours
        /// text always work from the list given there.
        /// </summary>
        private IList<ITradingDayTimes> _tradingDayTimes;

        public MarketWorkingHoursPO(ITimerWrapperFactory timerWrapperFactory,
            IMarketOpeningTimeCalculator marketOpeningTimeCalculator)
        {
            _timerWrapperFactory = timerWrapperFactory;
            _marketOpeningTimeCalculator = marketOpeningTimeCalculator;
        }

        public string WorkingHours
        {
            get => _workingHours;
            private set => SetProperty(ref _workingHours, value);
        }

        public FormattedText OpeningIn
        {
            get => _openingIn;
            private set => SetProperty(ref _openingIn, value);
        }

        public void Initialize(IList<ITradingDayTimes> tradingDayTimes)
        {
            _tradingDayTimes = tradingDayTimes;

            var now = DateTime.UtcNow;

            WorkingHours = _tradingDayTimes.ToStringForCurrentTimeOrDefaultLocalized(now);

            // Delay to the next whole minute: at 10:15:42.300 it is 60000 - (42*1000 + 300) =
            // 17700 ms, so later ticks line up with the clock's minutes; at exactly :00.000 it
            // waits a full 60000 ms.
            var waitToInitUntilWholeMinute = OneMinuteMs - (now.Second * MillisecondsInOneSecond + now.Millisecond);

            _initTimer = _timerWrapperFactory.Create(waitToInitUntilWholeMinute);
            _initTimer.AutoReset = false;
            _initTimer.Elapsed += InitTimerOnElapsed;
            _initTimer.Start();
        }

        #region IDisposable Support

        public void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
            // Shares the lock with InitTimerOnElapsed, so a tick cannot create a minute timer once
            // this block has set _isDisposed; DisposeMinuteTimer takes the same lock again, which
            // is allowed because C# locks are reentrant.
            lock (_timerLock)
            {
                if (_isDisposed)
                    return;

                if (disposing)
                {
                    DisposeMinuteTimer();
                    DisposeInitTimer();
                }

                _isDisposed = true;
            }
        }

        #endregion

        private void InitTimerOnElapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            UpdateOpeningInLabel();

            lock (_timerLock)
            {
                if (_isDisposed)
                    return;

                _minuteTimer = _timerWrapperFactory.Create(OneMinuteMs + 1);
                _minuteTimer.AutoReset = true;
                _minuteTimer.Elapsed += MinuteTimerOnElapsed;
                _minuteTimer.Start();

                // Once the repeating timer runs, the one-shot timer has done its job, so it is
                // unsubscribed and released inside the same lock.
                DisposeInitTimer();
            }
        }

        /// <summary>
        /// Called only with _timerLock already held, from Dispose and InitTimerOnElapsed; it takes
        /// no lock of its own and does nothing when the timer is already null.
        /// </summary>
        private void DisposeInitTimer()
        {
            if (_initTimer != null)
            {
                _initTimer.Elapsed -= InitTimerOnElapsed;
                _initTimer.Stop();
                _initTimer.Dispose();
                _initTimer = null;
            }
        }

        /// <summary>
        /// Takes the lock itself because UpdateOpeningInLabel calls it from a timer tick without
        /// holding _timerLock; the null check makes repeated calls harmless.
        /// </summary>
        private void DisposeMinuteTimer()
        {
            lock (_timerLock)
            {
                if (_minuteTimer != null)
                {
                    _minuteTimer.Elapsed -= MinuteTimerOnElapsed;
                    _minuteTimer.Stop();
                    _minuteTimer.Dispose();
                    _minuteTimer = null;
                }
            }
        }

        private void MinuteTimerOnElapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            UpdateOpeningInLabel();
        }

        private void UpdateOpeningInLabel()
        {
            var now = DateTime.UtcNow;

            var openingInTimeSpan = _marketOpeningTimeCalculator.Calculate(_tradingDayTimes);
            
            // Countdown over: the repeating timer is removed and WorkingHours is rebuilt for the
            // current time, while OpeningIn keeps its last value.
            if (openingInTimeSpan <= TimeSpan.Zero)
            {
                DisposeMinuteTimer();

                WorkingHours = _tradingDayTimes.ToStringForCurrentTimeOrDefaultLocalized(now);
                return;
            }

            var days = openingInTimeSpan.Days;
            var hours = openingInTimeSpan.Hours;
            var minutes = openingInTimeSpan.Minutes;

            var openingInText = AppStrings.OpeningIn;
            var openingInArgs = new List<KeyValuePair<string, string>>();

            openingInArgs.AddOrReplaceWithPartWordedLocalizer(AppStrings.DaysLetter, days);
            openingInArgs.AddOrReplaceWithPartWordedLocalizer(AppStrings.HoursLetter, hours);
            openingInArgs.AddOrReplaceWithPartWordedLocalizer(AppStrings.MinutesLetter, minutes);

            var hoursAndMinutesAreZero = hours.Equals(0) && minutes.Equals(0);

            // With under a minute left, for example 0 days 0:00:45, all three parts are zero, so
            // the text switches from the OpeningIn key to the Opening key while the zero arguments
            // stay in the list.
            if (days.Equals(0) && hoursAndMinutesAreZero)
                openingInText = AppStrings.Opening;

            OpeningIn = new FormattedText
            {
                Text = openingInText,
                Source = openingInArgs
            };
        }
    }
}
