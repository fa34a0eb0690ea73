/*
 * Exposes the Unix epoch as a UTC DateTime, created once and shared.
 */
using System;

namespace SOLRIRO.FenvaRex.Common.Extensions
{
    public static class EpochExtensions
    {
        public static DateTime Epoch
        {
            get;
        } = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
    }
}
