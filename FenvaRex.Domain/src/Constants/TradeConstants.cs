/*
 * Trade defaults: 5 decimals, 20 alerts, 3000 ms DMA expiry, and signal source PS.
 */
namespace FenvaRex.Domain.Constants
{
    public static class TradeConstants
    {
        public const int DefaultDecimalPrecision = 5;
        public const int DefaultMaxAlertsAmount = 20;
        public const int DMADefaultExpireTimeMs = 3000;
        public const string SourceForSignal = "PS";
    }
}
