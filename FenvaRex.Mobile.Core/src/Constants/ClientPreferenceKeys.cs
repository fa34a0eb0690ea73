namespace FenvaRex.Mobile.Core.Constants
{
    /// <summary>
    /// The client preferences (saved on the server) that the V2 order flows read.
    /// </summary>
    public static class ClientPreferenceKeys
    {
        /// <summary>
        /// Whether a cash-equity order is shown on the confirmation screen before it is placed.
        /// </summary>
        public const string ConfirmationCashEquityOrdersKey = "ConfirmationCashEquityOrders";
    }
}
