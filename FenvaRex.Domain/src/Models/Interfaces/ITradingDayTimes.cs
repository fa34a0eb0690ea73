/*
 * Gives one weekday's trading start and end in UTC; either may be unset.
 */
namespace FenvaRex.Domain.Models.Interfaces
{
    using System;

    public interface ITradingDayTimes
    {
        DayOfWeek DayOfWeek { get; }
        DateTime? StartTimeUtc { get; }
        DateTime? EndTimeUtc { get; }
    }
}
