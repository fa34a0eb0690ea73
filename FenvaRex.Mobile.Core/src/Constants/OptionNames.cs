/*
 * String names of a transaction's options, grouped under the class Options; each value spells the
 * constant's own name.
 */
namespace FenvaRex.Mobile.Core.Constants
{
    /// <summary>
    /// The names of a transaction's options.
    /// </summary>
    public static class Options
    {
        public const string Amount = "Amount";

        public const string OrderPrice = "OrderPrice";

        public const string LimitedRiskProtection = "LimitedRiskProtection";

        public const string DoneOrderCancel = "DoneOrderCancel";

        public const string Expiration = "Expiration";
    }
}
