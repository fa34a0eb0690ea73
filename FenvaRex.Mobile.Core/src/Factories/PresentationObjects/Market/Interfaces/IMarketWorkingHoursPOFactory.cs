using FenvaRex.Mobile.Core.PresentationObjects.Market;
using FenvaRex.Mobile.Core.PresentationObjects.Market.Interfaces;

namespace FenvaRex.Mobile.Core.Factories.PresentationObjects.Market.Interfaces
{
    /// <summary>
    /// Builds the trading hours block of a market.
    /// </summary>
    public interface IMarketWorkingHoursPOFactory
    {
        IMarketWorkingHoursPO Create(IMarketPO marketPO);
    }
}
