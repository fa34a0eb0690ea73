/*
 * Whether a market list shows all markets or the ones selected by an id.
 */
namespace FenvaRex.Mobile.Core.NavigationParams.Enums
{
    public enum DisplayMarkets
    {
        All,
        ById
    }
}
