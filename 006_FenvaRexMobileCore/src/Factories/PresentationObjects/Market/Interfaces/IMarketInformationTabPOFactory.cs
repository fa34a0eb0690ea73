namespace FenvaRex.Mobile.Core.Factories.PresentationObjects.Market.Interfaces
{
    /// <summary>
    /// Builds the market information tab (a web page) of a market's overview.
    /// </summary>
    public interface IMarketInformationTabPOFactory
    {
    }
}
