namespace FenvaRex.Domain.Constants
{
    /// <summary>
    /// Keys that are associated with the Cash Equity MA's client preferences
    /// </summary>
    public static class CashEquityClientPreferencesKeys
    {
        /// <summary>
        /// Stored preference key; changing the string loses values already saved under the old key.
        /// </summary>
        public const string CeLastTab = "CE_LAST_TAB";

    }
}
