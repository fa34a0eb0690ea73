/*
 * Tabs a cash-equity market overview can open on: details, news, fundamentals and alerts.
 */
namespace FenvaRex.Mobile.Core.NavigationParams.Enums
{
    public enum CashEquityMarketOverviewScreen
    {
        Details,
        News,
        Fundamentals,
        Alerts
    }
}
