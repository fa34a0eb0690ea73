using FenvaRex.Mobile.Core.Common;

namespace FenvaRex.Mobile.Core.Constants
{
    /// <summary>
    /// Preference keys as the transaction actions name them.
    /// </summary>
    public static class PreferenceKeysStrings
    {
        /// <summary>
        /// Whether a trade or order is confirmed before it is sent: the settings' order confirmation switch.
        /// </summary>
        public const string ShowTradeOrderConfirmationsPrefKey = PreferenceKeys.ClientTERMS_SHOW_ORDER_CONFIRM;
    }
}
