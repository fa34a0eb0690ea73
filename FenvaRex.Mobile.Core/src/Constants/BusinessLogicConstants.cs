namespace FenvaRex.Mobile.Core.Constants
{
    /// <summary>
    /// Limits of what the tickets take.
    /// </summary>
    public static class BusinessLogicConstants
    {
        /// <summary>
        /// The most decimal places a crypto order's amount is entered with.
        /// </summary>
        public const byte CRYPTO_ORDER_INPUT_MAX_DECIMAL_PLACES = 8;
    }
}
