using System;

namespace SOLRIRO.FenvaRex.Common.Extensions
{
    public static class EpochExtensions
    {
        /// <summary>
        /// Reference point for timestamps expressed as an offset from the epoch.
        /// </summary>
        public static DateTime Epoch
        {
            get;
        }
    }
}
