namespace FenvaRex.Mobile.Shared.Abstractions
{
    /// <summary>
    /// Where the position details were opened from, as a KPI records it.
    /// </summary>
    public enum PositionDetailOriginKeys
    {
        PositionsScreen,
        WidgetScreen
    }
}
