using FenvaRex.Mobile.Core.PresentationObjects.Market;
using FenvaRex.Mobile.Core.PresentationObjects.Market.Interfaces;

namespace FenvaRex.Mobile.Core.Factories.PresentationObjects.Market.Interfaces
{
    /// <summary>
    /// Builds the chart panel of a market's details.
    /// </summary>
    public interface IMarketDetailsChartPOFactory
    {
        IMarketDetailsChartPO Create(IMarketPO marketPO);
    }
}
