namespace FenvaRex.Mobile.Core.Enums
{
    /// <summary>
    /// Kind of market analysis widget; the members are not named by the shared code.
    /// </summary>
    public enum MarketTradingWidgetType
    {
    }
}
