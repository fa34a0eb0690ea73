namespace FenvaRex.Mobile.Core.PresentationObjects.PriceAlerts
{
    /// <summary>
    /// An alert as a list row shows it: its market, its level below or above the price, and the
    /// option it is set on.
    /// </summary>
    public record PriceAlertItemPO(int Id, int MarketId, string Name, decimal? MinimumAlertValue, decimal? MaximumAlertValue, ProductOptionPO ProductOption);
}
