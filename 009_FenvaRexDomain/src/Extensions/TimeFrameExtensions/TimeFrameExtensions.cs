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
        /// "h1" and OneMonth becomes "mth1". A time frame missing from this map has no code.
        /// </summary>
        private static readonly Dictionary<TimeFrame, string> TimeFrames =
            new Dictionary<TimeFrame, string>
                {
                    { TimeFrame.OneMinute, "m1" },
                    { TimeFrame.FiveMinute, "m5" },
                    { TimeFrame.TenMinute, "m10" },
                    { TimeFrame.ThirtyMinute, "m30" },
                    { TimeFrame.OneHour, "h1" },
                    { TimeFrame.FourHour, "h4" },
                    { TimeFrame.OneDay, "d1" },
                    { TimeFrame.OneWeek, "w1" },
                    { TimeFrame.OneMonth, "mth1" },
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
