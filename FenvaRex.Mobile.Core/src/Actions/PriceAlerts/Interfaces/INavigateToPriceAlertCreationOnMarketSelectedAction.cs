using FenvaRex.Mobile.Core.PresentationObjects.Market;
using FenvaRex.Mobile.Core.Actions.Base.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.PriceAlerts.Interfaces
{
    /// <summary>
    /// What callers of NavigateToPriceAlertCreationOnMarketSelectedAction use of it.
    /// </summary>
    public interface INavigateToPriceAlertCreationOnMarketSelectedAction : IGuardedAction<IMarketPO>
    {
    }
}
