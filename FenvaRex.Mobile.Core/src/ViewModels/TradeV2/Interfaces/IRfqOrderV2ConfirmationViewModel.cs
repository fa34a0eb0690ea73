/*
 * A result view model that returns bool and also listens for V2 order updates.
 */
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Base;
using FenvaRex.Mobile.Core.ViewModels.Trade.Interfaces;
using FenvaRex.Domain.ChangesNotifications;

namespace FenvaRex.Mobile.Core.ViewModels.TradeV2.Interfaces
{
  public interface IRfqOrderV2ConfirmationViewModel: IResultViewModelBase<IRfqOrderV2ConfirmationViewModelParams, bool>, IOrderV2UpdatesListenerViewModelBase
  {
    /// <summary>
    /// The rejection flag defaults to false, so callers pass true only for a rejected request.
    /// </summary>
    void OnRfqUpdateArrived(OrderV2Change change, bool requestIsRejected = false);
  }
}
