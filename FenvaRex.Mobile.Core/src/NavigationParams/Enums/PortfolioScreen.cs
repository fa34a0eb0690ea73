/*
 * Portfolio tabs to navigate to: positions or orders.
 */
namespace FenvaRex.Mobile.Core.NavigationParams.Enums
{
    public enum PortfolioScreen
    {
        Positions,
        Orders
    }
}
