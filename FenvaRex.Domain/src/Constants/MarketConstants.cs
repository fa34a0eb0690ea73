/*
 * Groups fixed market values: bull and bear labels, knockout name fragments, ids for one currency
 * and one exchange, pence per pound, and default point divisor, precision and quantity decimal
 * places.
 */
namespace FenvaRex.Domain.Constants
{
    public class MarketConstants
    {
        public const string MarketBull = "bull";
        public const string MarketBear = "bear";
        public const int JapanFXMarketCurrencyId = 8; //(JPY)
        /// <summary>
        /// The surrounding spaces are part of both values, so any text matched against them must
        /// include the spaces too.
        /// </summary>
        public const string KnockoutMarketNameUp = " UP ";
        public const string KnockoutMarketNameDown = " DOWN ";
        public const int DefaultPointFactorDivisor = 1;
        public const int QuantityDecimalPlacesDefault = 1;
        public const int MarketPrecisionDefault = 0;
        public const int DefaultKnockoutLevelDecimalPlaces = 2;
        public const int LondonStockExchangeId = 29;
        public const int PenceInAPound = 100;
        public const int CashEquityQuantityDecimalPlacesDefault = 0;
        public const int CryptoQuantityDecimalPlacesDefault = 0;
    }
}
