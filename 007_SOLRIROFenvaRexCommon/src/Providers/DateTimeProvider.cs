using System;
using SOLRIRO.FenvaRex.Common.Providers.Interfaces;

namespace SOLRIRO.FenvaRex.Common.Providers
{
    /// <summary>
    /// Static clock that callers use instead of DateTime directly so tests can substitute time.
    /// </summary>
    public static class DateTimeProvider
    {
        public static DateTime Now
        {
            get;
        }

        public static DateTime UtcNow
        {
            get;
        }

        public static DateTime Today
        {
            get;
        }

        /// <summary>
        /// Returns the provider to its default implementation.
        /// </summary>
        public static void ClearImplementation()
        {
        }

        /// <summary>
        /// Replaces the clock for every caller at once, since the instance is static and shared.
        /// </summary>
        public static void SetImplementation(IDateTime dateTime)
        {
        }

        /// <summary>
        /// Default implementation used when no replacement is set.
        /// </summary>
        private class DateTimeWrapper : IDateTime
        {
            DateTime IDateTime.Now
            {
                get;
            }

            DateTime IDateTime.UtcNow
            {
                get;
            }

            DateTime IDateTime.Today
            {
                get;
            }
        }

        /// <summary>
        /// Shared current implementation behind the static properties.
        /// </summary>
        private static IDateTime _instance;
    }
}
