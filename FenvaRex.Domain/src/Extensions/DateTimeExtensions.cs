/*
 * Converts a DateTime to Unix seconds after ToUniversalTime, which shifts Local and Unspecified
 * values as local time and leaves Utc ones unchanged.
 */
namespace FenvaRex.Domain.Extensions
{
    using System;
    using SOLRIRO.FenvaRex.Common.Extensions;

    public static class DateTimeExtensions
    {
        /// <summary>
        /// Whole seconds since the epoch.
        /// </summary>
        public static long ToUnixTimestamp(this DateTime dateTime) => (long)(dateTime.ToUniversalTime() - EpochExtensions.Epoch).TotalSeconds;
    }
}
