/*
 * Formats a date as the culture's short date followed by a 12- or 24-hour time; the local variant
 * converts to local time first, then delegates.
 */
using System;
using System.Globalization;
using System.Linq;

namespace FenvaRex.Mobile.Core.Extensions
{
    public static class DateTimeExtensions
    {
        #region Members

        public static string ToLocalGeneralShortDate(this DateTime dateTime, bool use12HourFormat, CultureInfo cultureInfo = null)
        {
            return dateTime.ToLocalTime()
                .ToGeneralShortDate(use12HourFormat, cultureInfo);
        }

        public static string ToGeneralShortDate(this DateTime dateTime, bool use12HourFormat, CultureInfo cultureInfo = null)
        {
            // The general "g" pattern is split on spaces and only the first piece, the date, is
            // kept; the time is rebuilt below.
            string[] timeSplit = dateTime.ToString("g", cultureInfo ?? CultureInfo.CurrentCulture).Split(" ");
            // The time uses the current culture, not cultureInfo; e.g. 14:05 becomes 02:05 plus
            // the AM/PM designator, or 14:05.
            return $"{timeSplit.First()} {(use12HourFormat ? dateTime.ToString("hh:mm tt") : dateTime.ToString("HH:mm"))}";
        }

        #endregion Members
    }
}
