using FenvaRex.Mobile.Core.Actions.Base.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.PriceAlerts.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.PriceAlerts.Interfaces
{
    /// <summary>
    /// What callers of DeleteAlertAndHideSnackbarAction use of it.
    /// </summary>
    public interface IDeleteAlertAndHideSnackbarAction : IGuardedDataContextAction<IPriceAlertsPO>
    {
    }
}
