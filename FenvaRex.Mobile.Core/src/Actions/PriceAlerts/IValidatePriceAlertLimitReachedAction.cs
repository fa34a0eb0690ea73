using FenvaRex.Mobile.Core.Actions.Base.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.PriceAlerts
{
    /// <summary>
    /// What callers of ValidatePriceAlertLimitReachedAction use of it.
    /// </summary>
    public interface IValidatePriceAlertLimitReachedAction : IGuardedDataContextAction<IPriceAlertDetailsViewModel, int>
    {
    }
}
