/*
 * Static clock facade whose Now, UtcNow and Today all read from one shared IDateTime. By default
 * that is a wrapper over the system DateTime. SetImplementation swaps it for every caller in the
 * process, and ClearImplementation restores a fresh system wrapper.
 */
using System;
using SOLRIRO.FenvaRex.Common.Providers.Interfaces;

namespace SOLRIRO.FenvaRex.Common.Providers
{
    public static class DateTimeProvider
    {
        public static DateTime Now
        {
            get { return _instance.Now; }
        }

        public static DateTime UtcNow
        {
            get { return _instance.UtcNow; }
        }

        public static DateTime Today
        {
            get { return _instance.Today; }
        }

        public static void ClearImplementation()
        {
            _instance = new DateTimeWrapper();
        }

        public static void SetImplementation(IDateTime dateTime)
        {
            // No null check: after SetImplementation(null), reading any clock property throws
            // NullReferenceException until ClearImplementation is called.
            _instance = dateTime;
        }

        private class DateTimeWrapper : IDateTime
        {
            DateTime IDateTime.Now
            {
                get { return DateTime.Now; }
            }

            DateTime IDateTime.UtcNow
            {
                get { return DateTime.UtcNow; }
            }

            DateTime IDateTime.Today
            {
                get { return DateTime.Today; }
            }
        }

        /// <summary>
        /// Static initializers run before the first member access, so the wrapper is in place even
        /// though this field is declared last.
        /// </summary>
        private static IDateTime _instance = new DateTimeWrapper();
    }
}
