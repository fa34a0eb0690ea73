namespace FenvaRex.Domain.Extensions
{
    #region

    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using FenvaRex.Domain.Models.Interfaces;

    #endregion

    public static class MarketExtensions
    {

        /// <summary>
        /// Market names in this list mark a market as a future. The names are matched as exact
        /// strings, so spelling and case must stay the same.
        /// </summary>
        private static readonly string[] FutureMarketIndicators = {
            "CSPX500",
            "VIX",
            "CAC40 VOL INDEX",
            "AEX VOL INDEX",
            "FTSE100 VOL INDEX",
            "OIL (CRUDE) - BRENT",
            "OIL (CRUDE) - WTI"
        };

     
        [MethodImpl(MethodImplOptions.NoInlining)]
        static MarketExtensions()
        {

        }
    }
}
