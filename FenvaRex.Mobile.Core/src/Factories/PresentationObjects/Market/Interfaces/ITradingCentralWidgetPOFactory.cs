using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Market.Overview;

namespace FenvaRex.Mobile.Core.Factories.PresentationObjects.Market.Interfaces
{
    /// <summary>
    /// Builds the research widget (a web page) of a market's overview.
    /// </summary>
    public interface ITradingCentralWidgetPOFactory
    {
        TradingCentralWidgetPO Create(IMarket market);
    }
}
