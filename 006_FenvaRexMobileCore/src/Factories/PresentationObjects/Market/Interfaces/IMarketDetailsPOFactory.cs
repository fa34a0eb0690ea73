using FenvaRex.Mobile.Core.PresentationObjects.Market;
using FenvaRex.Mobile.Core.PresentationObjects.Market.Interfaces;

namespace FenvaRex.Mobile.Core.Factories.PresentationObjects.Market.Interfaces
{
    /// <summary>
    /// Builds the details tab of a market's overview.
    /// </summary>
    public interface IMarketDetailsPOFactory
    {
        IMarketDetailsPO Create(IMarketPO marketPO);
    }
}
