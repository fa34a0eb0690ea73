/*
 * Adds trade-specific members to the confirmation base, including NFA flags, take-profit/stop-loss
 * label visibility, auto-rollover selection, associated positions and transaction limit options.
 */
using FenvaRex.Mobile.Core.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Positions.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Charts.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Mobile.Core.ViewModels.Trade.Interfaces
{
  /// <summary>
  /// IChartContainerViewModelBase is already inherited through the base interface, so listing it
  /// again adds no members.
  /// </summary>
  public interface ITradeConfirmationViewModel : Base.IConfirmationViewModelBase, IChartContainerViewModelBase, ITransactionLimitOptionsProperties
  {

    bool IsNfaUser { get; }
    bool NfaPositionVisible { get; }
    bool ShowTakeProfitStopLossOptionLabel { get; }
    bool IsAutoRolloverSelected { get; }
    IAssociatedPositionsPO AssociatedPositionsPO { get; }
  }
}
