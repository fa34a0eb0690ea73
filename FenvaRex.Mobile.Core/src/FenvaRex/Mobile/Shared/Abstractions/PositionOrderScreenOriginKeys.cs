namespace FenvaRex.Mobile.Shared.Abstractions
{
    /// <summary>
    /// Where the position or order screen (the trade ticket) was opened from, as a KPI records it.
    /// </summary>
    public enum PositionOrderScreenOriginKeys
    {
        MyAccountsScreen,
        PositionsScreen
    }
}
