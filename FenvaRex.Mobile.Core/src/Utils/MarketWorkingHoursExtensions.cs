using System;
using System.Collections.Generic;
using System.Linq;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Localization;
using FenvaRex.Mobile.Core.Localization.Keys;

namespace FenvaRex.Mobile.Core.Utils
{
    /// <summary>
    /// Texts of a market's trading hours and of the countdown to its opening.
    /// </summary>
    public static class MarketWorkingHoursExtensions
    {
        private const string TimeFormat = "HH:mm";

        /// <summary>
        /// The hours of the given time's weekday ("09:30 - 16:00", in local time), else the
        /// localized closed text.
        /// </summary>
        public static string ToStringForCurrentTimeOrDefaultLocalized(this IList<ITradingDayTimes> tradingDayTimes, DateTime utcNow)
        {
            var today = tradingDayTimes?.FirstOrDefault(times => times.DayOfWeek == utcNow.DayOfWeek && times.StartTimeUtc.HasValue);
            if (today == null)
                return LocalizationProviderLocator.LocalizationProvider[AppStrings.MarketClosed];

            var start = ToLocalTime(utcNow, today.StartTimeUtc.Value);
            var end = today.EndTimeUtc.HasValue ? ToLocalTime(utcNow, today.EndTimeUtc.Value) : start.Date.AddDays(1);
            return $"{start.ToString(TimeFormat)} - {end.ToString(TimeFormat)}";
        }

        /// <summary>
        /// Sets the placeholder named by the key to the value worded by the key's text ("{0}d").
        /// </summary>
        public static void AddOrReplaceWithPartWordedLocalizer(this List<KeyValuePair<string, string>> source, string key, int value)
        {
            source.RemoveAll(pair => pair.Key == key);
            source.Add(new KeyValuePair<string, string>(key, string.Format(LocalizationProviderLocator.LocalizationProvider[key], value)));
        }

        private static DateTime ToLocalTime(DateTime utcNow, DateTime utcTime) =>
            DateTime.SpecifyKind(utcNow.Date + utcTime.TimeOfDay, DateTimeKind.Utc).ToLocalTime();
    }
}
