/*
 * Translates each TimeSpanType value into a concrete TimeSpan by looking it up in a static table
 * built once for the type. The table covers chart interval lengths as well as delays, throttles,
 * validity periods and timer intervals. Callers reach it through ITimeSpanProvider and
 * GetTimeSpanFor, and every value comes straight from the table with no computation or fallback.
 */
using System;
using System.Collections.Generic;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Services.Interfaces;
using JetBrains.Annotations;

namespace FenvaRex.Domain.Adapter.Service
{
    /// <summary>
    /// UsedImplicitly with WithMembers marks the type and its members as used even when they are
    /// reached only through reflection or container registration, so static analysis does not flag
    /// them as dead code.
    /// </summary>
    [UsedImplicitly(ImplicitUseTargetFlags.WithMembers)]
    public class TimeSpanProvider : ITimeSpanProvider
    {
        /// <summary>
        /// Fixed length for each chart interval, from one minute up to one week, and for each
        /// configurable duration the Domain names. A TimeSpanType member left out of this map has
        /// no entry, so any new interval choice needs a line here.
        /// </summary>
        static readonly IDictionary<TimeSpanType, TimeSpan> Map = new Dictionary<TimeSpanType, TimeSpan>
        {
            {TimeSpanType.OneMinute, TimeSpan.FromMinutes(1)},
            {TimeSpanType.TwoMinutes, TimeSpan.FromMinutes(2)},
            {TimeSpanType.FiveMinutes, TimeSpan.FromMinutes(5)},
            {TimeSpanType.TenMinutes, TimeSpan.FromMinutes(10)},
            {TimeSpanType.FifteenMinutes, TimeSpan.FromMinutes(15)},
            {TimeSpanType.HalfHour, TimeSpan.FromMinutes(30)},
            {TimeSpanType.OneHour, TimeSpan.FromHours(1)},
            {TimeSpanType.FourHours, TimeSpan.FromHours(4)},
            {TimeSpanType.EightHours, TimeSpan.FromHours(8)},
            {TimeSpanType.Day, TimeSpan.FromDays(1)},
            {TimeSpanType.Week, TimeSpan.FromDays(7)},
            {TimeSpanType.KnockoutMinDistanceCacheValidity, TimeSpan.FromMinutes(5)},
            {TimeSpanType.PerformanceAnalyticsTokenValidity, TimeSpan.FromHours(1)},
            {TimeSpanType.DraleliaUpdateProcessingThrottling, TimeSpan.FromMilliseconds(500)},
            {TimeSpanType.DraleliaUpdateDeliveryCheckInterval, TimeSpan.FromSeconds(1)},
            {TimeSpanType.DraleliaMaxWaitTimeForUpdate, TimeSpan.FromSeconds(10)},
            {TimeSpanType.SubscriptionDelay, TimeSpan.FromMilliseconds(500)},
            {TimeSpanType.SubscriptionManagerWaitingPeriodBeforeRemovingSubscription, TimeSpan.FromSeconds(30)},
            {TimeSpanType.CurrencyRatesLoadDelay, TimeSpan.FromSeconds(1)},
            {TimeSpanType.PerformanceKPIExpiration, TimeSpan.FromMinutes(5)},
            {TimeSpanType.PositionsAggregatePOPropertyChangedThrottling, TimeSpan.FromMilliseconds(500)},
            {TimeSpanType.ChartSettingsUpdateInterval, TimeSpan.FromSeconds(1)},
            {TimeSpanType.ExpiryMaxTimerInterval, TimeSpan.FromMinutes(1)},
            {TimeSpanType.RfqAcceptanceCriticalTime, TimeSpan.FromSeconds(5)},
            {TimeSpanType.TypingDebounceDelay, TimeSpan.FromMilliseconds(300)},
            {TimeSpanType.TryAgainInverval, TimeSpan.FromSeconds(5)},
        };

        /// <summary>
        /// Uses the dictionary indexer, so a TimeSpanType with no entry in Map throws
        /// KeyNotFoundException rather than returning a default; for example TypingDebounceDelay
        /// returns 300 milliseconds and Week returns seven days.
        /// </summary>
        public TimeSpan GetTimeSpanFor(TimeSpanType timeSpanType) => Map[timeSpanType];
    }
}
