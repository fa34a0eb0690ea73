using System;

namespace SOLRIRO.FenvaRex.Core.Extensions
{
    public static class UnixTimeExtensions
    {
        /// <summary>
        /// Reads seconds since the Unix epoch as a UTC date.
        /// </summary>
        public static DateTime ToDateTime(this long unixTimeSeconds)
        {
            return DateTime.UnixEpoch.AddSeconds(unixTimeSeconds);
        }
    }
}
