namespace FenvaRex.Domain.Extensions.TimeFrameExtensions
{
    #region

    using FenvaRex.Domain.Enums.Chart;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;

    #endregion

    public static class TimeFrameExtensions
    {
        #region Static Fields

        /// <summary>
        /// Maps each time frame to the short code the chart expects. For example, OneHour becomes
        /// "h1" and Monthly becomes "mth1". A time frame missing from this map has no code.
        /// </summary>
        private static readonly Dictionary<TimeFrame, string> TimeFrames =
            new Dictionary<TimeFrame, string>
                {
                    { TimeFrame.OneMinute, "m1" },
                    { TimeFrame.FiveMinutes, "m5" },
                    { TimeFrame.TenMinutes, "m10" },
                    { TimeFrame.ThirtyMinutes, "m30" },
                    { TimeFrame.OneHour, "h1" },
                    { TimeFrame.FourHours, "h4" },
                    { TimeFrame.Daily, "d1" },
                    { TimeFrame.Weekly, "w1" },
                    { TimeFrame.Monthly, "mth1" },
                    { TimeFrame.BullBarCallOut, "bbco" },
                    { TimeFrame.Pulse, "p" }
                };

        [MethodImpl(MethodImplOptions.NoInlining)]
        static TimeFrameExtensions()
        {
        }

        #endregion
    }
}
