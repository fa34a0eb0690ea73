/*
 * Contract for working out, from a market's trading-day times, a time span until the market opens.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Domain.Calculators.Interfaces
{
    public interface IMarketOpeningTimeCalculator
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        TimeSpan Calculate(IList<ITradingDayTimes> tradingDayTimes);
    }
}
