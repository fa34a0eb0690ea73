namespace FenvaRex.Mobile.Core.PresentationObjects.Market.Interfaces
{
    /// <summary>
    /// Shows the status of its market (none while the market trades normally).
    /// </summary>
    public interface IMarketStatusPresenter
    {
        IMarketStatusPO MarketStatusPO { get; set; }
    }
}
