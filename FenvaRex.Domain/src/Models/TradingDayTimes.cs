/*
 * Immutable record of one weekday's trading window, with start and end kept as nullable times
 * exactly as passed. Nothing checks that start precedes end or that either time falls on
 * DayOfWeek.
 */
using FenvaRex.Domain.Models.Interfaces;
using System;
using System.Runtime.CompilerServices;

namespace FenvaRex.Domain.Models
{
    public class TradingDayTimes : ITradingDayTimes
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TradingDayTimes(System.DayOfWeek dayOfWeek, DateTime? startTimeUtc, DateTime? endTimeUtc)
        {
            this.DayOfWeek = dayOfWeek;
            this.StartTimeUtc = startTimeUtc;
            this.EndTimeUtc = endTimeUtc;
        }

        public System.DayOfWeek DayOfWeek { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        public DateTime? StartTimeUtc { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        public DateTime? EndTimeUtc { [MethodImpl(MethodImplOptions.NoInlining)] get; }
    }
}
