using FenvaRex.Mobile.Core.Actions.Base.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.PriceAlerts.Interfaces
{
    /// <summary>
    /// What callers of InitializePriceAlertDetailsAction use of it.
    /// </summary>
    public interface IInitializePriceAlertDetailsAction : IGuardedDataContextAction<IPriceAlertDetailsViewModel>
    {
    }
}
