/*
 * Defines a result view model that takes confirmation-message params and returns a RefBool. It has
 * cancel and submit commands, a settable switch for skipping the confirmation, and formatted info,
 * take-profit and stop-loss texts.
 */
using FenvaRex.Mobile.Core.Models.FormattedText;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.NavigationResult;
using FenvaRex.Mobile.Core.ViewModels.Base;
using MvvmCross.Commands;

namespace FenvaRex.Mobile.Core.ViewModels.Trade.Interfaces
{
  public interface ITradeOrderConfirmationMessageViewModel : IResultViewModelBase<ITradeOrderConfirmationMessagePrepareParams, RefBool>
  {
    IMvxCommand CancelCommand { get; }

    IMvxCommand SubmitCommand { get; }

    bool IsIgnoreShowConfirmationSwitchSelected { get; set; }

    FormattedText InfoFormattedText { get; }

    FormattedText TakeProfitFormattedValue { get; }

    FormattedText StopLossFormattedValue { get; }
  }
}
