namespace FenvaRex.Mobile.Core.Enums
{
    /// <summary>
    /// Client preferences read by name; the stored key is the name in upper snake case
    /// (PreferenceKeyExtensions.ToPreferenceKey).
    /// </summary>
    public enum PreferenceKey
    {
        MobileOTCHedging,
        DefaultToBuyLastOnTradeTicket
    }
}
