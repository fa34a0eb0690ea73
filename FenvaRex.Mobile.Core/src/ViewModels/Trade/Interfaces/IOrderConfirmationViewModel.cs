using FenvaRex.Mobile.Core.Options.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Charts.Interfaces;

namespace FenvaRex.Mobile.Core.ViewModels.Trade.Interfaces
{
  /// <summary>
  /// The confirmation of a placed stop/limit order; its expiry option can be set from outside.
  /// </summary>
  public interface IOrderConfirmationViewModel : Base.IConfirmationViewModelBase, IChartContainerViewModelBase
  {
    IOrderExpirationTypeOption ExpirationTypeOption { set; }
  }
}
