namespace FenvaRex.Mobile.Core.Factories.PresentationObjects.Market.Interfaces
{
    /// <summary>
    /// Builds the research widget (a web page) of a market's overview.
    /// </summary>
    public interface ITradingCentralWidgetPOFactory
    {
    }
}
