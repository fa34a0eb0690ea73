/*
 * Declares two builders: a buy/sell direction selector that needs no input, and the details
 * presentation object for a given market presentation object.
 */
using FenvaRex.Mobile.Core.PresentationObjects.Market;
using FenvaRex.Mobile.Core.PresentationObjects.Market.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Trade.Interfaces;

namespace FenvaRex.Mobile.Core.Factories.PresentationObjects.Market.Interfaces
{
    /// <summary>
    /// Builds the details tab of a market's overview.
    /// </summary>
    public interface IMarketDetailsPOFactory
    {
        IMarketDirectionSelectionPO CreateMarketDirectionSelectionPO();

        IMarketDetailsPO CreateMarketDetailsPO(IMarketPO marketPO);
    }
}
