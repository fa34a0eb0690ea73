using System;
using System.Collections.Generic;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Services.Interfaces;
using JetBrains.Annotations;

namespace FenvaRex.Domain.Adapter.Service
{
    [UsedImplicitly(ImplicitUseTargetFlags.WithMembers)]
    public class TimeSpanProvider : ITimeSpanProvider
    {
        /// <summary>
        /// Fixed length for each chart interval, from one minute up to one week. A TimeSpanType
        /// member left out of this map has no entry, so any new interval choice needs a line here.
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
        };

        public TimeSpan GetTimeSpanFor(TimeSpanType timeSpanType) => Map[timeSpanType];
    }
}
