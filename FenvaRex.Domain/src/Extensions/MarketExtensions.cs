/*
 * Extension methods that classify a market from the properties of the IMarket passed in, and
 * translate an endpoint market state into the domain's status summary. Each crypto, spread and CFD
 * check compares one enum property for equality, so a market is never both spread and CFD. The yen
 * knockout check also needs the knockout flag and a non-null name containing "JPY". The class also
 * holds a fixed array of future-market names.
 */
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

     
        /// <summary>
        /// Because the static constructor is explicit, even though empty, the array initializer
        /// runs at the first access to the class and not at an earlier time the runtime may choose.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static MarketExtensions()
        {

        }
    

        /// <summary>
        /// Only the Crypto underlying type counts. PositionPnLCalculatorFactory uses this check to
        /// hand crypto markets their own calculator.
        /// </summary>
        public static bool IsCryptoMarket(this IMarket market) =>
            market.MarketUnderlyingType == Enums.MarketUnderlyingType.Crypto;

        /// <summary>
        /// Spread and CFD are tested against the same settings property, so at most one of the two
        /// can be true.
        /// </summary>
        public static bool IsSpreadMarket(this IMarket market) =>
            market.MarketSettingsType == Enums.MarketSettingsType.Spread;

        public static bool IsCfdMarket(this IMarket market) =>
            market.MarketSettingsType == Enums.MarketSettingsType.CFD;

        /// <summary>
        /// A knockout on a yen FX pair.
        /// </summary>
        public static bool IsJapanKnockoutFXMarket(this IMarket market) =>
            market.IsKnockout && market.MarketUnderlyingType == Enums.MarketUnderlyingType.FX && market.Name?.Contains("JPY") == true;

        /// <summary>
        /// Tradable states are normal.
        /// </summary>
        public static Enums.MarketStatusSummary GetMarketStatusSummary(this SOLRIRO.FenvaRex.Endpoints.Market.Enums.MarketState marketState)
        {
            // Each listed endpoint state maps to one summary value of the same meaning, with Close
            // becoming Closed. Any state not listed falls through to Normal, so a new restrictive
            // state must get its own case or it shows as normal.
            switch (marketState)
            {
                case SOLRIRO.FenvaRex.Endpoints.Market.Enums.MarketState.Indicative: return Enums.MarketStatusSummary.Indicative;
                case SOLRIRO.FenvaRex.Endpoints.Market.Enums.MarketState.PhoneOnly: return Enums.MarketStatusSummary.PhoneOnly;
                case SOLRIRO.FenvaRex.Endpoints.Market.Enums.MarketState.Close: return Enums.MarketStatusSummary.Closed;
                case SOLRIRO.FenvaRex.Endpoints.Market.Enums.MarketState.Suspended: return Enums.MarketStatusSummary.Suspended;
                case SOLRIRO.FenvaRex.Endpoints.Market.Enums.MarketState.CloseOnly: return Enums.MarketStatusSummary.CloseOnly;
                case SOLRIRO.FenvaRex.Endpoints.Market.Enums.MarketState.LongOnly: return Enums.MarketStatusSummary.LongOnly;
                case SOLRIRO.FenvaRex.Endpoints.Market.Enums.MarketState.ShortOnly: return Enums.MarketStatusSummary.ShortOnly;
                default: return Enums.MarketStatusSummary.Normal;
            }
        }
    }
}
