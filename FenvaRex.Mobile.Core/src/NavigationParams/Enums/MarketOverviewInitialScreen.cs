/*
 * Names the screen a market overview opens on; Prices is its only value.
 */
namespace FenvaRex.Mobile.Core.NavigationParams.Enums
{
    public enum MarketOverviewInitialScreen
    {
        Prices
    }
}
