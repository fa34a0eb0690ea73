/*
 * Declares the factory for the price alerts presentation object; the market argument is optional
 * and defaults to null.
 */
using FenvaRex.Mobile.Core.PresentationObjects.Market;
using FenvaRex.Mobile.Core.PresentationObjects.PriceAlerts.Interfaces;

namespace FenvaRex.Mobile.Core.Factories.PresentationObjects.Interfaces
{
    public interface IPriceAlertsPOFactory
    {
        IPriceAlertsPO Create(IMarketPO marketPO = null);
    }
}
