/*
 * Contract for a market's working hours display. Initialize takes a list of trading day times, and
 * the object exposes the hours as a string and OpeningIn as FormattedText. It is IDisposable, so
 * whoever owns it must dispose it.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Models.FormattedText;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;

#endregion

namespace FenvaRex.Mobile.Core.PresentationObjects.Market.Interfaces
{
    public interface IMarketWorkingHoursPO : IPOBase, IDisposable
    {
        string WorkingHours
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        FormattedText OpeningIn
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void Initialize(IList<ITradingDayTimes> tradingDayTimes);
    }
}
