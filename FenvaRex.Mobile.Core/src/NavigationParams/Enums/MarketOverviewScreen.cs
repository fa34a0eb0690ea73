/*
 * Lists the market overview screens that can be named.
 */
namespace FenvaRex.Mobile.Core.NavigationParams.Enums
{
    public enum MarketOverviewScreen
    {
        /// <summary>
        /// Details is zero, so it is the enum's default value.
        /// </summary>
        Details,
        News,
        Alerts,
        MarketInformation,
        Analysis
    }
}
