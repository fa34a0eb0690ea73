/*
 * Scans a market's weekly trading days, ignoring those without a start time. It returns the
 * shortest wait until one starts, or zero when a session is under way or no day has a start time.
 */
using System.Collections.Generic;
using System.Linq;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Enums;
using SOLRIRO.FenvaRex.Common;
using FenvaRex.Domain.Calculators.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using System.Runtime.CompilerServices;

namespace FenvaRex.Domain.Calculators
{
    [SingleInstanceIoCRegistration(false)]
    public class MarketOpeningTimeCalculator : IMarketOpeningTimeCalculator
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MarketOpeningTimeCalculator()
        {
        }
    

        /// <summary>
        /// Time until the next trading session starts (zero while one is running), within the
        /// coming week.
        /// </summary>
        public TimeSpan Calculate(IList<ITradingDayTimes> tradingDayTimes)
        {
            var now = DateTime.UtcNow;
            var best = TimeSpan.MaxValue;
            foreach (var day in tradingDayTimes.Where(times => times.StartTimeUtc.HasValue))
            {
                // Days ahead wraps into 0 to 6, so from a Friday a Monday entry is three days
                // ahead.
                var daysAhead = ((int)day.DayOfWeek - (int)now.DayOfWeek + 7) % 7;
                var start = now.Date.AddDays(daysAhead) + day.StartTimeUtc.Value.TimeOfDay;
                // A missing end time means the session runs until midnight.
                var end = now.Date.AddDays(daysAhead) + (day.EndTimeUtc?.TimeOfDay ?? TimeSpan.FromDays(1));
                if (daysAhead == 0 && now >= start && now < end)
                    return TimeSpan.Zero;
                // A start that has already passed moves on to the same weekday next week.
                if (start <= now)
                    start = start.AddDays(7);
                if (start - now < best)
                    best = start - now;
            }
            return best == TimeSpan.MaxValue ? TimeSpan.Zero : best;
        }
    }
}
