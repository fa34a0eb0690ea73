/*
 * Contract for the position details screen. It extends the shared base with limit options,
 * validation, failure and dirty-state members, and adds commands to refresh, to update or close,
 * and to cancel or trade again. It also has an auto-rollover option, flags that gate updating and
 * take-profit or stop-loss display, and hooks called before a trade update and on its error.
 */
using FenvaRex.Domain.Interfaces.Validators;
using FenvaRex.Mobile.Core.Interfaces;
using FenvaRex.Mobile.Core.Options.Interfaces;
using FenvaRex.Mobile.Core.Property.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Charts.Interfaces;
using MvvmCross.Commands;

namespace FenvaRex.Mobile.Core.ViewModels.Interfaces
{
    public interface IPositionDetailsViewModel : IPositionDetailsViewModelBase, IChartContainerViewModelBase,
        IPositionDetailsSummaryPOOwner, ITransactionLimitOptionsProperties, ITransactionProperties, ITradeValidationProperties,
        ITransactionFailureProperties, IDirtyStateOwner
    {
        /// <summary>
        /// Redeclares the base interface's RefreshPositionCommand with the same type, so one
        /// implementing property satisfies both.
        /// </summary>
        IMvxAsyncCommand RefreshPositionCommand { get; }

        IMvxCommand UpdateOrClosePositionCommand { get; }

        IMvxCommand CancelOrTradeAgainCommand { get; }

        IAutoRolloverSelectableTransactionOption AutoRolloverOption { get; }

        bool CanUpdateOrCloseTrade { get; }

        bool ShowTakeProfitStopLossOption { get; }

        bool IsNfaUser { get; }

        void OnBeforeTradeUpdate();

        void OnTradeUpdateError();
    }
}
