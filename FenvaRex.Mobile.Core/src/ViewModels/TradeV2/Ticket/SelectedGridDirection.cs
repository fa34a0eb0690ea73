namespace FenvaRex.Mobile.Core.ViewModels.TradeV2
{
    /// <summary>
    /// The side chosen on the ticket's direction grid.
    /// </summary>
    public enum SelectedGridDirection
    {
        Buy,
        Sell
    }
}
